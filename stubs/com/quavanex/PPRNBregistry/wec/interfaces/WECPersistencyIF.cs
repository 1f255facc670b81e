// Stand-in for PPRNBregistry WECPersistencyIF: the document repository contract of the portal's WEC (upload, load, remove, declare, query).
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBregistry.wec.interfaces
{
    public interface WECPersistencyIF
    {
        PortalUID uploadDoc(CATSession iSession, System.String iName, System.String iType, sbyte[] iData);
        sbyte[] loadDoc(CATSession iSession, PortalUID iUID);
        void removeDoc(CATSession iSession, PortalUID iUID);
        void declareDoc(CATSession iSession, System.String iName, PortalUID iUID, System.String[] iMeta);
        PortalUID[] queryDoc(CATSession iSession, System.String[] iMeta, System.String iType, int iSearchType);
    }
}
