using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNUI3DViewer.settings.controller;
using com.quavanex.PPRNUI3DViewer.settings.model;
using com.quavanex.PPRNBregistry.services.viewer;
namespace com.quavanex.PPRNUI3DViewer.settings {
	public class PPR3DViewerSettings : PPRCtrlViewerSettings
	{
		//constructor
		public PPR3DViewerSettings(CATDialog iParent, String iName) : 
				base(iParent, iName, "PPR3DViewerSettings")
		{
		}

		//* DEFAULT CONSTRUCTOR - RESERVED FOR INTERNAL USE *
	   	public PPR3DViewerSettings()
		{
		}

		public override String getSettingsName()
		{
			// This name is also passed into the default XML, so changing it changes the generated
			// data.
			return "3DViewerMTSettings";
		}

		//* Return the XML data containing all default MIME types. *
		public override String getDefaultSettings(CATSession iSession)
		{
			java.util.Vector listSettings = new java.util.Vector();
			PPRViewerServices.addDefaultSupportedExtensions(CATSession.getCurrentSession(), listSettings, 5, true);
			// The list starts empty and is filled only by the call above before being serialised.
			return PPR3DViewerSettingsModel.getXMLDatas(listSettings, getSettingsName());
		}

		//* Returns the specific setting tag of this class. *
		public override String getSettingsTag()
		{
			return "3DViewerMT";
		}
	}
}
