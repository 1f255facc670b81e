// Stand-in for PPRNBregistry WSRegisterManager: per-session register of the portal adapters declared in <CATInstallPath>/resources/adapters/<id>.settings and of those started.
using System.Collections.Generic;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.resource;

namespace com.quavanex.PPRNBregistry.services.register
{
    public class WSRegisterManager
    {
        public const System.String COMPONENT_NAME = "PPRNBregistry";
        private CATSession _session;
        private List<System.String> _started = new List<System.String>();

        private WSRegisterManager(CATSession iSession)
        {
            _session = iSession;
        }

        public static WSRegisterManager getRegisterManager(CATSession iSession)
        {
            if (iSession == null) iSession = CATSession.getCurrentSession();
            WSRegisterManager manager = iSession.getProperty("WSRegisterManager") as WSRegisterManager;
            if (manager == null)
            {
                manager = new WSRegisterManager(iSession);
                iSession.setProperty("WSRegisterManager", manager);
            }
            return manager;
        }

        // The adapter's declaration (keys: NLSName, ObjectNameModel), or null when the adapter is not installed.
        public static JExtProperties getAdapterDeclaration(CATSession iSession, System.String iAdapter)
        {
            if (iSession == null) iSession = CATSession.getCurrentSession();
            if (iAdapter == null || iAdapter.Length == 0 || iSession == null) return null;
            try
            {
                return new JExtProperties(iSession.getEnv(), "adapters/" + iAdapter + ".settings", null);
            }
            catch (java.io.IOException)
            {
                return null;
            }
        }

        private void checkDeclared(System.String iAdapter)
        {
            if (getAdapterDeclaration(_session, iAdapter) == null)
            {
                CATPPRCtrlError error = new CATPPRCtrlError(null, COMPONENT_NAME, "unknown_adapter");
                error.setParameter(1, iAdapter);
                throw error;
            }
        }

        public virtual bool isAdapterStarted(System.String iAdapter)
        {
            checkDeclared(iAdapter);
            lock (_started) return _started.Contains(iAdapter);
        }

        public virtual void startAdapter(System.String iAdapter)
        {
            checkDeclared(iAdapter);
            lock (_started) if (!_started.Contains(iAdapter)) _started.Add(iAdapter);
        }
    }
}
