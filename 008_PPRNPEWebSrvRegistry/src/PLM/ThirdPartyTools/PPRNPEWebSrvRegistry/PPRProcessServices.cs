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
		static private java.util.Hashtable listOfSupportedTypes;
		static private PPRProcessServices inst;
		static private PPR_Process[] prcs;
		public static string prefix;
		public static string theprocesspath;

		public static PPRProcessServices getPPRProcessServices()
		{
			if (inst == null)
				inst = new PPRProcessServices();
			return inst;
		}

		public virtual ActionRepSet getActionsOn(SessionToken sessionToken, PortalUID[] uids)
		{
			var actionRepset = new ActionRepSet();

			for (var i = 0; i < uids.Length; i++)
			{
				var uidtype = uids[i].getType();
				var listofactionsfortype = (java.util.Vector) (listOfSupportedTypes.get(uidtype));

				if (listofactionsfortype != null)
				{
					for (var j = 0; j < listofactionsfortype.size(); j++)
					{
						var ref_Renamed = (ActionRepIF) (listofactionsfortype.elementAt(j));
						actionRepset.addActionRep(null, ref_Renamed);
					}
				}
			}

			return actionRepset;
		}

		public virtual void registerActions(string type, PPR_Process[] actions)
		{
			var listofactionsfortype = (java.util.Vector) (listOfSupportedTypes.get(type));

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
			if (type != null)
				listOfSupportedTypes.put(type, new java.util.Vector());
		}

		public virtual void resetAllActions()
		{
			listOfSupportedTypes = new java.util.Hashtable();
		}

		public virtual java.util.Hashtable getListOfRegisteredActions()
		{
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
			if (listOfSupportedTypes.get(type) == null)
				listOfSupportedTypes.put(type, new java.util.Vector());
		}

		public virtual void unregisterType(string type)
		{
			if (listOfSupportedTypes.get(type) != null)
				listOfSupportedTypes.remove(type);
		}

		public virtual void SaveActionRegistry()
		{
			PPRProcessDataRegAccess.SaveActionRegistry(listOfSupportedTypes);
		}

		public virtual void LoadFromActionRegistry()
		{
			listOfSupportedTypes = new java.util.Hashtable();
			PPRProcessDataRegAccess.LoadFromActionRegistry(listOfSupportedTypes);
		}

		public virtual PPR_Process[] getProcessList()
		{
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
			test.registerActions("All", testprc);
			com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
		}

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
