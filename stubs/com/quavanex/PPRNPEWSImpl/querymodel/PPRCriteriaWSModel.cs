// Stand-in for PPRNPEWSImpl's query-criteria model base: what an adapter's web-service query supports.
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNPEWSImpl.querymodel
{
    public abstract class PPRCriteriaWSModel
    {
        public abstract string getAdapter();
        public abstract bool isCaseSensitive(CATSession iSession, string iEnvironment, string iType, string iMask);
        public abstract bool supportsCaseSensitivitySetting(CATSession iSession, string iEnvironment, string iType, string iMask);
        public abstract bool supportsCount(CATSession iSession, string iEnvironment, string iType, string iMask);
    }
}
