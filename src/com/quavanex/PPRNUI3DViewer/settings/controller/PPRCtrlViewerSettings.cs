/*
 * Abstract base dialog for editing a list of types stored in the user settings, where subclasses
 * supply the setting name, the tag and the default XML. onCreate calls onInit, which loads the
 * stored XML, or the defaults when nothing is stored, into a PPR3DViewerSettingsModel bound to the
 * table. Rows are addressed by string keys, and _currentModify holds the key of the row being
 * edited. Add, delete, update and reset to defaults are saved at once. Undo reloads the text read
 * in onInit, because defaultDatas is set nowhere else.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using System.IO;

namespace com.quavanex.PPRNUI3DViewer.settings.controller {
    public abstract partial class PPRCtrlViewerSettings : CATUserDialog {
       private const String COMPONENT_NAME = "PPRCtrlViewerSettings";
       public CATTable settings;
       public CATTextField qType;
       private com.quavanex.PPRNUI3DViewer.settings.model.PPR3DViewerSettingsModel _model = null;
       public CATButton tUpdate;
       public CATButton tModify;

       /// <summary>
       /// null means no row is being edited.
       /// </summary>
       private String _currentModify = null;
       public CATOptionPanel _option;
       public CATButton tEdit;
       public CATTextField qParameters;
       private String defaultDatas = null;

       public abstract String getSettingsName();

       public abstract String getDefaultSettings(CATSession iSession);

       public abstract String getSettingsTag();

       public PPRCtrlViewerSettings(CATDialog iParent, String iName, String iXMLDlg) : 
          base(iParent, iName, iXMLDlg) {
       }

       public PPRCtrlViewerSettings()
          : base() {
       }

       public virtual void onCreate(CATDialog iSource, CATNotification iNotification, Object iData) {
          // Loading is done in onInit, so a subclass can override it separately from onCreate.
          onInit(iSource, iNotification, iData);
       }

       public virtual void OnToolBarCommand(CATDialog iDialog, CATNotification iNotification, Object iData) {
          CATMenuNotification notification = (CATMenuNotification)iNotification;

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
          else if("bt_Default".Equals(notification.getCommand())) {
             onDefault(iDialog,iNotification,iData);
          }
       }

       public virtual void addAction(CATDialog iDialog, CATNotification iNotification, Object iData) {
          // Each getValue call reads the field again.
          if(getValue() != null && getValue().Length > 0) {
             _model.addRow(getValue());
             // An added row is saved immediately rather than waiting for the Save command.
             saveDatas(iDialog,iNotification,iData);
          }

          qType.setText("");
       }

       public virtual void onDefault(CATDialog iDialog, CATNotification iNotification, Object iData) {
          // The whole list is replaced by the subclass's defaults and saved immediately.
          java.io.StringReader sr = new java.io.StringReader(getDefaultSettings(iDialog.getSession()));
          _model.setDatas(CATXMLNode.createNode(sr));
          saveDatas(iDialog,iNotification,iData);
       }

       public virtual void onExit(CATDialog iDialog, CATNotification iNotification, Object iData) {
          // Undo changes only the in-memory model and does not save.
          java.io.StringReader sr = new java.io.StringReader(defaultDatas);
          _model.setDatas(CATXMLNode.createNode(sr));
       }

       public virtual void onDelete(CATDialog iDialog, CATNotification iNotification, Object iData) {
          // Selected rows are identified by key; a null or empty selection does nothing.
          String[] rows = settings.getSelectedKeys();

          if(rows != null && rows.Length > 0) {
             _model.deleteRows(rows);
             settings.setSelectedKeys(null);

             _currentModify = null;

             saveDatas(iDialog,iNotification,iData);
             qType.setText("");
          }
       }

       public virtual void onUpdate(CATDialog iDialog, CATNotification iNotification, Object iData) {
          // A row must have been chosen through onModify and the text must be non-empty;
          // _currentModify is not cleared afterwards, so later updates apply to the same row.
          if(_currentModify != null && getValue() != null && getValue().Length > 0) {

             _model.updateRow(getValue(),_currentModify);
  
             saveDatas(iDialog,iNotification,iData);
          }
       }

       public virtual void rowSelected(CATDialog iDialog, CATNotification iNotification, Object iData) {
          onModify(iDialog,iNotification,iData);
          String[] rows = settings.getSelectedKeys();

          // With no rows or several rows selected, editing ends; onModify sets a key only when
          // exactly one row is selected.
          if(rows == null || rows.Length > 1) {
             qType.setText("");
             _currentModify = null;
          }
       }

       public virtual void onModify(CATDialog iDialog, CATNotification iNotification, Object iData) {
          String[] rows = settings.getSelectedKeys();

          if(rows != null && rows.Length == 1) {
             _currentModify = rows[0];
             qType.setText(_model.getCell(_currentModify,0));
          }
       }

       public virtual String getValue() {
          return qType.getText();
       }

       // Loads the stored list (the defaults when none is stored) into the table; Undo comes back to it.
       public virtual void onInit(CATDialog iDialog, CATNotification iNotification, Object iData) {
          defaultDatas = readDatas(getSession());
          java.io.StringReader sr = new java.io.StringReader(defaultDatas);
          // The table and the subclass's tag are passed to the model together with the parsed XML.
          _model = new com.quavanex.PPRNUI3DViewer.settings.model.PPR3DViewerSettingsModel(settings,CATXMLNode.createNode(sr),getSettingsTag());
          settings.setModel(_model);
       }

       //* Returns the XML datas stored for the user, else the default ones. *
       public virtual String readDatas(CATSession iSession) {
          String datas = null;
          try {
             // A failed read prints the exception, and the defaults are used instead.
             datas = new CATSetting(iSession.getEnv(),false).getString(getSettingsName(),getSettingsTag(),null);
          }
          catch(com.quavanex.catjsystem.catjsysetting.CATSettingException e) {
             e.printStackTrace();
          }
          if(datas == null || datas.Length == 0)
             datas = getDefaultSettings(iSession);
          return datas;
       }

       public virtual void saveDatas(CATDialog iDialog, CATNotification iNotification, Object iData) {
          try {
             CATSetting setting = new CATSetting(getSession().getEnv(),false);
             // The model's XML is stored under the subclass's name and tag and persisted by
             // saveRepo; on failure, an error is shown and the in-memory edits are kept.
             setting.setString(getSettingsName(),getSettingsTag(),_model.getXMLDatas());
             setting.saveRepo(getSettingsName());
          }
          catch(com.quavanex.catjsystem.catjsysetting.CATSettingException e) {
             CATMessageServices.displayError(this,2,e);
          }
       }
    }
}
