// Stand-in for CATJSystem catjsysintegration.HttpIntegrationRequestService: HTTP client for an integration server; sends an action, parameters and an optional body, gives back the status and the answer's lines.
using System.Collections.Generic;
using System.Net;

namespace com.quavanex.catjsystem.catjsysintegration
{
    // Request: <url>?action=<action>&<k>=<v>... (UTF-8, URL-encoded); GET without a body, else POST of the body as text/plain; charset=UTF-8.
    public class HttpIntegrationRequestService
    {
        private string _url;
        private string _action;
        private List<string[]> _params = new List<string[]>();
        private int _code = -1;
        private string _statusLine;
        private Dictionary<string, string> _headers = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
        private java.io.BufferedReader _reader;
        private int _timeout = 30000;

        public HttpIntegrationRequestService(string iURL, string iAction) { _url = iURL; _action = iAction; }

        public virtual void setParameter(string iKey, string iValue) { if (iKey != null && iValue != null) _params.Add(new string[] { iKey, iValue }); }

        public virtual void setParameters(java.util.Hashtable iParams)
        {
            if (iParams == null) return;
            java.util.Enumeration e = iParams.keys();
            while (e.hasMoreElements())
            {
                object k = e.nextElement();
                object v = iParams.get(k);
                setParameter(k.ToString(), v == null ? null : v.ToString());
            }
        }

        public virtual string getRequestURL()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(_url);
            char sep = _url.IndexOf('?') < 0 ? '?' : '&';
            List<string[]> all = new List<string[]>();
            if (_action != null) all.Add(new string[] { "action", _action });
            all.AddRange(_params);
            foreach (string[] p in all)
            {
                sb.Append(sep).Append(System.Uri.EscapeDataString(p[0])).Append('=').Append(System.Uri.EscapeDataString(p[1]));
                sep = '&';
            }
            return sb.ToString();
        }

        // sends the request and reads the whole answer; the HTTP status code is returned (also for error statuses)
        public virtual int send(string iBody)
        {
            if (_url == null) throw new java.io.IOException("No URL for the integration server");
            HttpWebResponse response = null;
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(getRequestURL());
                req.Timeout = _timeout;
                req.KeepAlive = false;
                req.Proxy = null;
                if (iBody == null) req.Method = "GET";
                else
                {
                    byte[] data = System.Text.Encoding.UTF8.GetBytes(iBody);
                    req.Method = "POST";
                    req.ContentType = "text/plain; charset=UTF-8";
                    req.ContentLength = data.Length;
                    using (System.IO.Stream s = req.GetRequestStream()) s.Write(data, 0, data.Length);
                }
                try { response = (HttpWebResponse)req.GetResponse(); }
                catch (WebException we)
                {
                    response = we.Response as HttpWebResponse;
                    if (response == null) throw;
                }
                _code = (int)response.StatusCode;
                _statusLine = "HTTP/" + response.ProtocolVersion + " " + _code + " " + response.StatusDescription;
                _headers.Clear();
                foreach (string h in response.Headers.AllKeys) _headers[h] = response.Headers[h];
                string text;
                using (System.IO.StreamReader r = new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8)) text = r.ReadToEnd();
                _reader = new java.io.BufferedReader(new java.io.StringReader(text));
                return _code;
            }
            catch (System.Exception e)
            {
                if (e is java.io.IOException) throw;
                throw new java.io.IOException("HTTP request to " + _url + " failed: " + e.Message);
            }
            finally { if (response != null) response.Close(); }
        }

        public virtual int send() { return send(null); }
        public virtual string getStatusLine() { return _statusLine; }
        public virtual java.io.BufferedReader getReader() { return _reader; }
    }
}
