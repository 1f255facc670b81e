// Graph and SDM viewers (006, 010): jobs G1-G7, through the viewers' own renderers as the portal finds them.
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
using com.quavanex.PPRNUIPsn.helper;
using com.quavanex.PPRNUIPsn.model;
using com.quavanex.PPRNUIPsn.widget;
using com.quavanex.PPRNBSDMViewer.model;
using com.quavanex.PPRNBSDMViewer.widget;
using Xunit;

/// <summary>
/// Each test first makes a fresh session through CommonHost.NewSession; the static helpers below
/// look up CATSession.getCurrentSession, so they act on that session. The fake node, model and menu
/// classes give the viewers fixed data, and the expected HTML and XML strings follow from that
/// data.
/// </summary>
public class GraphTests
{
    /// <summary>
    /// Portal UIDs of the test nodes: graphModel makes R the root and A and B its two children.
    /// </summary>
    const string R = "PUID:Demo:default:Assembly:R", A = "PUID:Demo:default:Part:A", B = "PUID:Demo:default:Part:B";
    /// <summary>
    /// A 640 by 480 area; the G1 tests pass a zero-size rectangle instead to get the loose-window
    /// applet markup.
    /// </summary>
    static readonly CATRect RECT = new CATRect(0, 0, 640, 480);

    /// <summary>
    /// Graph node with fixed data; children holds the nodes that Model.getChildren returns for it.
    /// </summary>
    class Node : PPRGraphNodeExtIF, PPRGraphNodeContainerIF
    {
        internal string uid, label; internal string[] props; internal java.util.Vector children = new java.util.Vector();
        internal Node(string u, string l, params string[] p) { uid = u; label = l; props = p; }
        public PortalUID getUID() { return PortalUID.getPortalUID(uid); }
        public string getLabel() { return label; }
        /// <summary>
        /// The icon is the label plus .gif, which is why the expected XML shows Icon="Engine.gif"
        /// for the label Engine.
        /// </summary>
        public string getIcon() { return label + ".gif"; }
        /// <summary>
        /// props is a flat list of name and value pairs: "Mass","120","Material","Steel" gives 2
        /// properties, and property 1 is Material=Steel.
        /// </summary>
        public int getPropertiesSize() { return props.Length / 2; }
        public string getPropertyName(int i) { return props[2 * i]; }
        public string getPropertyValue(int i) { return props[2 * i + 1]; }
        public java.util.Vector getChildren() { return children; }
    }

    /// <summary>
    /// Nodes are kept by their UID text; roots feeds getRoot and getRoots, added feeds
    /// getAddedRoots, and menuAskedFor records the selection that the last contextual menu was
    /// built for.
    /// </summary>
    class Model : CATGraphModelBase, CATGraphModelLinkKey, CATGraphContextualMenu
    {
        internal java.util.Hashtable nodes = new java.util.Hashtable();
        internal java.util.Vector roots = new java.util.Vector(), added = new java.util.Vector();
        internal PortalUID[] menuAskedFor;
        internal Model(params Node[] ns) { foreach (Node n in ns) nodes.put(n.uid, n); }
        internal Node get(string uid) { return (Node)nodes.get(uid); }
        /// <summary>
        /// An empty vector gives null rather than an empty array, so a model without roots or added
        /// roots reports null.
        /// </summary>
        static PPRGraphNodeIF[] arr(java.util.Vector v) { PPRGraphNodeIF[] a = new PPRGraphNodeIF[v.size()]; v.copyInto(a); return a.Length == 0 ? null : a; }
        public PPRGraphNodeIF getRoot() { return roots.size() == 0 ? null : (PPRGraphNodeIF)roots.elementAt(0); }
        public virtual bool isMultiRootSupported() { return false; }
        /// <summary>
        /// Lookups go through u.ToString(); they work because that text equals the string the node
        /// was created with (G6 checks this for A).
        /// </summary>
        public PPRGraphNodeIF getNode(CATSession s, PortalUID u) { return get(u.ToString()); }
        public PPRGraphNodeIF[] getRoots() { return arr(roots); }
        public PPRGraphNodeIF[] getAddedRoots() { return arr(added); }
        /// <summary>
        /// Null for an unknown UID and also for a node without children; the link UID is ignored.
        /// </summary>
        public PPRGraphNodeIF[] getChildren(PortalUID u, PortalUID link) { return get(u.ToString()) == null ? null : arr(get(u.ToString()).children); }
        public CATMenuModel getContextualMenu(PortalUID[] sel) { menuAskedFor = sel; return new Menu(); }
    }

    /// <summary>
    /// A model with several relation types whose relation-typed children are fixed.
    /// </summary>
    class MultiModel : Model, MultiRelTypeModelIF
    {
        internal MultiModel(params Node[] ns) : base(ns) { }
        public override bool isMultiRootSupported() { return true; }
        /// <summary>
        /// Each entry is name, alias and a third field; the secondary type Uses is appended after
        /// the primary Owns, and G2 expects Owns with Primary="true" and Uses with Primary="false".
        /// </summary>
        public java.util.Vector getAvailableRelTypes(CATSession s, PortalUID u) { java.util.Vector v = getPrimaryRelTypes(s, u); v.addElement(new string[] { "Uses", "Used parts", "secondary" }); return v; }
        public java.util.Vector getPrimaryRelTypes(CATSession s, PortalUID u) { java.util.Vector v = new java.util.Vector(); v.addElement(new string[] { "Owns", "Owned parts", "PRIMARY" }); return v; }
        /// <summary>
        /// Answers B for any relation type and any node, so in G2 expanding A by Uses gives the
        /// child Crank.
        /// </summary>
        public PPRGraphNodeIF[] getChildren(CATSession s, string rel, PortalUID u, PortalUID link) { return new PPRGraphNodeIF[] { get(B) }; }
        public bool hasMultipleRelTypes(CATSession s, PortalUID u) { return true; }
    }

    // Items "File" (a sub menu of "Open" and "Close", Close disabled), a separator, "Lock" (a check box, checked).
    class Menu : CATMenuModel, CATMenuModelDisabledEx
    {
        /// <summary>
        /// A null id lists the top level; "File" lists its sub items; any other id lists nothing,
        /// so asking for "Lock" in G5 gives no menu.
        /// </summary>
        public java.util.Enumeration getItems(string id, object ctx)
        {
            java.util.Vector v = new java.util.Vector();
            foreach (string s in id == null ? new[] { "File", "$$$separator$$$", "Lock" } : id == "File" ? new[] { "Open", "Close" } : new string[0]) v.addElement(s);
            return v.elements();
        }
        public string getItemLabel(string id, object ctx) { return id + " label"; }
        public string getItemIcon(string id, object ctx) { return id == "Open" ? "open.gif" : null; }
        public bool isSubMenu(string id, object ctx) { return id == "File"; }
        public bool isCheckBox(string id, object ctx) { return id == "Lock"; }
        /// <summary>
        /// True for every item, but only Lock is a check box, so only Lock gets Check="true" in G5.
        /// </summary>
        public bool isChecked(string id, object ctx) { return true; }
        public bool isDisabled(string id, object ctx) { return id == "Close"; }
    }

    /// <summary>
    /// G4 registers this object with addCallback under the method name "onCommand", so that method
    /// must keep its name; got collects each command in the order it arrives.
    /// </summary>
    public class HostDialog
    {
        internal java.util.Vector got = new java.util.Vector();
        public void onCommand(CATDialog d, CATNotification n, object data) { got.addElement(((CATMenuNotification)n).getCommand()); }
    }

    /// <summary>
    /// Wires R's children A and B and makes R the only root; the model passed in is changed and
    /// returned, so a MultiModel can be set up the same way.
    /// </summary>
    static Model graphModel(Model m)
    {
        m.get(R).children.addElement(m.get(A));
        m.get(R).children.addElement(m.get(B));
        m.roots.addElement(m.get(R));
        return m;
    }

    /// <summary>
    /// Engine has two properties, Piston one and Crank none, which is why the expected XML in G2
    /// has two, one and no Property elements.
    /// </summary>
    static Model graphModel() { return graphModel(new Model(new Node(R, "Engine", "Mass", "120", "Material", "Steel"), new Node(A, "Piston", "Mass", "2"), new Node(B, "Crank"))); }

    /// <summary>
    /// The widget named "graph" under the command window "main" gives the dialog path /main/graph,
    /// seen as Root=/main/graph and in every Source attribute; a null model leaves the viewer
    /// without one.
    /// </summary>
    static CATGraphViewer newViewer(CATGraphModelLinkKey model)
    {
        CATDocumentManager dm = CATSessionManager.getSessionManager(CATSession.getCurrentSession()).openCommandWindow("main");
        CATGraphViewer v = (CATGraphViewer)CATDocumentManager.createWidget(dm.getRoot(), typeof(CATGraphViewer).FullName, "graph", null, true);
        if (model != null) v.setGraphModel(model);
        return v;
    }

    /// <summary>
    /// Sends one XML event to the viewer and returns the messages taken afterwards, as strings.
    /// </summary>
    static string[] process(CATXMLRenderer x, CATDialog v, string xml)
    {
        x.process(v, CATXMLNode.createNode(xml));
        CATXMLNode[] m = x.takeMessages();
        return Array.ConvertAll(m, n => n.toString());
    }

    /// <summary>
    /// With a root, the HTML is an empty placeholder table and the applet is written by the onLoad
    /// script, whose id is "viewer" plus the viewer's hash code.
    /// </summary>
    [Fact]
    public void G1_RootWithTwoChildrenRendersTheApplet()
    {
        CommonHost.NewSession();
        CATGraphViewer v = newViewer(graphModel());
        v.addLibrary("extra.jar");
        CATHTMLRenderer h = new CATHTMLRenderer(CATSession.getCurrentSession());
        CATHTMLDocumentWriter w = h.render(v, RECT);
        Assert.Equal(new[] { "CATGraphViewer.js" }, w.getScripts());
        Assert.Equal("<TABLE ID='viewer" + v.GetHashCode() + "'></TABLE>", w.getContent());
        string onLoad = w.getBodyEventHandler("onLoad");
        Assert.StartsWith("graphViewerRender(\"viewer" + v.GetHashCode() + "\",false,[", onLoad);
        Assert.Contains("\"code\",\"com/quavanex/PPRNBGraphApplet/applet/GraphViewerApplet.class\"", onLoad);
        Assert.Contains("\"parameters\",\"Root=/main/graph\"", onLoad);
        Assert.Contains("\"servlet\",\"/portal/xml/\"", onLoad);
        // The added library comes after the default graphlayout.jar, both under
        // /portal/file/docs/java/.
        Assert.Contains("/portal/file/docs/java/graphlayout.jar,/portal/file/docs/java/extra.jar\"", onLoad);
        // Resizing runs the same script as loading.
        Assert.Equal(onLoad, w.getBodyEventHandler("onResize"));
    }

    /// <summary>
    /// Without a model, or with a model that has no root, the logo table is shown; with the browser
    /// properties built from a user-agent string and a zero-size area, the applet markup is written
    /// into the content at 100% width and height.
    /// </summary>
    [Fact]
    public void G1_LogoWithoutModelOrRoot_AppletInLooseWindowsPosition()
    {
        CATSession s = CommonHost.NewSession();
        string logo = "<table style='background: #FFFFFF;' width=640 height=480><tr><td align=center><img border=0 src='/portal/file/icons/CATJDialogViewerLogo.jpg'></td></tr></table>\n";
        Assert.Equal(logo, new CATHTMLRenderer(s).render(newViewer(null), RECT).getContent());
        // This model holds node R but has no roots, so getRoot returns null.
        Assert.Equal(logo, new CATHTMLRenderer(s).render(newViewer(new Model(new Node(R, "Engine"))), RECT).getContent());
        CATHTMLRenderer ie = new CATHTMLRenderer(s, new CATBrowserProperties("Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)"));
        CATGraphViewer v = newViewer(graphModel());
        string loose = ie.render(v, new CATRect(0, 0, 0, 0)).getContent();
        Assert.Contains("id='viewer" + v.GetHashCode() + "' width='100%' height='100%'", loose);
        Assert.Contains("document.writeln(\"<Param Name=parameters Value='Root=/main/graph'/>\");", loose);
        Assert.Contains("pluginspage='http://java.sun.com/products/plugin/index.html#download'>", loose);
        // In the loose-window form nothing is left for onLoad.
        Assert.Null(ie.render(v, new CATRect(0, 0, 0, 0)).getBodyEventHandler("onLoad"));
    }

    /// <summary>
    /// Gives a frame URL holding a single quote, an ampersand and double quotes, to check how each
    /// output escapes them.
    /// </summary>
    class FrameRenderer : CATHTMLRenderer
    {
        internal FrameRenderer(CATSession s, CATBrowserProperties b) : base(s, b) { }
        public override CATHTMLFrame getFrame() { return new CATHTMLFrame("/portal/html/p?who=O'Brien&t=\"Q\""); }
    }

    [Fact]
    public void G1_TheFrameUrlIsEscapedInTheScriptStringAndAttribute()
    {
        CATSession s = CommonHost.NewSession();
        CATGraphViewer v = newViewer(graphModel());
        string onLoad = new FrameRenderer(s, new CATBrowserProperties(null)).render(v, RECT).getBodyEventHandler("onLoad");
        Assert.Contains("\"cmdHTML\",\"/portal/html/p?who=O\\u0027Brien\\u0026t=\\u0022Q\\u0022\"", onLoad);
        Assert.Contains("\"type\",\"application/x-java-applet;version=\"+graphViewerJavaAppletVersion()+\"\"", onLoad);
        string loose = new FrameRenderer(s, new CATBrowserProperties("Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)")).render(v, new CATRect(0, 0, 0, 0)).getContent();
        Assert.Contains("<Param Name=cmdHTML Value='/portal/html/p?who=O\\u0026#39;Brien\\u0026amp;t=\\u0026quot;Q\\u0026quot;'/>", loose);
        Assert.Contains("document.writeln(\"cmdHTML='/portal/html/p?who=O\\u0026#39;Brien", loose);
    }

    /// <summary>
    /// A second addCommand with the same id returns false and keeps the first definition, stored as
    /// Class, Toggle, Icon and Alias joined with &amp;.
    /// </summary>
    [Fact]
    public void G1_ACommandIdIsAddedOnce()
    {
        CommonHost.NewSession();
        CATGraphViewer v = newViewer(graphModel());
        Assert.True(v.addCommand("Fit", "com.demo.Fit", true, "fit.gif", "Fit"));
        Assert.False(v.addCommand("Fit", "com.demo.Other", false, "x.gif", "Fit"));
        Assert.Equal("Class=com.demo.Fit&Toggle=true&Icon=fit.gif&Alias=Fit", v.getCommands().get("Fit"));
    }

    /// <summary>
    /// get gives the whole viewer XML: properties, commands, then the SetRoot event; each later
    /// event is answered as the viewer would build it.
    /// </summary>
    [Fact]
    public void G2_RequestsAreAnsweredAsTheViewerBuildsThem()
    {
        CATSession s = CommonHost.NewSession();
        Model m = graphModel();
        CATGraphViewer v = newViewer(m);
        v.addCommand("Fit", "com.demo.Fit", true, "fit.gif", "Fit");
        CATXMLRenderer x = new CATXMLRenderer();
        string get = x.get(v).toString();
        Assert.Contains("<Properties><LayoutMode value=\"1\"/><GlobalLinkStyle value=\"2\"/>", get);
        Assert.Contains("<Commands><Fit value=\"Class=com.demo.Fit&amp;Toggle=true&amp;Icon=fit.gif&amp;Alias=Fit\"/></Commands>", get);
        string root = "<Event Source=\"/main/graph\" Type=\"SetRoot\"><Root UID=\"" + R + "\" Alias=\"Engine\" Icon=\"Engine.gif\"><Property Name=\"Mass\" Value=\"120\"/><Property Name=\"Material\" Value=\"Steel\"/></Root></Event>";
        Assert.EndsWith(root + "</CATGraphViewer>", get);
        Assert.Equal(new[] { root }, process(x, v, "<Event Type=\"GetRoot\"/>"));
        Assert.Equal(new[] { "<Event Source=\"/main/graph\" Type=\"SetChildren\"><Father UID=\"" + R + "\">"
            + "<Child UID=\"" + A + "\" Alias=\"Piston\" Icon=\"Piston.gif\"><Property Name=\"Mass\" Value=\"2\"/></Child>"
            + "<Child UID=\"" + B + "\" Alias=\"Crank\" Icon=\"Crank.gif\"/></Father></Event>" },
            process(x, v, "<Event Type=\"OpenNode\"><Node UID=\"" + R + "\"/></Event>"));
        // Selecting is answered with a bare Source event, and the selection keeps the order of the
        // Elt elements.
        Assert.Equal(new[] { "<Event Source=\"/main/graph\"/>" }, process(x, v, "<Event Type=\"SelectElements\"><Elt UID=\"" + A + "\"/><Elt UID=\"" + B + "\"/></Event>"));
        Assert.Equal(new[] { A, B }, Array.ConvertAll(v.getSelectedElements(), u => u.ToString()));
        Assert.Equal(new[] { "<Event Source=\"/main/graph\" Type=\"UpdateNodeProperties\"><Node UID=\"" + A + "\" Alias=\"Piston\" Icon=\"Piston.gif\"><Property Name=\"Mass\" Value=\"2\"/></Node></Event>" },
            process(x, v, "<Event Type=\"RetrieveNodeProperties\"><UID>" + A + "</UID></Event>"));
        string popup = process(x, v, "<Event Type=\"GetContextualMenu\"/>")[0];
        Assert.StartsWith("<Event Source=\"/main/graph\" Type=\"SetPopup\" RemoveFromGraphAlias=\"Remove from Graph\" ReloadNodeAlias=\"Reload Node\" ReloadNodeEnabled=\"true\"><Menu><Menu ID=\"File\"", popup);
        // Both selected UIDs reached the model's getContextualMenu.
        Assert.Equal(2, m.menuAskedFor.Length);
    }

    [Fact]
    public void G2_ReloadNodeNeedsTheAdapterOfTheOneSelectedNode()
    {
        CATSession s = CommonHost.NewSession();
        CATGraphViewer v = newViewer(graphModel());
        CATXMLRenderer x = new CATXMLRenderer();
        x.get(v);
        process(x, v, "<Event Type=\"SelectElements\"><Elt UID=\"" + A + "\"/></Event>");
        // With no adapter settings for Demo in the install folder, the test expects
        // ReloadNodeEnabled false; once resources/adapters/Demo.settings exists, it expects true.
        Assert.Contains("ReloadNodeEnabled=\"false\"", process(x, v, "<Event Type=\"GetContextualMenu\"/>")[0]);
        Directory.CreateDirectory(Path.Combine(CommonHost.Install(s), "resources", "adapters"));
        File.WriteAllText(Path.Combine(CommonHost.Install(s), "resources", "adapters", "Demo.settings"), "NLSName=Demo\n");
        Assert.Contains("ReloadNodeEnabled=\"true\"", process(x, v, "<Event Type=\"GetContextualMenu\"/>")[0]);
        // UnselectAll empties the selection and is answered with a bare Source event.
        Assert.Equal(new[] { "<Event Source=\"/main/graph\"/>" }, process(x, v, "<Event Type=\"UnselectAll\"/>"));
        Assert.Empty(v.getSelectedElements());
    }

    [Fact]
    public void G2_UnknownUidAndUnhandledTypeAreAnsweredWithoutContent()
    {
        CommonHost.NewSession();
        CATGraphViewer v = newViewer(graphModel());
        CATXMLRenderer x = new CATXMLRenderer();
        // A well-formed but unknown UID gives an empty Father, and the Node whose UID is not a UID
        // adds nothing to the answer.
        Assert.Equal(new[] { "<Event Source=\"/main/graph\" Type=\"SetChildren\"><Father UID=\"PUID:Demo:default:Part:Z\"/></Event>" },
            process(x, v, "<Event Type=\"OpenNode\"><Node UID=\"PUID:Demo:default:Part:Z\"/><Node UID=\"not a uid\"/></Event>"));
        Assert.Equal(new[] { "<Event Source=\"/main/graph\"/>" }, process(x, v, "<Event Type=\"Zoom\"/>"));
        // On a model without several relation types, GetSecondaryRelTypes is answered NoPopup.
        Assert.Equal(new[] { "<Event Source=\"/main/graph\" Type=\"NoPopup\"/>" }, process(x, v, "<Event Type=\"GetSecondaryRelTypes\" UID=\"" + R + "\"/>"));
    }

    /// <summary>
    /// Each Node of one OpenNode event gives its own Father: R without a RelType is expanded by the
    /// primary type Owns and lists that type, while A with RelType Uses gets MultiModel's fixed
    /// child B.
    /// </summary>
    [Fact]
    public void G2_RelationTypesOfAMultiRelTypeModel_EachFatherItsOwn()
    {
        CommonHost.NewSession();
        Model m = graphModel(new MultiModel(new Node(R, "Engine"), new Node(A, "Piston"), new Node(B, "Crank")));
        CATGraphViewer v = newViewer(m);
        CATXMLRenderer x = new CATXMLRenderer();
        Assert.Equal(new[] { "<Event Source=\"/main/graph\" Type=\"SetPopup\"><RelType Alias=\"Owned parts\" Primary=\"true\">Owns</RelType><RelType Alias=\"Used parts\" Primary=\"false\">Uses</RelType></Event>" },
            process(x, v, "<Event Type=\"GetSecondaryRelTypes\" UID=\"" + R + "\"/>"));
        string open = process(x, v, "<Event Type=\"OpenNode\"><Node UID=\"" + R + "\"/><Node UID=\"" + A + "\" RelType=\"Uses\"/></Event>")[0];
        Assert.Equal("<Event Source=\"/main/graph\" Type=\"SetChildren\"><Father UID=\"" + R + "\"><ExpandedRelTypes><RelType>Owns</RelType></ExpandedRelTypes>"
            + "<Child UID=\"" + A + "\" Alias=\"Piston\" Icon=\"Piston.gif\"/><Child UID=\"" + B + "\" Alias=\"Crank\" Icon=\"Crank.gif\"/></Father>"
            + "<Father UID=\"" + A + "\"><Child UID=\"" + B + "\" Alias=\"Crank\" Icon=\"Crank.gif\"/></Father></Event>", open);
    }

    /// <summary>
    /// After an HTML render and an XML get, each server-side change queues one event for the
    /// client, and the first one also marks the viewer as changed for the HTML renderer.
    /// </summary>
    [Fact]
    public void G3_ServerChangesReachTheClientAsEvents()
    {
        CATSession s = CommonHost.NewSession();
        // These nodes have no properties, so the Root and Child elements carry no Property
        // children.
        Model m = graphModel(new MultiModel(new Node(R, "Engine"), new Node(A, "Piston"), new Node(B, "Crank")));
        CATGraphViewer v = newViewer(m);
        CATHTMLRenderer h = new CATHTMLRenderer(s);
        h.render(v, RECT);
        CATXMLRenderer x = new CATXMLRenderer();
        x.get(v);
        m.refreshContent();
        Assert.Equal("<Event Source=\"/main/graph\" Type=\"NewRoot\"><Root UID=\"" + R + "\" Alias=\"Engine\" Icon=\"Engine.gif\"/></Event>", x.takeMessages()[0].toString());
        // h rendered v before the change, and the test expects getChangedDialogs to list v after
        // it.
        Assert.Equal(new CATDialog[] { v }, h.getChangedDialogs());
        PPRCriteria c = new PPRCriteria("Part");
        c.addCondition("Mass", ">", "1");
        v.setGraphFilter(c);
        CATXMLNode filter = x.takeMessages()[0];
        Assert.Equal("setFilter", filter.getAttributeValue("Type"));
        // The operator > is escaped as &gt; inside the criteria XML.
        Assert.Equal("<Criteria Type=\"Part\"><Condition Attribute=\"Mass\" Operator=\"&gt;\" Value=\"1\"/></Criteria>", filter.getContent());
        v.setSelectedElements(new[] { PortalUID.getPortalUID(B) });
        Assert.Equal("<Event Source=\"/main/graph\" Type=\"setSelectedElements\"><Elt UID=\"" + B + "\"/></Event>", x.takeMessages()[0].toString());
        java.util.Vector branch = new java.util.Vector();
        branch.addElement(m.get(R));
        v.attachGraphBranch(branch);
        Assert.Equal("<Event Source=\"/main/graph\" Type=\"SetChildrenBranch\"><Father UID=\"" + R + "\" Alias=\"Engine\" Icon=\"Engine.gif\"><Child UID=\"" + A
            + "\" Alias=\"Piston\" Icon=\"Piston.gif\"/><Child UID=\"" + B + "\" Alias=\"Crank\" Icon=\"Crank.gif\"/></Father></Event>", x.takeMessages()[0].toString());
        // The added vector feeds getAddedRoots, which the add-root notification sends as
        // AddNewRoot.
        m.added.addElement(m.get(A));
        m.sendAddRootNotification();
        Assert.Equal("<Event Source=\"/main/graph\" Type=\"AddNewRoot\"><Root UID=\"" + A + "\" Alias=\"Piston\" Icon=\"Piston.gif\"/></Event>", x.takeMessages()[0].toString());
        CATGraphEventNotification n = new CATGraphEventNotification();
        n.getXML().setAttributeValue("Source", "host");
        n.notifyGraph(s);
        // A notification without a type goes out with Type="Unknown" and keeps the Source it was
        // given.
        Assert.Equal("<Event Type=\"Unknown\" Source=\"host\"/>", x.takeMessages()[0].toString());
    }

    /// <summary>
    /// A Command event over XML and a LaunchCmd_ message over HTML both reach the host as menu
    /// commands, while Resize adds none; got keeps the order Expand, Fit.
    /// </summary>
    [Fact]
    public void G4_CommandsFromTheClientReachTheHost()
    {
        CATSession s = CommonHost.NewSession();
        CATGraphViewer v = newViewer(graphModel());
        HostDialog host = new HostDialog();
        v.addCallback(v.getMenuNotification(), host, "onCommand", null);
        Assert.Equal(new[] { "<Event Source=\"/main/graph\"/>" }, process(new CATXMLRenderer(), v, "<Event Type=\"Command\" ID=\"Expand\"/>"));
        new CATHTMLRenderer(s).translateMessage(v, "LaunchCmd_Fit", null);
        new CATHTMLRenderer(s).translateMessage(v, "Resize", null);
        Assert.Equal(new object[] { "Expand", "Fit" }, host.got.toArray());
    }

    [Fact]
    public void G5_MenuModelToMenuXml()
    {
        CommonHost.NewSession();
        // The sub menu File nests its items, Img appears only where getItemIcon gives an icon, and
        // IsDisabled only for Close.
        Assert.Equal("<Menu><Menu ID=\"File\" Label=\"File label\"><Item ID=\"Open\" Label=\"Open label\" Img=\"open.gif\"/><Item ID=\"Close\" Label=\"Close label\" IsDisabled=\"true\"/></Menu>"
            + "<Separator b=\"b\"/><Item ID=\"Lock\" Label=\"Lock label\" Check=\"true\"/></Menu>", PSNViewerCtxtMenuHelper.renderMenu(new Menu(), null, null).toString());
        Assert.Null(PSNViewerCtxtMenuHelper.renderMenu(new Menu(), "Lock", null));
    }

    /// <summary>
    /// A node written to XML and read back keeps its UID, label and properties in order, and writes
    /// the same XML again.
    /// </summary>
    [Fact]
    public void G6_NodeToAndFromNodeXml()
    {
        CommonHost.NewSession();
        string xml = new PPRGraphNodeXmlRep((PPRGraphNodeIF)new Node(A, "Piston", "Mass", "2", "Color", "red")).toString();
        Assert.Equal("<Node UID=\"" + A + "\" Alias=\"Piston\" Icon=\"Piston.gif\"><Property Name=\"Mass\" Value=\"2\"/><Property Name=\"Color\" Value=\"red\"/></Node>", xml);
        PPRGraphNodeXmlRep back = new PPRGraphNodeXmlRep(CATXMLNode.createNode(xml));
        Assert.Equal(A, back.getUID().ToString());
        Assert.Equal("Piston", back.getLabel());
        Assert.Equal(2, back.getPropertiesSize());
        Assert.Equal("Color=red", back.getPropertyName(1) + "=" + back.getPropertyValue(1));
        Assert.Equal(xml, back.toString());
    }

    /// <summary>
    /// doc sets what needToLoadDocument reports, switching the SDM viewer between the logo and the
    /// applet.
    /// </summary>
    class SDMModel : SDMViewerModelBase
    {
        internal bool doc;
        public override bool needToLoadDocument() { return doc; }
    }

    [Fact]
    public void G7_SDMViewerRendersAppletOrLogoAndRefreshesItsRenderer()
    {
        CATSession s = CommonHost.NewSession();
        CATDocumentManager dm = CATSessionManager.getSessionManager(s).openCommandWindow("main");
        CATSDMViewer v = (CATSDMViewer)CATDocumentManager.createWidget(dm.getRoot(), typeof(CATSDMViewer).FullName, "sdm", null, true);
        SDMModel m = new SDMModel();
        v.setSDMDocumentModel(m);
        CATHTMLRenderer h = new CATHTMLRenderer(s);
        Assert.Contains("CATJDialogViewerLogo.jpg", h.render(v, RECT).getContent());
        m.doc = true;
        string applet = h.render(v, RECT).getContent();
        Assert.StartsWith("<object classid=\"clsid:8AD9C840-044E-11D1-B3E9-00805F499D93\" id=\"viewer", applet);
        Assert.Contains("<param name=\"code\" value=\"com/quavanex/PPRNBSDMApplet/applet/SDMViewerApplet.class\"/>", applet);
        // The parameters hold the viewer path and the HTML renderer's id.
        Assert.Contains("<Param Name=parameters Value='Root=/main/sdm&ID=" + h.getId() + "'/>", applet);
        Assert.Empty(h.getChangedDialogs());
        m.refreshContent();
        // refreshContent marks the viewer as changed for the renderer that drew it.
        Assert.Equal(new CATDialog[] { v }, h.getChangedDialogs());
        CATXMLRenderer x = new CATXMLRenderer();
        x.process(v, CATXMLNode.createNode("<Event Type=\"Zoom\"/>"));
        // Unlike the graph viewer, which answers Zoom with a bare Source event, the SDM viewer
        // queues no message for it.
        Assert.Empty(x.getMessages());
    }
}
