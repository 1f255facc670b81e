// Stand-in for PPRNBbase FavoritesUIDManager: resolves favorite UIDs (adapter "Favorites", id = the original UID string) to the objects they point to.
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.favorites
{
    public class FavoritesUIDManager
    {
        public const System.String FAVORITES_ADAPTER = "Favorites";

        public static PortalUID[] getOriginalPortalUIDs(PortalUID[] iUIDs)
        {
            if (iUIDs == null) return null;
            PortalUID[] result = new PortalUID[iUIDs.Length];
            for (int i = 0; i < iUIDs.Length; i++)
            {
                PortalUID uid = iUIDs[i];
                while (uid != null && FAVORITES_ADAPTER.Equals(uid.getAdapter()))
                    uid = PortalUID.getPortalUID(uid.getID());
                result[i] = uid;
            }
            return result;
        }
    }
}
