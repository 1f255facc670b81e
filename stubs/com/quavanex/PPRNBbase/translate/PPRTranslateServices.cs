// Stand-in for PPRNBbase's translation services: the ITranslateService of a name, declared in resources/translate/<name>.settings (implementation=<class>).
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.resource;

namespace com.quavanex.PPRNBbase.translate
{
    public class PPRTranslateServices
    {
        public static ITranslateService getTranslateService(CATSession iSession, System.String iName)
        {
            JExtProperties declaration = new JExtProperties(iSession.getEnv(), "translate/" + iName + ".settings", null);
            return (ITranslateService)java.lang.Class.forName(declaration.getProperty("implementation")).newInstance();
        }
    }
}
