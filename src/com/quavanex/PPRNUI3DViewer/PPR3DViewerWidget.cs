/*
 * Connects a 3D viewer to the portal's viewer framework. The constructor registers callbacks with
 * the current session's hookup: onOpenDocs handles requests to open or add documents, and
 * onRequestDocs answers with the viewer's document list. getSupportedActions offers Load, Activate
 * and, when the viewer reports 3D descriptors, Add, each tied to a handler method name.
 * showDocument turns portal UIDs into strings and then reads loadMode: it either opens a new 3D
 * viewer and runs the pending scriptsToExecute, or adds the documents to the first existing 3D
 * viewer. In both cases it resets loadMode afterwards.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.pprnuiviewer;
using com.quavanex.PPRNBbase.notification;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBregistry.services.viewer;
namespace com.quavanex.PPRNUI3DViewer
{
	public class PPR3DViewerWidget : com.quavanex.pprnuiviewer.PPRViewerWidget
	{
		//variables
		public CAT3DViewer viewer;
		//constructor
		public PPR3DViewerWidget(CATDialog iParent, String iName) : 
				base(iParent, iName, "PPR3DViewerWidget")
		{
			//SETTINGS
			readSettings(iParent.getSession());
			//HOOP
			CATHookup lHookup = CATHookup.getHookup(CATSession.getCurrentSession());
			// The callback is given as a method name string, so it has to match the public
			// onRequestDocs method below exactly.
			lHookup.addCallback(new PPR3DVRequestDocsNotification(), this,
				"onRequestDocs", null);
			lHookup.addCallback(new PPR3DVOpenDocsNotification(), this,
				"onOpenDocs", null);
		}

		/// <summary>
		/// Copies the session's supported 3D extensions from the Vector into an array in the same
		/// order, so an empty list gives an empty array. The constructor calls this but discards
		/// the result.
		/// </summary>
		public override string[] readSettings(CATSession _session)
		{
			String[]      lst = null;
			java.util.Vector listSettings = PPRViewerServices.getListOfSupported3DExtensions(_session);
			int size = listSettings.size(); 

			//fill string[]
		        lst = new String[size];
		        for (int i=0; i<size ; i++){
		           lst [i] = (String) listSettings.elementAt(i);
		        }
		        return (lst);
		}

		public override String getCtrlName()
		{
			return "3DViewerWD";
		}

		//=> permet de fournir  la liste des actions possibles pour ce type de document.
		public override ActionDescription[] getSupportedActions()
		{
		        // The array size depends on the descriptors. When getDescriptors3D returns null
		        // the array has two slots and the Add action is left out, so slot 2 is only filled
		        // in the non-null branch below.
		        CATViewerDescriptor[]	 desc3d = viewer.getDescriptors3D();

			ActionDescription[] resultDescrs;

			if (desc3d == null) {
				resultDescrs = new ActionDescription[2];
			} else {
				resultDescrs = new ActionDescription[3];
			}

			String[] extensions = null;
			// Uses the widget's own session when it has one and falls back to the current session
			// otherwise. Load and Add both use the resulting extension list.
			if (base.getSession() != null)
				extensions = readSettings(base.getSession());
			else
				extensions = readSettings(CATSession.getCurrentSession());

			// Load document in the 3D Viewer
			resultDescrs[0] = new ActionDescriptionImpl(
					this.getNLS("TagLoadInViewer", "Load in viewer"), extensions, 
					"$/I_CMD_PNRLoad3DViewer.gif");
			 ((ActionDescriptionImpl)resultDescrs[0]).setMethodActionName("LoadInPerformed"); 
			((ActionDescriptionImpl)resultDescrs[0]).setInputType(20); 

			// Activate groups
			String[] parsedExtensions = {"wvb3d"};

			// Activate is offered only for the wvb3d extension and uses input type 2, not the 20
			// used by Load and Add.
			resultDescrs[1] = new ActionDescriptionImpl(
				"Activate", parsedExtensions, "$/I_CMD_PNRLoad3DViewer.gif");
			 ((ActionDescriptionImpl)resultDescrs[1]).setMethodActionName("activateBookmarkPerformed"); 
			((ActionDescriptionImpl)resultDescrs[1]).setInputType(2); 

		      // Add document in the 3D Viewer
		      if (desc3d != null) {
				resultDescrs[2] = new ActionDescriptionImpl(
							this.getNLS("TagAddInViewer", "Add in viewer"), extensions, 
							"$/I_CMD_PNRAdd3DViewer.gif");
				 ((ActionDescriptionImpl)resultDescrs[2]).setMethodActionName("AddInPerformed"); 
				((ActionDescriptionImpl)resultDescrs[2]).setInputType(20); 
		      }

		      return resultDescrs;
		}

		/// <summary>
		/// Does nothing when e is null. Otherwise it reports the error through the viewer, naming
		/// the adapter of the first UID as parameter 1 only when at least one UID is given.
		/// </summary>
		public override void onAfterInitAdaptersKO(com.quavanex.PPRNBbase.uid.PortalUID[] portalUids, com.quavanex.PPRNBbase.exception.CATPPRCtrlError e)
		{
			/* Error : Cannot create the 3D document (installation incomplete) */
		        if (e != null){
					CATPPRWidgetError ee = new CATPPRWidgetError(e,"PPRNUI3DViewer","check_error");
					if ((portalUids != null) && (portalUids.Length > 0)) {
				    	ee.setParameter(1, PPRAdapterServices.getAdapterNLSName(viewer.getSession(), portalUids[0].getAdapter()));
					}
					CATMessageServices.displayError(this.viewer, 2, ee);
		        }
		}

	        public override void showDocument(com.quavanex.PPRNBbase.uid.PortalUID[] _uid)
	        {
			PortalUID action_uid;
			// Returns early on a null array, which leaves loadMode and scriptsToExecute unchanged
			// and skips the focus step.
			if (_uid == null) {
				return;
			}
	 
			// Keeps positions aligned with the input: a null UID at index i becomes a null string
			// at index i.
			String[] lstPortalUIDs = new String[_uid.Length]; 
			for (int i = 0; i < _uid.Length; i++) {

				action_uid = _uid[i];
		
				if (action_uid != null) {
					lstPortalUIDs[i] = getPortalUIDAsString(action_uid, this.viewer);
				} else {
					lstPortalUIDs[i] = null;
				}
			}
			// When loadMode is set, the pending scripts go with the new viewer and are then
			// cleared so they run only once. Otherwise the documents go to the first 3D viewer; if
			// there is none, nothing is shown.
			if (loadMode) {
				this.viewer.openInNew3DViewerAndExecuteScripts(lstPortalUIDs,scriptsToExecute);
				this.scriptsToExecute=null;
			} else {
				CATViewerDescriptor[] descs = this.viewer.getDescriptors3D();
				if (descs != null) {
					this.viewer.addInViewer(lstPortalUIDs,descs[0].getViewerID());
				}
			}
			// Resets the flag so the next call adds documents unless loadMode is set again.
			loadMode=false;
			// on met le focus demande dans la boite de dialogue courante
			processFocusNotification();
	        }

		//callbacks
		public virtual void onOpenDocs(CATDialog iDialog, CATNotification iNotification, Object iData)
		{

			// The cast relies on the constructor registering this method only for
			// PPR3DVOpenDocsNotification.
			PPR3DVOpenDocsNotification lNotification = (PPR3DVOpenDocsNotification) iNotification;
			
			PortalUID[] lDocumentsPortalUID = lNotification.getDocumentsID();
			String lCommandId = lNotification.getCommandID();

			// A null command ID, or one matching neither OPEN_DOC nor ADD_DOC, is ignored.
			if (lCommandId != null) {
			    if (lCommandId.Equals(PPR3DVOpenDocsNotification.OPEN_DOC))
			    {
					LoadInPerformed(lDocumentsPortalUID);
			    }
			    else 
			    {
				if (lCommandId.Equals(PPR3DVOpenDocsNotification.ADD_DOC))
				{
				    AddInPerformed(lDocumentsPortalUID);
				
				}
			    }
			}
		}
		
		public virtual void onRequestDocs(CATDialog iDialog, CATNotification  iNotification, Object iData)
		{
			// A null list sends no reply at all, while an empty array is still sent.
			String[] lstDocument = viewer.getDocuments();

			// Si le nom est null alors on retourne directement
			if (lstDocument == null) {
		    		return;
			}

			PPR3DVSendDocsNotification lNotification = new PPR3DVSendDocsNotification();
			lNotification.setDocumentsID(lstDocument);
			CATSession lSession = CATSession.getCurrentSession();
			CATHookup lHookup = CATHookup.getHookup(lSession);
			lHookup.sendNotification(lNotification);
		}

	}
}
