// Stand-in for CATJSystem catjsypo: the session's PO (its users by login), security ids, access tokens and ACLs granting tokens to ids.

namespace com.quavanex.catjsystem.catjsypo
{
    public interface CATSecurityID
    {
        string getID();
    }

    public interface CATIUser : CATSecurityID
    {
    }

    public class CATUser : CATIUser
    {
        private string _login;
        public CATUser(string iLogin) { _login = iLogin; }
        public virtual string getID() { return _login; }
        public override string ToString() { return _login; }
    }

    // the portal authenticates elsewhere: each login it is given is a user
    public class CATPO
    {
        public CATPO(CATSession iSession) { }

        public virtual CATIUser getUserFromLogin(string iLogin) { return string.IsNullOrEmpty(iLogin) ? null : new CATUser(iLogin); }
    }

    // a token is its name
    public class CATSecurityToken
    {
        private string _name;

        private CATSecurityToken(string iName) { _name = iName; }

        public static CATSecurityToken get(string iName) { return iName == null ? null : new CATSecurityToken(iName); }

        public virtual string getName() { return _name; }
        public override string ToString() { return _name; }
    }

    // grants tokens to security ids: "login:Token,Token;login2:Token", ids matched by getID(), "*" is everyone (blanks around names ignored)
    public class CATACL
    {
        private string _description;

        public CATACL(string iDescription) { _description = iDescription; }

        public virtual bool isAuthorized(CATSecurityID iID, CATSecurityToken iToken)
        {
            if (_description == null || iToken == null) return false;
            foreach (string entry in _description.Split(';'))
            {
                int c = entry.IndexOf(':');
                string id = c <= 0 ? "" : entry.Substring(0, c).Trim();
                if (id == "*" || (id.Length > 0 && iID != null && id == iID.getID()))
                    foreach (string token in entry.Substring(c + 1).Split(','))
                        if (token.Trim() == iToken.getName()) return true;
            }
            return false;
        }
    }
}
