using System;
using com.quavanex.catjdialog;
namespace com.quavanex.PPRNUI3DViewer.settings.toolbar {
	public class PPR3DViewerToolBar : CATMenuModel
	{
		//variables
		private java.util.Vector  lst_cmds;
		//constructor
		public PPR3DViewerToolBar()
		{
		        lst_cmds = null;
		}

		//returns the icon to display
		public virtual String getItemIcon(String iCommandID, Object iContext)
		{
			// These IDs must match the ones listed in getItems; any other ID gets no icon.
			if ("bt_Delete".Equals(iCommandID)) {
		            return "icons/small/I_CMD_JDGDel.gif";
			}

			if ("bt_Default".Equals(iCommandID)) {
		            return "icons/small/I_CMD_pprrefresh.gif";
			}

			return null;
		}

		//returns the label to display
		public virtual String getItemLabel(String iCommandID, Object iContext)
		{
			if (iContext != null && iContext is CATDialog) {
		            // Looks up the "<ID>.Title" message and falls back to the raw ID when it is
		            // not found.
		            return ((CATDialog) iContext).getNLS(iCommandID+".Title", iCommandID);
			} else {
		            return iCommandID;
			}
		}

		//returns the list of sub-commands (if the ID is a sub-menu)
		public virtual java.util.Enumeration getItems(String iCommandID, Object iContext)
		{
			// Built once on first call and reused; iCommandID is ignored, so every ID yields the
			// same two commands.
			if (lst_cmds == null) {
		            lst_cmds = new java.util.Vector(3);
		            lst_cmds.addElement("bt_Delete");
		            lst_cmds.addElement("bt_Default");
			}
			return lst_cmds.elements();
		}

		//gives hints about the type of this command
		public virtual bool isSubMenu(String iCommandID, Object iContext)
		{
			return false;
		}

		//gives hints about the type of this command
		public virtual bool isCheckBox(String iCommandID, Object iContext)
		{
			return false;
		}

		//gives hints about the type of this command
		public virtual bool isChecked(String iCommandID, Object iContext)
		{
			return false;
		}
	}
}
