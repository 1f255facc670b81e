// Stand-in for PPRNBregistry PPRObjectNameServices: creates the object-name model that an adapter's declaration names (ObjectNameModel=<class>).
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.resource;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNBregistry.services.naming
{
    public class PPRObjectNameServices
    {
        public static PPRObjectNameModelIF getObjectNameModel(CATSession iSession, System.String iAdapter)
        {
            JExtProperties declaration = WSRegisterManager.getAdapterDeclaration(iSession, iAdapter);
            System.String className = declaration == null ? null : declaration.getProperty("ObjectNameModel");
            if (className == null) return null;
            try
            {
                return (PPRObjectNameModelIF)java.lang.Class.forName(className).newInstance();
            }
            catch (System.Exception e)
            {
                CATPPRAccessError error = new CATPPRAccessError(e as java.lang.Throwable, WSRegisterManager.COMPONENT_NAME, "object_name_model");
                error.setParameter(1, iAdapter);
                error.setParameter(2, className);
                throw error;
            }
        }
    }
}
