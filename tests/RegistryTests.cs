// Persistency service, process registry and portal servlets (007, 008, 016, 019): jobs R1-R5.
using System;
using System.IO;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.catjwsinfra;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNPEWebSrvRegistry;
using com.quavanex.lcajxmlcommservlet.servlet;
using com.quavanex.pprnbpersistency;
using com.quavanex.pprnbpersistency.exception;
using com.quavanex.pprnbpersistency.interfaces;
using Xunit;

/// <summary>
/// Each test opens its own CATSession through CommonHost; the flag given to NewSession matters
/// here, since with false getPersistencyService fails with Code 900 while with true it succeeds.
/// </summary>
public class RegistryTests
{
    /// <summary>
    /// Seed 7 gives the same bytes on every call with the same n, so an upload can be compared with
    /// what is read back; Buffer.BlockCopy keeps the bit patterns, so bytes 128 to 255 become
    /// negative sbytes.
    /// </summary>
    static sbyte[] Bytes(int n)
    {
        byte[] b = new byte[n];
        new Random(7).NextBytes(b);
        sbyte[] data = new sbyte[n];
        Buffer.BlockCopy(b, 0, data, 0, n);
        return data;
    }

    /// <summary>
    /// Sizes the buffer from getSize and fills it block by block between openStream and
    /// closeStream, asserting both succeed. The third argument of read is computed as an end offset
    /// clamped to the length: with size 25000 and a block of 10000 the calls cover 0 to 10000,
    /// 10000 to 20000 and 20000 to 25000.
    /// </summary>
    static sbyte[] ReadStream(CATSession s, DocumentStreamerIF stream)
    {
        sbyte[] data = new sbyte[stream.getSize()];
        Assert.True(stream.openStream(s));
        for (int start = 0; start < data.Length; start += stream.getBlockSize())
            stream.read(data, start, Math.Min(start + stream.getBlockSize(), data.Length));
        Assert.True(stream.closeStream(s));
        return data;
    }

    /// <summary>
    /// Uploads a three-byte text and a 25000-byte CATPart, reloads the part as a stream and removes
    /// the text; the part's UID must name ODTPFileAdapter and CATPart.
    /// </summary>
    [Fact]
    public void R1_UploadLoadAsStreamRemove()
    {
        CATSession s = CommonHost.NewSession(true);
        PersistencyService service = PersistencyService.getPersistencyService(s);
        DocumentDescription note = new DocumentDescription("note.txt", "text/plain");
        note.setData(new sbyte[] { 104, 105, 10 });
        DocumentDescription part = new DocumentDescription("part.CATPart", "CATPart");
        part.setData(Bytes(25000));
        PortalUID noteUID = service.uploadDocument(s, "note.txt", note);
        PortalUID partUID = service.uploadDocument(s, "part.CATPart", part);
        Assert.Equal("ODTPFileAdapter", partUID.getAdapter());
        Assert.Equal("CATPart", partUID.getType());

        // The UID is turned to text and parsed back, so the load also shows that its string form
        // carries adapter, type and ID.
        DocumentDescription streamed = service.loadDocument(s, PortalUID.getPortalUID(partUID.ToString()));
        // The reloaded part comes back in stream mode, keeping the name and type given at upload,
        // and its content is read through getDocumentStreamer.
        Assert.True(streamed.isStreamMode());
        Assert.Equal("part.CATPart", streamed.getName());
        Assert.Equal("CATPart", streamed.getType());
        // Reading before openStream is refused with PersistencyException; ReadStream below opens
        // first.
        Assert.Throws<PersistencyException>(() => streamed.getDocumentStreamer().read(new sbyte[5], 0, 5));
        Assert.Equal(part.getData(), ReadStream(s, streamed.getDocumentStreamer()));

        // After removal the same UID no longer loads.
        service.removeDocument(s, noteUID);
        Assert.Throws<PersistencyException>(() => service.loadDocument(s, noteUID));
    }

    /// <summary>
    /// Error codes are matched as text inside the exception messages.
    /// </summary>
    [Fact]
    public void R1_UnknownDocumentAdapterOrSettingsFail()
    {
        // A session made with false yields no persistency service at all: Code 900.
        CATSession s = CommonHost.NewSession(false);
        PersistencyException e = Assert.Throws<PersistencyException>(() => PersistencyService.getPersistencyService(s));
        Assert.Contains("Code 900", e.getMessage());

        s = CommonHost.NewSession(true);
        // A settings file whose implementation names a class that does not exist: the id is
        // reported available, yet a load through it fails with Code 1030.
        File.WriteAllText(Path.Combine(CommonHost.Install(s), "resources/persistency/Broken.settings"), "id=Broken\nimplementation=com.quavanex.NoSuchAdapter\n");
        PersistencyService service = PersistencyService.getPersistencyService(s);
        Assert.True(service.isPersistencyServiceAvailable("Broken"));
        Assert.Contains("Code 1030", Assert.Throws<PersistencyException>(() => service.loadDocument(s, PortalUID.getPortalUID("PUID:Broken:default:CATPart:x"))).getMessage());
        // An adapter with no settings file gives Code 1020.
        Assert.Contains("Code 1020", Assert.Throws<PersistencyException>(() => service.loadDocument(s, PortalUID.getPortalUID("PUID:VaultAdapter:default:CATPart:CATPart/1"))).getMessage());
        PortalUID unknown = PortalUID.getPortalUID("PUID:ODTPFileAdapter:default:CATPart:CATPart/1");
        // A known adapter asked for an ID it never stored gives Code 2030, and removing that ID
        // fails as well.
        Assert.Contains("Code 2030", Assert.Throws<PersistencyException>(() => service.loadDocument(s, unknown)).getMessage());
        Assert.Throws<PersistencyException>(() => service.removeDocument(s, unknown));
        // Uploading a description built from a URL string alone fails too.
        Assert.Throws<PersistencyException>(() => service.uploadDocument(s, "u", new DocumentDescription("http://host/u")));
    }

    // three process descriptions with the prefix, one without, one malformed; the registry in its own folder
    static CATSession ProcessSession(string processes, string registry)
    {
        // R2 discards the returned session; the PPRProcessServices built next take no session, yet
        // list the folder set here.
        CATSession s = CommonHost.NewSession(false);
        s.getEnv().setValue("PPRProcessPath", processes);
        s.getEnv().setValue("PPRProcessPrefix", "PPR_");
        s.getEnv().setValue("PPRProcessRegistryPath", registry);
        return s;
    }

    /// <summary>
    /// Every call makes a fresh folder under the temp path, so runs do not see each other's files.
    /// Release holds a monostep child, Check only white space, Print is self-closing; Other.xml
    /// lacks the prefix, PPR_Broken.xml stops mid-tag, and R2 expects neither in the list.
    /// </summary>
    static string ProcessFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "processes-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "PPR_Release.xml"), "<?xml version=\"1.0\"?>\n<PPR_Process name=\"Release\" id=\"Demo.Release\" alias=\"Release it\" description=\"d\">\n  <monostep stepname=\"Confirm\" inputname=\"part\" inputtype=\"Part\"/>\n</PPR_Process>\n");
        File.WriteAllText(Path.Combine(dir, "PPR_Check.xml"), "<PPR_Process name=\"Check\" id=\"Demo.Check\" alias=\"Check it\" description=\"d\">\n</PPR_Process>");
        File.WriteAllText(Path.Combine(dir, "PPR_Print.xml"), "<PPR_Process name=\"Print\" id=\"Demo.Print\" alias=\"Print it\" description=\"d\"/>");
        File.WriteAllText(Path.Combine(dir, "Other.xml"), "<PPR_Process name=\"Other\" id=\"Demo.Other\" alias=\"o\" description=\"d\"/>");
        File.WriteAllText(Path.Combine(dir, "PPR_Broken.xml"), "<PPR_Process name=\"Broken\"");
        return dir;
    }

    /// <summary>
    /// Joins the action IDs with commas in set order; an empty set gives an empty string.
    /// </summary>
    static string Ids(ActionRepSet set)
    {
        string ids = "";
        for (int i = 0; i < set.size(); i++) ids += (i > 0 ? "," : "") + set.getActionRep(i).getID();
        return ids;
    }

    /// <summary>
    /// The list comes back as Check, Print, Release, so list[2] is Release, list[0] Check and
    /// list[1] Print.
    /// </summary>
    [Fact]
    public void R2_ListRegisterAnswerSaveReloadAndMains()
    {
        string processes = ProcessFolder(), registry = Path.Combine(processes, "registry");
        ProcessSession(processes, registry);
        PPRProcessServices services = new PPRProcessServices();
        services.resetProcessList();
        // resetAllActions empties the registered types, as the reload below checks, so only the
        // registrations made here count.
        services.resetAllActions();
        PPR_Process[] list = services.getProcessList();
        Assert.Equal(new[] { "Demo.Check", "Demo.Print", "Demo.Release" }, Array.ConvertAll(list, p => p.getID()));
        services.registerActions("Part", new[] { list[2], list[0] });
        services.registerActions("Drawing", new[] { list[1] });
        PortalUID[] uids = { PortalUID.getPortalUID("PUID:SmarTeam:HttpIntegration:Drawing:D1"), PortalUID.getPortalUID("PUID:SmarTeam:HttpIntegration:Part:P1"), PortalUID.getPortalUID("PUID:SmarTeam:HttpIntegration:Document:X") };
        // Drawing D1 yields Print, Part P1 yields Release then Check in registration order, and
        // Document X has nothing registered, giving Demo.Print,Demo.Release,Demo.Check.
        Assert.Equal("Demo.Print,Demo.Release,Demo.Check", Ids(services.getActionsOn(new SessionToken("t"), uids)));
        // Writes PPRProcessRegistry.xml into the PPRProcessRegistryPath folder.
        services.SaveActionRegistry();
        Assert.True(File.Exists(Path.Combine(registry, "PPRProcessRegistry.xml")));

        // a new run: a new session, the registry read back
        ProcessSession(processes, registry);
        services = new PPRProcessServices();
        // The fresh instance starts with no registered type, so the matching answer after
        // LoadFromActionRegistry can only come from the saved file.
        services.resetAllActions();
        Assert.Empty(services.getListOfRegisteredTypes().toArray());
        services.LoadFromActionRegistry();
        ActionRepSet set = services.getActionsOn(new SessionToken("t"), uids);
        Assert.Equal("Demo.Print,Demo.Release,Demo.Check", Ids(set));
        // The second action is Release; its text adds step, input name and input type after a
        // slash, separated by dashes.
        Assert.Equal("PPR_Process[ monostep Release , Demo.Release , Release it / Confirm - part - Part]", set.getActionRep(1).ToString());

        // Console.Out is swapped to capture what both mains print, and put back in finally even if
        // one throws.
        TextWriter stdout = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            services.resetProcessList();
            PPRProcessServices.main(new string[0]);
            PPRProcessDataRegAccess.main(new string[0]);
        }
        finally { Console.SetOut(stdout); }
        // The process listing and the registry dump pairing Drawing with Print both appear;
        // Other.xml, lacking the prefix, appears nowhere.
        Assert.Contains("PPR_Process[ Print , Demo.Print , Print it]", output.ToString());
        Assert.Contains("Drawing : PPR_Process[ Print , Demo.Print , Print it]", output.ToString());
        Assert.DoesNotContain("Demo.Other", output.ToString());
    }

    /// <summary>
    /// The alias holds angle brackets and the description quotes and an ampersand, so toXML must
    /// escape them for the parse back to give the same text.
    /// </summary>
    [Fact]
    public void R3_ProcessRoundTripsThroughXml()
    {
        string dir = Path.Combine(Path.GetTempPath(), "processes-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        PPR_Process multi = new PPR_Process("Check", "Demo.Check", "Check <it>", "Checks \"nuts & bolts\"");
        PPR_Process mono = new PPR_Process("Release", "Demo.Release", "Release it", "Sets it released", "Confirm", "part", "Part");
        File.WriteAllText(Path.Combine(dir, "PPR_1.xml"), multi.toXML());
        File.WriteAllText(Path.Combine(dir, "PPR_2.xml"), mono.toXML());
        // listProcess reads both files by prefix; the pairs below expect the multistep one from
        // PPR_1 first.
        PPR_Process[] back = PPRProcessServices.listProcess(dir, "PPR_");
        Assert.Equal(2, back.Length);
        // also read from a DOM that keeps the white space text nodes around the monostep element
        Func<PPR_Process, PPR_Process> kept = p =>
        {
            System.Xml.XmlDocument d = new System.Xml.XmlDocument { PreserveWhitespace = true };
            d.LoadXml(p.toXML());
            // W3CDom.wrap exposes the System.Xml element through the org.w3c.dom interfaces this
            // PPR_Process constructor takes.
            return new PPR_Process(org.w3c.dom.W3CDom.wrap(d.DocumentElement));
        };
        // All eight fields go into one array per side, so a mismatch shows both processes whole;
        // the pairs cover the file route and the white-space-keeping DOM route.
        foreach (PPR_Process[] pair in new[] { new[] { multi, back[0] }, new[] { mono, back[1] }, new[] { multi, kept(multi) }, new[] { mono, kept(mono) } })
            Assert.Equal(new object[] { pair[0].name, pair[0].id, pair[0].alias, pair[0].description, pair[0].monostep, pair[0].stepname, pair[0].inputname, pair[0].inputtype },
                new object[] { pair[1].name, pair[1].id, pair[1].alias, pair[1].description, pair[1].monostep, pair[1].stepname, pair[1].inputname, pair[1].inputtype });
    }

    /// <summary>
    /// Collects one identifier|message string per notification; addCallback is given
    /// onViewerMessage by name.
    /// </summary>
    class Listener
    {
        internal java.util.Vector got = new java.util.Vector();
        public void onViewerMessage(CATDialog iSource, CATNotification iNotification, object iData)
        {
            got.addElement(((CATViewerNotification)iNotification).getIdentifier() + "|" + ((CATViewerNotification)iNotification).getMessage());
        }
    }

    /// <summary>
    /// Only the first call should notify: the POST's first line becomes the identifier and all
    /// after the first newline the message, later newlines included. A POST without a newline and a
    /// GET notify nothing, yet all three answer 200.
    /// </summary>
    [Fact]
    public void R4_MultiViewerPostReachesHookupListener()
    {
        CATSession s = CommonHost.NewSession(false);
        Listener listener = new Listener();
        CATHookup.getHookup(s).addCallback(new CATViewerNotification(), listener, "onViewerMessage", null);
        foreach (string[] call in new[] { new[] { "POST", "View-1\nOpenDoc A\nB é" }, new[] { "POST", "no newline" }, new[] { "GET", "View-2\nx" } })
        {
            // The body is UTF-8 encoded, so é must survive the servlet's decoding to match.
            CATHostServletRequest req = new CATHostServletRequest(call[0], "/portal/ENOVMultiViewerServlet", com.ms.vjsharp.lang.StringImpl.getBytes(call[1], "UTF-8"));
            Assert.True(CATServletManager.getServletManager().service(s, "ENOVMultiViewerServlet", req));
            Assert.Equal(200, req.getStatus());
        }
        Assert.Equal(new object[] { "View-1|OpenDoc A\nB é" }, listener.got.toArray());
    }

    /// <summary>
    /// Stacking the page in command window main makes /main/SDMPage/sdm a real widget path.
    /// getTarget returns that widget when WidgetID names it, and the servlet itself for an unknown
    /// widget, an unknown window or no WidgetID.
    /// </summary>
    [Fact]
    public void R5_GetTargetFindsThePageWidgetElseTheServlet()
    {
        CATSession s = CommonHost.NewSession(false);
        Directory.CreateDirectory(Path.Combine(CommonHost.Install(s), "resources/pages"));
        File.WriteAllText(Path.Combine(CommonHost.Install(s), "resources/pages/SDMPage.xml"),
            "<Page><Widget Class=\"com.quavanex.PPRNBSDMViewer.widget.CATSDMViewer\" Name=\"sdm\"/><Widget Class=\"com.quavanex.catjdialog.CATFrame\" Name=\"tools\"/></Page>");
        CATSessionManager.getSessionManager(s).openCommandWindow("main").stack("SDMPage", null);
        SDMCommServlet servlet = (SDMCommServlet)CATServletManager.getServletManager().getServlet("SDMCommServlet");
        Func<string, object> target = uri => servlet.getTarget(s, new CATHostServletRequest("GET", uri));
        Assert.Equal("/main/SDMPage/sdm", ((CATDialog)target("/portal/SDMCommServlet?WidgetID=/main/SDMPage/sdm")).getPath());
        Assert.Same(servlet, target("/portal/SDMCommServlet?WidgetID=/main/SDMPage/none"));
        Assert.Same(servlet, target("/portal/SDMCommServlet?WidgetID=/other/SDMPage/sdm"));
        Assert.Same(servlet, target("/portal/SDMCommServlet"));
    }
}
