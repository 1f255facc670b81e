// Stand-in for catjwsinfra's web-service session token and its out-parameter holder: carries the session id the host gives.
namespace com.quavanex.catjwsinfra
{
    public class SessionToken
    {
        private string _sessionId;
        public SessionToken(string iSessionId) { _sessionId = iSessionId; }
        public virtual string getSessionId() { return _sessionId; }
        public override string ToString() { return _sessionId; }
    }

    public class SessionTokenHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        public SessionToken value;
    }
}
