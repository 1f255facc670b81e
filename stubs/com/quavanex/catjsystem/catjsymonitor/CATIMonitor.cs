// Stand-in for CATJSystem catjsymonitor.CATIMonitor: a trace channel; CATTrace.getMonitor(name) gives one.
namespace com.quavanex.catjsystem.catjsymonitor
{
    public interface CATIMonitor
    {
        void traceText(string iText);
        bool isTracing(int iLevel);
    }
}
