// Stand-in for PPRNBregistry AdapterServices: starts the adapters of the given UIDs, then calls the target's OK or KO method by name.
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNBregistry.adapter
{
    public class AdapterServices
    {
        public AdapterServices()
        {
        }

        // OK method: (PortalUID[]); KO method: (PortalUID[], CATPPRCtrlError).
        public virtual void checkAndInitAdapters(System.Object iTarget, PortalUID[] iUIDs, System.String iOKMethod, System.String iKOMethod)
        {
            CATSession session = iTarget is CATDialog ? ((CATDialog)iTarget).getSession() : null;
            try
            {
                WSRegisterManager manager = WSRegisterManager.getRegisterManager(session);
                foreach (PortalUID uid in iUIDs)
                    if (uid != null && !manager.isAdapterStarted(uid.getAdapter())) manager.startAdapter(uid.getAdapter());
            }
            catch (CATPPRCtrlError e)
            {
                CATCallbackSource.invoke(iTarget, iKOMethod, new System.Object[] { iUIDs, e });
                return;
            }
            CATCallbackSource.invoke(iTarget, iOKMethod, new System.Object[] { iUIDs });
        }
    }
}
