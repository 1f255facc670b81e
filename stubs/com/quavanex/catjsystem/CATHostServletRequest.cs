// Stand-in for the portal's HTTP front: a CATServletRequest a host builds (method, URI with its query, headers, body) that keeps the response (status, headers, body).
using System.Collections.Generic;

namespace com.quavanex.catjsystem
{
    public class CATHostServletRequest : CATServletRequest
    {
        private string _method;
        private string _uri;
        private sbyte[] _body;
        private List<string[]> _headers = new List<string[]>();
        private java.util.Hashtable _params = new java.util.Hashtable();
        private int _status = 200;
        private string _contentType;
        private int _contentLength = -1;
        private List<string[]> _responseHeaders = new List<string[]>();
        private java.io.ByteArrayOutputStream _out = new java.io.ByteArrayOutputStream();
        private java.io.PrintWriter _writer;

        public CATHostServletRequest(string iMethod, string iURI) : this(iMethod, iURI, null) { }

        // parameters come from the URI's query and, for a form body, from the body
        public CATHostServletRequest(string iMethod, string iURI, sbyte[] iBody)
        {
            _method = iMethod == null ? "GET" : iMethod.ToUpperInvariant();
            _uri = iURI ?? "/";
            // a copy, so that a byte[] the host passed as sbyte[] reads back through the J# streams
            if (iBody != null) { _body = new sbyte[iBody.Length]; System.Buffer.BlockCopy(iBody, 0, _body, 0, iBody.Length); }
            int q = _uri.IndexOf('?');
            if (q >= 0) parseQuery(_uri.Substring(q + 1));
        }

        public virtual void addRequestHeader(string iName, string iValue)
        {
            _headers.Add(new string[] { iName, iValue });
            if (string.Equals(iName, "Content-Type", System.StringComparison.OrdinalIgnoreCase) && iValue != null
                && iValue.StartsWith("application/x-www-form-urlencoded") && _body != null)
                parseQuery(System.Text.Encoding.UTF8.GetString((byte[])(System.Array)_body));
        }

        private void parseQuery(string iQuery)
        {
            foreach (string pair in iQuery.Split('&'))
            {
                if (pair.Length == 0) continue;
                int e = pair.IndexOf('=');
                string k = decode(e < 0 ? pair : pair.Substring(0, e));
                string v = e < 0 ? "" : decode(pair.Substring(e + 1));
                if (_params.get(k) == null) _params.put(k, v);
            }
        }

        private static string decode(string s) { return System.Uri.UnescapeDataString(s.Replace('+', ' ')); }

        private static string find(List<string[]> iList, string iName)
        {
            foreach (string[] h in iList) if (string.Equals(h[0], iName, System.StringComparison.OrdinalIgnoreCase)) return h[1];
            return null;
        }

        public virtual string getParameter(string iName) { return iName == null ? null : (string)_params.get(iName); }
        public virtual java.util.Hashtable getParameters() { return _params; }
        public virtual java.util.Enumeration getParameterNames() { return _params.keys(); }
        public virtual string getRequestURI() { return _uri; }
        public virtual java.io.OutputStream getOutput() { return _out; }

        public virtual java.io.PrintWriter getWriter()
        {
            if (_writer == null) _writer = new java.io.PrintWriter(new java.io.OutputStreamWriter(_out, "UTF8"));
            return _writer;
        }

        public virtual java.io.InputStream getInput() { return new java.io.ByteArrayInputStream(_body ?? new sbyte[0]); }
        public virtual string getContentType() { return find(_headers, "Content-Type"); }
        public virtual int getContentLength() { return _body == null ? -1 : _body.Length; }
        public virtual void setCache(bool iCache) { if (!iCache) { setHeader("Cache-Control", "no-cache"); setHeader("Pragma", "no-cache"); } }
        public virtual void sendRedirect(string iURL) { _status = 302; setHeader("Location", iURL); }
        public virtual void sendFullRedirect(string iFullURL) { sendRedirect(iFullURL); }
        public virtual string getHeader(string iName) { return find(_headers, iName); }
        public virtual CATBrowserProperties getBrowserProperties() { return new CATBrowserProperties(getHeader("User-Agent")); }
        public virtual string getRemoteHost() { return "127.0.0.1"; }
        public virtual void sendError(int iCode) { _status = iCode; }
        public virtual void setContentType(string iMimeType) { _contentType = iMimeType; }
        public virtual void setContentLength(int iLength) { _contentLength = iLength; }

        public virtual void setDateHeader(string iHeader, long iTime)
        {
            System.DateTime t = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddMilliseconds(iTime);
            setHeader(iHeader, t.ToString("r"));
        }

        public virtual void setHeader(string iName, string iValue)
        {
            _responseHeaders.RemoveAll(h => string.Equals(h[0], iName, System.StringComparison.OrdinalIgnoreCase));
            if (iValue != null) _responseHeaders.Add(new string[] { iName, iValue });
        }

        public virtual string getMethod() { return _method; }

        public virtual void resetResponse()
        {
            _status = 200; _contentType = null; _contentLength = -1; _responseHeaders.Clear();
            if (_writer != null) _writer.flush();
            _out.reset();
        }

        // host side: what the servlet answered
        public virtual int getStatus() { return _status; }
        public virtual string getResponseContentType() { return _contentType; }
        public virtual int getResponseContentLength() { return _contentLength; }
        public virtual string getResponseHeader(string iName) { return find(_responseHeaders, iName); }

        public virtual string[] getResponseHeaderNames()
        {
            List<string> n = new List<string>();
            foreach (string[] h in _responseHeaders) n.Add(h[0]);
            return n.ToArray();
        }

        public virtual sbyte[] getResponseBody()
        {
            if (_writer != null) _writer.flush();
            return _out.toByteArray();
        }

        public virtual string getResponseText() { return System.Text.Encoding.UTF8.GetString((byte[])(System.Array)getResponseBody()); }
    }
}
