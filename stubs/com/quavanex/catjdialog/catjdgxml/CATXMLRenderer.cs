// Stand-in for CATJDialog's XML channel: describes a dialog and processes client messages through the _xml renderer its getExtensionClass names, keeping every message logged for the client.
using System;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdgxml
{
    public class CATXMLRenderer
    {
        private System.Collections.Hashtable _renderers = new System.Collections.Hashtable();
        private java.util.Vector _messages = new java.util.Vector();

        public CATXMLRenderer() { }

        public virtual void logMessage(CATXMLNode iNode) { if (iNode != null) _messages.addElement(iNode); }

        public virtual CATXMLNode[] getMessages()
        {
            CATXMLNode[] res = new CATXMLNode[_messages.size()];
            _messages.copyInto(res);
            return res;
        }

        // The messages logged since the last call, and forgets them.
        public virtual CATXMLNode[] takeMessages()
        {
            CATXMLNode[] res = getMessages();
            _messages.removeAllElements();
            return res;
        }

        public virtual CATXMLWidgetRenderer getWidgetRenderer(CATDialog iDialog)
        {
            CATXMLWidgetRenderer r = (CATXMLWidgetRenderer)_renderers[iDialog];
            if (r != null) return r;
            String cls = iDialog.getExtensionClass(iDialog.GetType().FullName, "xml");
            if (cls == null) r = new CATXMLWidgetRenderer();
            else
            {
                Type t = CATDialogView.findType(cls);
                if (t == null) throw new ArgumentException("no xml renderer class " + cls);
                r = (CATXMLWidgetRenderer)Activator.CreateInstance(t);
            }
            _renderers[iDialog] = r;
            return r;
        }

        // The description of the dialog for the client.
        public virtual CATXMLNode get(CATDialog iDialog) { return getWidgetRenderer(iDialog).get(iDialog, this); }

        // A message from the client given to the dialog's renderer; the notifications it raises are then sent.
        public virtual void process(CATDialog iDialog, CATXMLNode iMessage)
        {
            CATNotificationList list = new CATNotificationList();
            getWidgetRenderer(iDialog).process(list, iDialog, iMessage, this);
            list.send();
        }
    }

    public class CATXMLWidgetRenderer
    {
        public CATXMLWidgetRenderer() { }

        // The component: its class, name, path and state, and its children.
        public virtual CATXMLNode get(CATDialog iDialog, CATXMLRenderer iRenderer)
        {
            CATXMLNode node = new CATXMLNode(iDialog.GetType().Name);
            node.setAttr("Name", iDialog.getName());
            node.setAttr("Path", iDialog.getPath());
            String state = iDialog.getState();
            if (state != null && state.Length > 0) node.setAttr("State", state);
            foreach (CATDialog child in iDialog.getChildrenArray())
                node.addChild(iRenderer.get(child));
            return node;
        }

        public virtual void process(CATNotificationList iNotifications, CATDialog iDialog, CATXMLNode iMessage, CATXMLRenderer iRenderer) { }

        public virtual String getNLS(CATSession iSession, String iKey, String iDefault) { return iDefault; }

        public new virtual Object MemberwiseClone() { return base.MemberwiseClone(); }
    }
}
