// Stand-in for CATJSystem's servlet layer: CATServlet, the CATServletRequest interface, CATServletManager (servlets by simple class name) and CATBrowserProperties.
using System.Collections.Generic;

namespace com.quavanex.catjsystem
{
    public class CATServlet
    {
        private string _name;
        private CATServletManager _manager;

        public virtual string getName() { return _name; }
        public virtual CATServletManager getManager() { return _manager; }

        internal void init(string iName, CATServletManager iManager) { _name = iName; _manager = iManager; }

        // a servlet that handles nothing answers 501
        public virtual void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
        {
            iRequest.sendError(501);
        }
    }

    public interface CATServletRequest
    {
        string getParameter(string iName);
        java.util.Hashtable getParameters();
        java.util.Enumeration getParameterNames();
        string getRequestURI();
        java.io.OutputStream getOutput();
        java.io.PrintWriter getWriter();
        java.io.InputStream getInput();
        string getContentType();
        int getContentLength();
        void setCache(bool iCache);
        void sendRedirect(string iURL);
        void sendFullRedirect(string iFullURL);
        string getHeader(string iName);
        CATBrowserProperties getBrowserProperties();
        string getRemoteHost();
        void sendError(int iCode);
        void setContentType(string iMimeType);
        void setContentLength(int iLength);
        void setDateHeader(string iHeader, long iTime);
        void setHeader(string iName, string iValue);
        string getMethod();
        void resetResponse();
    }

    public class CATServletManager
    {
        private static CATServletManager _manager = new CATServletManager();
        private Dictionary<string, CATServlet> _servlets = new Dictionary<string, CATServlet>();
        private int _depth;

        public static CATServletManager getServletManager() { return _manager; }

        // <context>/<kind>: context is the environment's CATContextPath, "/portal" by default
        public static string getURI(CATSession iSession, string iKind)
        {
            string ctx = iSession != null && iSession.getEnv() != null ? iSession.getEnv().getValue("CATContextPath", "/portal") : "/portal";
            ctx = ctx.TrimEnd('/');
            if (iKind == null || iKind.Length == 0) return ctx;
            return ctx + (iKind.StartsWith("/") ? "" : "/") + iKind;
        }

        // the project's CATServlet subclass of that simple class name, one instance kept; null when none
        public virtual CATServlet getServlet(string iName)
        {
            if (iName == null) return null;
            lock (_servlets)
            {
                CATServlet s;
                if (_servlets.TryGetValue(iName, out s)) return s;
                foreach (System.Reflection.Assembly a in System.AppDomain.CurrentDomain.GetAssemblies())
                {
                    System.Type[] types;
                    try { types = a.GetTypes(); }
                    catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types; }
                    catch (System.Exception) { continue; }
                    foreach (System.Type t in types)
                    {
                        if (t == null || t.IsAbstract || !typeof(CATServlet).IsAssignableFrom(t)) continue;
                        if (t.Name != iName && t.FullName != iName) continue;
                        if (t.GetConstructor(System.Type.EmptyTypes) == null) continue;
                        s = (CATServlet)System.Activator.CreateInstance(t);
                        s.init(iName, this);
                        _servlets[iName] = s;
                        return s;
                    }
                }
                return null;
            }
        }

        // calls request(pathInfo, session, request) on the named servlet, the session made current; 404 when unknown, 500 when it fails.
        // At the end of the outermost request the session's volatile properties are cleared.
        public virtual bool service(CATSession iSession, string iServletName, string iPathInfo, CATServletRequest iRequest)
        {
            CATServlet servlet = getServlet(iServletName);
            if (servlet == null) { iRequest.sendError(404); return false; }
            if (iSession != null) CATSession.setCurrentSession(iSession);
            _depth++;
            try
            {
                servlet.request(iPathInfo, iSession, iRequest);
                return true;
            }
            catch (System.Exception e)
            {
                System.Console.Error.WriteLine("CATServletManager: " + iServletName + " failed: " + e);
                try { iRequest.sendError(500); } catch (System.Exception) { }
                return false;
            }
            finally
            {
                if (--_depth == 0 && iSession != null) iSession.clearVolatileProperties();
            }
        }

        // host: the path info is what follows "/<servlet>" in the request URI (query string cut)
        public virtual bool service(CATSession iSession, string iServletName, CATServletRequest iRequest)
        {
            string uri = iRequest.getRequestURI() ?? "";
            int q = uri.IndexOf('?');
            string path = q < 0 ? uri : uri.Substring(0, q);
            string mark = "/" + iServletName;
            int i = path.IndexOf(mark + "/");
            if (i < 0 && path.EndsWith(mark)) i = path.Length - mark.Length;
            string info = i < 0 ? "" : path.Substring(i + mark.Length);
            return service(iSession, iServletName, info, iRequest);
        }
    }

    // the browser named by a User-Agent: type 1 Internet Explorer, 2 Mozilla/Netscape family, 0 other
    public class CATBrowserProperties
    {
        public const int UNKNOWN = 0;
        public const int IE = 1;
        public const int MOZILLA = 2;
        private string _userAgent;

        public CATBrowserProperties(string iUserAgent) { _userAgent = iUserAgent ?? ""; }

        public virtual int getType()
        {
            if (_userAgent.Contains("MSIE") || _userAgent.Contains("Trident/")) return IE;
            if (_userAgent.Contains("Mozilla") || _userAgent.Contains("Gecko")) return MOZILLA;
            return UNKNOWN;
        }

        public virtual bool isWindows() { return _userAgent.Contains("Windows") || _userAgent.Contains("Win32") || _userAgent.Contains("Win64"); }
    }
}
