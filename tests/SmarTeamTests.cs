// SmarTeam integration (jobs S1–S7) against the SmarTeam HttpIntegration server stand-in, started in-process.
using System;
using System.Diagnostics;
using System.IO;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.enovwebsmarteamservlet;
using com.quavanex.enovwebsmarteamsettings;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.translate;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.wec;
using com.quavanex.PPRNBregistry.wec.interfaces;
using smarteam;
using Xunit;

/// <summary>
/// xUnit builds a new instance per test, so each test gets its own server from the constructor, and
/// Dispose stops it and closes any session left in _session.
/// </summary>
public class SmarTeamTests : IDisposable
{
    /// <summary>
    /// Collects the server's log lines such as POST /?action=save&amp;type=CATPart -&gt; 0;
    /// TextWriter.Synchronized serializes concurrent writes.
    /// </summary>
    readonly StringWriter _log = new StringWriter();
    readonly HttpIntegrationServer _server;
    CATSession _session;
    string _install;

    public SmarTeamTests()
    {
        _server = new HttpIntegrationServer(0, TextWriter.Synchronized(_log));
        _server.start();
    }

    public void Dispose()
    {
        _server.stop();
        if (_session != null) _session.close();
    }

    // S1 run in-process (only its error exits end the process), then the session a later run starts, reading back what it wrote
    CATSession Install(string http = null)
    {
        // The first session only provides the install folder; the settings tool writes there, then
        // a new CATSession over the same folder reads what it wrote.
        CATSession first = CommonHost.NewSession(true);
        _install = CommonHost.Install(first);
        // Without an argument the tool points at this test's server; S2 passes the URL of a server
        // never started.
        ENOVWebSmarTeamSettings.main(new[] { "-installPath", _install, "-tmp", Path.Combine(_install, "tmp"), "-http", http ?? _server.getURL() });
        first.close();
        return _session = new CATSession(_install);
    }

    /// <summary>
    /// The CLR allows casting byte[] to sbyte[] through Array, so the same array is viewed with
    /// signed elements.
    /// </summary>
    static sbyte[] S(byte[] b) { return (sbyte[])(Array)b; }

    static string Run(CATSession session, string servlet, CATHostServletRequest request)
    {
        CATServletManager.getServletManager().service(session, servlet, request);
        return request.getResponseText();
    }

    [Fact]
    public void S1_SettingsToolWritesWhatALaterRunReads()
    {
        CATSession s = Install();
        // Read back from the new session: the server URL, the tmp folder as TSStorePath, and
        // SmarTeamPersistency inside the PPRNavigator wec value.
        CATSetting settings = new CATSetting(s.getEnv(), true);
        Assert.Equal(_server.getURL(), settings.getString("ENOVWebSmarTeamIntegration", "SmarTeamHTTP", null));
        Assert.Equal(Path.Combine(_install, "tmp"), settings.getString("TranslationService", "TSStorePath", null));
        Assert.Contains("value=\"SmarTeamPersistency\"", settings.getString("PPRNavigator", "wec", null));
        // The tool also writes a default environment in Repository, beside the install folder,
        // whose CATInstallPath leads back to the install.
        string repository = Path.Combine(Path.GetDirectoryName(_install), "Repository");
        Assert.Equal(_install, new CATEnvironment("default", repository).getValue("CATInstallPath", null));
    }

    static int RunTool(string install, params string[] args)
    {
        // Portal.exe is looked for beside the test assembly, then in the example build output.
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Portal.exe");
        if (!File.Exists(exe)) exe = Path.Combine(CommonHost.Root, "example/bin/Debug/net48/Portal.exe");
        Assert.True(File.Exists(exe), "Portal.exe is built (dotnet build example)");
        string line = "\"" + exe + "\" --install \"" + install + "\" main com.quavanex.enovwebsmarteamsettings.ENOVWebSmarTeamSettings";
        foreach (string a in args) line += " \"" + a + "\"";
        // Runs under mono with the install and the settings class; both outputs are read to the
        // end before waiting, and the exit code is returned.
        ProcessStartInfo info = new ProcessStartInfo("mono", line) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        using (Process p = Process.Start(info))
        {
            p.StandardOutput.ReadToEnd();
            p.StandardError.ReadToEnd();
            p.WaitForExit();
            return p.ExitCode;
        }
    }

    /// <summary>
    /// Runs out of process so exit codes can be seen: missing -http gives 2, a relative
    /// -installPath 3, a plain file named Repository 4, a file Settings inside Repository 5; an
    /// install path not yet created gives 0.
    /// </summary>
    [Fact]
    public void S1_ErrorsExitWithTheirCodes()
    {
        string dir = Path.Combine(Path.GetTempPath(), "smarteam-" + Guid.NewGuid().ToString("N"));
        string install = Path.Combine(dir, "install");
        Directory.CreateDirectory(install);
        Assert.Equal(2, RunTool(install, "-installPath", install, "-tmp", dir));
        Assert.Equal(3, RunTool(install, "-installPath", "install", "-tmp", dir, "-http", "http://x"));
        File.WriteAllText(Path.Combine(dir, "Repository"), "");
        Assert.Equal(4, RunTool(install, "-installPath", install, "-tmp", dir, "-http", "http://x"));
        File.Delete(Path.Combine(dir, "Repository"));
        Directory.CreateDirectory(Path.Combine(dir, "Repository"));
        File.WriteAllText(Path.Combine(dir, "Repository", "Settings"), "");
        Assert.Equal(5, RunTool(install, "-installPath", install, "-tmp", dir, "-http", "http://x"));
        Assert.Equal(0, RunTool(install, "-installPath", Path.Combine(dir, "other", "install"), "-tmp", dir, "-http", "http://x"));
    }

    [Fact]
    public void S2_RequestSendsActionParametersAndBodyAndReadsTheLines()
    {
        Install();
        ENOVWebSmarTeamRequestService save = new ENOVWebSmarTeamRequestService("save");
        save.setRequestParam("type", "CATPart");
        // save takes the type as a parameter and the Base64 body; bytes 1, 2, 250 encode as AQL6,
        // which load returns. The answer is 0 and one line, the new id.
        Assert.Equal(0, save.request(Convert.ToBase64String(new byte[] { 1, 2, 250 })));
        string id = save.readLine();
        Assert.Null(save.readLine());
        ENOVWebSmarTeamRequestService load = new ENOVWebSmarTeamRequestService("load");
        load.setRequestParam("id", id);
        Assert.Equal(0, load.request());
        Assert.Equal("AQL6", load.readLine());
        Assert.Contains("POST /?action=save&type=CATPart -> 0", _log.ToString());

        // An unknown action, a closed session and a server not running all throw
        // ENOVWebSmarTeamException.
        Assert.Throws<ENOVWebSmarTeamException>(() => new ENOVWebSmarTeamRequestService("drop").request());
        _session.close();
        // Cleared so Dispose does not close it again.
        _session = null;
        Assert.Throws<ENOVWebSmarTeamException>(() => new ENOVWebSmarTeamRequestService("logout").request());
        Install(new HttpIntegrationServer(0, null).getURL()); // a port where nothing listens
        Assert.Throws<ENOVWebSmarTeamException>(() => new ENOVWebSmarTeamRequestService("logout").request());
    }

    [Fact]
    public void S3_S5_GatewayKeepsTheAuthenticationAndForwardsToTheUIDServlet()
    {
        CATSession s = Install();
        // The path carries the token and the servlet to forward to; the query goes along to
        // ENOVWebSmarTeamUIDGen.
        CATHostServletRequest gateway = new CATHostServletRequest("GET", "/portal/ENOVWebSmarTeamServlet/TOKEN42/ENOVWebSmarTeamUIDGen?uuid=A1&type=Part&nickname=Bolt");
        gateway.addRequestHeader("Cookie", "JSESSIONID=C00KIE");
        TextWriter stderr = Console.Error;
        StringWriter trace = new StringWriter();
        // Standard error is captured to check the trace and restored in finally.
        Console.SetError(trace);
        try
        {
            Assert.Equal("0\nPUID:SmarTeam:HttpIntegration:Part:A1?Nickname=Bolt\n", Run(s, "ENOVWebSmarTeamServlet", gateway));
            // The token from the path is kept as the session's SmarTeamAuthentication property.
            Assert.Equal("TOKEN42", s.getProperty("SmarTeamAuthentication"));

            // A path with a token but no servlet answers empty and leaves the stored token at
            // TOKEN42.
            CATHostServletRequest malformed = new CATHostServletRequest("GET", "/portal/ENOVWebSmarTeamServlet/TOKEN43");
            Assert.Equal("", Run(s, "ENOVWebSmarTeamServlet", malformed));
            Assert.Equal("TOKEN42", s.getProperty("SmarTeamAuthentication"));
        }
        finally { Console.SetError(stderr); }
        // the server log keeps the forwarding, not the token nor the cookies
        Assert.Contains("realServlet : ENOVWebSmarTeamUIDGen", trace.ToString());
        Assert.DoesNotContain("TOKEN4", trace.ToString());
        Assert.DoesNotContain("C00KIE", trace.ToString());
    }

    [Fact]
    public void S5_UIDServletTakesParametersElseHeaders()
    {
        CATSession s = CommonHost.NewSession();
        // Without nickname the servlet answers empty and sets no content length.
        CATHostServletRequest missing = new CATHostServletRequest("GET", "/ENOVWebSmarTeamUIDGen?uuid=A1&type=Part");
        Assert.Equal("", Run(s, "ENOVWebSmarTeamUIDGen", missing));
        Assert.Equal(-1, missing.getResponseContentLength());

        // With nickname missing from the query, all three values come from headers: B2 and
        // Assembly replace A1 and Part, and the space in Big Bolt is sent as %20.
        CATHostServletRequest headers = new CATHostServletRequest("GET", "/ENOVWebSmarTeamUIDGen?uuid=A1&type=Part");
        headers.addRequestHeader("uuid", "B2");
        headers.addRequestHeader("type", "Assembly");
        headers.addRequestHeader("nickname", "Big Bolt");
        Assert.Equal("0\nPUID:SmarTeam:HttpIntegration:Assembly:B2?Nickname=Big%20Bolt\n", Run(s, "ENOVWebSmarTeamUIDGen", headers));
        Assert.Equal("text/plain", headers.getResponseContentType());
        s.close();
    }

    [Fact]
    public void S4_LogoutThroughTheGatewayAnswersEmptyEvenWhenTheServerFails()
    {
        CATSession s = Install();
        CATHostServletRequest logout = new CATHostServletRequest("GET", "/portal/ENOVWebSmarTeamServlet/TOKEN42/ENOVWebSmarTeamLogout");
        // Logout answers 200, text/plain and an empty body of length 0, and the server logged the
        // logout action.
        Assert.Equal("", Run(s, "ENOVWebSmarTeamServlet", logout));
        Assert.Equal(200, logout.getStatus());
        Assert.Equal("text/plain", logout.getResponseContentType());
        Assert.Equal(0, logout.getResponseContentLength());
        Assert.Contains("GET /?action=logout -> 0", _log.ToString());

        // With the server stopped, the same logout still answers 200 with length 0.
        _server.stop();
        CATHostServletRequest again = new CATHostServletRequest("GET", "/portal/ENOVWebSmarTeamServlet/TOKEN42/ENOVWebSmarTeamLogout");
        Run(s, "ENOVWebSmarTeamServlet", again);
        Assert.Equal(200, again.getStatus());
        Assert.Equal(0, again.getResponseContentLength());
    }

    [Fact]
    public void S6_PersistencyUploadsQueriesLoadsAndDeclares()
    {
        CATSession s = Install();
        WECPersistencyIF wec = WECRegistry.getPersistency(s);
        Assert.IsType<ENOVWebSmarTeamPersistencyService>(wec);
        byte[] bolt = System.Text.Encoding.UTF8.GetBytes("solid bolt\n\u00e9");
        byte[] nut = new byte[5000];
        new Random(7).NextBytes(nut);
        // Type CATPart.1 comes back as CATPart in the UID, and each upload gets its own ID.
        PortalUID u1 = wec.uploadDoc(s, "Bolt", "CATPart", S(bolt));
        PortalUID u2 = wec.uploadDoc(s, "Nut", "CATPart.1", S(nut));
        Assert.Equal("SmarTeam", u2.getAdapter());
        Assert.Equal("CATPart", u2.getType());
        Assert.NotEqual(u1.getID(), u2.getID());

        string meta = "PUID:SmarTeam:HttpIntegration:Part:A1?Nickname=Bolt";
        // Nothing is declared yet, so the query gives null, not an empty array.
        Assert.Null(wec.queryDoc(s, new[] { meta }, "CATPart", 0));
        wec.declareDoc(s, "Bolt.CATPart", u1, new[] { meta });
        wec.declareDoc(s, "Nut.CATPart", u2, new[] { meta });
        // After both declarations with the same metadata the query returns both UIDs in
        // declaration order; another type still gives null.
        Assert.Equal(new[] { u1, u2 }, wec.queryDoc(s, new[] { meta }, "CATPart", 0));
        Assert.Null(wec.queryDoc(s, new[] { meta }, "CATDrawing", 0));
        // Loads return the uploaded bytes exactly, the 5000 random ones included.
        Assert.Equal(bolt, Array.ConvertAll(wec.loadDoc(s, u1), b => (byte)b));
        Assert.Equal(nut, Array.ConvertAll(wec.loadDoc(s, u2), b => (byte)b));
    }

    [Fact]
    public void S6_FailuresGiveTheirWECCodes()
    {
        CATSession s = Install();
        WECPersistencyIF wec = WECRegistry.getPersistency(s);
        PortalUID unknown = PortalUID.getPortalUID("PUID:SmarTeam:HttpIntegration:CATPart:NOSUCH");
        // Loading an unknown ID gives 20, declaring it or querying with null metadata 30, and an
        // upload to a stopped server 10.
        Assert.Equal(20, Assert.Throws<WECException>(() => wec.loadDoc(s, unknown)).getErrorCode());
        Assert.Equal(30, Assert.Throws<WECException>(() => wec.declareDoc(s, "X", unknown, new string[0])).getErrorCode());
        Assert.Equal(30, Assert.Throws<WECException>(() => wec.queryDoc(s, null, "CATPart", 0)).getErrorCode());
        _server.stop();
        Assert.Equal(10, Assert.Throws<WECException>(() => wec.uploadDoc(s, "Bolt", "CATPart", S(new byte[] { 1 }))).getErrorCode());
    }

    [Fact]
    public void S7_TranslateServiceGivesTheSmarTeamURLAndRefusesOtherUIDs()
    {
        CATSession s = Install();
        PortalUID uid = WECRegistry.getPersistency(s).uploadDoc(s, "Bolt", "CATPart", S(new byte[] { 1 }));
        // The Nickname parameter added to the UID shows up as an attribute of the translated node.
        uid.addParameter("Nickname", "Bolt");
        var translator = PPRTranslateServices.getTranslateService(s, "ENOVWebSmarTeamTranslateService");
        string xml = translator.translate(uid);
        CATXMLNode node = CATXMLNode.createNode(xml);
        Assert.Equal(uid.ToString(), node.getAttr("UID", null));
        Assert.Equal("Bolt", node.getAttr("Nickname", null));
        // The first child's URL is the server URL with action=load and the UID's ID.
        Assert.Equal(_server.getURL() + "?action=load&id=" + uid.getID(), ((CATXMLNode)node.getChildAt(0)).getAttr("URL", null));

        // A LocalFile UID is not this service's and is refused.
        PortalUID local = PortalUID.getPortalUID("PUID:LocalFile:default:CATPart:/tmp/a.CATPart");
        Assert.Throws<TranslateServiceException>(() => translator.translate(local));
        // the server's failure status (no uuid) is no URL
        Assert.Throws<TranslateServiceException>(() => translator.translate(PortalUID.getPortalUID("PUID:SmarTeam:HttpIntegration:CATPart:")));
    }
}
