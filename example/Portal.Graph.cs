// The graph viewer (006) and the SDM viewer (010) on a page, the way the portal shows them: the model is input, read from a file.
using System;
using System.IO;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.catjdgxml;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNUIPsn.@event;
using com.quavanex.PPRNUIPsn.model;
using com.quavanex.PPRNUIPsn.widget;
using com.quavanex.PPRNBSDMViewer.model;
using com.quavanex.PPRNBSDMViewer.widget;

public static partial class Portal
{
    /// <summary>
    /// The rectangle passed to every render in graphRun, both the first render of the whole window
    /// and each later render of a changed dialog.
    /// </summary>
    static readonly CATRect GRAPH_VIEW = new CATRect(0, 0, 800, 600);

    // graph MODELFILE|- REQUEST...: a CATGraphViewer with the model of MODELFILE (- : none), rendered to HTML and described to the applet; then each
    // REQUEST: the applet's XML (inline or a file), html:MESSAGE (from the page), or a change on the server: refresh[:MODELFILE], addroot:UID,
    // filter:TYPE[:ATTR=VALUE], select:UID|UID, branch:UID, event:XML. Prints the answers and the Event XML pushed to the client.
    static int graph(string[] args)
    {
        if (args.Length < 1) return usage();
        // With "-" there is no model: the widget is created without properties, configure is
        // skipped, and graphRun gets no server action, so it also skips the xml get dump.
        GraphFileModel model = args[0] == "-" ? null : new GraphFileModel(args[0]);
        CATDocumentManager dm = CATSessionManager.getSessionManager(_session).openCommandWindow("main");
        // The model's set lines become the widget's creation properties, so the model file must be
        // read before the widget is created.
        CATGraphViewer viewer = (CATGraphViewer)CATDocumentManager.createWidget(dm.getRoot(), typeof(CATGraphViewer).FullName, "graph", model == null ? null : model.props, true);
        if (model != null) model.configure(viewer);
        GraphHost host = new GraphHost();
        // Both notifications go to one GraphHost, whose method is named by string here, so a
        // rename there must also be made here.
        viewer.addCallback(viewer.getMenuNotification(), host, "onCommand", null);
        viewer.addCallback(viewer.getElementSelectNotification(), host, "onSelect", null);
        // The lambda keeps this viewer and model, so each request that graphRun hands to the
        // server is applied by graphChange to them.
        return graphRun(dm, viewer, model == null ? null : (Action<string>)(s => graphChange(viewer, model, s)), args);
    }

    // sdm DOCFILE|- REQUEST...: a CATSDMViewer whose model loads DOCFILE (- : no model); REQUEST: the applet's XML, or refresh
    static int sdm(string[] args)
    {
        if (args.Length < 1) return usage();
        CATDocumentManager dm = CATSessionManager.getSessionManager(_session).openCommandWindow("main");
        CATSDMViewer viewer = (CATSDMViewer)CATDocumentManager.createWidget(dm.getRoot(), typeof(CATSDMViewer).FullName, "sdm", null, true);
        SDMFileModel model = args[0] == "-" ? null : new SDMFileModel(args[0]);
        viewer.setSDMDocumentModel(model);
        // Only "refresh" is a server request here; any other text that is neither XML nor an
        // existing file throws, and graphRun prints it and goes on.
        return graphRun(dm, viewer, s => { if (s == "refresh") model.refreshContent(); else throw new ArgumentException("unknown request " + s); }, args);
    }

    /// <summary>
    /// Renders the window once, then handles each request after args[0] and, after every request,
    /// prints the renderer's queued client messages and renders again each dialog reported as
    /// changed. An exception from one request is printed and the loop goes on, so the result is
    /// always 0.
    /// </summary>
    static int graphRun(CATDocumentManager dm, CATDialog viewer, Action<string> server, string[] args)
    {
        CATHTMLRenderer h = new CATHTMLRenderer(_session);
        CATXMLRenderer x = new CATXMLRenderer();
        Console.WriteLine("== html\n" + h.render(dm.getRoot(), GRAPH_VIEW).getDocument());
        // Printed only when there is a server action, which is graph with a model file; sdm always
        // passes one.
        if (server != null) Console.WriteLine("== xml get\n" + x.get(viewer).toString(true, "  "));
        // Starts at 1 because args[0] is the model or document file.
        for (int i = 1; i < args.Length; i++)
        {
            string r = args[i];
            Console.WriteLine("== " + r);
            try
            {
                // The 5 characters of "html:" are cut, so "html:abc" sends "abc" to the viewer.
                if (r.StartsWith("html:")) h.translateMessage(viewer, r.Substring(5), null);
                else if (r.StartsWith("<") || File.Exists(r))
                {
                    // Text starting with "<" is inline XML; otherwise the request names a file
                    // that exists. An existing file therefore wins over a server request spelled
                    // the same.
                    CATXMLNode msg = CATXMLNode.createNode(r.StartsWith("<") ? r : File.ReadAllText(r));
                    // A null node is taken as text that did not parse; throwing makes graphRun
                    // print it.
                    if (msg == null) throw new ArgumentException("not XML");
                    x.process(viewer, msg);
                }
                else server(r);
            }
            catch (Exception e) { Console.WriteLine("! " + e.GetType().Name + ": " + e.Message); }
            // Runs after every request, including one that threw.
            foreach (CATXMLNode m in x.takeMessages()) Console.Write("<< " + m.toString(true, "  "));
            // Only the dialog's path is printed; the HTML of the new render is not.
            foreach (CATDialog d in h.getChangedDialogs()) { Console.WriteLine("html: " + d.getPath() + " rendered again"); h.render(d, GRAPH_VIEW); }
        }
        return 0;
    }

    static void graphChange(CATGraphViewer viewer, GraphFileModel model, string r)
    {
        // The text after the first colon, or null without one. "filter:Part:color=red" gives
        // "Part:color=red"; a plain "refresh" gives null.
        string v = r.IndexOf(':') < 0 ? null : r.Substring(r.IndexOf(':') + 1);
        // "refresh:other.txt" rereads the model from that file, replacing nodes, roots, menu and
        // properties before refreshContent, but configure is not called again, so the new file's
        // command and library lines are not applied.
        if (r.StartsWith("refresh")) { if (v != null) model.read(v); model.refreshContent(); }
        else if (r.StartsWith("addroot:")) { model.addRoot(v); model.sendAddRootNotification(); }
        else if (r.StartsWith("filter:"))
        {
            // At most two parts: "Part:color=red" gives type Part and condition color=red; "Part"
            // alone gives criteria with no condition.
            string[] f = v.Split(new char[] { ':' }, 2);
            PPRCriteria c = new PPRCriteria(f[0]);
            // Name before the first '=', value after it. A condition without '=' makes Substring
            // throw, and graphRun prints that.
            if (f.Length > 1) c.addCondition(f[1].Substring(0, f[1].IndexOf('=')), "=", f[1].Substring(f[1].IndexOf('=') + 1));
            viewer.setGraphFilter(c);
        }
        else if (r.StartsWith("select:"))
        {
            // "select:A|B" selects the two UIDs A and B.
            string[] ids = v.Split('|');
            PortalUID[] uids = new PortalUID[ids.Length];
            for (int i = 0; i < ids.Length; i++) uids[i] = PortalUID.getPortalUID(ids[i]);
            viewer.setSelectedElements(uids);
        }
        else if (r.StartsWith("branch:")) { java.util.Vector b = new java.util.Vector(); b.addElement(model.node(v)); viewer.attachGraphBranch(b); }
        else if (r.StartsWith("event:"))
        {
            // The XML after "event:" is wrapped in a graph event notification and sent for this
            // session.
            CATGraphEventNotification n = new CATGraphEventNotification();
            n.setXML(CATXMLNode.createNode(v));
            n.notifyGraph(_session);
        }
        else throw new ArgumentException("unknown request " + r);
    }

    // The dialog that holds the viewer: told of the commands and selections.
    class GraphHost
    {
        /// <summary>
        /// The cast assumes the menu callback always delivers a CATMenuNotification.
        /// </summary>
        public void onCommand(CATDialog iDialog, CATNotification iNotification, object iData) { Console.WriteLine("host: command " + ((CATMenuNotification)iNotification).getCommand()); }
        public void onSelect(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            // The selection is read back from the viewer that raised the notification, not from
            // the notification.
            Console.WriteLine("host: selected " + string.Join<PortalUID>(" ", ((CATGraphViewer)iDialog).getSelectedElements()));
        }
    }

    // Model file, one item a line, fields split by '|': node|UID|Label|Icon|Name=Value...  child|FATHERUID|CHILDUID  root|UID
    // menu|ID|Label (or menu|- : a separator)  command|ID|Class|Toggle|Icon|Tag  library|JAR  set|Property|Value (through the viewer's setter)
    class GraphFileModel : CATGraphModelBase, CATGraphModelLinkKey, CATGraphContextualMenu, CATMenuModel
    {
        /// <summary>
        /// Maps the UID text of each node line to its node.
        /// </summary>
        java.util.Hashtable nodes;
        /// <summary>
        /// roots holds file roots plus addroot ones; added holds only those not yet taken by
        /// getAddedRoots; menu and lines keep the split fields as read.
        /// </summary>
        java.util.Vector roots, added, menu, lines;
        internal java.util.Hashtable props;

        internal GraphFileModel(string file) { read(file); }

        internal void read(string file)
        {
            // Every collection is replaced, so a reread drops earlier nodes and roots added by
            // addroot.
            nodes = new java.util.Hashtable(); roots = new java.util.Vector(); added = new java.util.Vector();
            menu = new java.util.Vector(); lines = new java.util.Vector(); props = new java.util.Hashtable();
            foreach (string line in File.ReadAllLines(file))
            {
                // Lines are trimmed and split on '|'; any other first field, an empty line
                // included, is ignored. child and root lines go through node, so their UIDs must
                // appear in an earlier node line. A repeated node line replaces the map entry, but
                // children already attached stay on the old object.
                string[] f = line.Trim().Split('|');
                if (f[0] == "node") nodes.put(f[1], new GraphFileNode(f));
                else if (f[0] == "child") node(f[1]).children.addElement(node(f[2]));
                else if (f[0] == "root") roots.addElement(node(f[1]));
                else if (f[0] == "menu") menu.addElement(f);
                else if (f[0] == "set") props.put(f[1], f[2]);
                else if (f[0] == "command" || f[0] == "library") lines.addElement(f);
            }
        }

        /// <summary>
        /// Libraries and commands are registered in file order, and the model is set on the viewer
        /// only after them.
        /// </summary>
        internal void configure(CATGraphViewer v)
        {
            for (int i = 0; i < lines.size(); i++)
            {
                string[] f = (string[])lines.elementAt(i);
                // For a command line the toggle flag is true only for the exact text "true".
                if (f[0] == "library") v.addLibrary(f[1]);
                else Console.WriteLine("addCommand " + f[1] + ": " + v.addCommand(f[1], f[2], f[3] == "true", f[4], f[5]));
            }
            v.setGraphModel(this);
        }

        /// <summary>
        /// Unlike getNode, an unknown UID throws instead of giving null.
        /// </summary>
        internal GraphFileNode node(string uid)
        {
            GraphFileNode n = (GraphFileNode)nodes.get(uid);
            if (n == null) throw new ArgumentException("no node " + uid);
            return n;
        }

        /// <summary>
        /// Added to both vectors, so getRoots includes it from now on and getAddedRoots reports it
        /// once.
        /// </summary>
        internal void addRoot(string uid) { roots.addElement(node(uid)); added.addElement(node(uid)); }

        /// <summary>
        /// An empty vector gives null, not an empty array, so the getters below give null when
        /// there is nothing.
        /// </summary>
        static PPRGraphNodeIF[] array(java.util.Vector v) { PPRGraphNodeIF[] a = new PPRGraphNodeIF[v.size()]; v.copyInto(a); return a.Length == 0 ? null : a; }

        public PPRGraphNodeIF getRoot() { return roots.size() == 0 ? null : (PPRGraphNodeIF)roots.elementAt(0); }
        public bool isMultiRootSupported() { return true; }
        /// <summary>
        /// Looked up by the PortalUID's string form, which must equal the UID text of a node line;
        /// an unknown one gives null.
        /// </summary>
        public PPRGraphNodeIF getNode(CATSession session, PortalUID puid) { return (PPRGraphNodeIF)nodes.get(puid.ToString()); }
        public PPRGraphNodeIF[] getRoots() { return array(roots); }
        /// <summary>
        /// The added roots are cleared on each call, so a second call gives null until addRoot runs
        /// again.
        /// </summary>
        public PPRGraphNodeIF[] getAddedRoots() { PPRGraphNodeIF[] a = array(added); added.removeAllElements(); return a; }
        public PPRGraphNodeIF[] getChildren(PortalUID nodeID, PortalUID linkFatherID)
        {
            // linkFatherID is not used; an unknown node gives null.
            GraphFileNode n = (GraphFileNode)nodes.get(nodeID.ToString());
            return n == null ? null : array(n.children);
        }

        /// <summary>
        /// The model serves as its own menu whenever there is at least one menu line, whatever is
        /// selected.
        /// </summary>
        public CATMenuModel getContextualMenu(PortalUID[] selectedElts) { return menu.size() == 0 ? null : this; }
        public java.util.Enumeration getItems(string id, object ctx)
        {
            java.util.Vector ids = new java.util.Vector();
            // Only the top level (a null id) has items; any other id gives an empty enumeration. A
            // "-" ID becomes the separator marker.
            for (int i = 0; id == null && i < menu.size(); i++) ids.addElement(((string[])menu.elementAt(i))[1] == "-" ? "$$$separator$$$" : ((string[])menu.elementAt(i))[1]);
            return ids.elements();
        }
        public string getItemLabel(string id, object ctx)
        {
            // The first menu line with that ID gives the label; an unknown id is returned as its
            // own label.
            for (int i = 0; i < menu.size(); i++) if (((string[])menu.elementAt(i))[1] == id) return ((string[])menu.elementAt(i))[2];
            return id;
        }
        public string getItemIcon(string id, object ctx) { return null; }
        public bool isSubMenu(string id, object ctx) { return false; }
        public bool isCheckBox(string id, object ctx) { return false; }
        public bool isChecked(string id, object ctx) { return false; }
    }

    class GraphFileNode : PPRGraphNodeExtIF, PPRGraphNodeContainerIF
    {
        /// <summary>
        /// The split node line: node|UID|Label|Icon|Name=Value...
        /// </summary>
        string[] f;
        internal java.util.Vector children = new java.util.Vector();
        internal GraphFileNode(string[] fields) { f = fields; }
        public PortalUID getUID() { return PortalUID.getPortalUID(f[1]); }
        public string getLabel() { return f[2]; }
        /// <summary>
        /// A missing or empty icon field gives null.
        /// </summary>
        public string getIcon() { return f.Length > 3 && f[3].Length > 0 ? f[3] : null; }
        /// <summary>
        /// Properties are the fields after the fourth: "node|A|L|ic|x=1|y=2" gives 2; Math.Max
        /// keeps shorter lines at 0.
        /// </summary>
        public int getPropertiesSize() { return Math.Max(0, f.Length - 4); }
        /// <summary>
        /// Split at the first '=': "x=a=b" gives name x and value "a=b".
        /// </summary>
        public string getPropertyName(int i) { return f[4 + i].Substring(0, f[4 + i].IndexOf('=')); }
        public string getPropertyValue(int i) { return f[4 + i].Substring(f[4 + i].IndexOf('=') + 1); }
        /// <summary>
        /// The same vector that read appends child lines to.
        /// </summary>
        public java.util.Vector getChildren() { return children; }
    }

    // The SDM model: a document file, to be loaded when it exists.
    class SDMFileModel : SDMViewerModelBase
    {
        string file;
        internal SDMFileModel(string iFile) { file = iFile; }
        /// <summary>
        /// The whole file is read on each call and the byte array is reinterpreted as sbyte[].
        /// </summary>
        public override sbyte[] getDocumentStream(CATSession s) { return (sbyte[])(Array)File.ReadAllBytes(file); }
        /// <summary>
        /// Whether the file exists is checked each time it is asked, not once at creation.
        /// </summary>
        public override bool needToLoadDocument() { return File.Exists(file); }
    }
}
