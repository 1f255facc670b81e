/*
 * Recovers a reflected method's parameter names from source text held in the static filecontent,
 * which must be set before either method is called. findOriginalService finds the declaration by
 * the text " name(" and cuts out its argument list. findOriginalServiceArgs splits that list on
 * commas and keeps the word after the last space of each argument.
 */
namespace com.quavanex.PPRNPEWebSrvRegistry
{
	using com.ms.vjsharp.lang;
	using PPRNBregistry.action;
	using com.ms.vjsharp.cor;
	using System.Runtime.CompilerServices;
	public partial class GenerateXMLforPPRServices
	{
		[JavaFlags(8)]
		public static string interfacename;
		[JavaFlags(8)]
		public static string servicename;
		[JavaFlags(8)]
		public static string output;
		[JavaFlags(8)]
		public static string interfacefilename;
		[JavaFlags(8)]
		public static java.io.File file;
		[JavaFlags(8)]
		public static string filecontent;
		// the arguments of the method's declaration in the interface's source (filecontent), up to the ")"; "" when not declared there
		private static string findOriginalService(java.lang.reflect.Method tmethod)
		{
			// The first occurrence of " name(" anywhere in the text is used.
			var start = StringImpl.indexOf(filecontent, new java.lang.StringBuffer().append(" ").append(tmethod.getName()).append("(").ToString());

			if (start < 0)
				return "";
			start = StringImpl.indexOf(filecontent, "(", start) + 1;
			// The end index is one past the ")", so the closing parenthesis is kept, and
			// findOriginalServiceArgs uses it to find the last argument.
			return StringImpl.substring(filecontent, start, StringImpl.indexOf(filecontent, ")", start) + 1);
		}

		private static string[] findOriginalServiceArgs(java.lang.reflect.Method tmethod)
		{
			var serviceosignature = findOriginalService(tmethod);
			var arglist = new java.util.Vector();

			// Example: "String a, int b)" yields "String a", which gives "a", and leaves " int b)"
			// for the step after the loop.
			while (StringImpl.indexOf(serviceosignature, ",") >= 0)
			{
				var tmptype = StringImpl.trim(StringImpl.substring(serviceosignature, 0, StringImpl.indexOf(serviceosignature, ",")));
				serviceosignature = StringImpl.substring(serviceosignature, (StringImpl.indexOf(serviceosignature, ",") + 1), StringImpl.length(serviceosignature));

				// A piece with no space inside it is skipped and adds no name.
				if (StringImpl.indexOf(tmptype, " ") >= 0)
				{
					tmptype = StringImpl.trim(StringImpl.substring(tmptype, StringImpl.lastIndexOf(tmptype, " "), StringImpl.length(tmptype)));
					arglist.addElement(tmptype);
				}
			}

			// Handles the last argument, which ends at ")". When the declaration wasn't found the
			// string is "", so the result is an empty array.
			if (StringImpl.indexOf(serviceosignature, ")") >= 0)
			{
				var tmptype = StringImpl.trim(StringImpl.substring(serviceosignature, 0, StringImpl.indexOf(serviceosignature, ")")));

				if (StringImpl.indexOf(tmptype, " ") >= 0)
				{
					tmptype = StringImpl.trim(StringImpl.substring(tmptype, StringImpl.lastIndexOf(tmptype, " "), StringImpl.length(tmptype)));
					arglist.addElement(tmptype);
				}
			}

			var originalargs = new string[arglist.size()];

			for (var j = 0; j < originalargs.Length; j++)
			{
				originalargs[j] = (string) arglist.elementAt(j);
				// Each recovered name is also printed to standard output.
				java.lang.System.@out.println(originalargs[j]);
			}

			return originalargs;
		}
	}
}
