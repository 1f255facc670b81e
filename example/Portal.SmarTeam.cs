// The SmarTeam starts: the HttpIntegration server stand-in, the WEC persistency and the translation service as the portal calls them.
using System;
using System.IO;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.wec;
using com.quavanex.PPRNBregistry.wec.interfaces;

public static partial class Portal
{
    // smarteam [PORT]: runs the SmarTeam HttpIntegration server stand-in in the foreground, printing its URL and each request
    static int smarteam(string[] args)
    {
        // Without PORT the server is given 0. The URL printed next shows what it listens on.
        global::smarteam.HttpIntegrationServer server = new global::smarteam.HttpIntegrationServer(args.Length > 0 ? int.Parse(args[0]) : 0, Console.Out);
        server.start();
        Console.WriteLine(server.getURL());
        // The thread sleeps for good, so the process ends only when killed, and neither the return
        // nor Main's session close is reached.
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        return 0;
    }

    // wec upload NAME TYPE FILE | load UID OUTFILE | declare NAME UID META... | query META TYPE | remove UID:
    // the persistency that setting PPRNavigator/wec names, called as the portal calls it
    static int wec(string[] args)
    {
        WECPersistencyIF wec = WECRegistry.getPersistency(_session);
        // The minimum counts are 2 for remove, 4 for upload and 3 for load, declare and query. An
        // empty argument list needs 2, so args[0] is never read when it is absent.
        if (wec == null || args.Length < (args.Length == 0 || args[0] == "remove" ? 2 : args[0] == "upload" ? 4 : 3)) { Console.Error.WriteLine(wec == null ? "no WEC repository set" : "usage: wec upload|load|declare|query|remove ARGS..."); return 1; }
        try
        {
            switch (args[0])
            {
                case "upload": Console.WriteLine(wec.uploadDoc(_session, args[1], args[2], (sbyte[])(Array)File.ReadAllBytes(args[3]))); break;
                case "load":
                    byte[] data = (byte[])(Array)wec.loadDoc(_session, PortalUID.getPortalUID(args[1]));
                    File.WriteAllBytes(args[2], data);
                    Console.WriteLine(data.Length + " bytes written to " + args[2]);
                    break;
                case "declare":
                    // Every argument after the UID is metadata. Math.Max keeps the length from
                    // going negative.
                    string[] meta = new string[Math.Max(0, args.Length - 3)];
                    Array.Copy(args, 3, meta, 0, meta.Length);
                    wec.declareDoc(_session, args[1], PortalUID.getPortalUID(args[2]), meta);
                    Console.WriteLine("declared");
                    break;
                case "query":
                    // The query takes a single metadata value and the type. A null result prints
                    // "none".
                    PortalUID[] uids = wec.queryDoc(_session, new string[] { args[1] }, args[2], 0);
                    Console.WriteLine(uids == null ? "none" : string.Join<PortalUID>("\n", uids));
                    break;
                case "remove": wec.removeDoc(_session, PortalUID.getPortalUID(args[1])); Console.WriteLine("removed"); break;
                default: Console.Error.WriteLine("no wec action " + args[0]); return 1;
            }
            return 0;
        }
        catch (WECException e) { Console.WriteLine("WECException " + e.getErrorCode()); return 1; }
    }

    // translate SERVICE UID: the translation service of that name turns the UID into XML
    static int translate(string[] args)
    {
        if (args.Length < 2) return usage();
        try { Console.WriteLine(com.quavanex.PPRNBbase.translate.PPRTranslateServices.getTranslateService(_session, args[0]).translate(PortalUID.getPortalUID(args[1]))); return 0; }
        catch (com.quavanex.PPRNBbase.exception.TranslateServiceException e) { Console.WriteLine("TranslateServiceException: " + e.getMessage()); return 1; }
    }
}
