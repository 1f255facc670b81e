/*
 * Settings for the open command, stored under the name and tag returned here. Unlike the 2D page,
 * the defaults do not depend on the session: they are a fixed XML list of MIME types.
 */
using System;
using com.ms.win32;
using com.ms.com;
using com.ms.dll;

//=============================================================================
namespace com.quavanex.PPRNUI3DViewer.adapter.settings
{
   public class PPROpenDocSettings: com.quavanex.PPRNUI3DViewer.settings.controller.PPRCtrlViewerSettings
    {
      /// <summary>
      /// The base is given "PPROpenCMDSettings", which differs from this class name.
      /// </summary>
      public PPROpenDocSettings(com.quavanex.catjdialog.CATDialog iParent, System.String iName): 
         base(iParent,iName,"PPROpenCMDSettings")
      {
         
      }
      public PPROpenDocSettings()
      {
      }
      public override System.String getSettingsName()
       {
         return "OpenCMDMTSettings"; 
       }
      /// <summary>
      /// The root element of the returned XML equals the getSettingsTag value, and each entry is a
      /// MimeType element with a value attribute.
      /// </summary>
      public override System.String getDefaultSettings(com.quavanex.catjsystem.CATSession iSession)
      {
        // dummy value in order to reset on upgrade
        return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><OpenCMDMT><MimeType value=\"PDF\"/><MimeType value=\"XLS\"/><MimeType value=\"DOC\"/><MimeType value=\"PPT\"/><MimeType value=\"HTML\"/><MimeType value=\"GIF\"/><MimeType value=\"TXT\"/></OpenCMDMT>";
      }       
      public override System.String getSettingsTag()
       {
          return "OpenCMDMT"; 
       }
    };
};
