/*
 * Defines the 2D viewer settings page, which stores its data under the same settings name and tag
 * that PPR2DViewerWidget.readSettings reads. The base settings controller calls these overrides to
 * find out where the data is stored and to get the default XML.
 */
using System;
using com.ms.win32;
using com.ms.com;
using com.ms.dll;
using org.w3c.dom;


//===============================================================================
namespace com.quavanex.PPRNUI2DViewer.settings
{
   public class PPR2DViewerSettings: 
      com.quavanex.PPRNUI3DViewer.settings.controller.PPRCtrlViewerSettings

   {

      // constructor
     public PPR2DViewerSettings(com.quavanex.catjdialog.CATDialog iParent, System.String iName):
         base(iParent,iName,"PPR2DViewerSettings")

     {
      



     }

     public PPR2DViewerSettings()
     {
     }

      // Override
     public override System.String getSettingsName()
     {
        // Module id
        return "2DViewerMTSettings";
     }
     public override System.String    getDefaultSettings( com.quavanex.catjsystem.CATSession iSession)
    {
       
        // Defaults are the session's default extensions for kind 2, the same kind the widget
        // passes when reading, and they are serialized with the 3D model's XML writer under this
        // settings name.
        java.util.Vector  extensions = new java.util.Vector();
        com.quavanex.PPRNBregistry.services.viewer.PPRViewerServices.addDefaultSupportedExtensions(iSession, extensions, 2, true);
        return  com.quavanex.PPRNUI3DViewer.settings.model.PPR3DViewerSettingsModel.getXMLDatas(extensions, getSettingsName());

   }

     public override System.String getSettingsTag()
     {
        // Module id
        return "2DViewerMT";
     }

   } ; /* Match with class PPR2DViewerSettings */

}
