/*
 * Dialog for editing the list of shared directory paths kept in the user setting
 * "3DExplorerSettings" under the tag "Sharing". onCreate must run first: it reads the stored XML,
 * keeps it in defaultDatas as the Undo point, builds the model and binds it to the table. Paths
 * are edited in qPath, and currentModify holds the index of the row being edited, or -1 when there
 * is none. Edits stay in memory until Save writes the model's XML, which then becomes the new Undo
 * point.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using System.IO;
using com.quavanex.PPRNUI3DViewer.controller.settings.model;


namespace com.quavanex.PPRNUI3DViewer.controller.settings {

 public partial class PPR3DExplorerSettings : CATUserDialog {
    public CATTable settings;
    private CATXMLNode _services;
    private String defaultDatas = null;
    public CATTextField qPath;
    private com.quavanex.PPRNUI3DViewer.controller.settings.model.PPR3DExplorerSettingsModel _model = null;
    public CATButton tUpdate;
    public CATButton tModify;
    /// <summary>
    /// -1 means no row is being edited; onUpdate does nothing in that state.
    /// </summary>
    public int currentModify;
    public CATButton tEdit;

    public PPR3DExplorerSettings(CATDialog iParent, String iName) : 
       base(iParent, iName, "PPR3DExplorerSettings") {
       currentModify = -1;
    }

    public PPR3DExplorerSettings():base() {
       currentModify = -1;
    }

    public virtual void OnToolBarCommand(CATDialog iDialog, CATNotification iNotification, Object iData) {
       CATMenuNotification notification = (CATMenuNotification)iNotification;

       // Toolbar commands are dispatched by id; "bt_Modify" is handled here even though
       // PPR3DExplorerSettingsCmd lists only Save, Delete and Undo.
       if("bt_Save".Equals(notification.getCommand())) {
          saveDatas(iDialog,iNotification,iData);
       }
       else if("bt_Delete".Equals(notification.getCommand())) {
          onDelete(iDialog,iNotification,iData);
       }
       else if("bt_Modify".Equals(notification.getCommand())) {
          onModify(iDialog,iNotification,iData);
       }
       else if("bt_Undo".Equals(notification.getCommand())) {
          onExit(iDialog,iNotification,iData);
       }
    }

    public virtual void addAction(CATDialog iDialog, CATNotification iNotification, Object iData) {
       String[] values = getValues();
       // Null or empty text adds no row, but the field is cleared in either case.
       if(values[0] != null && values[0].Length > 0)
          _model.addRow(values[0]);
       qPath.setText("");
    }

    public virtual void onExit(CATDialog iDialog, CATNotification iNotification, Object iData) {
       // Undo parses the last saved XML again, which drops any unsaved additions, deletions and
       // updates.
       java.io.StringReader sr = new java.io.StringReader(defaultDatas);
       _services = CATXMLNode.createNode(sr);
       _model.setDatas(_services);
       currentModify = -1;
    }

    public virtual void onDelete(CATDialog iDialog, CATNotification iNotification, Object iData) {
       int[] rows = settings.getAllRowSelected();
       if(rows != null) {
          _model.deleteRows(rows);
          // The selection is cleared because the deletion shifts the remaining row indices.
          settings.setSelectedRow(null);
          currentModify = -1;
       }
    }

    public virtual void onUpdate(CATDialog iDialog, CATNotification iNotification, Object iData) {
       // Only a row picked through onModify can be updated; afterwards, editing ends and the field
       // is emptied.
       if(currentModify != -1) {

          String[] values = getValues();
          if(values[0] != null && values[0].Length > 0) {

             _model.updateRow(values[0],currentModify);
             currentModify = -1;
             qPath.setText("");
          }
       }
    }

    public virtual void rowSelected(CATDialog iDialog, CATNotification iNotification, Object iData) {
       int[] rows = settings.getAllRowSelected();
       // onModify runs first, so selecting one row loads it for editing; with several rows
       // selected, the field and currentModify keep their previous values.
       onModify(iDialog,iNotification,iData);

       if(rows == null) {
          qPath.setText("");
          currentModify = -1;
       }
    }

    public virtual void onModify(CATDialog iDialog, CATNotification iNotification, Object iData) {
       int[] rows = settings.getAllRowSelected();
       if(rows != null && rows.Length == 1) {
          // For example, selecting row 2 sets currentModify to 2 and copies that row's path into
          // the field.
          currentModify = rows[0];
          qPath.setText(_model.getCell(rows[0],0));
       }
    }

    public virtual String[] getValues() {
       String[] _values = new String[1];
       _values[0] = qPath.getText();
       return _values;
    }

    private const String SETTINGS_NAME = "3DExplorerSettings";
    private const String SETTINGS_TAG = "Sharing";

    // Loads the stored shared directories into the table; Undo comes back to the last saved ones.
    public virtual void onCreate(CATDialog iSource, CATNotification iNotification, Object iData) {
       // The text read here stays the Undo point until a later save replaces it.
       defaultDatas = readDatas(getSession());
       _services = CATXMLNode.createNode(new java.io.StringReader(defaultDatas));
       _model = new PPR3DExplorerSettingsModel(_services);
       settings.setModel(_model);
    }

    //* Returns the stored XML datas: <3DExplorerSettings><Sharing Path=".."/>...</3DExplorerSettings>. *
    public virtual String readDatas(CATSession iSession) {
       String datas = null;
       try {
          // A failed read prints the exception and continues with the fallback below.
          datas = new CATSetting(iSession.getEnv(),false).getString(SETTINGS_NAME,SETTINGS_TAG,null);
       }
       catch(com.quavanex.catjsystem.catjsysetting.CATSettingException e) {
          e.printStackTrace();
       }
       // A missing or empty value becomes the bare "<3DExplorerSettings/>" element, which yields a
       // table with no rows.
       if(datas == null || datas.Length == 0)
          datas = "<" + SETTINGS_NAME + "/>";
       return datas;
    }

    public virtual void saveDatas(CATDialog iDialog, CATNotification iNotification, Object iData) {
       try {
          // The model writes each path, escaped, as a Sharing element with a Path attribute.
          String datas = _model.getXMLDatas().ToString();
          CATSetting setting = new CATSetting(getSession().getEnv(),false);
          setting.setString(SETTINGS_NAME,SETTINGS_TAG,datas);
          setting.saveRepo(SETTINGS_NAME);
          // The Undo point moves only after saveRepo succeeds; on failure, an error is shown and
          // the old Undo point is kept.
          defaultDatas = datas;
       }
       catch(com.quavanex.catjsystem.catjsysetting.CATSettingException e) {
          CATMessageServices.displayError(this,2,e);
       }
    }
 }
}
