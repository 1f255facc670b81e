// Jobs W1-W7: the collaborative-workspace web service (003), its containers (002) and utilities (020).
using System;
using System.Diagnostics;
using System.IO;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjsystem.catjsysso;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.enovfederationaccess.enovfedeutils;
using com.quavanex.enovcollaborativeworkspace.enovcwswebservices;
using com.quavanex.enovcollaborativeworkspace.enovcwswebservices.querymodel;
using com.quavanex.enovcollaborativeworkspace.enovcwsutils;
using Xunit;

/// <summary>
/// Each service test starts by calling Host, which writes the workspace data and saves the DataFile
/// setting. The service itself is given only Token, so whatever it reads must already have been
/// left in place by Host.
/// </summary>
public class WorkspaceTests
{
    // two workspaces (Workspace2 inside Workspace1) and three documents
    const string Data = @"<WorkspaceData>
  <Workspace><Workspace_ID>Workspace1</Workspace_ID><Workspace_Name>Team</Workspace_Name><Workspace_OwnerID>alice</Workspace_OwnerID><Workspace_CreateDate>2024-01-05</Workspace_CreateDate><Workspace_ACL>bob:Read Access</Workspace_ACL></Workspace>
  <Workspace><Workspace_ID>Workspace2</Workspace_ID><Workspace_Name>Sub</Workspace_Name><Workspace_OwnerID>bob</Workspace_OwnerID><WorkspaceFather_ID>Workspace1</WorkspaceFather_ID></Workspace>
  <Document><Document_ID>Document1</Document_ID><Document_Name>c.txt</Document_Name><WorkspaceFather_ID>Workspace1</WorkspaceFather_ID><Document_Mimetype>text/plain</Document_Mimetype><Document_CreateDate>2024-03-01</Document_CreateDate><Document_BLOB>aGVsbG8=</Document_BLOB></Document>
  <Document><Document_ID>Document2</Document_ID><Document_Name>a.txt</Document_Name><WorkspaceFather_ID>Workspace1</WorkspaceFather_ID><Document_Mimetype>text/plain</Document_Mimetype></Document>
  <Document><Document_ID>Document3</Document_ID><Document_Name>b.pdf</Document_Name><WorkspaceFather_ID>Workspace2</WorkspaceFather_ID><Document_Mimetype>application/pdf</Document_Mimetype></Document>
</WorkspaceData>";

    // a zip archive (made with Python's zipfile) holding note.txt, Base64-encoded
    const string ZippedNote = "UEsDBBQAAAAIAFZ/il2TJDRiFwAAACEAAAAIAAAAbm90ZS50eHTzSM3JyVcozy/KLi5ITE7VUchAFVAEAFBLAQIUAxQAAAAIAFZ/il2TJDRiFwAAACEAAAAIAAAAAAAAAAAAAACAAQAAAABub3RlLnR4dFBLBQYAAAAAAQABADYAAAA9AAAAAAA=";

    /// <summary>
    /// A single static token passed to every web-service call here; no test builds its own.
    /// </summary>
    static readonly SessionToken Token = new SessionToken("alice");

    /// <summary>
    /// Writes Data as ws.xml into the new session's install directory and saves DataFile with just
    /// that file name, not a full path. W1 to W4 ignore the returned session; W5 passes it to the
    /// query model.
    /// </summary>
    static CATSession Host()
    {
        CATSession s = CommonHost.NewSession();
        File.WriteAllText(Path.Combine(CommonHost.Install(s), "ws.xml"), Data);
        Set(s, "DataFile", "ws.xml");
        return s;
    }

    /// <summary>
    /// Writes one key into the ENOVCollaborativeWorkspace repository and saves that repository
    /// before returning. Mail calls this twice, for SMTPServer and SMTPPort, before it starts
    /// ENOVMailLauncher.
    /// </summary>
    static void Set(CATSession s, string key, string value)
    {
        CATSetting st = new CATSetting(s.getEnv(), true);
        st.setString("ENOVCollaborativeWorkspace", key, value);
        st.saveRepo("ENOVCollaborativeWorkspace");
    }

    // the instances' values of an attribute, by name
    static string[] Values(Replica r, string cls, string attr)
    {
        // One result slot per instance, in the replica's instance order, so the assertions check
        // order as well as content.
        java.util.Vector inst = r.getClassDef(cls).getInstances();
        string[] v = new string[inst.size()];
        // A slot stays null when the instance has no attribute named attr. If two definitions
        // share the name, the later one wins. Instance.format turns the stored value, a date for
        // example, into the text the assertions compare.
        for (int i = 0; i < v.Length; i++)
            foreach (AttributeDef d in ((Instance)inst.elementAt(i)).getAttributeDefs())
                if (d.getName() == attr) v[i] = Instance.format(((Instance)inst.elementAt(i)).getValue(d));
        return v;
    }

    /// <summary>
    /// Builds an identifier in the "default" package with no extensions. The class name is passed
    /// as given, so unknown names such as Folder reach the service unchanged.
    /// </summary>
    static ClassAndExtensions Cls(string name) { return new ClassAndExtensions(new ClassIdentifier(name, StringImpl.getBytes("default")), null); }

    [Fact]
    public void W1_PackagesAndClasses()
    {
        Host();
        var ws = new WorkspaceWebServicesImpl();
        var ph = new PackageDefinitionArrayHolder();
        // The package call reports its outcome in the returned status text. The holder gets
        // exactly one package, whose alias is "default".
        Assert.Equal("Domains OK", ws.getPackagesDefinition(Token, ph).getStatus());
        Assert.Equal("default", Assert.Single(ph.getValue()).getAlias());
        var ch = new ClassIdentifierArrayHolder();
        // A null second argument lists every class, and the result holds exactly three, in this
        // order.
        ws.getClassesShortDefinition(Token, null, ch);
        Assert.Equal(new[] { "Workspace", "Document", "SharedWorkspace" }, Array.ConvertAll(ch.getValue(), c => StringImpl.createString(c.getpkID())));
    }

    [Fact]
    public void W2_AttributesDefinitionsPerMask()
    {
        Host();
        var ws = new WorkspaceWebServicesImpl();
        var rh = new ReplicaHolder();
        // With READ, each class comes back under a name prefixed with "default", and Name holds
        // display names such as WSName, in display order.
        ws.getAttributesDefinitions(Token, new[] { Cls("Workspace"), Cls("Document") }, new ModeClause("READ"), rh);
        Assert.Equal(new[] { "WSName", "WSOwner", "WSCreationDate" }, Values(rh.getValue(), "defaultWorkspace", "Name"));
        Assert.Equal(new[] { "DOCName", "DOCCreationDate", "DOCOwner", "DOCSize" }, Values(rh.getValue(), "defaultDocument", "Name"));
        // Unlike the READ call in W2_UnknownClassGives1110, the unknown Briefcase throws nothing
        // here. The replica holds a Document class although only Workspace and Briefcase were
        // asked for. Mask classes are named plainly, and each data column carries a short code.
        ws.getAttributesDefinitions(Token, new[] { Cls("Workspace"), Cls("Briefcase") }, new ModeClause("CREATE_MASK"), rh);
        Assert.Equal(new[] { "WNAME" }, Values(rh.getValue(), "Workspace", "Workspace_Name"));
        Assert.Equal(new[] { "DID" }, Values(rh.getValue(), "Document", "Document_ID"));
        ws.getAttributesDefinitions(Token, new[] { Cls("Document") }, new ModeClause("QUERY_MASK"), rh);
        // QUERY_MASK codes the parent link of a document as WFID.
        Assert.Equal(new[] { "WFID" }, Values(rh.getValue(), "Document", "WorkspaceFather_ID"));
        // the singular call knows SharedWorkspace: EZQUERY gives its owner, LIST its attached flag
        ws.getAttributesDefinition(Token, new ClassIdentifier("SharedWorkspace", StringImpl.getBytes("default")), null, new ModeClause("EZQUERY"), rh);
        // The singular call differs by mode: EZQUERY gives two attributes, LIST gives four, with
        // WSAttached second.
        Assert.Equal(new[] { "WSName", "WSOwner" }, Values(rh.getValue(), "defaultSharedWorkspace", "Name"));
        ws.getAttributesDefinition(Token, new ClassIdentifier("SharedWorkspace", StringImpl.getBytes("default")), null, new ModeClause("LIST"), rh);
        Assert.Equal(new[] { "WSName", "WSAttached", "WSOwner", "WSCreationDate" }, Values(rh.getValue(), "defaultSharedWorkspace", "Name"));
    }

    [Fact]
    public void W2_UnknownClassGives1110()
    {
        Host();
        // One unknown class in the array makes the whole call throw, with code 1110, instead of
        // returning a status.
        var e = Assert.Throws<CATServiceException>(() => new WorkspaceWebServicesImpl().getAttributesDefinitions(Token, new[] { Cls("Workspace"), Cls("Folder") }, new ModeClause("READ"), new ReplicaHolder()));
        Assert.Equal(1110, e.getCode());
    }

    [Fact]
    public void W3_OneObjectOfEachClass()
    {
        Host();
        var rh = new ReplicaHolder();
        // The UID's third part is the object ID and its last part picks the class to search. The
        // static method fills the holder and returns whether the object was found.
        Assert.True(WorkspaceWebServicesImpl.dataSet_ForGetObjectFull(rh, PortalUID.getPortalUID("Workspace", "default", "Workspace1", "Workspace")));
        Assert.Equal(new[] { "Team" }, Values(rh.getValue(), "Workspace", "Workspace_Name"));
        Assert.Equal(new[] { "2024-01-05" }, Values(rh.getValue(), "Workspace", "Workspace_CreateDate"));
        Assert.Equal(new[] { "bob:Read Access" }, Values(rh.getValue(), "Workspace", "Workspace_ACL"));
        Assert.True(WorkspaceWebServicesImpl.dataSet_ForGetObjectFull(rh, PortalUID.getPortalUID("Workspace", "default", "Document1", "Document")));
        Instance doc = (Instance)rh.getValue().getClassDef("Document").getInstances().elementAt(0);
        // The XML keeps the BLOB as Base64 text. The replica holds bytes, which the assertion
        // reads back as text.
        Assert.Equal("hello", StringImpl.createString((sbyte[])doc.getValue("Document_BLOB")));
        Assert.Equal("c.txt", doc.getValue("Document_Name"));
        // The name compares as a plain string, but the creation date must go through
        // Instance.format, so it is held as another type.
        Assert.Equal("2024-03-01", Instance.format(doc.getValue("Document_CreateDate")));
        Assert.False(WorkspaceWebServicesImpl.dataSet_ForGetObjectFull(rh, PortalUID.getPortalUID("Workspace", "default", "Workspace9", "Workspace")));
        // A miss returns false and leaves the class with no instances, rather than keeping the
        // earlier object.
        Assert.Equal(0, rh.getValue().getClassDef("Workspace").getInstances().size());
        Assert.False(WorkspaceWebServicesImpl.dataSet_ForGetObjectFull(rh, PortalUID.getPortalUID("Workspace", "default", "Document9", "Document")));
    }

    [Fact]
    public void W4_ExpandsEachWorkspaceGiven()
    {
        Host();
        var rh = new ReplicaHolder();
        // Both workspaces are expanded one level. Workspace2 shows up as the child of Workspace1,
        // and the documents of both workspaces are merged.
        Status st = new WorkspaceWebServicesImpl().expandObjects(Token, new[] { new Identifier("Workspace1"), new Identifier("Workspace2") }, "child", null, 1, null, rh);
        Assert.Equal("Ok", st.getStatus());
        Assert.Equal(new[] { "Workspace2" }, Values(rh.getValue(), "Workspace", "WID"));
        Assert.Equal(new[] { "Document1", "Document2", "Document3" }, Values(rh.getValue(), "Document", "DID"));
        // The documents come back in the data file's order, not sorted by name.
        Assert.Equal(new[] { "c.txt", "a.txt", "b.pdf" }, Values(rh.getValue(), "Document", "Name"));
        // Workspace carries 5 attribute definitions and Document 8, whatever the request.
        Assert.Equal(new[] { 5, 8 }, new[] { rh.getValue().getClassDef("Workspace").getAttributes().size(), rh.getValue().getClassDef("Document").getAttributes().size() });
        // An empty identifier array gets the same code 1110 as an unknown class.
        var e = Assert.Throws<CATServiceException>(() => new WorkspaceWebServicesImpl().expandObjects(Token, new Identifier[0], "child", null, 1, null, rh));
        Assert.Equal(1110, e.getCode());
    }

    [Fact]
    public void W5_SortedRangedQuery()
    {
        CATSession s = Host();
        var c = new PPRCriteria("Document");
        c.addSort("Document_Name", true);
        // Sorted ascending, the names give a.txt, b.pdf, c.txt. The range 0 and 2 keeps the first
        // two, while the total count still reports all three matches.
        var q = new PPRQueryResultWorkspaceWSModel().getQueryObjects(s, c, 0, 2);
        Assert.Equal(3, q.getTotalCount());
        Assert.Equal(new[] { "a.txt", "b.pdf" }, Values(q.getReplicaHolder().getValue(), "Document", "Document_Name"));
        c = new PPRCriteria("Document");
        c.addSort("Document_Name", false);
        c.addCondition("Document_Mimetype", "like", "text*");
        // With a range of 0 and -1, every match is returned. The like pattern "text*" keeps the
        // two text/plain documents, and the descending sort puts c.txt first.
        q = new PPRQueryResultWorkspaceWSModel().getQueryObjects(s, c, 0, -1);
        Assert.Equal(new[] { "c.txt", "a.txt" }, Values(q.getReplicaHolder().getValue(), "Document", "Document_Name"));
        c = new PPRCriteria("Document");
        c.addCondition("Document_Name", ">", "a");
        // The ">" operator is refused with IllegalArgumentException before any result comes back.
        Assert.Throws<java.lang.IllegalArgumentException>(() => new PPRQueryResultWorkspaceWSModel().getQueryObjects(s, c, 0, -1));
    }

    [Fact]
    public void W6_ContainerFromNodeListEnumeratesItsRecords()
    {
        var xml = new System.Xml.XmlDocument();
        xml.LoadXml("<r><Rec><Id>1</Id><Name>one</Name></Rec><Rec><Id>2</Id></Rec><Rec/><Rec><Id>3</Id></Rec></r>");
        // Wraps the .NET document as an org.w3c.dom Document so ENOVContainer can take its node
        // list.
        var list = ((org.w3c.dom.Document)org.w3c.dom.W3CDom.wrap(xml)).getElementsByTagName("Rec");
        var c = new ENOVContainer(list);
        // Four Rec elements give three records: the empty Rec has no child values and is dropped.
        Assert.Equal(3, c.size());
        var ids = new System.Collections.Generic.List<object>();
        while (c.hasMoreElements()) ids.Add(((ENOVMap)c.nextElement()).get("Id"));
        Assert.Equal(new object[] { "1", "2", "3" }, ids);
        // Enumeration ends by throwing, not by returning null. Indexed access afterwards still
        // works, so the cursor and indexes are independent.
        Assert.Throws<java.util.NoSuchElementException>(() => c.nextElement());
        Assert.Equal("one", c.getValue(0, "Name", false));
        // A record without a Name child gives null for that key.
        Assert.Null(c.getValue(1, "Name", false));
        // a container filled one by one stops at its last element too
        var added = new ENOVContainer();
        // c.get(2) is the record with Id 3. Adding it keeps the same object, as Assert.Same
        // checks.
        added.add(c.get(2));
        Assert.Same(c.get(2), added.nextElement());
        Assert.False(added.hasMoreElements());
        // An index past the end gives null instead of throwing.
        Assert.Null(added.get(1));
        // The Like constant maps to the text "like"; the "<" operator is refused when the
        // condition is built.
        Assert.Equal("like", new ENOVCondition("Name", ENOVCondition.Like, "o*").getCondition());
        Assert.Throws<java.lang.IllegalArgumentException>(() => new ENOVCondition("Name", "<", "o"));
    }

    // a key put again gets the new value; removing a key leaves the others with their values, null ones too;
    // the container closes the gap of a removed element, resets to before the first, searches and copies out its elements only
    [Fact]
    public void W6_MapAndContainerKeepKeysValuesAndElementsInStep()
    {
        var m = new ENOVMap();
        m.put("a", "1"); m.put("b", null); m.put("c", "3");
        // put returns the previous value. Putting the same key again does not add an entry, so the
        // size stays 3.
        Assert.Equal("1", m.put("a", "one"));
        Assert.Equal(new object[] { "one", 3 }, new object[] { m.get("a"), m.size() });
        m.remove("a");
        // Removing a key keeps the other values, including the null stored under b.
        Assert.Equal(new object[] { null, "3" }, new object[] { m.get("b"), m.get("c") });

        var c = new ENOVContainer();
        c.add("x"); c.add("y"); c.add("z");
        // remove returns the element and closes the gap, so z moves from index 2 to index 1.
        Assert.Equal("x", c.remove(0));
        Assert.Equal(new object[] { "y", "z" }, c.toArray());
        Assert.Equal(new[] { 1, -1 }, new[] { c.indexOf("z", 0), c.indexOf("w", 0) });
        // reset puts the cursor back before the first element, so the next call gives y again.
        c.nextElement(); c.reset();
        Assert.Equal("y", c.nextElement());
        c.setElements(new object[] { "p", "q", "r" });
        Assert.Equal(new object[] { "p", "q", "r" }, c.toArray());
    }

    [Fact]
    public void W7_ZippedBlobDecodesBack()
    {
        var util = new ENOVBLOBUtil(false);
        // The 1Time method takes Base64 text decoded once and then unzips it.
        java.io.ByteArrayInputStream once = util.Decode_in_FileInputStream1Time(ZippedNote);
        sbyte[] b = new sbyte[once.available()];
        once.read(b, 0, b.Length);
        Assert.Equal("Hello workspace, hello workspace!", StringImpl.createString(b));
        // The other method expects text that is Base64-encoded twice. Its output has the same
        // length as the single-decode path.
        java.io.ByteArrayInputStream twice = util.Decode_in_FileInputStream(CATBase64Utils.encode(StringImpl.getBytes(ZippedNote)));
        Assert.Equal(b.Length, twice.available());
        // Input that decodes but is not a zip gives null, not an exception.
        Assert.Null(util.Decode_in_FileInputStream1Time(CATBase64Utils.encode(StringImpl.getBytes("not a zip"))));
    }

    // a mail through ENOVMailLauncher to aiosmtpd (Debian python3-aiosmtpd) on a free port: its stdout (messages) and log (envelope)
    static string[] Mail(string recipients, out bool sent)
    {
        // Binding to port 0 lets the system choose a free port. It is released at once so the SMTP
        // server can bind to it.
        CATSession s = CommonHost.NewSession();
        var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        l.Start();
        int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        Set(s, "SMTPServer", "127.0.0.1");
        Set(s, "SMTPPort", port.ToString());
        // -u keeps Python's output unbuffered so messages are not lost at Kill. -d sends the
        // protocol log to stderr, which the tests read as the envelope.
        var psi = new ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -d -l 127.0.0.1:" + port) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        using (Process p = Process.Start(psi))
        {
            // Both pipes are drained asynchronously so the child never blocks on a full buffer.
            // The results are read only after Kill ends the streams.
            var err = p.StandardError.ReadToEndAsync();
            var outp = p.StandardOutput.ReadToEndAsync();
            try
            {
                // Polls up to 100 times at 100 ms, about 10 seconds, until the server accepts a
                // connection. If it never does, the loop ends and sending goes ahead anyway.
                for (int i = 0; i < 100; i++)
                    try { new System.Net.Sockets.TcpClient("127.0.0.1", port).Close(); break; } catch (System.Net.Sockets.SocketException) { System.Threading.Thread.Sleep(100); }
                // makeVector splits on "&", so the recipients string becomes one entry per
                // address.
                java.util.Vector to = ENOVParamManager.makeVector(recipients), lines = new java.util.Vector();
                lines.addElement("Document c.txt was added.");
                // A body line starting with a dot must be escaped on the SMTP wire, and
                // W7_MailToTwoRecipientsArrives checks it arrives unchanged.
                lines.addElement(".hidden");
                sent = new ENOVMailLauncher(to, lines, "Workspace Team", s).sendMail();
                // Gives the server time to print the message before it is killed.
                System.Threading.Thread.Sleep(300);
            }
            finally { p.Kill(); p.WaitForExit(); }
            // Index 0 holds the server's stdout (the message), index 1 its stderr (the protocol
            // log).
            return new[] { outp.Result, err.Result };
        }
    }

    [Fact]
    public void W7_MailToTwoRecipientsArrives()
    {
        bool sent;
        string[] server = Mail("alice@example.com&bob@example.com", out sent);
        Assert.True(sent);
        // Both recipients share one To header, and the title passed to ENOVMailLauncher becomes
        // the Subject.
        Assert.Contains("To: alice@example.com, bob@example.com", server[0]);
        Assert.Contains("Subject: Workspace Team", server[0]);
        // Carriage returns are stripped so the body check holds whatever line endings the server
        // prints.
        Assert.Contains("Document c.txt was added.\n.hidden\n", server[0].Replace("\r", ""));
        Assert.Contains("recip: alice@example.com", server[1]);
        Assert.Contains("recip: bob@example.com", server[1]);
        // The envelope sender is fixed by the launcher, not given by the caller.
        Assert.Contains("sender: FAVORITES_INFO", server[1]);
    }

    [Fact]
    public void W7_RefusedRecipientStopsTheMail()
    {
        bool sent;
        string[] server = Mail("alice@example.com&a@@b", out sent);
        // One malformed address makes sendMail return false. DATA is never sent, so even the valid
        // recipient receives nothing, and the session ends with QUIT.
        Assert.False(sent);
        Assert.DoesNotContain("MESSAGE FOLLOWS", server[0]);
        Assert.DoesNotContain("DATA", server[1]);
        Assert.Contains("QUIT", server[1]);
    }

    [Fact]
    public void W7_MailWithoutServerThrowsIOException()
    {
        CATSession s = CommonHost.NewSession();
        var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        l.Start();
        // The port is saved while the listener holds it, then freed, so nothing is listening when
        // sendMail connects.
        Set(s, "SMTPPort", ((System.Net.IPEndPoint)l.LocalEndpoint).Port.ToString());
        l.Stop();
        var m = new ENOVMailLauncher(ENOVParamManager.makeVector("alice@example.com"), new java.util.Vector(), "x", s);
        // A refused connection surfaces as an IOException, unlike a refused recipient, which
        // returns false.
        Assert.ThrowsAny<java.io.IOException>(() => m.sendMail());
    }

    [Fact]
    public void W7_GuidsAndNicknames()
    {
        string g1 = GUIDGenerator.generate(), g2 = GUIDGenerator.generate();
        // Each GUID is 32 lowercase hex characters.
        Assert.Matches("^[0-9a-f]{32}$", g1);
        Assert.Matches("^[0-9a-f]{32}$", g2);
        Assert.NotEqual(g1, g2);
        string uid = "PUID:Workspace:default:Workspace:Workspace1";
        // The true flag adds SharedWS=1 next to the Nickname parameter. The nickname keeps its
        // ampersand when read back.
        PortalUID leaf = PortalUIDTreeUtils.buildNodeLeaf(uid, "Team & Co", true);
        Assert.Equal("Team & Co", leaf.extractParameters().get("Nickname"));
        Assert.Equal("1", leaf.extractParameters().get("SharedWS"));
        Assert.Equal(uid, PortalUIDTreeUtils.extractRealPUID(leaf).ToString());
        leaf = PortalUIDTreeUtils.buildNodeLeaf(uid + "?Owner=bob", "Team");
        // An existing parameter stays first and Nickname is appended after it. extractRealPUID
        // strips only what buildNodeLeaf added.
        Assert.Equal(uid + "?Owner=bob&Nickname=Team", leaf.ToString());
        Assert.Equal(uid + "?Owner=bob", PortalUIDTreeUtils.extractRealPUID(leaf).ToString());
        CATSession s = CommonHost.NewSession();
        Assert.Equal("Team", PortalUIDTreeUtils.calculateName(s, "Team"));
        // Plain names pass through unchanged. A name in the form "Sys#file#key" is looked up in
        // the session's message catalog.
        Assert.Equal(s.getMessageCatalog().get("Workspace", "FolderType"), PortalUIDTreeUtils.calculateName(s, "Sys#Workspace#FolderType"));
    }

    [Fact]
    public void W7_ParamsPropertiesAndTableItems()
    {
        java.util.Vector v = ENOVParamManager.makeVector("a=1&b=2&c");
        Assert.Equal(3, v.size());
        // makeString joins with "&" again, so it reverses makeVector.
        Assert.Equal("a=1&b=2&c", ENOVParamManager.makeString(v));
        CATSession s = CommonHost.NewSession();
        Directory.CreateDirectory(Path.Combine(CommonHost.Install(s), "resources", "properties"));
        File.WriteAllText(Path.Combine(CommonHost.Install(s), "resources", "properties", "mail.properties"), "subject=New document\nto=alice@example.com\n");
        Assert.Equal("New document", ENOVPropertiesUtil.getProperties(s, "mail.properties", "subject"));
        // The random prefix gives these rows names no other test uses. getObject returns the same
        // item for the same name, which the following activate calls rely on.
        string row = Guid.NewGuid().ToString("N");
        java.util.Vector rows = ENOVParamManager.makeVector(row + "1&" + row + "2&" + row + "3"), ids = ENOVParamManager.makeVector("W1&W2&W3");
        ENOVTableItem.getObject(row + "1").activate(true);
        ENOVTableItem.getObject(row + "3").activate(true);
        ENOVTableItem.getObject(row + "3").activate(false);
        ENOVTableItem.getObject(row + "2").activate(true);
        // Rows 1 and 2 stay active after row 3 is switched off, so the ids at those positions are
        // returned. getSelectedIndexes gives their zero-based positions in rows.
        Assert.Equal("[W1, W2]", ENOVTableItem.getSelectedId(rows, ids).ToString());
        Assert.Equal("[0, 1]", ENOVTableItem.getSelectedIndexes(rows).ToString());
    }
}
