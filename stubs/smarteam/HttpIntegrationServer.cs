// Stand-in for the SmarTeam HttpIntegration server (SmarTeam's HTTP Request Server): a loopback HTTP server keeping documents in memory.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace smarteam
{
    // Request: <url>?action=<action>&<k>=<v>... (GET, or POST of a text/plain body). Answer (text/plain, UTF-8): a status line,
    // 0 when done, then the result lines; 1 and the reason when the action failed. An unknown action is answered 400.
    public class HttpIntegrationServer
    {
        private HttpListener _listener = new HttpListener();
        private int _port;
        private System.IO.TextWriter _log;
        private Dictionary<string, byte[]> _documents = new Dictionary<string, byte[]>();
        private List<string[]> _declared = new List<string[]>(); // name, PortalUID, meta id, type

        // iPort 0: a free port; iLog (may be null) gets one line per request
        public HttpIntegrationServer(int iPort, System.IO.TextWriter iLog)
        {
            _port = iPort > 0 ? iPort : freePort();
            _log = iLog;
            _listener.Prefixes.Add(getURL());
        }

        public string getURL() { return "http://127.0.0.1:" + _port + "/"; }

        public void start()
        {
            _listener.Start();
            System.Threading.Thread t = new System.Threading.Thread(serve);
            t.IsBackground = true;
            t.Start();
        }

        public void stop() { _listener.Close(); }

        private static int freePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private void serve()
        {
            while (true)
            {
                HttpListenerContext c;
                try { c = _listener.GetContext(); }
                catch (Exception) { return; }
                try { handle(c); }
                catch (Exception e) { if (_log != null) _log.WriteLine("! " + e.Message); }
            }
        }

        private void handle(HttpListenerContext c)
        {
            string body = null;
            if (c.Request.HasEntityBody)
                using (System.IO.StreamReader r = new System.IO.StreamReader(c.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
            NameValueCollection p = c.Request.QueryString;
            string text;
            lock (_documents) text = answer(p["action"], p, body);
            if (_log != null) _log.WriteLine(c.Request.HttpMethod + " " + c.Request.Url.PathAndQuery + " -> " + (text == null ? "400" : text.Split('\n')[0]));
            c.Response.StatusCode = text == null ? 400 : 200;
            byte[] data = Encoding.UTF8.GetBytes(text ?? "unknown action\n");
            c.Response.ContentType = "text/plain; charset=UTF-8";
            c.Response.ContentLength64 = data.Length;
            c.Response.OutputStream.Write(data, 0, data.Length);
            c.Response.Close();
        }

        private string answer(string action, NameValueCollection p, string body)
        {
            switch (action)
            {
                case "save": // body: the document in Base64; answer: its new id
                    byte[] data;
                    try { data = Convert.FromBase64String(body ?? ""); }
                    catch (FormatException) { return failed("the document is not Base64"); }
                    string id = Guid.NewGuid().ToString("N").ToUpperInvariant();
                    _documents[id] = data;
                    return done(id);
                case "load": // id; answer: the document in Base64
                    byte[] doc;
                    if (p["id"] == null || !_documents.TryGetValue(p["id"], out doc)) return failed("unknown document " + p["id"]);
                    return done(Convert.ToBase64String(doc));
                case "declare": // name, id (the document's PortalUID), meta (the id of the object it belongs to), type
                    if (empty(p["name"]) || empty(p["id"]) || empty(p["meta"])) return failed("declare needs name, id and meta");
                    _declared.RemoveAll(d => d[1] == p["id"] && d[2] == p["meta"]);
                    _declared.Add(new string[] { p["name"], p["id"], p["meta"], p["type"] });
                    return done();
                case "query": // meta, type (any when empty); answer: the PortalUIDs declared on meta
                    List<string> found = new List<string>();
                    foreach (string[] d in _declared)
                        if (d[2] == p["meta"] && (empty(p["type"]) || d[3] == p["type"])) found.Add(d[1]);
                    return done(found.ToArray());
                case "logout":
                    return done();
                case "UUIDToHTTP": // uuid; answer: the URL that gives the object
                    if (empty(p["uuid"])) return failed("UUIDToHTTP needs uuid");
                    return done(getURL() + "?action=load&id=" + Uri.EscapeDataString(p["uuid"]));
            }
            return null;
        }

        private static bool empty(string s) { return s == null || s.Length == 0; }

        private static string done(params string[] lines) { return "0\n" + (lines.Length == 0 ? "" : string.Join("\n", lines) + "\n"); }

        private static string failed(string reason) { return "1\n" + reason + "\n"; }
    }
}
