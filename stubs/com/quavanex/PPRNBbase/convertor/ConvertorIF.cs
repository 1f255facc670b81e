// Stand-in for PPRNBbase ConvertorIF: converts portal UIDs into URLs (or UID strings) for an external application.
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.convertor
{
    public interface ConvertorIF
    {
        System.String[] convertTo(CATSession iSession, PortalUID[] iUIDs);
    }
}
