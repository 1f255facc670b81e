// Stand-in for CATJDialog's models: table models that tell their tables when their content changes, and the tree and menu model contracts.
using System;

namespace com.quavanex.catjdialog
{
    public abstract class CATTableModel : CATCallbackSource
    {
        public static readonly CATNotification MODEL_CHANGED = new CATNotification("CATTableModel.Changed");

        public CATTableModel() { }

        public abstract int getColumnCount();
        public abstract String getColumnTitle(int iColumn);
        public abstract int getRowCount();
        public abstract String getCell(int iRow, int iColumn);
        public virtual void refreshContent() { sendNotification(MODEL_CHANGED); }
    }

    public abstract class CATKeyTableModel : CATCallbackSource
    {
        public CATKeyTableModel() { }

        public abstract int getKeyCount();
        public abstract void getKeys(int iOffset, String[] oKeys);
        public abstract int getColumnCount();
        public abstract String getColumnTitle(int iColumn);
        public abstract String getCell(String iKey, int iColumn);
        public virtual void refreshContent() { sendNotification(CATTableModel.MODEL_CHANGED); }
    }

    public interface CATTreeModel
    {
        Object getFather(Object iNode);
        String getLabel(Object iNode);
        Object getRoot();
    }

    public interface CATTreeModelCtxMenuEx
    {
    }

    public interface CATMenuModel
    {
        java.util.Enumeration getItems(String iCommandID, Object iContext);
        String getItemLabel(String iCommandID, Object iContext);
        String getItemIcon(String iCommandID, Object iContext);
        bool isSubMenu(String iCommandID, Object iContext);
        bool isCheckBox(String iCommandID, Object iContext);
        bool isChecked(String iCommandID, Object iContext);
    }

    public interface CATMenuModelDisabledEx
    {
        bool isDisabled(String iCommandID, Object iContext);
    }
}
