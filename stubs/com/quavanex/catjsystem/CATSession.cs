// Stand-in for CATJSystem CATSession: the one current portal session (properties, volatile properties, listeners closed at the end, environment, message catalog, PO).
using System.Collections.Generic;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsypersistency;
using com.quavanex.catjsystem.catjsypo;

namespace com.quavanex.catjsystem
{
    public interface CATISessionListener
    {
        void close(CATSession iSession);
    }

    public class CATSession
    {
        private static CATSession _current;
        private string _userID;
        private CATEnvironment _env;
        private CATMessageCatalog _catalog = new CATMessageCatalog();
        private CATPO _po;
        private Dictionary<string, object> _properties = new Dictionary<string, object>();
        private Dictionary<string, object> _volatile = new Dictionary<string, object>();
        private List<CATISessionListener> _listeners = new List<CATISessionListener>();

        // host: the portal's start; the repository (environments, settings) is <parent of install>/Repository unless named.
        // It becomes the current CATPersistencyManager's, so that new CATEnvironment(name) reads there.
        public CATSession(string iInstallPath) : this(iInstallPath, System.Environment.UserName, null) { }

        public CATSession(string iInstallPath, string iUserID) : this(iInstallPath, iUserID, null) { }

        public CATSession(string iInstallPath, string iUserID, string iRepository)
        {
            string install = CATPersistencyManager.toLocalPath(iInstallPath);
            string repo = CATPersistencyManager.toLocalPath(iRepository);
            if (repo == null)
            {
                string full = System.IO.Path.GetFullPath(install ?? ".");
                repo = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(full.TrimEnd(System.IO.Path.DirectorySeparatorChar)) ?? full, "Repository");
            }
            CATPersistencyManager.createInstance("JSystem", new string[] { "file:" + repo });
            _env = new CATEnvironment("default", repo);
            if (install != null) _env.setValue("CATInstallPath", install);
            _userID = iUserID;
            _po = new CATPO(this);
            _current = this;
        }

        public static CATSession getCurrentSession() { return _current; }
        public static void setCurrentSession(CATSession iSession) { _current = iSession; }

        public virtual CATEnvironment getEnv() { return _env; }
        public virtual CATMessageCatalog getMessageCatalog() { return _catalog; }
        public virtual CATPO getPO() { return _po; }
        public virtual string getUserID() { return _userID; }

        // a persistent property first, else a volatile one
        public virtual object getProperty(string iName)
        {
            object v;
            lock (this)
            {
                if (iName == null) return null;
                if (_properties.TryGetValue(iName, out v)) return v;
                return _volatile.TryGetValue(iName, out v) ? v : null;
            }
        }

        public virtual void setProperty(string iName, object iValue)
        {
            lock (this) { if (iValue == null) _properties.Remove(iName); else _properties[iName] = iValue; }
        }

        public virtual object removeProperty(string iName)
        {
            lock (this) { object v = getProperty(iName); _properties.Remove(iName); _volatile.Remove(iName); return v; }
        }

        public virtual void setVolatileProperty(string iName, object iValue)
        {
            lock (this) { if (iValue == null) _volatile.Remove(iName); else _volatile[iName] = iValue; }
        }

        public virtual void clearVolatileProperties() { lock (this) _volatile.Clear(); }

        public virtual void addSessionListener(CATISessionListener iListener)
        {
            lock (this) if (iListener != null && !_listeners.Contains(iListener)) _listeners.Add(iListener);
        }

        // host: the end of the session; each listener's close(session), then no current session
        public virtual void close()
        {
            CATISessionListener[] listeners;
            lock (this) { listeners = _listeners.ToArray(); _listeners.Clear(); }
            foreach (CATISessionListener l in listeners) l.close(this);
            lock (this) { _properties.Clear(); _volatile.Clear(); }
            if (_current == this) _current = null;
        }
    }

    // NLS: no catalogs are shipped, so a message is its default, else its key
    public class CATMessageCatalog
    {
        public virtual string get(string iCatalog, string iKey) { return iKey; }
        public virtual string get(string iCatalog, string iKey, string iDefault) { return iDefault ?? iKey; }
    }
}
