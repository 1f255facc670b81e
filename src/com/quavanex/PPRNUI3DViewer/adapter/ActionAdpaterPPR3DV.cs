/*
 * Offers one "open in external viewer" action, and only when exactly one object is selected, its
 * adapter is set and is not "CAALocalFile", and its extension matches, ignoring case, one of the
 * types listed on the Open settings page. getActionsOn applies these checks, and isAuthorizedType
 * re-reads the current session's stored type list on every call. A null selection returns null;
 * any other selection that fails a check returns an empty set.
 */
using System;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBbase.convertor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;


namespace com.quavanex.PPRNUI3DViewer.adapter {

  public partial class ActionAdpaterPPR3DV: ActionAdapterSessionIF {
   public static String COMPONENT_NAME;
   private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace ;

   /// <summary>
   /// The monitor is looked up by the component name, so the name must be assigned before the
   /// monitor is fetched.
   /// </summary>
   static ActionAdpaterPPR3DV() {
      COMPONENT_NAME = "PPRNUI3DViewer";
      _trace = CATTrace.getMonitor(COMPONENT_NAME);
   }

   // The types listed by the Open settings page (PPROpenDocSettings), whatever their case.
   private bool isAuthorizedType(String iType) {
      if(iType == null) return false;
      // The settings come from the current session rather than from a session passed in, and they
      // are parsed again on each call.
      com.quavanex.PPRNUI3DViewer.adapter.settings.PPROpenDocSettings openSettings = new com.quavanex.PPRNUI3DViewer.adapter.settings.PPROpenDocSettings();
      java.io.StringReader sr = new java.io.StringReader(openSettings.readDatas(CATSession.getCurrentSession()));
      com.quavanex.PPRNUI3DViewer.settings.model.PPR3DViewerSettingsModel types = new com.quavanex.PPRNUI3DViewer.settings.model.PPR3DViewerSettingsModel(null,CATXMLNode.createNode(sr),openSettings.getSettingsTag());
      // Rows are addressed by the string keys "0", "1" and so on, and the type is held in column
      // 0; for example, an extension of "catpart" matches a stored "CATPart".
      for(int i = 0; i < types.getKeyCount(); i++) {
         if(iType.Equals(types.getCell("" + i,0),StringComparison.OrdinalIgnoreCase)) return true;
      }
      return false;
   }

   public virtual ActionRepSet getActionsOn(CATSession iSession, PortalUID[] iUids) {
      _trace.traceText("ActionAdpaterPPR3DV getActionsOn");

      // A null selection gives null rather than an empty set.
      if(iUids != null) {
         int length = iUids.Length;
         ActionRepSet repset = new ActionRepSet();
         ActionRep rep = null;
         Boolean allUIDAreAutorized = true;

         // A selection of two or more objects builds no action, so the result is an empty set.
         if(length == 1) {
            com.quavanex.PPRNBbase.uid.PortalUID uid = iUids[0];
            String extension = uid.getExtension();
            if(_trace.isTracing(1)) _trace.traceText("ActionAdpaterPPR3DV getActionsOn Extension=" + extension);

            String adapter_name = uid.getAdapter();
            // An adapter name of null is refused in the same way as a local-file adapter.
            if( adapter_name != null && !adapter_name .Equals("CAALocalFile"))
               {
               if(isAuthorizedType(extension)) {
                  if(rep == null) {
                     if(allUIDAreAutorized) {
                        // The id "PPR3DVExternalViewer" is the one that
                        // ActionControlerPPR3DV.getActionController answers to, and the label is
                        // taken from the session's message catalog.
                        rep = new ActionRep("PPR3DVExternalViewer",
                                            iSession.getMessageCatalog().get("OpenExternalAction","open.Alias"),
                                            "",
                                            "$/I_CMD_PNROpen.gif",
                                            true);
                     }
                  }
               }

               else {
                  allUIDAreAutorized = false;
                  rep = null;
               }
            }
            else {
               allUIDAreAutorized = false;
               rep = null;
            }
         }

         // The set stays empty when no check produced an action.
         if(rep != null)  repset.addActionRep(rep);

         return repset;
      }
      return null;
   }
}
}
