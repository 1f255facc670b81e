/*
 * Starts a process by its ID and turns its end into one call on the caller's callback. runProcess
 * registers stopProcess on the session hookup for a PPRProcessStepNotification built from the
 * process ID. It passes a ProcessRegister holding the callback and dialog as the callback data,
 * stores the inputs and ID on the session, and then stacks the process. stopProcess first removes
 * its own registration, then chooses a result code and reports it.
 */
using System;
using System.Windows.Forms;
using java.util;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBregistry.controler;
using com.quavanex.PPRProcess.interfaces;

namespace com.quavanex.PPRProcess.service
{
    using System;
    using System.Windows.Forms;
    using java.util;
    using com.quavanex.catjdialog;
    using com.quavanex.catjsystem;
    using com.quavanex.PPRNBregistry.controler;
    using com.quavanex.PPRProcess.interfaces;

    public class RunProcessService
    {
        public RunProcessService()
        {
        }

        public virtual void runProcess(CATDialog iContainer, String iProcessID, Hashtable iInputs, ProcessCallBackIF iCallBack)
        {
            CATDocumentManager lDocManager = CATDocumentManager.getDocumentManager(iContainer);
            CATSession lSession = iContainer.getSession();

            CATHookup lHookup = CATHookup.getHookup(lSession);
            // The ProcessRegister comes back to stopProcess as iData, so per-run state lives there
            // rather than on this service.
            lHookup.addCallback(new PPRProcessStepNotification(iProcessID), this, "stopProcess", new ProcessRegister(this, iCallBack, iContainer));
            // Null inputs leave whatever InitProcessInputs value the session already holds.
            if (iInputs != null) lSession.setProperty("InitProcessInputs", iInputs);
            lSession.setVolatileProperty("PPRProcessStepNotification.Key", iProcessID);

            lDocManager.stack(iProcessID, null);
        }

        public virtual void stopProcess(CATDialog iSource, CATNotification iNotification, Object iData)
        {
            System.Console.Out.WriteLine("stopProcess notification iSource=" + (iSource == null ? "null" : iSource.ToString()));
            ProcessRegister lSourceReg = (ProcessRegister)iData;
            // A null source falls back to the dialog saved by runProcess, so the session lookup
            // below still has a dialog.
            if (iSource == null) iSource = lSourceReg.getContainer();
            CATHookup lHookup = CATHookup.getHookup(iSource.getSession());
            // Removes the registration with the same target, method name and data that runProcess
            // used.
            lHookup.removeCallback(iNotification, this, "stopProcess", iData);

            PPRProcessStepNotification lMyNotif = (PPRProcessStepNotification)iNotification;
            if(lMyNotif.getSource()!=null)
            {
                System.Console.Out.WriteLine("iNotif.getSource()=" + lMyNotif.getSource());
                // Only a RunPPRProcessControler source with no exception counts as success; any
                // other source takes the fallback below.
                if (lMyNotif.getSource() is RunPPRProcessControler && lMyNotif.getException() == null)
                {
                    Hashtable lOuputs = ((RunPPRProcessControler)lMyNotif.getSource()).getOutputs();
                    lSourceReg.getSource().endProcess(ProcessCallBackIF.END_OK, lOuputs);
                    return;
                }
            }
            // For example, an exception gives END_KO, while a null source and no exception gives
            // END_CANCEL; both pass null outputs.
            lSourceReg.getSource().endProcess(lMyNotif.getException() != null ? ProcessCallBackIF.END_KO : ProcessCallBackIF.END_CANCEL, null);
        }

        /// <summary>
        /// Holds the callback and the launching dialog from runProcess until stopProcess needs
        /// them.
        /// </summary>
        public class ProcessRegister
        {
            private RunProcessService mService;


            public ProcessRegister(RunProcessService iService, ProcessCallBackIF iCallBack, CATDialog iContainer)
            {
                mService = iService;
                iSource = iCallBack;
                iDialog = iContainer;
            }

            public virtual CATDialog getContainer()
            {
                return iDialog;
            }

            public virtual ProcessCallBackIF getSource()
            {
                return iSource;
            }

            public ProcessCallBackIF iSource;
            public CATDialog iDialog;
        }
    }
}
