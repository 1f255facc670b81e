// The Registry starts: the persistency service, the process registry as an action adapter, and the portal's side of two servlets.
using System;
using System.IO;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNPEWebSrvRegistry;
using com.quavanex.pprnbpersistency;
using com.quavanex.pprnbpersistency.exception;
using com.quavanex.pprnbpersistency.interfaces;

public static partial class Portal
{
    // persist upload FILE[=TYPE]... | load UID... | remove UID...: the session's PersistencyService, its default adapter for uploads
    static int persist(string[] args)
    {
        // args[0] is the mode and each later argument is one file or UID, so fewer than two leaves
        // nothing to do.
        if (args.Length < 2) return usage();
        try
        {
            PersistencyService service = PersistencyService.getPersistencyService(_session);
            for (int i = 1; i < args.Length; i++)
            {
                // The mode is checked for each argument. Any mode other than "upload" or "remove"
                // loads the document.
                if (args[0] == "upload")
                {
                    // The type is whatever follows the first '=', or null without one. The stored
                    // name drops the directory, so "dir/a.pdf=pdf" gives name "a.pdf" and type
                    // "pdf".
                    string[] ft = args[i].Split('=');
                    DocumentDescription doc = new DocumentDescription(Path.GetFileName(ft[0]), ft.Length > 1 ? ft[1] : null);
                    doc.setData((sbyte[])(Array)File.ReadAllBytes(ft[0]));
                    Console.WriteLine("uploaded " + doc.getName() + ": " + service.uploadDocument(_session, doc.getName(), doc));
                    continue;
                }
                // "remove" and the load modes both take their argument as a UID, so it is parsed
                // before the remove check.
                PortalUID uid = PortalUID.getPortalUID(args[i]);
                if (args[0] == "remove") { service.removeDocument(_session, uid); Console.WriteLine("removed " + uid); continue; }
                DocumentDescription loaded = service.loadDocument(_session, uid);
                DocumentStreamerIF s = loaded.getDocumentStreamer();
                if (s != null)
                {
                    // the stream protocol: open, read block by block, close
                    sbyte[] data = new sbyte[s.getSize()];
                    s.openStream(_session);
                    // The third argument passed is an end offset, not a count. With size 10 and
                    // block size 4 the calls are (0,4), (4,8), (8,10). With size 0 nothing is
                    // read, but the stream is still opened and closed.
                    for (int start = 0; start < data.Length; start += s.getBlockSize()) s.read(data, start, Math.Min(start + s.getBlockSize(), data.Length));
                    s.closeStream(_session);
                    printDocument("stream", loaded, data);
                }
                // A document with a streamer and URL mode prints both. Inline data is printed only
                // when it has neither.
                if (loaded.isURLMode()) Console.WriteLine("url: " + loaded.getURL());
                if (s == null && !loaded.isURLMode()) printDocument("data", loaded, loaded.getData());
            }
            // Only PersistencyException becomes exit code 1. Any other exception reaches Main,
            // whose finally still closes the session.
            return 0;
        }
        catch (PersistencyException e) { Console.WriteLine("PersistencyException: " + e.getMessage()); return 1; }
    }

    static void printDocument(string mode, DocumentDescription doc, sbyte[] data)
    {
        // The hash runs over the same bytes viewed as byte[]. It prints as lowercase hex without
        // dashes, so bytes 0xAB, 0x01 give "ab01".
        byte[] md5 = System.Security.Cryptography.MD5.Create().ComputeHash((byte[])(Array)data);
        Console.WriteLine(mode + ": " + doc.getName() + " (" + doc.getType() + "), " + data.Length + " bytes, md5 " + BitConverter.ToString(md5).Replace("-", "").ToLower());
    }

    // register TYPE=ID,ID...: the listed process descriptions registered for each type (in place of its former ones), then the registry saved
    static int register(string[] args)
    {
        PPRProcessServices services = new PPRProcessServices();
        // The process list is read once and shared by every TYPE=ID argument.
        PPR_Process[] processes = services.getProcessList();
        foreach (string arg in args)
        {
            // A malformed argument returns before SaveActionRegistry, so types registered by
            // earlier arguments are not saved.
            if (arg.IndexOf('=') < 0) return usage();
            string[] ids = arg.Substring(arg.IndexOf('=') + 1).Split(',');
            java.util.Vector chosen = new java.util.Vector();
            // IDs that match no process are dropped without a message. The chosen order follows
            // the process list, not the order on the command line.
            foreach (PPR_Process p in processes)
                if (Array.IndexOf(ids, p.getID()) >= 0) chosen.addElement(p);
            PPR_Process[] actions = new PPR_Process[chosen.size()];
            chosen.copyInto(actions);
            // The reset comes before the register, so the listed processes replace the type's
            // former actions instead of adding to them.
            services.resetActions(arg.Substring(0, arg.IndexOf('=')));
            services.registerActions(arg.Substring(0, arg.IndexOf('=')), actions);
        }
        services.SaveActionRegistry();
        Console.WriteLine("saved " + PPRProcessDataRegAccess.regpath + "/" + PPRProcessDataRegAccess.regname);
        return 0;
    }

    // actions UID...: the registry, as the portal's action registry calls it, asked for the actions on those objects
    static int actions(string[] args)
    {
        PortalUID[] uids = new PortalUID[args.Length];
        for (int i = 0; i < args.Length; i++) uids[i] = PortalUID.getPortalUID(args[i]);
        // The actions are asked for with a fresh token named "portal", not with _session.
        ActionRepSet set = new PPRProcessServices().getActionsOn(new com.quavanex.catjwsinfra.SessionToken("portal"), uids);
        for (int i = 0; i < set.size(); i++)
            Console.WriteLine("action " + set.getActionRep(i).getID() + " \"" + set.getActionRep(i).getAlias() + "\" path=" + set.getActionRep(i).getPath() + " menu=" + set.getActionRep(i).addInCtxMenu());
        return 0;
    }

    // listen SERVLET METHOD URI [BODYFILE]: a listener on the session's hookup for viewer notifications, then the request
    static int listen(string[] args)
    {
        // The callback is added before the request is served, so notifications sent while serving
        // reach the listener.
        CATHookup.getHookup(_session).addCallback(new CATViewerNotification(), new ViewerListener(), "onViewerMessage", null);
        return request(args);
    }

    class ViewerListener
    {
        public void onViewerMessage(CATDialog iSource, CATNotification iNotification, Object iData)
        {
            // The cast holds because the callback is added only for CATViewerNotification.
            CATViewerNotification n = (CATViewerNotification)iNotification;
            Console.WriteLine("listener: " + n.getIdentifier() + " -> " + n.getMessage());
        }
    }

    // target PAGE URI: the page stacked in the command window "main", then the widget that SDMCommServlet.getTarget finds for the request
    static int target(string[] args)
    {
        if (args.Length < 2) return usage();
        // The page is stacked first so that getTarget finds its widgets under the command window.
        CATSessionManager.getSessionManager(_session).openCommandWindow("main").stack(args[0], null);
        object t = ((com.quavanex.lcajxmlcommservlet.servlet.SDMCommServlet)CATServletManager.getServletManager().getServlet("SDMCommServlet"))
            .getTarget(_session, new CATHostServletRequest("GET", args[1], null));
        Console.WriteLine("target: " + (t is CATDialog ? ((CATDialog)t).getPath() + " " : "") + t.GetType().FullName);
        return 0;
    }
}
