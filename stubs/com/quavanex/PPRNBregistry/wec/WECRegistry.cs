// Stand-in for PPRNBregistry's WEC registry: the persistency that setting PPRNavigator/wec "Repository" names, declared in resources/wec/<id>.settings (implementation=<class>).
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.resource;
using com.quavanex.PPRNBregistry.wec.interfaces;

namespace com.quavanex.PPRNBregistry.wec
{
    public class WECRegistry
    {
        // null when no repository is set
        public static WECPersistencyIF getPersistency(CATSession iSession)
        {
            sbyte[] xml = new CATSetting(iSession.getEnv(), false).getXML("PPRNavigator", "wec");
            CATXMLNode values = xml == null ? null : CATXMLNode.createNode(System.Text.Encoding.UTF8.GetString((byte[])(System.Array)xml));
            for (int i = 0; values != null && i < values.countChildren(); i++)
            {
                CATXMLNode setting = (CATXMLNode)values.getChildAt(i);
                if (setting.getAttr("name", "") != "Repository") continue;
                System.String id = setting.getAttr("value", setting.getAttr("default", null));
                JExtProperties declaration = new JExtProperties(iSession.getEnv(), "wec/" + id + ".settings", null);
                return (WECPersistencyIF)java.lang.Class.forName(declaration.getProperty("implementation")).newInstance();
            }
            return null;
        }
    }
}
