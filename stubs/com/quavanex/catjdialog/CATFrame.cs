// Stand-in for CATJDialog's controls: frames, tab pages, buttons, text fields, combo boxes, labels, tool bars; each keeps its state and sends its notification on the user's action.
using System;

namespace com.quavanex.catjdialog
{
    public class CATFrame : CATDialog
    {
        private CATButton _defaultButton;
        private java.util.Hashtable _resizable = new java.util.Hashtable();

        public CATFrame() { }
        public CATFrame(CATDialog iParent, String iName) : base(iParent, iName) { }

        // Creates in this frame the dialog that the XML dialog view names, and sends its create notification.
        public virtual CATDialog instanciate(String iXMLDlg, String iName)
        {
            CATDialog dlg = CATDialogView.instanciate(this, iXMLDlg, iName);
            dlg.processCreateNotification();
            return dlg;
        }

        public virtual void setDefaultButton(CATButton iButton) { _defaultButton = iButton; }
        public virtual void setColumnResizable(int iColumn, int iWeight) { _resizable.put(java.lang.Integer.toString(iColumn), java.lang.Integer.toString(iWeight)); }
    }

    public class CATOptionPanel : CATFrame
    {
    }

    public class CATButton : CATDialog
    {
        private static CATNotification _activated = new CATNotification("CATButton.Activated");

        public CATButton() { }
        public CATButton(CATDialog iParent, String iName) : base(iParent, iName) { }

        public virtual CATNotification getButtonActivatedNotification() { return _activated; }

        // The user presses the button.
        public virtual void press() { sendNotification(getButtonActivatedNotification()); }
    }

    public class CATTextField : CATDialog
    {
        private static CATNotification _modify = new CATNotification("CATTextField.Modify");
        private String _text = "";

        public CATTextField() { }
        public CATTextField(CATDialog iParent, String iName) : base(iParent, iName) { }

        public virtual String getText() { return _text; }
        public virtual void setText(String iText) { _text = iText == null ? "" : iText; }
        public virtual CATNotification getModifyNotification() { return _modify; }

        // The user types a new text into the field.
        public virtual void type(String iText) { setText(iText); sendNotification(getModifyNotification()); }

        public override String getState() { return "text=\"" + _text + "\""; }
    }

    public class CATComboBox : CATDialog
    {
        private static CATNotification _selection = new CATNotification("CATComboBox.Selection");
        private java.util.Vector _items = new java.util.Vector();
        private String _selected;

        public CATComboBox() { }
        public CATComboBox(CATDialog iParent, String iName) : base(iParent, iName) { }

        public virtual void addItem(String iItem) { _items.addElement(iItem); if (_selected == null) _selected = iItem; }

        public virtual void setItems(String[] iItems)
        {
            _items = new java.util.Vector();
            _selected = null;
            if (iItems != null) foreach (String item in iItems) addItem(item);
        }

        public virtual String[] getItems()
        {
            String[] res = new String[_items.size()];
            _items.copyInto(res);
            return res;
        }

        public virtual String getSelection() { return _selected; }
        public virtual void setSelection(String iItem) { _selected = iItem; }
        public virtual CATNotification getSelectionNotification() { return _selection; }

        // The user picks an item.
        public virtual void select(String iItem) { setSelection(iItem); sendNotification(getSelectionNotification()); }

        public override String getState() { return "selection=\"" + _selected + "\" items=" + string.Join("|", getItems()); }
    }

    public class CATTabPage : CATDialog
    {
        private static CATNotification _tabChanged = new CATNotification("CATTabPage.Selection");
        private java.util.Vector _tabs = new java.util.Vector();
        private String _selected;

        public CATTabPage() { }
        public CATTabPage(CATDialog iParent, String iName) : base(iParent, iName) { }

        public virtual void addTab(String iLabel) { _tabs.addElement(iLabel); if (_selected == null) _selected = iLabel; }

        public virtual String[] getTabs()
        {
            String[] res = new String[_tabs.size()];
            _tabs.copyInto(res);
            return res;
        }

        public virtual String getSelection() { return _selected; }
        public virtual void setSelection(String iLabel) { _selected = iLabel; }
        public virtual CATNotification getSelectionNotification() { return _tabChanged; }

        // The user switches to the tab of that label.
        public virtual void selectTab(String iLabel) { setSelection(iLabel); sendNotification(getSelectionNotification()); }

        public override String getState() { return "tab=\"" + _selected + "\" tabs=" + string.Join("|", getTabs()); }
    }

    // A tool bar showing the commands of a menu model; choosing one sends its menu notification.
    public class CATToolBar : CATDialog
    {
        private CATMenuNotification _menu = new CATMenuNotification();
        private CATMenuModel _model;

        public CATToolBar() { }
        public CATToolBar(CATDialog iParent, String iName) : base(iParent, iName) { }

        public virtual void setModel(CATMenuModel iModel) { _model = iModel; }
        public virtual CATMenuNotification getMenuNotification() { return _menu; }

        public virtual String[] getCommands()
        {
            java.util.Vector v = new java.util.Vector();
            if (_model != null)
                for (java.util.Enumeration e = _model.getItems(null, this); e != null && e.hasMoreElements(); ) v.addElement(e.nextElement());
            String[] res = new String[v.size()];
            v.copyInto(res);
            return res;
        }

        // The user chooses a command.
        public virtual void command(String iCommand)
        {
            if (_model != null && Array.IndexOf(getCommands(), iCommand) < 0)
            {
                java.lang.System.err.println("CATToolBar " + getPath() + ": no command " + iCommand);
                return;
            }
            _menu.set(this, iCommand);
            sendNotification(_menu);
        }

        public override String getState() { return "commands=" + string.Join("|", getCommands()); }
    }
}
