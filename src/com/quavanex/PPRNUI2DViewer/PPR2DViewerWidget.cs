/*
 * Adds a 2D viewer widget that listens for 2D open-documents notifications, reports adapter
 * start-up errors and offers two actions to the surrounding registry. The constructor registers
 * onOpenDocs with the current session's hookup, so each such notification passes its document IDs
 * straight to LoadInPerformed. getSupportedActions builds both action descriptions; the file types
 * for the load action come from readSettings, which reads the module and tag names that
 * PPR2DViewerSettings saves under. showDocument opens a document in a new 2D viewer through the
 * viewer field, which must therefore be assigned before it or onAfterInitAdaptersKO is called.
 */
using System;


//=============================================================================
namespace com.quavanex.PPRNUI2DViewer
{
public class PPR2DViewerWidget: com.quavanex.pprnuiviewer.PPRViewerWidget
{
      


   /// <summary>
   /// Both showDocument and onAfterInitAdaptersKO call methods on this field without a null check.
   /// </summary>
   public com.quavanex.catjdialog.CAT2DViewer    viewer               =  null;                                             

// -- Constructor
   public PPR2DViewerWidget(com.quavanex.catjdialog.CATDialog iParent,
                            String           iName):
   
   base(iParent,iName,"PPR2DViewerWidget")
   {
 
      // The hookup is taken from the current session, not from getSession(), because the widget's
      // own session may not be available yet during construction.
      com.quavanex.catjdialog.CATHookup   hookup = com.quavanex.catjdialog.CATHookup.getHookup(com.quavanex.catjsystem.CATSession.getCurrentSession());
    
      // The handler is named by a string, so renaming onOpenDocs or changing its parameter list
      // must be matched here.
      hookup.addCallback(new com.quavanex.PPRNBbase.notification.PPR2DVOpenDocsNotification(),
                                                                    this,
                                                                    "onOpenDocs",
                                                                    null);      // type : 2DVOpenDocs
   }

   // --
// --   CATPPRCtrl impl
// --

/** @nodoc */
public override String   getCtrlName()
{
   return "2DViewerWD";
}


   // -- Types saved by the 2D settings page (PPR2DViewerSettings), else the default 2D ones
public override String[] readSettings(com.quavanex.catjsystem.CATSession session)
{
   // These names and the 2 match what PPR2DViewerSettings uses for its settings name, tag and
   // default extensions, so the saved page and this list agree.
   java.util.Vector   list  = com.quavanex.PPRNBregistry.services.viewer.PPRViewerServices.getListOfSupportedExtensions(session, "2DViewerMTSettings", "2DViewerMT", 2);
   // The array is sized to the vector, so an empty vector gives an empty array rather than null.
   String[]           types = new String[list.size()];
   list.copyInto(types);
   return types;
}

   // -- Gets the actions presented by the Winch
public override
com.quavanex.PPRNBregistry.action.interfaces.ActionDescription[]      getSupportedActions()
{              
   // Exactly two actions are described; the slots are filled at indexes 0 and 1 below.
   com.quavanex.PPRNBregistry.action.interfaces.ActionDescription[]   descs    = new com.quavanex.PPRNBregistry.action.interfaces.ActionDescription[2];
   String[]                                                                    types    = null;
   String[]                                                                    types2    = null;
   // Action 1  
      // Parameters get from settings
   if (getSession() != null)
     types   = readSettings(getSession());
   else
     types   = readSettings(com.quavanex.catjsystem.CATSession.getCurrentSession());

   // getNLS supplies a localized label and falls back to "Load in viewer" when the tag has no
   // translation.
   descs[0] = new com.quavanex.PPRNBregistry.action.defaultkit.ActionDescriptionImpl(getNLS("TagLoadInViewer",
                                                                               "Load in viewer"),
                                                                               types,
                                                                               "$/I_CMD_PNRLoad2DViewer.gif");
   ((com.quavanex.PPRNBregistry.action.defaultkit.ActionDescriptionImpl)descs[0]).setMethodActionName("LoadInPerformed");
    ((com.quavanex.PPRNBregistry.action.defaultkit.ActionDescriptionImpl)descs[0]).setInputType(2);

   // Action 2
    // Parameters
   types2 = new String[1];
    types2[0] = "wvb2d";

   // This label is a literal string rather than a localized one, and it uses the same icon as the
   // load action.
   descs[1] =  new com.quavanex.PPRNBregistry.action.defaultkit.ActionDescriptionImpl("Activate",  types2, "$/I_CMD_PNRLoad2DViewer.gif");
   ((com.quavanex.PPRNBregistry.action.defaultkit.ActionDescriptionImpl)descs[1]).setMethodActionName("activateBookmarkPerformed");
   ((com.quavanex.PPRNBregistry.action.defaultkit.ActionDescriptionImpl)descs[1]).setInputType(2);
   
   return descs;
}



/// <summary>
/// Only parameter 1 of the error is filled in here, and it uses the adapter of the first UID alone;
/// with a null or empty UID array, the error is shown without it.
/// </summary>
public override void onAfterInitAdaptersKO(com.quavanex.PPRNBbase.uid.PortalUID[]  portalUids, 
                                         com.quavanex.PPRNBbase.exception.CATPPRCtrlError       e)
{
   if (e != null)
   {
      com.quavanex.PPRNBbase.exception.CATPPRWidgetError  error = new com.quavanex.PPRNBbase.exception.CATPPRWidgetError(e, "PPRNUI2DViewer", "check_error");
      // 0  : viewer,
      // 1  : ADAPTER nls name
      if (portalUids != null && portalUids.Length >0)
         error.setParameter(1, com.quavanex.PPRNBregistry.services.adapter.PPRAdapterServices.getAdapterNLSName(viewer.getSession(), portalUids[0].getAdapter()));
      com.quavanex.catjdialog.CATMessageServices.displayError(viewer, 2, error);
   };
}

/** @nodoc */
public override void showDocument(com.quavanex.PPRNBbase.uid.PortalUID[]  uid)
{
   // A null array skips opening, but the focus feedback below still runs.
   if(uid != null)
   {
      // Only the first UID is converted and opened, even if more are passed.
      String[] portalUids = new String[1];      
      portalUids [0] = getPortalUIDAsString(uid[0], viewer);
   
      viewer.openInNew2DViewerAndExecuteScripts(portalUids, scriptsToExecute);   
   };
   // Simulate the feedback on focus notification
   	processFocusNotification();
}


/// <summary>
/// The signature must match what the hookup callback expects, since it is bound by name in the
/// constructor.
/// </summary>
public virtual void onOpenDocs(com.quavanex.catjdialog.CATDialog         iDialog,
                                com.quavanex.catjdialog.CATNotification   iNotification,
                                object                                              iData)
{
   // The cast relies on this handler being registered only for PPR2DVOpenDocsNotification.
   com.quavanex.PPRNBbase.notification.PPR2DVOpenDocsNotification 
                                     notif    = (com.quavanex.PPRNBbase.notification.PPR2DVOpenDocsNotification)iNotification;           // uid-2dviewer
   com.quavanex.PPRNBbase.uid.PortalUID[]     documentId  =  notif.getDocumentsID();             // portaluid-categories
   
   // A notification that carries no document IDs is ignored.
   if (documentId != null)
      LoadInPerformed(documentId);                                   // Send action
}


} ; /* Match with class PPR2DViewerWidget */


}
