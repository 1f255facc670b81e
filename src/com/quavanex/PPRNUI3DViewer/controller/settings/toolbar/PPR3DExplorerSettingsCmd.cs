/*
 * Toolbar menu model for the explorer settings dialog: a flat list of the Save, Delete and Undo
 * commands, with no icons, submenus or check boxes. Each label is the dialog's NLS text for the
 * key "<id>.Title", or the id itself when there is no dialog.
 */
using System;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNUI3DViewer.controller.settings.toolbar {
    public class PPR3DExplorerSettingsCmd: CATMenuModel {
       /// <summary>
       /// The list is built on the first getItems call and reused afterwards; getItems returns it
       /// whatever iCommandID is.
       /// </summary>
       private java.util.Vector lst_cmds;

       public virtual String getItemIcon(String iCommandID, Object iContext) {
          return null;
       }

       public virtual String getItemLabel(String iCommandID, Object iContext) {
          if(iContext != null && (iContext is CATDialog)) {
             // For example, "bt_Save" looks up the key "bt_Save.Title", with "bt_Save" as the
             // fallback.
             return ((CATDialog)iContext).getNLS( (iCommandID  + ".Title") , iCommandID);
          }
          return iCommandID;
       }

       public virtual java.util.Enumeration getItems(String iCommandID, Object iContext) {
          if(lst_cmds == null) {
             lst_cmds = new java.util.Vector(3);
             lst_cmds.addElement("bt_Save");
             lst_cmds.addElement("bt_Delete");
             lst_cmds.addElement("bt_Undo");
          }
          return lst_cmds.elements();
       }

       public virtual Boolean isSubMenu(String iCommandID, Object iContext) {
          return false;
       }

       public virtual Boolean isCheckBox(String iCommandID, Object iContext) {
          return false;
       }

       public virtual Boolean isChecked(String iCommandID, Object iContext) {
          return false;
       }
    }
}
