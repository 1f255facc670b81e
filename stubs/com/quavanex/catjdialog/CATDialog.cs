// Stand-in for CATJDialog's CATDialog: a named node of the dialog tree (parent, children, path, session) that sends notifications to its callbacks.
using System;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
    public class CATDialog : CATCallbackSource
    {
        private static CATNotification _create = new CATNotification("CATDialog.Create");
        private static CATNotification _destroy = new CATNotification("CATDialog.Destroy");

        private CATDialog _parent;
        private String _name;
        private java.util.Vector _children = new java.util.Vector();
        private CATSession _session;
        private String _title;
        private bool _visible = true;
        private bool _created;
        private bool _destroyed;
        private GC _constraints;

        public CATDialog() { }

        public CATDialog(CATDialog iParent, String iName)
        {
            _parent = iParent;
            _name = iName;
            if (iParent != null) iParent._children.addElement(this);
        }

        public virtual CATDialog getParent() { return _parent; }
        public virtual String getName() { return _name; }

        public virtual java.util.Enumeration getChildren() { return _children.elements(); }

        public virtual CATDialog[] getChildrenArray()
        {
            CATDialog[] res = new CATDialog[_children.size()];
            _children.copyInto(res);
            return res;
        }

        public virtual String getPath() { return (_parent == null ? "" : _parent.getPath()) + "/" + _name; }

        public virtual CATDialog getRoot() { return _parent == null ? this : _parent.getRoot(); }

        public virtual CATSession getSession()
        {
            if (_session != null) return _session;
            return _parent != null ? _parent.getSession() : CATSession.getCurrentSession();
        }

        public virtual void setSession(CATSession iSession) { _session = iSession; }

        public virtual String getNLS(String iKey, String iDefault) { return iDefault; }

        // The renderer class of this dialog for a channel ("html", "xml"); null: rendered as a plain control.
        public virtual String getExtensionClass(String iClass, String iExtension) { return null; }

        public virtual void setTitle(String iTitle) { _title = iTitle; }
        public virtual void setVisibility(bool iVisible) { _visible = iVisible; }
        public virtual bool getVisibility() { return _visible; }

        public virtual void setConstraints(CATDialog iChild, GC iConstraints) { if (iChild != null) iChild._constraints = iConstraints; }

        public virtual CATNotification getCreateNotification() { return _create; }
        public virtual CATNotification getDestroyNotification() { return _destroy; }

        protected override CATDialog getCallbackSource() { return this; }

        // Sends the create notification once, to the dialogs created with this one (their children first) and then to this one.
        public virtual void processCreateNotification()
        {
            foreach (CATDialog child in getChildrenArray())
                child.processCreateNotification();
            if (_created || _destroyed) return;
            _created = true;
            sendNotification(getCreateNotification());
        }

        public virtual void requestDestruction()
        {
            if (_destroyed) return;
            foreach (CATDialog child in getChildrenArray())
                child.requestDestruction();
            _destroyed = true;
            sendNotification(getDestroyNotification());
            if (_parent != null) _parent._children.removeElement(this);
        }

        // The dialog at that path ("/a/b"), or the first one below this named so, or at that relative path ("b/c").
        public virtual CATDialog search(String iPath)
        {
            if (iPath == null) return null;
            if (iPath.Equals(getPath()) || (!iPath.StartsWith("/") && (iPath.Equals(_name) || getPath().EndsWith("/" + iPath)))) return this;
            foreach (CATDialog child in getChildrenArray())
            {
                CATDialog found = child.search(iPath);
                if (found != null) return found;
            }
            return null;
        }

        // One line per dialog: its class, name and state, children indented.
        public virtual String describe()
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            describe(sb, "");
            return sb.ToString();
        }

        protected virtual void describe(java.lang.StringBuffer ioText, String iIndent)
        {
            String state;
            try { state = getState(); }
            catch (Exception e) { state = "(state unavailable: " + e.GetType().Name + ")"; }
            ioText.append(iIndent + GetType().Name + " " + _name + (_visible ? "" : " (hidden)") + (state == null || state.Length == 0 ? "" : " " + state.Replace("\n", "\n" + iIndent)) + "\n");
            foreach (CATDialog child in getChildrenArray())
                child.describe(ioText, iIndent + "  ");
        }

        // The state shown by describe: title, text, selection...
        public virtual String getState() { return _title == null ? "" : "title=\"" + _title + "\""; }
    }
}
