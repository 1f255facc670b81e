// Stand-in for CATJDialog's notifications: named events, equal by class and name, that callback sources dispatch.
using System;

namespace com.quavanex.catjdialog
{
    public class CATNotification
    {
        private String _name;
        private Object _source;

        public CATNotification(String iName) { _name = iName; }

        public virtual String getName() { return _name; }
        public virtual Object getSource() { return _source; }
        public virtual void setSource(Object iSource) { _source = iSource; }

        public override bool Equals(Object iObject)
        {
            return iObject != null && iObject.GetType() == GetType() && Object.Equals(_name, ((CATNotification)iObject)._name);
        }

        public override int GetHashCode() { return GetType().GetHashCode() ^ (_name == null ? 0 : _name.GetHashCode()); }

        public new virtual Object MemberwiseClone() { return base.MemberwiseClone(); }

        public override String ToString() { return GetType().Name + "[" + _name + "]"; }
    }

    public class CATHookupNotification : CATNotification
    {
        public CATHookupNotification(String iName) : base(iName) { }
    }

    // A command chosen in a menu or tool bar; the command is not part of equality.
    public class CATMenuNotification : CATNotification
    {
        private String _command;

        public CATMenuNotification() : base("CATMenuNotification") { }
        public CATMenuNotification(String iName) : base(iName) { }

        public virtual void set(Object iSource, String iCommand) { setSource(iSource); _command = iCommand; }
        public virtual String getCommand() { return _command; }
    }

    // A message for a viewer, sent through the hookup; a listener registered with a null identifier receives every one.
    public class CATViewerNotification : CATHookupNotification
    {
        private String _message;
        private String _identifier;

        public CATViewerNotification() : this(null, null) { }

        public CATViewerNotification(String iMessage, String iIdentifier) : base("CATViewerNotification")
        {
            _message = iMessage;
            _identifier = iIdentifier;
        }

        public virtual String getMessage() { return _message; }
        public virtual String getIdentifier() { return _identifier; }

        public override bool Equals(Object iObject)
        {
            CATViewerNotification other = iObject as CATViewerNotification;
            return other != null && (_identifier == null || other._identifier == null || _identifier.Equals(other._identifier));
        }

        public override int GetHashCode() { return typeof(CATViewerNotification).GetHashCode(); }
    }

    public class CATPrivate
    {
        public static CATNotification _refreshState = new CATNotification("CATPrivate.RefreshState");
    }

    // Notifications collected while a renderer processes a client message; the portal sends them afterwards.
    public class CATNotificationList
    {
        private java.util.Vector _dialogs = new java.util.Vector();
        private java.util.Vector _notifications = new java.util.Vector();

        public virtual void add(CATDialog iDialog, CATNotification iNotification)
        {
            if (iNotification == null) return;
            _dialogs.addElement(iDialog);
            _notifications.addElement(iNotification);
        }

        public virtual int size() { return _notifications.size(); }
        public virtual CATDialog getDialog(int i) { return (CATDialog)_dialogs.elementAt(i); }
        public virtual CATNotification getNotification(int i) { return (CATNotification)_notifications.elementAt(i); }

        public virtual void send()
        {
            for (int i = 0; i < size(); i++)
                getDialog(i).sendNotification(getNotification(i));
        }
    }
}
