// Stand-in for PPRNBregistry PPRAdapterServices: the display name of an adapter (NLSName of its declaration, else its id).
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.resource;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNBregistry.services.adapter
{
    public class PPRAdapterServices
    {
        public static System.String getAdapterNLSName(CATSession iSession, System.String iAdapter)
        {
            JExtProperties declaration = WSRegisterManager.getAdapterDeclaration(iSession, iAdapter);
            System.String name = declaration == null ? null : declaration.getProperty("NLSName");
            return name == null ? iAdapter : name;
        }
    }
}
