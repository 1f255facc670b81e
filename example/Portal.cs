// The portal's part from the command line: makes the session and starts what the portal would start.
using System;
using System.IO;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.uid;

public static partial class Portal
{
    /// <summary>
    /// The one session made in Main and used by every start; Main's finally closes it, even when a
    /// start throws.
    /// </summary>
    static CATSession _session;

    public static int Main(string[] args)
    {
        // With no --install, the install directory is four levels above the executable's own
        // directory.
        string install = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        int a = 0;
        // --install takes its value from the next argument, so a moves to 2 and args[a] is the
        // subcommand. For example, "--install /x page P" gives a=2, subcommand "page" and rest
        // ["P"].
        if (args.Length > 1 && args[0] == "--install") { install = Path.GetFullPath(args[1]); a = 2; }
        if (args.Length <= a) return usage();
        // rest holds everything after the subcommand, which is args.Length - a - 1 entries; it may
        // be empty.
        string[] rest = new string[args.Length - a - 1];
        Array.Copy(args, a + 1, rest, 0, rest.Length);
        _session = new CATSession(install);
        // deploy runs before any start, so whatever it registers is in place when a request is
        // served.
        deploy();
        try
        {
            switch (args[a])
            {
                case "request": return request(rest);
                case "main": return main(rest);
                case "page": return page(rest);
                case "widget": return widget(rest);
                default:
                    // the other starts: a static int NAME(string[]) of Portal, in the example's other files
                    System.Reflection.MethodInfo m = typeof(Portal).GetMethod(args[a], System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic, null, new Type[] { typeof(string[]) }, null);
                    // Only a non-public static method taking exactly one string[] matches; any
                    // other name prints usage and returns 1.
                    return m == null ? usage() : (int)m.Invoke(null, new object[] { rest });
            }
        }
        finally { _session.close(); }
    }

    // what the deployer registers in the portal (processors...), in the example's other files
    static partial void deploy();

    static int usage()
    {
        Console.Error.WriteLine("usage: Portal.exe [--install DIR] request [-H NAME:VALUE]... SERVLET METHOD URI [BODYFILE]");
        Console.Error.WriteLine("       Portal.exe [--install DIR] main CLASS ARGS...");
        Console.Error.WriteLine("       Portal.exe [--install DIR] page PAGE[?k=v&...] EVENT...");
        Console.Error.WriteLine("       Portal.exe [--install DIR] widget CLASS[?k=v&...] EVENT...");
        Console.Error.WriteLine("  EVENT: press:CTL type:CTL=TEXT select:CTL=ROW,ROW tab:CTL=LABEL command:CTL=CMD");
        Console.Error.WriteLine("         action:METHOD=UID|UID (the widget's action on UIDs) hookup:NOTIFICATIONCLASS[=[COMMAND|]UID|UID] (sent through the session's hookup)");
        Console.Error.WriteLine("The other subcommands (process, smarteam, sidl, graph, ws, persist...) are listed in README.md.");
        // Every caller returns this 1 as its exit code.
        return 1;
    }

    // request [-H NAME:VALUE]... SERVLET METHOD URI [BODYFILE]: the servlet manager serves it; status, headers and body are printed
    static int request(string[] args)
    {
        var headers = new System.Collections.Generic.List<string>();
        int a = 0;
        // -H is taken in pairs only while a value follows it, so a trailing lone "-H" is read as
        // the servlet name. For example, "-H A:1 -H B:2 S GET /" collects two headers and leaves
        // a=4.
        for (; a + 1 < args.Length && args[a] == "-H"; a += 2) headers.Add(args[a + 1]);
        // Servlet, method and URI are required; the body file is optional.
        if (args.Length - a < 3) return usage();
        // The sbyte[] is reinterpreted as byte[] through the Array cast, which the CLR allows for
        // same-size element types, so the body bytes reach stdout unchanged after serve has
        // printed the status and headers.
        byte[] written = (byte[])(Array)serve(args[a], args[a + 1], args[a + 2], args.Length > a + 3 ? args[a + 3] : null, headers.ToArray()).getResponseBody();
        Stream o = Console.OpenStandardOutput();
        o.Write(written, 0, written.Length);
        o.Flush();
        return 0;
    }

    // serves one request through the servlet manager and prints the status and the headers written
    static CATHostServletRequest serve(string servlet, string method, string uri, string bodyFile, params string[] headers)
    {
        sbyte[] body = null;
        if (bodyFile != null)
        {
            // Without a body file the request is built with a null body.
            byte[] b = File.ReadAllBytes(bodyFile);
            body = new sbyte[b.Length];
            Buffer.BlockCopy(b, 0, body, 0, b.Length);
        }
        CATHostServletRequest req = new CATHostServletRequest(method, uri, body);
        // Each header is split at its first colon and its value trimmed; a header with no colon
        // makes Substring throw.
        foreach (string h in headers) req.addRequestHeader(h.Substring(0, h.IndexOf(':')), h.Substring(h.IndexOf(':') + 1).Trim());
        CATServletManager.getServletManager().service(_session, servlet, req);
        Console.WriteLine("Status: " + req.getStatus());
        // The content type is printed only when set, and the length only when it is zero or more.
        if (req.getResponseContentType() != null) Console.WriteLine("Content-Type: " + req.getResponseContentType());
        if (req.getResponseContentLength() >= 0) Console.WriteLine("Content-Length: " + req.getResponseContentLength());
        foreach (string name in req.getResponseHeaderNames()) Console.WriteLine(name + ": " + req.getResponseHeader(name));
        Console.WriteLine();
        return req;
    }

    // main CLASS ARGS...: runs a J#-style static main(String[]) of the project
    static int main(string[] args)
    {
        if (args.Length < 1) return usage();
        // The class is looked up by full name in the assembly that holds CATSession.
        Type t = typeof(CATSession).Assembly.GetType(args[0]);
        if (t == null) { Console.Error.WriteLine("no class " + args[0]); return 1; }
        string[] rest = new string[args.Length - 1];
        Array.Copy(args, 1, rest, 0, rest.Length);
        // GetMethod with a Type array finds only public methods, and Invoke with a null target
        // needs main to be static.
        t.GetMethod("main", new Type[] { typeof(string[]) }).Invoke(null, new object[] { rest });
        return 0;
    }

    // page PAGE[?k=v&...] EVENT...: the page is stacked in the command window "main", then the user's events are fired
    static int page(string[] args)
    {
        if (args.Length < 1) return usage();
        CATDocumentManager dm = CATSessionManager.getSessionManager(_session).openCommandWindow("main");
        int q = args[0].IndexOf('?');
        // Whatever follows '?' is passed to stack as is, or null when there is no '?'.
        dm.stack(q < 0 ? args[0] : args[0].Substring(0, q), q < 0 ? null : args[0].Substring(q + 1));
        return events(dm, args);
    }

    // widget CLASS[?k=v&...] EVENT...: the widget alone in the command window "main", its properties set through its setters
    static int widget(string[] args)
    {
        if (args.Length < 1) return usage();
        CATDocumentManager dm = CATSessionManager.getSessionManager(_session).openCommandWindow("main");
        int q = args[0].IndexOf('?');
        string cls = q < 0 ? args[0] : args[0].Substring(0, q);
        java.util.Hashtable props = new java.util.Hashtable();
        if (q >= 0)
            foreach (string kv in args[0].Substring(q + 1).Split('&'))
                props.put(kv.Substring(0, kv.IndexOf('=')), kv.Substring(kv.IndexOf('=') + 1));
        // The widget's name is the class name after its last dot: "a.b.Grid" gives "Grid".
        CATDocumentManager.createWidget(dm.getRoot(), cls, cls.Substring(cls.LastIndexOf('.') + 1), props, true);
        return events(dm, args);
    }

    /// <summary>
    /// args[0] is the page or widget spec, so events start at index 1. The tree is shown first,
    /// then again after every event, even one that threw; a failing event prints its message and
    /// does not stop the ones after it.
    /// </summary>
    static int events(CATDocumentManager dm, string[] args)
    {
        show(dm, null);
        for (int i = 1; i < args.Length; i++)
        {
            string ev = args[i];
            try
            {
                // Both "action:" and "hookup:" are 7 characters long, hence Substring(7).
                if (ev.StartsWith("action:")) action(dm, ev.Substring(7));
                else if (ev.StartsWith("hookup:")) hookup(ev.Substring(7));
                else CATUserEvent.fire(dm.getRoot(), ev);
            }
            catch (Exception e) { Console.WriteLine("! " + ev + ": " + e.Message); }
            show(dm, ev);
        }
        return 0;
    }

    // action:METHOD=UID|UID: the action method of the top widget that has it, called with those PortalUIDs
    static void action(CATDocumentManager dm, string spec)
    {
        string method = spec.Substring(0, spec.IndexOf('='));
        string[] ids = spec.Substring(spec.IndexOf('=') + 1).Split('|');
        PortalUID[] uids = new PortalUID[ids.Length];
        // The method name is everything before the first '='; the UIDs after it are separated by
        // '|'.
        for (int i = 0; i < ids.Length; i++) uids[i] = PortalUID.getPortalUID(ids[i]);
        // Because widgets lists deeper widgets before their parents, the first widget in that
        // order with a member of that name is the one called.
        foreach (CATDialog w in widgets(dm.getRoot()))
            if (w.GetType().GetMember(method).Length > 0) { CATCallbackSource.invoke(w, method, new object[] { uids }); return; }
        throw new ArgumentException("no widget with the action " + method);
    }

    // hookup:NOTIFICATIONCLASS[=[COMMAND|]UID|UID...]: the notification, made with its command and PortalUIDs, sent through the session's hookup
    static void hookup(string spec)
    {
        int e = spec.IndexOf('=');
        // The notification type is looked up in CATHookup's assembly, and an unknown name throws.
        Type t = typeof(CATHookup).Assembly.GetType(e < 0 ? spec : spec.Substring(0, e), true);
        var args = new System.Collections.Generic.List<object>();
        if (e >= 0)
        {
            var uids = new System.Collections.Generic.List<PortalUID>();
            foreach (string s in spec.Substring(e + 1).Split('|'))
                if (s.StartsWith("PUID:")) uids.Add(PortalUID.getPortalUID(s)); else args.Add(s);
            args.Add(uids.ToArray());
        }
        CATHookup.getHookup(_session).sendNotification((CATNotification)Activator.CreateInstance(t, args.ToArray()));
    }

    // the widgets under d, the last made first and each one before its parent
    static System.Collections.Generic.List<CATDialog> widgets(CATDialog d)
    {
        var all = new System.Collections.Generic.List<CATDialog>();
        // Trace for root R with children A (which has child A1) and B: A gives [A1, A]; inserting
        // B's [B] at the front gives [B, A1, A]; adding R gives [B, A1, A, R].
        foreach (CATDialog c in d.getChildrenArray()) all.InsertRange(0, widgets(c));
        all.Add(d);
        return all;
    }

    /// <summary>
    /// Counts the error boxes already printed, so each show prints only the errors added since the
    /// last one.
    /// </summary>
    static int _errors;
    static void show(CATDocumentManager dm, string ev)
    {
        Console.WriteLine(ev == null ? "== page" : "== after " + ev);
        Console.Write(dm.getRoot().describe());
        Exception[] errors = dm.getErrors();
        for (; _errors < errors.Length; _errors++) Console.WriteLine("error box: " + errors[_errors].Message);
    }
}
