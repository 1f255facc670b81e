// Stand-in for PPRNBbase interfaces: contracts of graph/tree nodes, object naming, and translation service.
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.interfaces
{
    public interface PPRTreeNodeIF
    {
        PortalUID getUID();
        System.String getLabel();
        System.String getIcon();
    }

    public interface PPRGraphNodeIF : PPRTreeNodeIF
    {
    }

    public interface PPRGraphNodeExtIF : PPRGraphNodeIF
    {
        int getPropertiesSize();
        System.String getPropertyName(int iIndex);
        System.String getPropertyValue(int iIndex);
    }

    public interface PPRGraphNodeContainerIF
    {
        java.util.Vector getChildren();
    }

    public interface PPRObjectNameModelIF
    {
        System.String getObjectName(CATSession iSession, PortalUID iUID);
    }

    public interface ITranslateService
    {
        System.String getName();
        System.String translate(PortalUID iUID);
    }
}
