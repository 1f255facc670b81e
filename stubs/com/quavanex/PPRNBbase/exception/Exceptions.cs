// Stand-in for PPRNBbase exceptions: portal CATErrors (component catalog + message id + parameters) and the translation service exception.
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.exception
{
    public class CATPPRCtrlError : CATError
    {
        public CATPPRCtrlError(java.lang.Throwable iFatherError, System.String iComponent, System.String iMsgId)
            : base(iFatherError, iComponent, iMsgId)
        {
        }
    }

    public class CATPPRWidgetError : CATError
    {
        public CATPPRWidgetError(System.String iComponent, System.String iMsgId)
            : base((java.lang.Throwable)null, iComponent, iMsgId)
        {
        }

        public CATPPRWidgetError(java.lang.Throwable iFatherError, System.String iComponent, System.String iMsgId)
            : base(iFatherError, iComponent, iMsgId)
        {
        }
    }

    public class CATPPRAccessError : CATError
    {
        public CATPPRAccessError(java.lang.Throwable iFatherError, System.String iComponent, System.String iMsgId)
            : base(iFatherError, iComponent, iMsgId)
        {
        }
    }

    public class TranslateServiceException : java.lang.Exception
    {
        public TranslateServiceException(System.String iMessage) : base(iMessage)
        {
        }
    }
}
