// Stand-in for PPRNBregistry WECException: failure of a WEC persistency operation, carrying its error code.
namespace com.quavanex.PPRNBregistry.wec
{
    public class WECException : java.lang.Exception
    {
        private int _errorCode;

        public WECException(int iErrorCode) : base("WEC error " + iErrorCode)
        {
            _errorCode = iErrorCode;
        }

        public virtual int getErrorCode() { return _errorCode; }
    }
}
