// Stand-in for CATJSystem CATTrace (and a catjsymonitor.CATIMonitor): prints a trace line to stderr when env CATJTRACE is "all" or names the component, else nothing.
using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.catjsystem
{
    public class CATTrace : CATIMonitor
    {
        private string _name;
        private bool _active;

        public CATTrace(string iName)
        {
            _name = iName;
            string set = System.Environment.GetEnvironmentVariable("CATJTRACE");
            if (set != null)
                foreach (string t in set.Split(',', ';', ' '))
                    if (t == "all" || t == "1" || (iName != null && t == iName)) _active = true;
        }

        public static CATTrace getTrace(string iName) { return new CATTrace(iName); }
        public static CATIMonitor getMonitor(string iName) { return new CATTrace(iName); }

        public virtual bool isActivated() { return _active; }
        public virtual bool isTracing(int iLevel) { return _active; }

        public virtual void println(string iText) { if (_active) System.Console.Error.WriteLine("[" + _name + "] " + iText); }
        public virtual void traceText(string iText) { println(iText); }

        public virtual void printStackTrace(System.Exception iException)
        {
            if (_active && iException != null) System.Console.Error.WriteLine("[" + _name + "] " + iException);
        }

        public virtual void traceException(System.Exception iException) { printStackTrace(iException); }
    }
}
