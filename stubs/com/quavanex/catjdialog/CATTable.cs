// Stand-in for CATJDialog's table and tree: they show a model, keep the user's selection and send their selection notification.
using System;

namespace com.quavanex.catjdialog
{
    public class CATTable : CATDialog
    {
        private static CATNotification _selection = new CATNotification("CATTable.Selection");
        private CATCallbackSource _model;
        private int[] _rows;

        public CATTable() { }
        public CATTable(CATDialog iParent, String iName) : base(iParent, iName) { }

        public virtual void setModel(CATTableModel iModel) { attach(iModel); }
        public virtual void setModel(CATKeyTableModel iModel) { attach(iModel); }

        private void attach(CATCallbackSource iModel)
        {
            if (_model != null) _model.removeCallback(CATTableModel.MODEL_CHANGED, this, "onModelChanged", null);
            _model = iModel;
            _rows = null;
            if (_model != null) _model.addCallback(CATTableModel.MODEL_CHANGED, this, "onModelChanged", null);
        }

        // The rows change: selected rows past the end are dropped.
        public virtual void onModelChanged(CATDialog iSource, CATNotification iNotification, Object iData)
        {
            if (_rows == null) return;
            int count = getRowCount();
            java.util.Vector keep = new java.util.Vector();
            foreach (int r in _rows) if (r < count) keep.addElement(java.lang.Integer.toString(r));
            setSelectedRow(keep.size() == 0 ? null : toRows(keep));
        }

        private static int[] toRows(java.util.Vector iRows)
        {
            int[] res = new int[iRows.size()];
            for (int i = 0; i < res.Length; i++) res[i] = int.Parse((String)iRows.elementAt(i));
            return res;
        }

        public virtual CATNotification getSelectionNotification() { return _selection; }

        public virtual int getRowCount()
        {
            if (_model is CATTableModel) return ((CATTableModel)_model).getRowCount();
            if (_model is CATKeyTableModel) return ((CATKeyTableModel)_model).getKeyCount();
            return 0;
        }

        public virtual int getColumnCount()
        {
            if (_model is CATTableModel) return ((CATTableModel)_model).getColumnCount();
            if (_model is CATKeyTableModel) return ((CATKeyTableModel)_model).getColumnCount();
            return 0;
        }

        public virtual String[] getKeys()
        {
            String[] keys = new String[getRowCount()];
            if (_model is CATKeyTableModel) ((CATKeyTableModel)_model).getKeys(0, keys);
            else for (int i = 0; i < keys.Length; i++) keys[i] = java.lang.Integer.toString(i);
            return keys;
        }

        public virtual String getCell(int iRow, int iColumn)
        {
            if (_model is CATTableModel) return ((CATTableModel)_model).getCell(iRow, iColumn);
            if (_model is CATKeyTableModel) return ((CATKeyTableModel)_model).getCell(getKeys()[iRow], iColumn);
            return null;
        }

        public virtual int[] getAllRowSelected() { return _rows == null ? null : (int[])_rows.Clone(); }

        public virtual void setSelectedRow(int[] iRows) { _rows = iRows == null || iRows.Length == 0 ? null : (int[])iRows.Clone(); }

        public virtual String[] getSelectedKeys()
        {
            if (_rows == null) return null;
            String[] keys = getKeys();
            String[] res = new String[_rows.Length];
            for (int i = 0; i < res.Length; i++) res[i] = keys[_rows[i]];
            return res;
        }

        public virtual void setSelectedKeys(String[] iKeys)
        {
            if (iKeys == null) { _rows = null; return; }
            String[] keys = getKeys();
            java.util.Vector rows = new java.util.Vector();
            foreach (String k in iKeys)
            {
                int r = Array.IndexOf(keys, k);
                if (r >= 0) rows.addElement(java.lang.Integer.toString(r));
            }
            setSelectedRow(toRows(rows));
        }

        // The user selects these rows (none: null).
        public virtual void selectRows(int[] iRows)
        {
            if (iRows != null)
                foreach (int r in iRows)
                    if (r < 0 || r >= getRowCount()) throw new ArgumentOutOfRangeException("row " + r + " of " + getPath());
            setSelectedRow(iRows);
            sendNotification(getSelectionNotification());
        }

        public override String getState()
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer("rows=" + getRowCount() + " selected=" + (_rows == null ? "none" : string.Join(",", Array.ConvertAll(_rows, r => r.ToString()))));
            for (int r = 0; r < getRowCount(); r++)
            {
                sb.append("\n    [" + r + "]");
                for (int c = 0; c < getColumnCount(); c++) sb.append(" " + getCell(r, c));
            }
            return sb.ToString();
        }
    }

    public class CATTree : CATDialog
    {
        private static CATNotification _selection = new CATNotification("CATTree.Selection");
        private CATTreeModel _model;
        private Object[] _selected;

        public CATTree() { }
        public CATTree(CATDialog iParent, String iName) : base(iParent, iName) { }

        public virtual void setModel(CATTreeModel iModel) { _model = iModel; _selected = null; }
        public virtual CATTreeModel getModel() { return _model; }
        public virtual CATNotification getSelectionNotification() { return _selection; }

        public override String getState()
        {
            if (_model == null) return "";
            Object root = _model.getRoot();
            return "root=\"" + (root == null ? null : _model.getLabel(root)) + "\"" + (_selected == null ? "" : " selected=" + _selected.Length);
        }
    }
}
