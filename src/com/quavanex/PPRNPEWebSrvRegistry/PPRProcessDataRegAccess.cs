/*
 * Stores a registry that maps a type name to a Vector of PPR_Process in an XML file, and reads it
 * back. SaveActionRegistry and LoadFromActionRegistry both first call setRegistry, which refills
 * the static regpath and regname from the current session's environment, so the file's location is
 * read again on each call. Saving writes each entry as a Type element holding the processes' own
 * toXML output. Loading rebuilds the Vectors from the PPR_Process child elements. readXML is also
 * used by PPRProcessServices to load process description files.
 */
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
			// Run on its own, this loads the registry into a table that is then dropped, printing
			// each process it finds.
			LoadFromActionRegistry(new java.util.Hashtable());
			com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
		}

		// the registry is the file regpath/regname: the environment's PPRProcessRegistryPath (else CATInstallPath)
		// and PPRProcessRegistryName (else PPRProcessRegistry.xml)
		private static void setRegistry()
		{
			var env = com.quavanex.catjsystem.CATSession.getCurrentSession().getEnv();
			// The CATInstallPath lookup is only the default of the outer lookup.
			regpath = env.getValue("PPRProcessRegistryPath", env.getValue("CATInstallPath", null));
			regname = env.getValue("PPRProcessRegistryName", "PPRProcessRegistry.xml");
		}

		// <PPRProcessRegistry><Type name="..."><PPR_Process .../>...</Type>...</PPRProcessRegistry>
		public static void SaveActionRegistry(java.util.Hashtable registry)
		{
			setRegistry();
			var xml = new java.lang.StringBuffer().append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<PPRProcessRegistry>\n");
			// Hashtable key order is unspecified, so the order of the Type elements may differ
			// between saves.
			var types = registry.keys();

			while (types.hasMoreElements())
			{
				var type = (string) types.nextElement();
				var processes = (java.util.Vector) registry.get(type);
				// The type name is escaped here; the process attributes are escaped by
				// PPR_Process.toXML.
				xml.append("<Type name=\"").append(System.Security.SecurityElement.Escape(type)).append("\" >\n");

				for (var i = 0; i < processes.size(); i++)
					xml.append(((PPR_Process) processes.elementAt(i)).toXML());
				xml.append("</Type>\n");
			}

			xml.append("</PPRProcessRegistry>\n");

			try
			{
				// Creates the folder if it is missing, before the file is opened.
				new java.io.File(regpath).mkdirs();
				var output = new java.io.FileOutputStream(new java.io.File(regpath, regname));
				try
				{
					// Encoded as UTF-8 to match the declaration written at the top of the
					// document.
					output.write(StringImpl.getBytes(xml.ToString(), "UTF-8"));
				}
				finally
				{
					// Closed in finally, so the stream is released even when the write fails.
					output.close();
				}
			}
			catch (java.io.IOException e)
			{
				// An I/O failure is reported on standard error and not rethrown, so a caller can't
				// tell that the save failed.
				java.lang.System.err.println(new java.lang.StringBuffer().append("PPRProcessDataRegAccess: ").append(e.getMessage()).ToString());
			}
		}

		public static void LoadFromActionRegistry(java.util.Hashtable registry)
		{
			setRegistry();
			var file = new java.io.File(regpath, regname);
			// A missing or unreadable file leaves the given table untouched.
			var doc = file.exists() ? readXML(file) : null;

			if (doc == null)
				return;
			var types = ((org.w3c.dom.Document) doc).getDocumentElement().getChildNodes();

			for (var i = 0; i < types.getLength(); i++)
			{
				// Only direct Type children of the root are read; any other node, including text,
				// is skipped.
				if (!StringImpl.equals(types.item(i).getNodeName(), "Type"))
					continue;
				var type = ((org.w3c.dom.Element) types.item(i)).getAttribute("name");
				var processes = new java.util.Vector();
				var nl = types.item(i).getChildNodes();

				for (var j = 0; j < nl.getLength(); j++)
				{
					if (StringImpl.equals(nl.item(j).getNodeName(), "PPR_Process"))
					{
						var prc = new PPR_Process(nl.item(j));
						java.lang.System.@out.println(new java.lang.StringBuffer().append(type).append(" : ").append(prc.ToString()).ToString());
						processes.addElement(prc);
					}
				}

				// put replaces an earlier entry with the same name, so a type repeated in the file
				// keeps only its last element's processes. Entries already in the table under
				// other names remain.
				registry.put(type, processes);
			}
		}

		// the document of an XML file, null (and the error printed) when it can't be read;
		// the white space between elements is dropped
		internal static org.w3c.dom.Node readXML(java.io.File file)
		{
			try
			{
				// Any exception is caught here, so malformed XML gives null as well as I/O errors
				// do.
				var doc = new System.Xml.XmlDocument();
				doc.Load(file.getPath());
				// The .NET document is wrapped so that callers can work through the org.w3c.dom
				// interfaces.
				return org.w3c.dom.W3CDom.wrap(doc);
			}
			catch (System.Exception e)
			{
				java.lang.System.err.println(new java.lang.StringBuffer().append(file.getPath()).append(": ").append(e.Message).ToString());
				return null;
			}
		}
	}
}
