// Stand-in for PPRNBregistry action interfaces: contracts between the portal action registry, action adapters, controllers and widgets.
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.defaultkit;

namespace com.quavanex.PPRNBregistry.action.interfaces
{
    public interface ActionDescription
    {
        System.String getLabel();
        System.String[] getTypes();
        System.String getMethodActionName();
        int getInputType();
    }

    public interface ActionRepIF
    {
        System.String getID();
        System.String getAlias();
        System.String getPath();
        System.String getIcon();
        bool isEnabled();
        bool addInCtxMenu();
    }

    public interface ActionCtrlIF
    {
        System.String getTarget();
        int getType();
        System.String[] getArguments();
    }

    public interface ActionAdapterIF
    {
        ActionRepSet getActionsOn(SessionToken iSessionToken, PortalUID[] iUIDs);
    }

    public interface ActionAdapterSessionIF
    {
        ActionRepSet getActionsOn(CATSession iSession, PortalUID[] iUIDs);
    }

    public interface ActionControllerSessionIF
    {
    }
}
