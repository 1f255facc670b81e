// Stand-in for catjwsinfra's CATServiceException: the fault a web-service implementation throws, with an error code.
namespace com.quavanex.catjwsinfra
{
    public class CATServiceException : java.lang.Exception
    {
        private int _code;
        public CATServiceException(int iCode, string iMessage) : base(iMessage) { _code = iCode; }
        public virtual int getCode() { return _code; }
        public override string toString() { return base.toString() + " (code " + _code + ")"; }
    }
}
