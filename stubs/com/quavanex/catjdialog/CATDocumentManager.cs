// Stand-in for CATJDialog's document and session managers: per-session command windows, each a stack of pages made from resources/pages/<page>.xml, and the error boxes shown.
using System;
using System.Xml;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
    // A page of a command window: the frame holding its widgets and the parameters it was opened with.
    public class CATPage : CATFrame
    {
        private String _params;

        public CATPage(CATDialog iParent, String iName, String iParams) : base(iParent, iName) { _params = iParams; }

        public virtual String getParameters() { return _params; }
    }

    public class CATDocumentManager
    {
        private static System.Collections.Hashtable _managers = new System.Collections.Hashtable();

        private CATDialog _root;
        private java.util.Vector _pages = new java.util.Vector();
        private java.util.Vector _errors = new java.util.Vector();

        public CATDocumentManager(CATDialog iRoot)
        {
            _root = iRoot;
            lock (_managers) _managers[iRoot] = this;
        }

        // The manager of the window holding the dialog; a dialog tree not yet in a window becomes one.
        public static CATDocumentManager getDocumentManager(CATDialog iDialog)
        {
            CATDialog root = iDialog.getRoot();
            lock (_managers)
            {
                CATDocumentManager mgr = (CATDocumentManager)_managers[root];
                if (mgr != null) return mgr;
            }
            return CATSessionManager.getSessionManager(root.getSession()).addCommandWindow(root);
        }

        public virtual CATDialog getRoot() { return _root; }

        public virtual CATPage[] getPages()
        {
            CATPage[] res = new CATPage[_pages.size()];
            _pages.copyInto(res);
            return res;
        }

        public virtual CATPage getCurrentPage() { return _pages.size() == 0 ? null : (CATPage)_pages.elementAt(_pages.size() - 1); }

        // Opens the page on top of the current one, which is hidden until this one is unstacked.
        public virtual CATPage stack(String iPage, String iParams)
        {
            XmlElement desc = loadPage(iPage);
            if (desc == null)
            {
                errorBox(new System.IO.FileNotFoundException("no page " + iPage + " (" + getPageFile(iPage) + ")"), "CATDocumentManager", 2);
                return null;
            }
            CATPage current = getCurrentPage();
            if (current != null) current.setVisibility(false);
            CATPage page = new CATPage(_root, iPage, iParams);
            _pages.addElement(page);
            java.util.Hashtable parameters = CATDialogView.parseParameters(iParams);
            java.util.Vector widgets = new java.util.Vector();
            foreach (XmlNode n in desc.ChildNodes)
            {
                XmlElement w = n as XmlElement;
                if (w == null || w.Name != "Widget") continue;
                java.util.Hashtable props = new java.util.Hashtable();
                foreach (XmlAttribute a in w.Attributes)
                    if (a.Name != "Class" && a.Name != "Name") props.put(a.Name, substitute(a.Value, parameters));
                for (java.util.Enumeration e = parameters.keys(); e.hasMoreElements(); )
                {
                    String k = (String)e.nextElement();
                    if (!props.containsKey(k) && hasSetter(CATDialogView.findType(w.GetAttribute("Class")), k)) props.put(k, parameters.get(k));
                }
                widgets.addElement(createWidget(page, w.GetAttribute("Class"), w.GetAttribute("Name"), props, false));
            }
            for (int i = 0; i < widgets.size(); i++) ((CATDialog)widgets.elementAt(i)).processCreateNotification();
            return page;
        }

        // Replaces the current page by that one.
        public virtual CATPage activate(String iPage, String iParams)
        {
            if (_pages.size() > 0 && System.IO.File.Exists(getPageFile(iPage))) unstack();
            return stack(iPage, iParams);
        }

        // Closes the current page and shows the one below it.
        public virtual void unstack()
        {
            CATPage page = getCurrentPage();
            if (page == null) return;
            _pages.removeElement(page);
            page.requestDestruction();
            CATPage below = getCurrentPage();
            if (below != null) below.setVisibility(true);
        }

        public virtual CATDialog search(String iPath) { return _root.search(iPath); }

        public virtual void errorBox(Exception iError, String iCatalog, int iSeverity)
        {
            _errors.addElement(iError);
            java.lang.System.err.println("Error box (" + (iCatalog == null ? "" : iCatalog + ", ") + "severity " + iSeverity + "): " + iError.Message);
        }

        public virtual Exception[] getErrors()
        {
            Exception[] res = new Exception[_errors.size()];
            _errors.copyInto(res);
            return res;
        }

        public static String getPageFile(String iPage)
        {
            return System.IO.Path.Combine(CATDialogView.getInstallPath(null), "resources", "pages", iPage + ".xml");
        }

        private static XmlElement loadPage(String iPage)
        {
            String file = getPageFile(iPage);
            if (!System.IO.File.Exists(file)) return null;
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return doc.DocumentElement;
        }

        private static String substitute(String iValue, java.util.Hashtable iParams)
        {
            return System.Text.RegularExpressions.Regex.Replace(iValue, @"\$\{([^}]*)\}", m => (String)iParams.get(m.Groups[1].Value) ?? "");
        }

        private static bool hasSetter(Type iType, String iName)
        {
            if (iType == null || iName.Length == 0) return false;
            String setter = "set" + Char.ToUpperInvariant(iName[0]) + iName.Substring(1);
            foreach (System.Reflection.MethodInfo m in iType.GetMethods())
                if (m.Name == setter && m.GetParameters().Length == 1) return true;
            return false;
        }

        // Creates a widget of that class under the parent, sets its properties through their setters, then (if asked) sends its create notification.
        public static CATDialog createWidget(CATDialog iParent, String iClass, String iName, java.util.Hashtable iProperties, bool iCreate)
        {
            Type t = CATDialogView.findType(iClass);
            if (t == null) throw new ArgumentException("unknown widget class " + iClass);
            CATDialog widget = (CATDialog)Activator.CreateInstance(t, new Object[] { iParent, iName });
            if (iProperties != null)
                for (java.util.Enumeration e = iProperties.keys(); e.hasMoreElements(); )
                {
                    String k = (String)e.nextElement();
                    CATDialogView.setProperty(widget, k, (String)iProperties.get(k));
                }
            if (iCreate) widget.processCreateNotification();
            return widget;
        }
    }

    public class CATSessionManager
    {
        private static System.Collections.Hashtable _managers = new System.Collections.Hashtable();
        private static readonly Object NO_SESSION = new Object();

        private CATSession _session;
        private java.util.Hashtable _windows = new java.util.Hashtable();

        private CATSessionManager(CATSession iSession) { _session = iSession; }

        public static CATSessionManager getSessionManager(CATSession iSession)
        {
            lock (_managers)
            {
                Object key = iSession == null ? NO_SESSION : (Object)iSession;
                CATSessionManager mgr = (CATSessionManager)_managers[key];
                if (mgr == null) { mgr = new CATSessionManager(iSession); _managers[key] = mgr; }
                return mgr;
            }
        }

        // The command window of that key, or null.
        public virtual CATDocumentManager getCommandWindow(String iKey) { return iKey == null ? null : (CATDocumentManager)_windows.get(iKey); }

        // The command window of that key, opened with an empty root frame when missing.
        public virtual CATDocumentManager openCommandWindow(String iKey)
        {
            CATDocumentManager mgr = getCommandWindow(iKey);
            if (mgr != null) return mgr;
            CATFrame root = new CATFrame(null, iKey);
            root.setSession(_session);
            return addCommandWindow(root);
        }

        public virtual CATDocumentManager addCommandWindow(CATDialog iRoot)
        {
            CATDocumentManager mgr = new CATDocumentManager(iRoot);
            if (iRoot.getName() != null) _windows.put(iRoot.getName(), mgr);
            return mgr;
        }
    }
}
