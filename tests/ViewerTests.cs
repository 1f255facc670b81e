// Viewer area (004, 017): jobs V1-V9 through the widgets, pages and models as the portal drives them.
using System;
using System.IO;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.convertor;
using com.quavanex.PPRNBbase.notification;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.model;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.PPRNUI3DViewer;
using com.quavanex.PPRNUI3DViewer.adapter;
using com.quavanex.PPRNUI3DViewer.controller;
using com.quavanex.PPRNUI3DViewer.controller.model;
using com.quavanex.PPRNUI2DViewer;
using Xunit;

public class ViewerTests
{
    const string S3D = "com.quavanex.PPRNUI3DViewer.settings.PPR3DViewerSettings";
    /// <summary>
    /// The list a page shows when nothing has been saved for the 3D viewer.
    /// </summary>
    static readonly string[] Defaults3D = { "CATPart", "CATProduct", "cgr", "3dxml", "wrl", "model", "stp", "igs", "stl" };

    /// <summary>
    /// xUnit creates one instance per test, so each test has its own session.
    /// </summary>
    CATSession _session = CommonHost.NewSession(true);
    CATDocumentManager _dm;

    CATDialog Widget(string cls)
    {
        // Each widget gets its own command window under a unique name. _dm is replaced each time,
        // so getErrors reads the errors of the latest widget only.
        _dm = CATSessionManager.getSessionManager(_session).openCommandWindow("w" + Guid.NewGuid().ToString("N"));
        return CATDocumentManager.createWidget(_dm.getRoot(), cls, "w", null, true);
    }

    static void Fire(CATDialog page, params string[] events) { foreach (string e in events) CATUserEvent.fire(page.getRoot(), e); }

    static string[] Rows(CATDialog page)
    {
        CATTable t = (CATTable)CATUserEvent.find(page, "settings", typeof(CATTable));
        string[] rows = new string[t.getRowCount()];
        for (int i = 0; i < rows.Length; i++) rows[i] = t.getCell(i, 0);
        return rows;
    }

    static string[] Concat(string[] a, params string[] b) { string[] r = new string[a.Length + b.Length]; a.CopyTo(r, 0); b.CopyTo(r, a.Length); return r; }

    static PortalUID Uid(string s) { return PortalUID.getPortalUID(s); }

    string Temp(string name, string content = "")
    {
        // The files directory sits beside the install directory.
        string dir = Path.Combine(CommonHost.Install(_session), "..", "files");
        Directory.CreateDirectory(dir);
        string path = Path.GetFullPath(Path.Combine(dir, name));
        File.WriteAllText(path, content);
        return path;
    }

    // V1: Load opens two UIDs in a new 3D viewer, Add adds one to it, the hookup's request is answered with the documents shown
    [Fact]
    public void V1_LoadAddAndHookupRequest()
    {
        PPR3DViewerWidget w = (PPR3DViewerWidget)Widget("com.quavanex.PPRNUI3DViewer.PPR3DViewerWidget");
        // Before any load the widget offers two actions; after a load it offers three, with
        // AddInPerformed added.
        Assert.Equal(2, w.getSupportedActions().Length);

        CATCallbackSource.invoke(w, "LoadInPerformed", new object[] { new[] { Uid("PUID:LocalFile:default:CATPart:/d/a.CATPart"), Uid("PUID:LocalFile:default:CATProduct:/d/b.CATProduct?Nickname=Top") } });
        CATCallbackSource.invoke(w, "AddInPerformed", new object[] { new[] { Uid("PUID:RemoteFile:default:stp:/d/c.stp") } });
        CATViewerDescriptor[] views = w.viewer.getDescriptors3D();
        Assert.Single(views);
        Assert.Equal(new[] { "PUID:LocalFile:default:CATPart:/d/a.CATPart", "PUID:LocalFile:default:CATProduct:/d/b.CATProduct?Nickname=Top", "PUID:RemoteFile:default:stp:/d/c.stp" }, views[0].getDocuments());

        ActionDescription[] actions = w.getSupportedActions();
        Assert.Equal(new[] { "LoadInPerformed", "activateBookmarkPerformed", "AddInPerformed" }, Array.ConvertAll(actions, a => a.getMethodActionName()));
        Assert.Equal(Defaults3D, actions[0].getTypes());

        Answers answers = new Answers();
        CATHookup hookup = CATHookup.getHookup(_session);
        // The answer comes back through the callback method named here, which fills answers.docs.
        hookup.addCallback(new PPR3DVSendDocsNotification(), answers, "onSendDocs", null);
        hookup.sendNotification(new PPR3DVRequestDocsNotification());
        Assert.Equal(views[0].getDocuments(), answers.docs);

        hookup.sendNotification(new PPR3DVOpenDocsNotification(PPR3DVOpenDocsNotification.ADD_DOC, new[] { Uid("PUID:LocalFile:default:cgr:/d/e.cgr") }));
        hookup.sendNotification(new PPR3DVOpenDocsNotification(PPR3DVOpenDocsNotification.OPEN_DOC, new[] { Uid("PUID:LocalFile:default:wrl:/d/f.wrl") }));
        // ADD_DOC adds to the first viewer (3 + 1 = 4 documents); OPEN_DOC opens a second one.
        Assert.Equal(4, w.viewer.getDescriptors3D()[0].getDocuments().Length);
        Assert.Equal(new[] { "PUID:LocalFile:default:wrl:/d/f.wrl" }, w.viewer.getDescriptors3D()[1].getDocuments());
    }

    public class Answers
    {
        public string[] docs;
        public void onSendDocs(CATDialog s, CATNotification n, object d) { docs = ((PPR3DVSendDocsNotification)n).getDocumentsID(); }
    }

    // V1: a UID whose adapter is not installed opens nothing and shows check_error with the adapter's name; an empty viewer answers no request
    [Fact]
    public void V1_UnknownAdapterAndEmptyViewer()
    {
        PPR3DViewerWidget w = (PPR3DViewerWidget)Widget("com.quavanex.PPRNUI3DViewer.PPR3DViewerWidget");
        Answers answers = new Answers();
        CATHookup.getHookup(_session).addCallback(new PPR3DVSendDocsNotification(), answers, "onSendDocs", null);
        CATHookup.getHookup(_session).sendNotification(new PPR3DVRequestDocsNotification());
        // An empty viewer sends no answer, so docs keeps its null.
        Assert.Null(answers.docs);

        w.LoadInPerformed(Uid("PUID:NoSuchAdapter:env:Part:P1"));
        // With nothing opened, the descriptor list is null rather than empty.
        Assert.Null(w.viewer.getDescriptors3D());
        CATError e = (CATError)Assert.Single(_dm.getErrors());
        Assert.Equal("check_error", e.getMsgId());
        Assert.Equal("NoSuchAdapter", e.getParameter(1));
    }

    // V2: the 2D widget's Load types are its settings page's stored list; the hookup opens the first document in a new 2D viewer
    [Fact]
    public void V2_TypesFromSettingsAndHookupOpen()
    {
        CATDialog page = Widget("com.quavanex.PPRNUI2DViewer.settings.PPR2DViewerSettings");
        // Update on this page saves the list, so the widget created next offers it.
        Fire(page, "select:settings=1,2", "command:toolbar=bt_Delete", "type:qType=pdf", "press:tUpdate");

        PPR2DViewerWidget w = (PPR2DViewerWidget)Widget("com.quavanex.PPRNUI2DViewer.PPR2DViewerWidget");
        Assert.Equal(new[] { "CATDrawing", "dxf", "dwg", "pdf" }, w.getSupportedActions()[0].getTypes());
        Assert.Equal(new[] { "wvb2d" }, w.getSupportedActions()[1].getTypes());

        CATHookup.getHookup(_session).sendNotification(new PPR2DVOpenDocsNotification(new[] { Uid("PUID:LocalFile:default:dxf:/d/p.dxf"), Uid("PUID:LocalFile:default:dwg:/d/q.dwg") }));
        // Only the first of the two documents is opened.
        Assert.Equal(new[] { "PUID:LocalFile:default:dxf:/d/p.dxf" }, Assert.Single(w.viewer.getDescriptors2D()).getDocuments());
    }

    // V3: a bookmark file opens the UIDs it lists in a new viewer; a missing file shows an error and opens nothing
    [Fact]
    public void V3_Bookmark()
    {
        string file = Temp("set.wvb3d", "<?xml version=\"1.0\"?><BOOKMARKEDUIDS number=\"2\"><UID value=\"PUID:LocalFile:default:CATPart:/d/a.CATPart?Nickname=Arm\"/><UID value=\"PUID:RemoteFile:default:stp:/d/c.stp\"/></BOOKMARKEDUIDS>");
        PPR3DViewerWidget w = (PPR3DViewerWidget)Widget("com.quavanex.PPRNUI3DViewer.PPR3DViewerWidget");
        CATCallbackSource.invoke(w, "activateBookmarkPerformed", new object[] { new[] { PortalUID.getPortalUID("LocalFile", "default", file, "wvb3d") } });
        Assert.Equal(new[] { "PUID:LocalFile:default:CATPart:/d/a.CATPart?Nickname=Arm", "PUID:RemoteFile:default:stp:/d/c.stp" }, Assert.Single(w.viewer.getDescriptors3D()).getDocuments());

        // A missing bookmark file adds no viewer, and the error is the FileNotFoundException
        // itself.
        w.activateBookmarkPerformed(PortalUID.getPortalUID("LocalFile", "default", file + ".gone", "wvb3d"));
        Assert.Single(w.viewer.getDescriptors3D());
        Assert.IsAssignableFrom<java.io.FileNotFoundException>(Assert.Single(_dm.getErrors()));
    }

    // V4: the 3D settings page adds, replaces, deletes, resets to the defaults and undoes; a new page shows the saved list
    [Fact]
    public void V4_SettingsPageEditsAndSaves()
    {
        CATDialog page = Widget(S3D);
        Assert.Equal(Defaults3D, Rows(page));
        // Deleting saves at once: the fresh page below shows the shortened list.
        Fire(page, "select:settings=5,6,7,8", "command:toolbar=bt_Delete");
        page = Widget(S3D);
        string[] opened = { "CATPart", "CATProduct", "cgr", "3dxml", "wrl" };
        Assert.Equal(opened, Rows(page));

        Fire(page, "type:qType=stp", "press:tUpdate");
        Assert.Equal(Concat(opened, "stp"), Rows(page));
        // Replace overwrites the selected row in place.
        Fire(page, "select:settings=5", "type:qType=step", "press:tModify");
        Assert.Equal(Concat(opened, "step"), Rows(page));
        // A fresh page already shows the replacement, so Replace saves at once.
        Assert.Equal(Concat(opened, "step"), Rows(Widget(S3D)));
        Fire(page, "select:settings=5", "command:toolbar=bt_Delete");
        Assert.Equal(opened, Rows(page));
        Fire(page, "command:toolbar=bt_Default");
        Assert.Equal(Defaults3D, Rows(page));
        // Undo brings back the list shown before Default.
        Fire(page, "press:tUndo");
        Assert.Equal(opened, Rows(page));

        // Undo saves nothing: the last saved list is the defaults, which the widget's Load action offers too
        Assert.Equal(Defaults3D, Rows(Widget(S3D)));
        Assert.Equal(Defaults3D, ((PPR3DViewerWidget)Widget("com.quavanex.PPRNUI3DViewer.PPR3DViewerWidget")).getSupportedActions()[0].getTypes());
    }

    // V4: adding an empty text and deleting with no row selected change nothing and save nothing; Replace needs a selected row
    [Fact]
    public void V4_HarmlessMistakes()
    {
        CATDialog page = Widget(S3D);
        // An empty Update, a Delete with no selection and a Replace with no selection, in that
        // order.
        Fire(page, "type:qType=", "press:tUpdate", "command:toolbar=bt_Delete", "type:qType=jt", "press:tModify");
        Assert.Equal(Defaults3D, Rows(page));
        // Nothing was written: the stored setting is still absent.
        Assert.Null(new CATSetting(_session.getEnv(), false).getString("3DViewerMTSettings", "3DViewerMT", null));
        // With two rows selected, Replace changes nothing either.
        Fire(page, "select:settings=0,1", "press:tModify");
        Assert.Equal(Defaults3D, Rows(page));
        // a type with an ampersand or a quote is saved and read back; updateRow with an empty key adds, also when no list was loaded
        Fire(page, "type:qType=a&b\"", "press:tUpdate");
        Assert.Equal(Concat(Defaults3D, "a&b\""), Rows(Widget(S3D)));
        // A model built with no loaded list still adds rows. updateRow with an empty key appends,
        // giving two rows with "igs" under key "1".
        com.quavanex.PPRNUI3DViewer.settings.model.PPR3DViewerSettingsModel model = new com.quavanex.PPRNUI3DViewer.settings.model.PPR3DViewerSettingsModel(null, null);
        model.updateRow("jt", "");
        model.updateRow("igs", "");
        Assert.Equal(new object[] { 2, "igs" }, new object[] { model.getKeyCount(), model.getCell("1", 0) });
    }

    // V5: shared directories added, replaced, saved; Undo goes back to the saved list, which a new page shows
    [Fact]
    public void V5_ExplorerSettings()
    {
        CATDialog page = Widget("com.quavanex.PPRNUI3DViewer.controller.settings.PPR3DExplorerSettings");
        Assert.Empty(Rows(page));
        Fire(page, "type:qPath=/srv/a", "press:tUpdate", "type:qPath=/srv/b", "press:tUpdate", "type:qPath=/srv/c", "press:tUpdate");
        // This page saves only on bt_Save, unlike the 3D viewer page.
        Fire(page, "select:settings=1", "type:qPath=/srv/bb", "press:tModify", "select:settings=2", "command:toolbar=bt_Delete", "command:toolbar=bt_Save");
        Assert.Equal(new[] { "/srv/a", "/srv/bb" }, Rows(page));
        // Undo drops the unsaved add and delete and goes back to the saved list.
        Fire(page, "type:qPath=/srv/d", "press:tUpdate", "select:settings=0", "command:toolbar=bt_Delete", "command:toolbar=bt_Undo");
        Assert.Equal(new[] { "/srv/a", "/srv/bb" }, Rows(page));
        Assert.Equal(new[] { "/srv/a", "/srv/bb" }, Rows(Widget("com.quavanex.PPRNUI3DViewer.controller.settings.PPR3DExplorerSettings")));

        // Delete with no row selected does nothing; a row picked for Replace, then undone or deleted, is not overwritten;
        // a path with an ampersand or a quote is saved and read back
        Fire(page, "command:toolbar=bt_Delete", "type:qPath=/srv/d", "press:tUpdate", "select:settings=2", "command:toolbar=bt_Undo", "type:qPath=/srv/x", "press:tModify");
        Fire(page, "select:settings=0", "command:toolbar=bt_Delete", "type:qPath=/srv/x", "press:tModify", "type:qPath=/srv/R&D \"1\"", "press:tUpdate", "command:toolbar=bt_Save");
        Assert.Equal(new[] { "/srv/bb", "/srv/R&D \"1\"" }, Rows(Widget("com.quavanex.PPRNUI3DViewer.controller.settings.PPR3DExplorerSettings")));
    }

    // V6: local files as tree nodes with a LocalFile UID context menu; paths turned into RemoteFile UIDs in the table
    [Fact]
    public void V6_LocalFileTreeAndUidTable()
    {
        string pdf = Temp("manual.pdf"), part = Temp("a.CATPart"), dir = Path.GetDirectoryName(pdf);
        Directory.CreateDirectory(Path.Combine(dir, "sub"));
        LocalFileTreeModel tree = new LocalFileTreeModel();
        tree.setContextualMenuModel(new ActionMenuModel(_session, new ActionAdpaterPPR3DV()));
        Assert.Equal("ShComp", tree.getIcon(tree.getRoot()));
        Assert.True(tree.hasChildren(tree.getRoot()));
        Assert.Equal(new object[] { "PUFolder", true, "PUFile", false, "manual.pdf", dir }, new object[] { tree.getIcon(dir), tree.hasChildren(dir), tree.getIcon(pdf), tree.hasChildren(pdf), tree.getLabel(pdf), tree.getFather(pdf) });
        ActionMenuModel menu = (ActionMenuModel)tree.getContextualMenu(pdf);
        // LocalFile UIDs in the tree carry the file name as Nickname; RemoteFile UIDs in the table
        // below carry none.
        Assert.Equal("PUID:LocalFile:default:pdf:" + pdf + "?Nickname=manual.pdf", menu.getObjectUID().ToString());
        Assert.Equal("PPR3DVExternalViewer", menu.getItems(null, null).nextElement());
        // A CATPart gets no external-viewer item, unlike the PDF.
        Assert.False(tree.getContextualMenu(part).getItems(null, null).hasMoreElements());

        PortalUIDModel table = new PortalUIDModel();
        table.addData(pdf);
        table.addData(dir);
        table.addData(Path.Combine(dir, "missing.txt"));
        Assert.Equal(3, table.getRowCount());
        Assert.Equal("PUID:RemoteFile:default:pdf:" + pdf, table.getCell(0, 0));
        // Only a directory and a missing file were added besides the PDF, yet one row carries the
        // CATPart's UID; which row is left open.
        Assert.Contains("PUID:RemoteFile:default:CATPart:" + part, new[] { table.getCell(1, 0), table.getCell(2, 0) });
    }

    // V7: "Open external" only on one UID of a type the Open settings list (the page's additions too), never on CAALocalFile
    [Fact]
    public void V7_ExternalActionOffered()
    {
        ActionAdpaterPPR3DV adapter = new ActionAdpaterPPR3DV();
        Func<string, int> offered = s => adapter.getActionsOn(_session, new[] { Uid(s) }).size();
        Assert.Equal(1, offered("PUID:RemoteFile:default:pdf:/d/m.pdf"));
        Assert.Equal(0, offered("PUID:RemoteFile:default:stp:/d/c.stp"));
        Assert.Equal(0, offered("PUID:CAALocalFile:default:pdf:/d/m.pdf"));
        // Two UIDs get no action, even when one alone would.
        Assert.Equal(0, adapter.getActionsOn(_session, new[] { Uid("PUID:RemoteFile:default:pdf:/d/m.pdf"), Uid("PUID:RemoteFile:default:txt:/d/n.txt") }).size());
        // A null UID array gives null rather than an empty set.
        Assert.Null(adapter.getActionsOn(_session, null));

        // An addition typed "STP" on the page is enough for the lowercase stp type.
        Fire(Widget("com.quavanex.PPRNUI3DViewer.adapter.settings.PPROpenDocSettings"), "type:qType=STP", "press:tUpdate");
        ActionRepSet reps = adapter.getActionsOn(_session, new[] { Uid("PUID:RemoteFile:default:stp:/d/c.stp") });
        Assert.Equal("PPR3DVExternalViewer", reps.getActionRep(0).getID());
    }

    // V7: running it gives a download link when the adapter is started, else the native application on the encoded UID,
    // or the URL of the convertor that the adapter declares
    [Fact]
    public void V7_ExternalActionController()
    {
        ActionControlerPPR3DV ctrl = new ActionControlerPPR3DV();
        PortalUID[] pdf = { Uid("PUID:RemoteFile:default:pdf:/d/m.pdf?Nickname=Manual") };
        ActionCtrlIF native = ctrl.getActionController(_session, "src", "PPR3DVExternalViewer", pdf);
        Assert.Equal("OpenInNativeApplication", native.getTarget());
        // Before the adapter is started, the argument is the encoded UID, which decodes back to
        // the full UID string.
        Assert.Equal(pdf[0].ToString(), com.quavanex.PPRNBbase.utils.EncodeDecodeString.decode(native.getArguments()[0]));

        WSRegisterManager.getRegisterManager(_session).startAdapter("RemoteFile");
        ActionCtrlIF link = ctrl.getActionController(_session, "src", "PPR3DVExternalViewer", pdf);
        // Once the adapter is started, the link names the file from the Nickname and the type:
        // "Manual.pdf".
        Assert.Equal(CATServletManager.getURI(_session, "pprwsdownload/start/Manual.pdf?PortalUID=" + com.quavanex.PPRNBbase.utils.EncodeDecodeString.encode(pdf[0].ToString())), link.getTarget());
        Assert.Equal(5, link.getType());
        Assert.Null(ctrl.getActionController(_session, "src", "Other", pdf));

        // The adapter settings file declares the convertor by class name; the target is then that
        // convertor's output.
        File.WriteAllText(Path.Combine(CommonHost.Install(_session), "resources", "adapters", "WebDocs.settings"), "NLSName=Web documents\nConvertor3=" + typeof(WebDocsConvertor).FullName + "\n");
        Assert.Equal("http://docs.example/D7", ctrl.getActionController(_session, "src", "PPR3DVExternalViewer", new[] { Uid("PUID:WebDocs:default:pdf:D7") }).getTarget());
    }

    public class WebDocsConvertor : ConvertorIF
    {
        /// <summary>
        /// Only the first UID is converted.
        /// </summary>
        public string[] convertTo(CATSession s, PortalUID[] uids) { return new[] { "http://docs.example/" + uids[0].getID() }; }
    }

    // V8: one tab per settings file, the first page shown; switching creates the page once and then shows the cached one
    [Fact]
    public void V8_Navigator()
    {
        CATDialog nav = Widget("com.quavanex.PPRNUISettings.PPRSettingsNavWidget");
        CATTabPage tabs = (CATTabPage)CATUserEvent.find(nav, "settingsTab", typeof(CATTabPage));
        Assert.Equal(new[] { "2DViewer", "3DExplorer", "3DViewer", "OpenDocument" }, tabs.getTabs());
        // Only the first tab's page exists at first.
        CATDialog first = Assert.Single(tabs.getChildrenArray());
        Assert.IsType<com.quavanex.PPRNUI2DViewer.settings.PPR2DViewerSettings>(first.getChildrenArray()[0]);

        Fire(nav, "tab:settingsTab=3DViewer", "type:qType=jt", "press:tUpdate");
        CATDialog second = tabs.getChildrenArray()[1];
        Assert.False(first.getVisibility());
        Assert.Equal(Concat(Defaults3D, "jt"), Rows(second));
        // Going back and forth keeps two pages: the 3D page is reused, not created again.
        Fire(nav, "tab:settingsTab=2DViewer", "tab:settingsTab=3DViewer");
        Assert.Equal(2, tabs.getChildrenArray().Length);
        Assert.True(second.getVisibility());
        Assert.False(first.getVisibility());
    }

    // V9: the tree controler logs the user when the session closes
    [Fact]
    public void V9_SessionClosed()
    {
        // Console output is captured because the controller writes the user there. It is restored
        // in finally even if the session fails.
        StringWriter output = new StringWriter();
        TextWriter saved = Console.Out;
        Console.SetOut(output);
        try
        {
            CATSession s = new CATSession(CommonHost.Install(_session), "alice");
            s.addSessionListener(new ViewerTreeControler());
            s.close();
        }
        finally { Console.SetOut(saved); }
        Assert.Equal("Session over :alice", output.ToString().Trim());
    }
}
