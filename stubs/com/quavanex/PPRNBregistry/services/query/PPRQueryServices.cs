// Stand-in for PPRNBregistry PPRQueryServices: an object is valid when its UID names an id and an adapter installed in the portal.
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNBregistry.services.query
{
    public class PPRQueryServices
    {
        public static bool isObjectValid(CATSession iSession, PortalUID iUID)
        {
            return iUID != null && iUID.getID().Length > 0 && WSRegisterManager.getAdapterDeclaration(iSession, iUID.getAdapter()) != null;
        }
    }
}
