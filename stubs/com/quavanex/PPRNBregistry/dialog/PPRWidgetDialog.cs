// Stand-in for PPRNBregistry PPRWidgetDialog: base of portal widgets (an XML dialog view) with create, close and focus notifications.
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.PPRNBregistry.dialog
{
    // The host sends the create notification (CATDialog.processCreateNotification) once the view is built; processCloseNotification
    // sends this widget's own close notification on the widget and through the session's hookup; requestDestruction closes the widget.
    public class PPRWidgetDialog : CATUserDialog
    {
        private PPRWidgetNotification _closeNotification, _focusNotification;
        private bool _destroyed = false;

        public PPRWidgetDialog(CATDialog iParent, System.String iName, System.String iXMLDlg) : base(iParent, iName, iXMLDlg)
        {
            initNotifications();
        }

        public PPRWidgetDialog() : base()
        {
            initNotifications();
        }

        private void initNotifications()
        {
            _closeNotification = new PPRWidgetNotification("PPRWidgetClose", this);
            _focusNotification = new PPRWidgetNotification("PPRWidgetFocus", this);
        }

        public virtual System.String getCtrlName() { return getName(); }
        public virtual ActionDescription[] getSupportedActions() { return null; }
        public virtual CATNotification getCloseNotification() { return _closeNotification; }

        private CATSession session(CATSession iSession)
        {
            if (iSession == null) iSession = getSession();
            return iSession == null ? CATSession.getCurrentSession() : iSession;
        }

        public virtual void processCloseNotification(CATSession iSession)
        {
            sendNotification(_closeNotification);
            CATSession lSession = session(iSession);
            if (lSession != null) CATHookup.getHookup(lSession).sendNotification(_closeNotification);
        }

        public virtual void processFocusNotification()
        {
            CATSession lSession = session(null);
            if (lSession != null) CATHookup.getHookup(lSession).sendNotification(_focusNotification);
        }

        // On top: no other portal widget shares the page (the CATPage holding this widget, else its whole dialog tree).
        public virtual bool isOnTop()
        {
            CATDialog root = this;
            while (root.getParent() != null && !(root is CATPage)) root = root.getParent();
            return countWidgets(root) <= 1;
        }

        private static int countWidgets(CATDialog iDialog)
        {
            int count = iDialog is PPRWidgetDialog ? 1 : 0;
            java.util.Enumeration children = iDialog.getChildren();
            while (children != null && children.hasMoreElements())
                count += countWidgets((CATDialog)children.nextElement());
            return count;
        }

        // Called once when the widget is destroyed, before its close notification is sent.
        public virtual void listenDestroyEvent()
        {
            _destroyed = true;
        }

        public override void requestDestruction()
        {
            if (!_destroyed)
            {
                listenDestroyEvent();
                _destroyed = true;
                processCloseNotification(null);
            }
            base.requestDestruction();
        }
    }

    // A widget's own notification: equal only to itself, so listeners hear this widget only.
    public class PPRWidgetNotification : CATNotification
    {
        private PPRWidgetDialog _widget;

        public PPRWidgetNotification(System.String iName, PPRWidgetDialog iWidget) : base(iName)
        {
            _widget = iWidget;
        }
        public override bool Equals(System.Object iObject) { return ReferenceEquals(this, iObject); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
    }
}
