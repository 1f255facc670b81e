/*
 * Builds a tabbed settings panel from the .settings files found under the install path's
 * resources/pprnavigator/settings folder. onCreate reads each file's XMLDlg property, adds a tab
 * named by the file's NLS label, and records the dialog name under that label. It builds a frame
 * only for the first valid tab. onChangeTab later builds the other frames when their tabs are
 * first selected, caches them by label, and hides the previously shown frame. The two handlers
 * share currentFrame, list_frame and list_xmldlg, so onCreate must run before onChangeTab.
 */
using System;

using com.quavanex.catjdialog;
using GC = com.quavanex.catjdialog.GC;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.resource;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.dialog;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.io;
using java.lang;
using java.net;
using java.util;

namespace com.quavanex.PPRNUISettings
{
	public class PPRSettingsNavWidget : PPRWidgetDialog
	{
		new private void InitBlock()
		{
			currentFrame = null;
			list_file = null;
			list_frame = null;
			list_xmldlg = null;
		}

		public CATTabPage settingsTab;

		private CATFrame currentFrame;
		private System.String[] list_file;
		/// <summary>
		/// Frames built so far, keyed by translated tab label; filled lazily as tabs are first
		/// shown.
		/// </summary>
		private Hashtable list_frame;
		/// <summary>
		/// Dialog resource names taken from each file's XMLDlg property, keyed by translated tab
		/// label.
		/// </summary>
		private Hashtable list_xmldlg;

		public PPRSettingsNavWidget(CATDialog iParent, System.String iName)
			: base(iParent, iName, "PPRSettingsNavWidget")
		{
			InitBlock();
		}
		override public System.String getCtrlName()
		{
			return "SettingsNavWidget";
		}
		override public ActionDescription[] getSupportedActions()
		{
			return null;
		}
		public PPRSettingsNavWidget()
		{
			InitBlock();
		}
		virtual public void onChangeTab(CATDialog iSource, CATNotification iNotification, System.Object iData)
		{
			// The selection is used as the key because tabs were added under the same label that
			// keys both tables.
			CATFrame frame = (CATFrame)list_frame.get(settingsTab.getSelection());
			if (frame != null)
			{
				if (currentFrame != null)
					currentFrame.setVisibility(false);
				frame.setVisibility(true);
				
				currentFrame = frame;
			}
			else
			{
				if (currentFrame != null)
					currentFrame.setVisibility(false);
				
				// On the first visit to this tab, build its frame from the stored XMLDlg name and
				// cache it, so later visits only toggle visibility.
				frame = new CATFrame(settingsTab, settingsTab.getSelection());

				CATDialog xmldlg = frame.instanciate((System.String)list_xmldlg.get(settingsTab.getSelection()), settingsTab.getSelection());
				frame.setConstraints(xmldlg, new GC(0, 0, 1, 1, 4, 3));

				currentFrame = frame;
				list_frame.put(settingsTab.getSelection(), frame);
			}
		}
		virtual public void onCreate(CATDialog iSource, CATNotification iNotification, System.Object iData)
		{
			list_file = CATUtilities.searchFileNames(iSource.getSession().getEnv().getValue("CATInstallPath", (System.String)null), "resources/pprnavigator/settings", ".settings");
			
			if (list_file != null)
			{
				list_frame = new Hashtable(list_file.Length);
				list_xmldlg = new Hashtable(list_file.Length);
				System.String sep = java.lang.System.getProperty("file.separator");
				System.String default_frame = null;

				for (int i = 0; i < list_file.Length; i++)
				{

					try
					{
						// The path is relative: a file named a loads
						// pprnavigator/settings/a.settings, using the platform separator.
						JExtProperties props = new JExtProperties("pprnavigator" + sep + "settings" + sep +
							list_file[i] + ".settings", (java.util.Properties)null);
						System.String xmldlg = props.getProperty("XMLDlg");
						// A file without XMLDlg gets no tab and no entry.
						if (xmldlg != null)
						{
							System.String name = getNLS(list_file[i],list_file[i]);
							settingsTab.addTab(name);
							list_xmldlg.put(name, xmldlg);
							if (default_frame == null)
								default_frame = name;
						}
						else
						{
							java.lang.System.@out.println(list_file[i] + ".settings TabPage is null");
						}
					}
					catch (IOException ioe)
					{
                        // A failed read skips only that file; the remaining files still load.
                        ioe.printStackTrace();
					}
				}

				
				// Only the first valid tab's frame is built up front; the rest wait for
				// onChangeTab.
				if (default_frame != null)
				{
					CATFrame frame = new CATFrame(settingsTab, default_frame);
					CATDialog xmldlg = frame.instanciate((System.String)list_xmldlg.get(default_frame), default_frame);
					frame.setConstraints(xmldlg, new GC(0, 0, 1, 1, 4, 3));
					currentFrame = frame;

					list_frame.put(default_frame, frame);
				}
			}
		}
	}
}
