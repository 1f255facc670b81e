/*
 * Result codes and the callback through which a finished process reports how it ended, plus any
 * outputs.
 */
using java.util;
namespace com.quavanex.PPRProcess.interfaces
{
    using java.util;
    public interface ProcessCallBackIF
    {
        const  int END_OK = 1;
        
        const  int END_KO = 2;
        
        const  int END_CANCEL = 3;

        void endProcess(int iEndType, Hashtable outputs);
    }
}
