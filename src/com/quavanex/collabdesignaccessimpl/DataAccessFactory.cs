/*
 * Declares a sealed class that outside code cannot instantiate, whose clone and string conversion
 * are routed through Java-compatible runtime helpers.
 */
namespace com.quavanex.collabdesignaccessimpl
{
	public sealed class DataAccessFactory
	{
		private static com.quavanex.catjsystem.CATTrace _trace;
		private DataAccessFactory()
		{
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public object MemberwiseClone()
		{
			// The runtime clone call runs first, so any exception it raises stops the shallow copy
			// on the next line.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
