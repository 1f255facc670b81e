// Stand-in for CATJDialog's user dialog and its XML dialog views: resources/dialogs/<view>.xml lists the controls (bound to public fields) and the callbacks.
using System;
using System.Reflection;
using System.Xml;

namespace com.quavanex.catjdialog
{
    public class CATUserDialog : CATFrame
    {
        public CATUserDialog() { }

        // Creates the dialog and the controls of its view.
        public CATUserDialog(CATDialog iParent, String iName, String iXMLDlg) : base(iParent, iName)
        {
            if (iXMLDlg != null) CATDialogView.build(this, iXMLDlg);
        }
    }

    // Reads the XML dialog views: <Dialog Class="..."> holding controls <CATButton Name="x" Title="..."> and
    // <Callback Notification="ButtonActivated" Method="m"/>; children nest in their control.
    public class CATDialogView
    {
        public static String getViewFile(com.quavanex.catjsystem.CATSession iSession, String iXMLDlg)
        {
            return System.IO.Path.Combine(getInstallPath(iSession), "resources", "dialogs", iXMLDlg + ".xml");
        }

        public static String getInstallPath(com.quavanex.catjsystem.CATSession iSession)
        {
            if (iSession == null) iSession = com.quavanex.catjsystem.CATSession.getCurrentSession();
            String path = iSession == null || iSession.getEnv() == null ? null : iSession.getEnv().getValue("CATInstallPath", (String)null);
            return path == null ? "." : path;
        }

        public static XmlElement load(com.quavanex.catjsystem.CATSession iSession, String iXMLDlg)
        {
            String file = getViewFile(iSession, iXMLDlg);
            if (!System.IO.File.Exists(file))
            {
                java.lang.System.err.println("CATDialogView: no dialog view " + file);
                return null;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return doc.DocumentElement;
        }

        // Builds the controls of the view under the dialog, binds them to its fields and registers the callbacks on it.
        public static void build(CATDialog iDialog, String iXMLDlg)
        {
            XmlElement root = load(iDialog.getSession(), iXMLDlg);
            if (root != null) buildContent(iDialog, iDialog, root);
        }

        private static void buildContent(CATDialog iOwner, CATDialog iControl, XmlElement iElement)
        {
            foreach (XmlAttribute a in iElement.Attributes)
                if (a.Name != "Name" && a.Name != "Class") setProperty(iControl, a.Name, a.Value);
            foreach (XmlNode n in iElement.ChildNodes)
            {
                XmlElement e = n as XmlElement;
                if (e == null) continue;
                if (e.Name == "Callback")
                {
                    String notif = e.GetAttribute("Notification");
                    CATNotification notification = (CATNotification)CATCallbackSource.invoke(iControl, "get" + notif + "Notification", new Object[0]);
                    if (notification == null) throw new ArgumentException("view: " + iControl.GetType().Name + " has no " + notif + " notification");
                    iControl.addCallback(notification, iOwner, e.GetAttribute("Method"), e.HasAttribute("Data") ? e.GetAttribute("Data") : null);
                    continue;
                }
                String name = e.GetAttribute("Name");
                Type type = findType(e.Name.IndexOf('.') < 0 ? "com.quavanex.catjdialog." + e.Name : e.Name);
                if (type == null) throw new ArgumentException("view: unknown control " + e.Name);
                CATDialog control = (CATDialog)Activator.CreateInstance(type, new Object[] { iControl, name });
                bind(iOwner, name, control);
                buildContent(iOwner, control, e);
            }
        }

        private static void bind(CATDialog iOwner, String iName, CATDialog iControl)
        {
            FieldInfo f = iName.Length == 0 ? null : iOwner.GetType().GetField(iName, BindingFlags.Public | BindingFlags.Instance);
            if (f != null && f.FieldType.IsInstanceOfType(iControl)) f.SetValue(iOwner, iControl);
        }

        // Sets a property through its setter setX (String, bool, int, String[] split on |, Hashtable from k=v&...), or a model class (Model="...") made by its public constructor.
        public static void setProperty(Object iTarget, String iName, String iValue)
        {
            String setter = "set" + Char.ToUpperInvariant(iName[0]) + iName.Substring(1);
            if (iName == "Model")
            {
                Type t = findType(iValue);
                if (t == null) throw new ArgumentException("view: unknown model " + iValue);
                CATCallbackSource.invoke(iTarget, setter, new Object[] { Activator.CreateInstance(t) });
                return;
            }
            foreach (MethodInfo m in iTarget.GetType().GetMethods())
            {
                ParameterInfo[] p = m.GetParameters();
                if (m.Name != setter || p.Length != 1) continue;
                Object value = p[0].ParameterType == typeof(String) ? (Object)iValue
                    : p[0].ParameterType == typeof(bool) ? (Object)(iValue == "true")
                    : p[0].ParameterType == typeof(int) ? (Object)int.Parse(iValue)
                    : p[0].ParameterType == typeof(String[]) ? (Object)iValue.Split('|')
                    : p[0].ParameterType == typeof(java.util.Hashtable) ? (Object)parseParameters(iValue) : null;
                if (value == null) continue;
                try { m.Invoke(iTarget, new Object[] { value }); }
                catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                return;
            }
            throw new ArgumentException(iTarget.GetType().Name + " has no property " + iName);
        }

        public static java.util.Hashtable parseParameters(String iParams)
        {
            java.util.Hashtable res = new java.util.Hashtable();
            if (iParams == null) return res;
            foreach (String kv in iParams.Split('&'))
            {
                int i = kv.IndexOf('=');
                if (i > 0) res.put(kv.Substring(0, i), kv.Substring(i + 1));
            }
            return res;
        }

        public static Type findType(String iName)
        {
            try { return iName == null ? null : java.lang.Class.forName(iName).getType(); }
            catch (java.lang.ClassNotFoundException) { return null; }
        }

        // Creates the dialog that a view names (Class), under the parent; a view without Class gives a plain user dialog.
        public static CATDialog instanciate(CATDialog iParent, String iXMLDlg, String iName)
        {
            XmlElement root = load(iParent.getSession(), iXMLDlg);
            String cls = root == null ? "" : root.GetAttribute("Class");
            if (cls.Length == 0) return new CATUserDialog(iParent, iName, iXMLDlg);
            Type t = findType(cls);
            if (t == null) throw new ArgumentException("view " + iXMLDlg + ": unknown class " + cls);
            return (CATDialog)Activator.CreateInstance(t, new Object[] { iParent, iName });
        }
    }
}
