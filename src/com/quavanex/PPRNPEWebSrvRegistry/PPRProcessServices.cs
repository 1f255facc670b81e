/*
 * Keeps the table of processes offered for each object type and serves it through ActionAdapterIF.
 * The table, listOfSupportedTypes, is static and shared by every instance. The constructor loads
 * it from the saved registry only while it is still null. The register, remove and reset methods
 * change it in memory only, until SaveActionRegistry writes it back through
 * PPRProcessDataRegAccess. Separately, getProcessList scans the process folder once and caches the
 * resulting PPR_Process array in prcs until resetProcessList clears it.
 */
using System;
namespace com.quavanex.PPRNPEWebSrvRegistry
{
	using com.ms.vjsharp.lang;
	using System;
	using org.w3c.dom;
	using PPRNBbase.uid;
	using PPRNBregistry.action;
	using PPRNBregistry.action.defaultkit;
	using PPRNBregistry.action.interfaces;
	using com.quavanex.catjwsinfra;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp;
	using com.ms.vjsharp.cor;

	[JavaInterfaces("1;com/quavanex/PPRNBregistry/action/interfaces/ActionAdapterIF;")]
	public partial class PPRProcessServices : ActionAdapterIF
	{
		/// <summary>
		/// Maps a type name to a Vector of PPR_Process. It is set by the first constructor, so it
		/// is non-null whenever an instance exists.
		/// </summary>
		static private java.util.Hashtable listOfSupportedTypes;
		static private PPRProcessServices inst;
		static private PPR_Process[] prcs;
		/// <summary>
		/// Both fields are static and are rewritten from the current environment by every
		/// constructor call.
		/// </summary>
		public static string prefix;
		public static string theprocesspath;

		// the process descriptions are read from the environment's PPRProcessPath (else <CATInstallPath>/resources/processes),
		// the files whose name starts with PPRProcessPrefix (else all); the saved registry is loaded when none is loaded yet
		public PPRProcessServices()
		{
			var env = com.quavanex.catjsystem.CATSession.getCurrentSession().getEnv();
			theprocesspath = env.getValue("PPRProcessPath", new java.lang.StringBuffer().append(env.getValue("CATInstallPath", null))
				.append(java.io.File.separator).append("resources").append(java.io.File.separator).append("processes").ToString());
			prefix = env.getValue("PPRProcessPrefix", "");

			// Later instances don't reload, so changes made in memory survive the creation of a
			// new PPRProcessServices.
			if (listOfSupportedTypes == null)
				LoadFromActionRegistry();
		}

		// the PPR_Process of each <prefix>*.xml file of the folder
		public static PPR_Process[] listProcess(string path, string prefix)
		{
			var list = new java.util.Vector();
			// A null path, or one for which list returns null, gives an empty array.
			var names = path == null ? null : new java.io.File(path).list();

			for (var i = 0; names != null && i < names.Length; i++)
			{
				// A null prefix, or the constructor's default "", accepts every file ending in
				// ".xml"; the suffix test is case-sensitive.
				if ((prefix == null || StringImpl.startsWith(names[i], prefix)) && StringImpl.endsWith(names[i], ".xml"))
				{
					var doc = PPRProcessDataRegAccess.readXML(new java.io.File(path, names[i]));

					// unique is applied to the document node, so the file's root element must
					// itself be PPR_Process. Files that fail to parse or have another root are
					// skipped.
					if (doc != null && unique(doc, "PPR_Process"))
					{
						var prc = new PPR_Process(item(doc, "PPR_Process"));
						java.lang.System.@out.println(prc.ToString());
						list.addElement(prc);
					}
				}
			}

			var processes = new PPR_Process[list.size()];
			list.copyInto(processes);
			return processes;
		}

		public static PPRProcessServices getPPRProcessServices()
		{
			// Created on first use; that constructor call also loads the registry if none is
			// loaded.
			if (inst == null)
				inst = new PPRProcessServices();
			return inst;
		}

		public virtual ActionRepSet getActionsOn(SessionToken sessionToken, PortalUID[] uids)
		{
			var actionRepset = new ActionRepSet();

			// A uid whose type has no entry contributes nothing. A type shared by several uids has
			// its processes passed to addActionRep once per uid.
			for (var i = 0; i < uids.Length; i++)
			{
				var uidtype = uids[i].getType();
				var listofactionsfortype = (java.util.Vector) (listOfSupportedTypes.get(uidtype));

				if (listofactionsfortype != null)
				{
					for (var j = 0; j < listofactionsfortype.size(); j++)
					{
						var actionRep = (ActionRepIF) (listofactionsfortype.elementAt(j));
						actionRepset.addActionRep(null, actionRep);
					}
				}
			}

			return actionRepset;
		}

		public virtual void registerActions(string type, PPR_Process[] actions)
		{
			var listofactionsfortype = (java.util.Vector) (listOfSupportedTypes.get(type));

			// The type's entry is created on first use. Duplicates aren't checked, so registering
			// the same process twice lists it twice.
			if (listofactionsfortype == null)
			{
				listofactionsfortype = new java.util.Vector();
				listOfSupportedTypes.put(type, listofactionsfortype);
			}

			for (var i = 0; i < actions.Length; i++)
				listofactionsfortype.addElement(actions[i]);
		}

		public virtual void removeActions(string type, PPR_Process[] actions)
		{
			var listofactionsfortype = (java.util.Vector) (listOfSupportedTypes.get(type));

			// A missing type is still created, empty, so removing from an unknown type registers
			// that type.
			if (listofactionsfortype == null)
			{
				listofactionsfortype = new java.util.Vector();
				listOfSupportedTypes.put(type, listofactionsfortype);
			}

			for (var i = 0; i < actions.Length; i++)
				listofactionsfortype.removeElement(actions[i]);
		}

		public virtual void resetActions(string type)
		{
			// A null type is ignored; otherwise the type stays registered with no processes.
			if (type != null)
				listOfSupportedTypes.put(type, new java.util.Vector());
		}

		public virtual void resetAllActions()
		{
			// The saved file keeps its old content until SaveActionRegistry is called.
			listOfSupportedTypes = new java.util.Hashtable();
		}

		public virtual java.util.Hashtable getListOfRegisteredActions()
		{
			// Returns the live table, so changes made through it act on this adapter directly.
			return listOfSupportedTypes;
		}

		public virtual java.util.Vector getListOfRegisteredTypes()
		{
			var list = new java.util.Vector();
			var enumerator = listOfSupportedTypes.keys();

			while (enumerator.hasMoreElements())
			{
				var type = (string) enumerator.nextElement();
				list.addElement(type);
			}

			return list;
		}

		public virtual void registerType(string type)
		{
			// A type that is already registered keeps its processes.
			if (listOfSupportedTypes.get(type) == null)
				listOfSupportedTypes.put(type, new java.util.Vector());
		}

		public virtual void unregisterType(string type)
		{
			// Removes the type together with its processes; an unknown type is left alone.
			if (listOfSupportedTypes.get(type) != null)
				listOfSupportedTypes.remove(type);
		}

		public virtual void SaveActionRegistry()
		{
			PPRProcessDataRegAccess.SaveActionRegistry(listOfSupportedTypes);
		}

		public virtual void LoadFromActionRegistry()
		{
			// A fresh table is made before loading, so anything registered in memory and not saved
			// is discarded.
			listOfSupportedTypes = new java.util.Hashtable();
			PPRProcessDataRegAccess.LoadFromActionRegistry(listOfSupportedTypes);
		}

		public virtual PPR_Process[] getProcessList()
		{
			// Cached after the first scan. A later change of theprocesspath or prefix isn't seen
			// until resetProcessList is called.
			if (prcs == null)
				prcs = listProcess(theprocesspath, prefix);
			return prcs;
		}

		public virtual void resetProcessList()
		{
			prcs = null;
		}

		public static void main(string[] args)
		{
			var test = new PPRProcessServices();
			var testprc = test.getProcessList();
			// The test registers every scanned process under the type "All", in memory only.
			test.registerActions("All", testprc);
			com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
		}

		/// <summary>
		/// True only when exactly one direct child has the name; deeper descendants aren't
		/// searched.
		/// </summary>
		private static bool unique(Node root, string name)
		{
			var nl = root.getChildNodes();
			var found = false;

			for (var i = 0; i < nl.getLength(); i++)
			{
				var child = nl.item(i);

				if (StringImpl.equals(child.getNodeName(), name))
				{
					if (!found)
					{
						found = true;
					}
					else
					{
						return false;
					}
				}
			}

			return found;
		}

		/// <summary>
		/// Returns the first direct child with that name, or null.
		/// </summary>
		private static Node item(Node root, string name)
		{
			var nl = root.getChildNodes();

			for (var i = 0; i < nl.getLength(); i++)
			{
				var child = nl.item(i);

				if (StringImpl.equals(child.getNodeName(), name))
				{
					return child;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns null when the node has no attribute map or lacks the named attribute.
		/// </summary>
		private static string value(Node node, string name)
		{
			var al = node.getAttributes();

			if (al == null)
				return null;

			var n = al.getNamedItem(name);

			if (n == null)
				return null;

			return n.getNodeValue();
		}

		private static string value(Node node)
		{
			if (node != null)
				return node.getNodeValue();
			return null;
		}

		private static void fireAction(PPR_Process prc, System.Object sessiontoken, string uid)
		{
		}
	}
}
