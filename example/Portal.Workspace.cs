// The collaborative-workspace web service called as its SOAP host would call it, and the enovcwsutils helpers.
using System;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.enovcollaborativeworkspace.enovcwswebservices;
using com.quavanex.enovcollaborativeworkspace.enovcwswebservices.querymodel;
using com.quavanex.enovcollaborativeworkspace.enovcwsutils;

public static partial class Portal
{
    // ws DATAFILE packages | classes | attributes MASK CLASS... | attribute MASK CLASS | get TYPE ID | expand ID... | query TYPE START END SORT[:desc]|- [ATTR OP VALUE]...
    static int ws(string[] args)
    {
        // A data file and a subcommand are both needed.
        if (args.Length < 2) return usage();
        // The full path is saved as the DataFile setting before the service object is created.
        setting("DataFile", System.IO.Path.GetFullPath(args[0]));
        WorkspaceWebServicesImpl ws = new WorkspaceWebServicesImpl();
        SessionToken tok = new SessionToken(_session.getUserID());
        // Filled by attributes, attribute, get and expand, replaced by query's own holder, and
        // printed at the end if it holds a value.
        ReplicaHolder rh = new ReplicaHolder();
        // Stays null for get and query, so they print no status line.
        Status st = null;
        try
        {
            switch (args[1])
            {
                case "packages":
                    PackageDefinitionArrayHolder ph = new PackageDefinitionArrayHolder();
                    st = ws.getPackagesDefinition(tok, ph);
                    foreach (PackageDefinition p in ph.getValue()) Console.WriteLine("package " + p.getAlias() + " " + p.getIdentifier().getName());
                    break;
                case "classes":
                    ClassIdentifierArrayHolder ch = new ClassIdentifierArrayHolder();
                    st = ws.getClassesShortDefinition(tok, null, ch);
                    // The package ID bytes are turned into a string for printing.
                    foreach (ClassIdentifier c in ch.getValue()) Console.WriteLine("class " + c.getName() + " " + StringImpl.createString(c.getpkID()));
                    break;
                case "attributes":
                    // One class per argument after MASK: "attributes MASK A B" gives two classes,
                    // each in package "default".
                    ClassAndExtensions[] types = new ClassAndExtensions[args.Length - 3];
                    for (int i = 3; i < args.Length; i++) types[i - 3] = new ClassAndExtensions(new ClassIdentifier(args[i], StringImpl.getBytes("default")), null);
                    st = ws.getAttributesDefinitions(tok, types, new ModeClause(args[2]), rh);
                    break;
                case "attribute":
                    st = ws.getAttributesDefinition(tok, new ClassIdentifier(args[3], StringImpl.getBytes("default")), null, new ModeClause(args[2]), rh);
                    break;
                case "get":
                    // No service call: the static helper is given rh and a PortalUID built from
                    // the ID (args[3]) and the TYPE (args[2]).
                    Console.WriteLine("found: " + WorkspaceWebServicesImpl.dataSet_ForGetObjectFull(rh, PortalUID.getPortalUID("Workspace", "default", args[3], args[2])));
                    break;
                case "expand":
                    Identifier[] ids = new Identifier[args.Length - 2];
                    for (int i = 2; i < args.Length; i++) ids[i - 2] = new Identifier(args[i]);
                    // Expands along "child" with depth 1.
                    st = ws.expandObjects(tok, ids, "child", null, 1, null, rh);
                    break;
                case "query":
                    PPRCriteriaWorkspaceWSModel cm = new PPRCriteriaWorkspaceWSModel();
                    // The criteria model's capabilities for TYPE are printed before the query
                    // runs.
                    Console.WriteLine("criteria " + cm.getAdapter() + ": caseSensitive=" + cm.isCaseSensitive(_session, "default", args[2], null) + " caseSetting=" + cm.supportsCaseSensitivitySetting(_session, "default", args[2], null) + " count=" + cm.supportsCount(_session, "default", args[2], null));
                    PPRCriteria criteria = new PPRCriteria(args[2]);
                    string[] sort = args[5].Split(':');
                    // The flag is true only when SORT has no colon, so any suffix, not only
                    // "desc", gives false; "-" adds no sort.
                    if (sort[0] != "-") criteria.addSort(sort[0], sort.Length == 1);
                    // Conditions are full triples from args[6]; an incomplete triple at the end is
                    // ignored. With 9 arguments there is one condition; with 8 there is none.
                    for (int a = 6; a + 2 < args.Length; a += 3) criteria.addCondition(args[a], args[a + 1], args[a + 2]);
                    com.quavanex.PPRNPEWSImpl.querymodel.PPRQueryObjectsIF result = new PPRQueryResultWorkspaceWSModel().getQueryObjects(_session, criteria, int.Parse(args[3]), int.Parse(args[4]));
                    Console.WriteLine("total: " + result.getTotalCount());
                    rh = result.getReplicaHolder();
                    break;
                // An unknown subcommand returns usage and prints neither status nor replica.
                default: return usage();
            }
        }
        catch (CATServiceException e) { Console.WriteLine("CATServiceException " + e.getCode() + ":" + e.getMessage()); return 2; }
        catch (java.lang.Exception e) { Console.WriteLine(e.toString()); return 2; }
        if (st != null) Console.WriteLine("status: " + st.getStatus());
        if (rh.getValue() != null) Console.WriteLine(rh.getValue());
        return 0;
    }

    // wsutil blob FILE [twice] | mail HOST:PORT TO,TO SUBJECT LINE... | guid N | leaf UID NAME [shared] | params A&B | prop FILE KEY
    static int wsutil(string[] args)
    {
        // A subcommand and at least one argument are needed.
        if (args.Length < 2) return usage();
        try { return util(args); }
        catch (java.lang.Exception e) { Console.WriteLine(e.toString()); return 2; }
    }

    static int util(string[] args)
    {
        switch (args[0])
        {
            case "blob":
                string text = System.IO.File.ReadAllText(args[1]);
                ENOVBLOBUtil util = new ENOVBLOBUtil(false);
                // Any third argument selects Decode_in_FileInputStream; otherwise the 1Time
                // variant is used.
                java.io.ByteArrayInputStream doc = args.Length > 2 ? util.Decode_in_FileInputStream(text) : util.Decode_in_FileInputStream1Time(text);
                if (doc == null) { Console.WriteLine("no document"); return 2; }
                // available() gives the size, and the document is read in one call of that many
                // bytes.
                sbyte[] b = new sbyte[doc.available()];
                doc.read(b, 0, b.Length);
                Console.WriteLine(StringImpl.createString(b));
                return 0;
            case "mail":
                // HOST:PORT is split at the first colon; both settings are saved before the
                // launcher is built.
                setting("SMTPServer", args[1].Substring(0, args[1].IndexOf(':')));
                setting("SMTPPort", args[1].Substring(args[1].IndexOf(':') + 1));
                java.util.Vector to = new java.util.Vector(), lines = new java.util.Vector();
                foreach (string t in args[2].Split(',')) to.addElement(t);
                // The lines from args[4] on form the message body; args[3] is the subject.
                for (int i = 4; i < args.Length; i++) lines.addElement(args[i]);
                Console.WriteLine("sent: " + new ENOVMailLauncher(to, lines, args[3], _session).sendMail());
                return 0;
            case "guid":
                // "guid 3" prints three GUIDs.
                for (int i = 0; i < int.Parse(args[1]); i++) Console.WriteLine(GUIDGenerator.generate());
                return 0;
            case "leaf":
                // shared is set when any fourth argument is present, whatever its text.
                PortalUID leaf = PortalUIDTreeUtils.buildNodeLeaf(args[1], args[2], args.Length > 3);
                Console.WriteLine("leaf: " + leaf + "\nreal: " + PortalUIDTreeUtils.extractRealPUID(leaf));
                return 0;
            case "params":
                java.util.Vector v = ENOVParamManager.makeVector(args[1]);
                // Prints the size and vector that makeVector builds, then makeString turns the
                // vector back into a string.
                Console.WriteLine(v.size() + " " + v + " -> " + ENOVParamManager.makeString(v));
                return 0;
            case "prop":
                Console.WriteLine(args[2] + "=" + ENOVPropertiesUtil.getProperties(_session, args[1], args[2]));
                return 0;
        }
        // An unknown subcommand falls through the switch to usage.
        return usage();
    }

    // the portal's settings ENOVCollaborativeWorkspace/KEY for this session
    static void setting(string key, string value)
    {
        // Each call writes one key and saves the repository at once, so the value is stored before
        // the calls that follow.
        CATSetting st = new CATSetting(_session.getEnv(), true);
        st.setString("ENOVCollaborativeWorkspace", key, value);
        st.saveRepo("ENOVCollaborativeWorkspace");
    }
}
