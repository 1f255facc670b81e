// Stand-in for CATJDialog's HTML channel: renders a dialog through the _html renderer its getExtensionClass names (else as plain markup) and keeps the dialogs that asked for a refresh.
using System;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdghtml
{
    public class CATHTMLRenderer
    {
        private static int _counter;

        private CATSession _session;
        private CATBrowserProperties _browser;
        private CATHTMLFrame _frame;
        private String _id;
        private System.Collections.Hashtable _renderers = new System.Collections.Hashtable();
        private java.util.Vector _changed = new java.util.Vector();

        public CATHTMLRenderer(CATSession iSession) : this(iSession, new CATBrowserProperties(null)) { }

        public CATHTMLRenderer(CATSession iSession, CATBrowserProperties iBrowser)
        {
            _session = iSession;
            _browser = iBrowser;
            _id = "R" + System.Threading.Interlocked.Increment(ref _counter);
            _frame = new CATHTMLFrame(CATServletManager.getURI(iSession, "html") + "/" + _id);
        }

        public virtual CATBrowserProperties getBrowser() { return _browser; }
        public virtual CATHTMLFrame getFrame() { return _frame; }
        public virtual String getId() { return _id; }

        public virtual String getIconURI(String iIcon) { return CATServletManager.getURI(_session, "file") + "/icons/" + iIcon; }

        // The widget renderer of the dialog for the html channel (kept per dialog), or null when it has none.
        public virtual CATHTMLWidgetRenderer getWidgetRenderer(CATDialog iDialog)
        {
            CATHTMLWidgetRenderer r = (CATHTMLWidgetRenderer)_renderers[iDialog];
            if (r != null) return r;
            String cls = iDialog.getExtensionClass(iDialog.GetType().FullName, "html");
            if (cls == null) return null;
            Type t = CATDialogView.findType(cls);
            if (t == null) throw new ArgumentException("no html renderer class " + cls);
            r = (CATHTMLWidgetRenderer)Activator.CreateInstance(t);
            _renderers[iDialog] = r;
            return r;
        }

        // Renders the dialog in that rectangle into a new document and answers it.
        public virtual CATHTMLDocumentWriter render(CATDialog iDialog, CATRect iPosition)
        {
            CATHTMLDocumentWriter writer = new CATHTMLDocumentWriter();
            render(writer, iDialog, iPosition);
            _changed.removeElement(iDialog);
            return writer;
        }

        public virtual void render(CATHTMLDocumentWriter iWriter, CATDialog iDialog, CATRect iPosition)
        {
            CATHTMLWidgetRenderer r = getWidgetRenderer(iDialog);
            (r != null ? r : CATHTMLWidgetRenderer.PLAIN).render(this, iWriter, iDialog, iPosition);
        }

        public virtual CATSize computeSize(CATDialog iDialog)
        {
            CATHTMLWidgetRenderer r = getWidgetRenderer(iDialog);
            return (r != null ? r : CATHTMLWidgetRenderer.PLAIN).computeSize(iDialog);
        }

        // A message from the page (a command, a click) given to the dialog's renderer; the notifications it raises are then sent.
        public virtual void translateMessage(CATDialog iDialog, String iMessage, String iMessageEx)
        {
            CATNotificationList list = new CATNotificationList();
            CATHTMLWidgetRenderer r = getWidgetRenderer(iDialog);
            (r != null ? r : CATHTMLWidgetRenderer.PLAIN).translateMessage(list, iDialog, iMessage, iMessageEx);
            list.send();
        }

        // Callback: the dialog changed and its markup must be rendered again.
        public virtual void onInternalChange(CATDialog iSource, CATNotification iNotification, Object iData)
        {
            if (iSource != null && !_changed.contains(iSource)) _changed.addElement(iSource);
        }

        public virtual CATDialog[] getChangedDialogs()
        {
            CATDialog[] res = new CATDialog[_changed.size()];
            _changed.copyInto(res);
            return res;
        }
    }

    public class CATHTMLWidgetRenderer
    {
        internal static readonly CATHTMLWidgetRenderer PLAIN = new CATHTMLWidgetRenderer();

        public CATHTMLWidgetRenderer() { }

        public virtual void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, String iMessage, String iMessageEx) { }

        // Plain markup: the control, its state, and its children each through its own renderer.
        public virtual void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
        {
            if (!iDialog.getVisibility()) return;
            String state = iDialog.getState();
            iDocumentWriter.writeln("<div id=\"" + CATHTMLUtilities.escape(iDialog.getPath()) + "\" class=\"" + iDialog.GetType().Name + "\">"
                + (state == null || state.Length == 0 ? "" : CATHTMLUtilities.escape(state)));
            foreach (CATDialog child in iDialog.getChildrenArray())
                iRenderer.render(iDocumentWriter, child, iPosition);
            iDocumentWriter.writeln("</div>");
        }

        public virtual CATSize computeSize(CATDialog iDialog) { return new CATSize(0, 0); }

        public new virtual Object MemberwiseClone() { return base.MemberwiseClone(); }
    }

    // The browser frame a renderer writes into.
    public class CATHTMLFrame
    {
        private String _url;

        public CATHTMLFrame(String iURL) { _url = iURL; }

        public virtual String getFullURL() { return _url; }
    }
}
