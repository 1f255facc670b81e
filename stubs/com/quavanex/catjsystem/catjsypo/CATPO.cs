// Stand-in for CATJSystem catjsypo: the session's PO (its users by login), security ids, access tokens and ACLs granting tokens to ids.
using System.Collections.Generic;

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

    // the portal authenticates elsewhere: each login it is given is a user, one object per login; the session's own user first
    public class CATPO
    {
        private Dictionary<string, CATIUser> _users = new Dictionary<string, CATIUser>();
        private CATSession _session;

        public CATPO(CATSession iSession)
        {
            _session = iSession;
            if (iSession != null && !string.IsNullOrEmpty(iSession.getUserID())) getUserFromLogin(iSession.getUserID());
        }

        public virtual CATIUser getUserFromLogin(string iLogin)
        {
            if (string.IsNullOrEmpty(iLogin)) return null;
            lock (_users)
            {
                CATIUser u;
                if (!_users.TryGetValue(iLogin, out u)) { u = new CATUser(iLogin); _users[iLogin] = u; }
                return u;
            }
        }
    }

    public class CATSecurityToken
    {
        private static Dictionary<string, CATSecurityToken> _tokens = new Dictionary<string, CATSecurityToken>();
        private string _name;

        private CATSecurityToken(string iName) { _name = iName; }

        // one token per name
        public static CATSecurityToken get(string iName)
        {
            if (iName == null) return null;
            lock (_tokens)
            {
                CATSecurityToken t;
                if (!_tokens.TryGetValue(iName, out t)) { t = new CATSecurityToken(iName); _tokens[iName] = t; }
                return t;
            }
        }

        public virtual string getName() { return _name; }
        public override string ToString() { return _name; }
    }

    // grants tokens to security ids (matched by getID(); "*" is everyone)
    public class CATACL
    {
        private Dictionary<string, List<CATSecurityToken>> _grants = new Dictionary<string, List<CATSecurityToken>>();

        // "login:Token,Token;login2:Token" (blanks around names ignored)
        public CATACL(string iDescription)
        {
            if (iDescription == null) return;
            foreach (string entry in iDescription.Split(';'))
            {
                int c = entry.IndexOf(':');
                if (c <= 0) continue;
                foreach (string token in entry.Substring(c + 1).Split(','))
                    if (token.Trim().Length > 0) grant(entry.Substring(0, c).Trim(), CATSecurityToken.get(token.Trim()));
            }
        }

        public virtual void grant(string iID, CATSecurityToken iToken)
        {
            if (iID == null || iToken == null) return;
            List<CATSecurityToken> l;
            if (!_grants.TryGetValue(iID, out l)) { l = new List<CATSecurityToken>(); _grants[iID] = l; }
            if (!l.Contains(iToken)) l.Add(iToken);
        }

        public virtual bool isAuthorized(CATSecurityID iID, CATSecurityToken iToken)
        {
            if (iToken == null) return false;
            List<CATSecurityToken> l;
            if (iID != null && iID.getID() != null && _grants.TryGetValue(iID.getID(), out l) && l.Contains(iToken)) return true;
            return _grants.TryGetValue("*", out l) && l.Contains(iToken);
        }

        public override string ToString()
        {
            List<string> parts = new List<string>();
            foreach (KeyValuePair<string, List<CATSecurityToken>> kv in _grants)
                parts.Add(kv.Key + ":" + string.Join(",", kv.Value.ConvertAll(t => t.getName()).ToArray()));
            return string.Join(";", parts.ToArray());
        }
    }
}
