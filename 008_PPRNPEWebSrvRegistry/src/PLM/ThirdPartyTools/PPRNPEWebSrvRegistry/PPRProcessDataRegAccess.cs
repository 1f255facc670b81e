namespace com.quavanex.PPRNPEWebSrvRegistry
{
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp;
	using com.ms.vjsharp.cor;
	using System.Runtime.CompilerServices;

	public partial class PPRProcessDataRegAccess
	{
		[JavaFlags(8)]
		public static string regpath;
		[JavaFlags(8)]
		public static string regname;

		public static void main(string[] args)
		{
			LoadFromActionRegistry(new java.util.Hashtable());
			com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
		}
	}
}
