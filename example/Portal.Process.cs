// The process and business-object starts: a process run without UI, a process page run for a caller, BO objects built from the arguments.
using System;
using java.util;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRProcess;
using com.quavanex.PPRProcess.interfaces;
using com.quavanex.PPRProcess.service;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.filter;
using com.quavanex.defaultkit.BOEngineImpl;
using com.quavanex.defaultkit.BOEngineImpl.type;

public static partial class Portal
{
    // process ID k=v...: RunPPRProcessEngine runs the process (resources/ID) with these inputs; prints its outputs or its error
    static int process(string[] args)
    {
        if (args.Length < 1) return usage();
        Hashtable inputs = new Hashtable(), outputs = new Hashtable();
        for (int i = 1; i < args.Length; i++) inputs.put(args[i].Substring(0, args[i].IndexOf('=')), args[i].Substring(args[i].IndexOf('=') + 1));
        try { new RunPPRProcessEngine(args[0]).run(inputs, outputs); }
        catch (CATPPRCtrlError e) { Console.WriteLine("CATPPRCtrlError " + e.getMsgId() + ": " + string.Join(" | ", e.getParameters())); return 2; }
        Console.WriteLine("outputs: " + outputs);
        return 0;
    }

    // runprocess ID[?k=v&...] EVENT...: RunProcessService runs the process page ID (resources/pages/ID.xml) for the window
    // with these inputs; the callback prints what endProcess receives; then the user's events as for page
    static int runprocess(string[] args)
    {
        if (args.Length < 1) return usage();
        CATDocumentManager dm = CATSessionManager.getSessionManager(_session).openCommandWindow("main");
        int q = args[0].IndexOf('?');
        Hashtable inputs = q < 0 ? null : ParametersServices.extractParameters(args[0].Substring(q + 1), '&', '=');
        new RunProcessService().runProcess(dm.getRoot(), q < 0 ? args[0] : args[0].Substring(0, q), inputs, new EndPrinter());
        return events(dm, args);
    }

    class EndPrinter : ProcessCallBackIF
    {
        public void endProcess(int iEndType, Hashtable outputs) { Console.WriteLine("endProcess(" + iEndType + ", " + (outputs == null ? "null" : outputs.ToString()) + ")"); }
    }

    // bo ACTION...: put=ID:ALIAS get=ID remove=ID clear set=ID:ATTR=VALUE (a basket element's attribute) uids  uid=SOURCE (a new DefaultBOuid)
    //   params=...?a=1&b=2  columns=C1,C2 row=V1,V2 where=C=V (keeps the rows whose column C is V) xml (the result set)
    static int bo(string[] args)
    {
        DefaultBOBasket basket = new DefaultBOBasket();
        DefaultBOResultSet rows = new DefaultBOResultSet();
        DefaultBOdatasResultSet set = new DefaultBOdatasResultSet(null, rows);
        foreach (string a in args)
        {
            int eq = a.IndexOf('=');
            string op = eq < 0 ? a : a.Substring(0, eq), arg = eq < 0 ? null : a.Substring(eq + 1);
            string[] p = arg == null ? null : arg.Split(new char[] { ':' }, 2);
            Console.Write(a + " -> ");
            try
            {
                switch (op)
                {
                    case "put": basket.putElement(new DefaultBOBasketElement(new StringBOuid("bo", p[0]), p[1])); Console.WriteLine("put"); break;
                    case "get": Console.WriteLine(describe(basket.getElement(new StringBOuid("bo", arg)))); break;
                    case "remove": basket.removeElement(new StringBOuid("bo", arg)); Console.WriteLine("removed"); break;
                    case "clear": basket.clearBasket(); Console.WriteLine("cleared"); break;
                    case "set":
                        BOBasketElement e = basket.getElement(new StringBOuid("bo", p[0]));
                        e.setAttributeValue(null, new StringBOuid("", p[1].Substring(0, p[1].IndexOf('='))), p[1].Substring(p[1].IndexOf('=') + 1));
                        Console.WriteLine(describe(e)); break;
                    case "uids": Console.WriteLine(string.Join(" ", Array.ConvertAll(basket.getListOfUids(), u => u.getAsString()))); break;
                    case "uid": DefaultBOuid id = new DefaultBOuid(arg); Console.WriteLine(id.getAsString() + " (" + id.getAsString().Length + " chars, source " + id.getSourceName() + ")"); break;
                    case "params":
                        BOparameters ps = new BOparameters(arg);
                        foreach (string n in ps.getListOfParameters() ?? new string[0]) Console.Write(n + "=" + ps.getParameterValue(n) + " ");
                        Console.WriteLine(); break;
                    case "columns": set.setMetaData(new DefaultBOMetaData(arg.Split(','))); Console.WriteLine("ok"); break;
                    case "row": rows.addLine(arg.Split(',')); Console.WriteLine("ok"); break;
                    case "where": set.setFilters(new Where(p[0].Split('=')[0], arg.Substring(arg.IndexOf('=') + 1))); Console.WriteLine("ok"); break;
                    case "xml": Console.WriteLine(); Console.Write(set.getXMLDescription()); break;
                    default: Console.WriteLine("unknown action"); break;
                }
            }
            catch (Exception x) { Console.WriteLine("! " + x.GetType().Name + ": " + x.Message); }
        }
        return 0;
    }

    static string describe(BOBasketElement e)
    {
        if (e == null) return "null";
        string s = e.getBOuid().getAsString() + " alias=" + e.getAlias();
        try { foreach (BOuid u in e.getAttributesUid(null)) s += " " + u.getAsString() + "=" + e.getAttributeValue(u); }
        catch (com.quavanex.BOInterfaces.exception.BOException x) { s += " (" + x.getMessage() + ")"; }
        return s;
    }

    // the portal's filter for the result set: the rows whose column has that value
    class Where : BOFilter
    {
        string _column, _value;
        public Where(string c, string v) { _column = c; _value = v; }
        public Vector getVariableExpression(Vector v) { return v; }
        public double value(Hashtable vars) { return _value.Equals(vars.get("BOColumn." + _column)) ? 1.0 : 0.0; }
    }
}
