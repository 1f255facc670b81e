/*
 * Error type for the persistency layer, passing a cause, the reporting component and a message
 * text to CATError; the service and file streamer wrap their I/O and reflection failures in it.
 */
using java.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;

namespace com.quavanex.pprnbpersistency.exception
{
	public class PersistencyException : CATError
	{
		public PersistencyException(Throwable iFatherError, string iComponent, string iMsgId)
			: base(iFatherError, iComponent, iMsgId)
		{
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
