using System;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdgxml;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.query;
using com.quavanex.PPRNUIPsn.@event;
using com.quavanex.PPRNUIPsn.helper;
using com.quavanex.PPRNUIPsn.model;
using Vector = java.util.Vector;

namespace com.quavanex.PPRNUIPsn.widget.xml
{
	public class CATGraphViewer_xml : CATXMLWidgetRenderer
	{
		private CATXMLRenderer _renderer;
		private CATGraphViewer _psn;

		public override CATXMLNode get(CATDialog iDialog, CATXMLRenderer iRenderer)
		{
			_renderer = iRenderer;
			_psn = (CATGraphViewer)iDialog;
			_psn.addCallback(_psn.getRefreshTreePrivateNotification(), this, "refreshGraphViewer", iRenderer);
			_psn.addCallback(_psn.getAddRootPrivateNotification(), this, "addRootInGraphViewer", iRenderer);
			_psn.addCallback(_psn.getFilterPrivateNotification(), this, "refreshFilterViewer", iRenderer);
			_psn.addCallback(_psn.getSelectPrivateNotification(), this, "refreshSelectionInViewer", iRenderer);
			_psn.addCallback(_psn.getBranchNotification(), this, "refreshBranchInViewer", iRenderer);
			registerEventListener(CATSession.getCurrentSession());
			CATXMLNode cATXMLNode = base.get(iDialog, iRenderer);
			cATXMLNode = setAllProperties(cATXMLNode, _psn);
			CATXMLNode xMLRoots = getXMLRoots(iDialog.getSession(), _psn);
			if (xMLRoots != null)
			{
				cATXMLNode.addNode(xMLRoots);
			}
			return cATXMLNode;
		}

		public virtual void fireEventToApplet(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			CATGraphEventNotification cATGraphEventNotification = (CATGraphEventNotification)iNotification;
			CATXMLNode xML = cATGraphEventNotification.getXML();
			Console.Out.WriteLine("\nfireEventToApplet:\n" + xML.toString(true, "| ") + "\n");
			_renderer.logMessage(xML);
			_psn.refreshView();
		}

		private void registerEventListener(CATSession session)
		{
			CATHookup hookup = CATHookup.getHookup(session);
			hookup.addCallback(new CATGraphEventNotification(), this, "fireEventToApplet", null);
		}

		private void unregisterEventListener(CATSession session)
		{
			CATHookup hookup = CATHookup.getHookup(session);
			hookup.removeCallback(new CATGraphEventNotification(), this, "fireEventToApplet", null);
		}

		public virtual void refreshFilterViewer(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			CATXMLRenderer cATXMLRenderer = (CATXMLRenderer)iData;
			CATGraphViewer cATGraphViewer = (CATGraphViewer)iDialog;
			CATXMLNode cATXMLNode = new CATXMLNode("Event");
			cATXMLNode.setAttr("Source", cATGraphViewer.getPath());
			cATXMLNode.setAttr("Type", "setFilter");
			cATXMLNode.setContent(PPRCriteria.getXmlApplication().getXml(cATGraphViewer.getGraphFilter(), false));
			cATXMLRenderer.logMessage(cATXMLNode);
		}

		public virtual void refreshSelectionInViewer(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			CATXMLRenderer cATXMLRenderer = (CATXMLRenderer)iData;
			CATGraphViewer cATGraphViewer = (CATGraphViewer)iDialog;
			CATXMLNode cATXMLNode = new CATXMLNode("Event");
			cATXMLNode.setAttr("Source", cATGraphViewer.getPath());
			cATXMLNode.setAttr("Type", "setSelectedElements");
			PortalUID[] selectedElements = cATGraphViewer.getSelectedElements();
			if (selectedElements != null && selectedElements.Length > 0)
			{
				CATXMLNode cATXMLNode2 = null;
				int num = 0;
				while (num < selectedElements.Length)
				{
					cATXMLNode2 = new CATXMLNode("Elt");
					cATXMLNode2.setAttr("UID", selectedElements[num].ToString());
					cATXMLNode.addChild(cATXMLNode2);
					num++;
				}
			}
			cATXMLRenderer.logMessage(cATXMLNode);
		}

		public virtual void addRootInGraphViewer(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			CATXMLRenderer cATXMLRenderer = (CATXMLRenderer)iData;
			CATGraphViewer cATGraphViewer = (CATGraphViewer)iDialog;
			CATXMLNode cATXMLNode = new CATXMLNode("Event");
			cATXMLNode.setAttr("Source", cATGraphViewer.getPath());
			cATXMLNode.setAttr("Type", "AddNewRoot");
			CATGraphModelLinkKey graphModel = cATGraphViewer.getGraphModel();
			PPRGraphNodeIF[] array = null;
			if (graphModel.isMultiRootSupported())
			{
				array = graphModel.getAddedRoots();
			}
			else
			{
				Console.Error.WriteLine("You have to activate the MultiRoot mode see the isMultiRootSupportedmethod");
			}
			if (array != null && array.Length > 0)
			{
				for (int i = 0; i < array.Length; i++)
				{
					CATXMLNode cATXMLNode2 = new CATXMLNode("Root");
					PortalUID uID = array[i].getUID();
					cATXMLNode2.setAttr("UID", uID.ToString());
					cATXMLNode2.setAttr("Alias", array[i].getLabel());
					cATXMLNode2.setAttr("Icon", array[i].getIcon());
					if (array[i] is PPRGraphNodeExtIF)
					{
						PPRGraphNodeExtIF pPRGraphNodeExtIF = (PPRGraphNodeExtIF)array[i];
						int propertiesSize = pPRGraphNodeExtIF.getPropertiesSize();
						for (int j = 0; j < propertiesSize; j++)
						{
							CATXMLNode cATXMLNode3 = new CATXMLNode("Property");
							cATXMLNode3.setAttr("Name", pPRGraphNodeExtIF.getPropertyName(j));
							cATXMLNode3.setAttr("Value", pPRGraphNodeExtIF.getPropertyValue(j));
							cATXMLNode2.addChild(cATXMLNode3);
						}
					}
					cATXMLNode.addChild(cATXMLNode2);
				}
				cATXMLRenderer.logMessage(cATXMLNode);
			}
		}

		public virtual void refreshGraphViewer(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			CATXMLRenderer cATXMLRenderer = (CATXMLRenderer)iData;
			CATGraphViewer cATGraphViewer = (CATGraphViewer)iDialog;
			CATXMLNode cATXMLNode = new CATXMLNode("Event");
			cATXMLNode.setAttr("Source", cATGraphViewer.getPath());
			cATXMLNode.setAttr("Type", "NewRoot");
			CATGraphModelLinkKey graphModel = cATGraphViewer.getGraphModel();
			PPRGraphNodeIF[] array = null;
			if (graphModel.isMultiRootSupported())
			{
				array = graphModel.getRoots();
			}
			else
			{
				PPRGraphNodeIF root = graphModel.getRoot();
				if (root != null)
				{
					array = new PPRGraphNodeIF[1];
					array[0] = graphModel.getRoot();
				}
			}
			if (array != null && array.Length > 0)
			{
				for (int i = 0; i < array.Length; i++)
				{
					CATXMLNode cATXMLNode2 = new CATXMLNode("Root");
					cATXMLNode2.setAttr("UID", array[i].getUID().ToString());
					cATXMLNode2.setAttr("Alias", array[i].getLabel());
					cATXMLNode2.setAttr("Icon", array[i].getIcon());
					if (array[i] is PPRGraphNodeExtIF)
					{
						PPRGraphNodeExtIF pPRGraphNodeExtIF = (PPRGraphNodeExtIF)array[i];
						int propertiesSize = pPRGraphNodeExtIF.getPropertiesSize();
						for (int j = 0; j < propertiesSize; j++)
						{
							CATXMLNode cATXMLNode3 = new CATXMLNode("Property");
							cATXMLNode3.setAttr("Name", pPRGraphNodeExtIF.getPropertyName(j));
							cATXMLNode3.setAttr("Value", pPRGraphNodeExtIF.getPropertyValue(j));
							cATXMLNode2.addChild(cATXMLNode3);
						}
					}
					cATXMLNode.addChild(cATXMLNode2);
				}
				cATXMLRenderer.logMessage(cATXMLNode);
			}
		}

		public virtual void refreshBranchInViewer(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			CATXMLRenderer cATXMLRenderer = (CATXMLRenderer)iData;
			CATGraphViewer cATGraphViewer = (CATGraphViewer)iDialog;
			CATGraphRefreshBranchNotification cATGraphRefreshBranchNotification = (CATGraphRefreshBranchNotification)iNotification;
			Vector branch = cATGraphRefreshBranchNotification.getBranch();
			if (branch == null || branch.size() < 1)
			{
				return;
			}
			CATXMLNode cATXMLNode = new CATXMLNode("Event");
			cATXMLNode.setAttr("Source", cATGraphViewer.getPath());
			cATXMLNode.setAttr("Type", "SetChildrenBranch");
			attachBranchRecursively(cATXMLNode, branch, true);
			cATXMLRenderer.logMessage(cATXMLNode);
		}

		private void attachBranchRecursively(CATXMLNode father_rc, Vector iChildren, bool isFirstLevel)
		{
			java.util.Enumeration enumeration = iChildren.elements();
			while (enumeration.hasMoreElements())
			{
				object current = enumeration.nextElement();
				if (current is PPRGraphNodeIF)
				{
					PPRGraphNodeIF pPRGraphNodeIF = (PPRGraphNodeIF)current;
					CATXMLNode cATXMLNode = new CATXMLNode(isFirstLevel ? "Father" : "Child");
					cATXMLNode.setAttr("UID", pPRGraphNodeIF.getUID().ToString());
					cATXMLNode.setAttr("Alias", pPRGraphNodeIF.getLabel());
					cATXMLNode.setAttr("Icon", pPRGraphNodeIF.getIcon());
					if (pPRGraphNodeIF is PPRGraphNodeExtIF)
					{
						PPRGraphNodeExtIF pPRGraphNodeExtIF = (PPRGraphNodeExtIF)pPRGraphNodeIF;
						int propertiesSize = pPRGraphNodeExtIF.getPropertiesSize();
						for (int i = 0; i < propertiesSize; i++)
						{
							CATXMLNode cATXMLNode2 = new CATXMLNode("Property");
							cATXMLNode2.setAttr("Name", pPRGraphNodeExtIF.getPropertyName(i));
							cATXMLNode2.setAttr("Value", pPRGraphNodeExtIF.getPropertyValue(i));
							cATXMLNode.addChild(cATXMLNode2);
						}
					}
					if (pPRGraphNodeIF is PPRGraphNodeContainerIF)
					{
						PPRGraphNodeContainerIF pPRGraphNodeContainerIF = (PPRGraphNodeContainerIF)pPRGraphNodeIF;
						Vector children = pPRGraphNodeContainerIF.getChildren();
						if (children != null && children.size() > 0)
						{
							attachBranchRecursively(cATXMLNode, children, false);
						}
					}
					father_rc.addChild(cATXMLNode);
				}
			}
		}

		public override void process(CATNotificationList iNotifications, CATDialog iDialog, CATXMLNode iMessage, CATXMLRenderer iRenderer)
		{
			_renderer = iRenderer;
			CATGraphViewer cATGraphViewer = (CATGraphViewer)iDialog;
			string attributeValue = iMessage.getAttributeValue("Type");
			CATXMLNode cATXMLNode = new CATXMLNode("Event");
			cATXMLNode.setAttr("Source", cATGraphViewer.getPath());
			if (attributeValue != null)
			{
				Console.Out.WriteLine(">>>>>>>>>>>>>>>> " + attributeValue + " <<<<<<<<<<<<<<<<<<<<<<");
				if (attributeValue.Equals("GetRoot"))
				{
					CATXMLNode xMLRoots = getXMLRoots(iDialog.getSession(), cATGraphViewer);
					if (xMLRoots != null)
					{
						iRenderer.logMessage(xMLRoots);
					}
					return;
				}
				if (attributeValue.Equals("OpenNode"))
				{
					cATXMLNode.setAttr("Type", "SetChildren");
					Vector vector = null;
					java.util.Enumeration children = iMessage.getChildren();
					while (children.hasMoreElements())
					{
						CATXMLNode cATXMLNode2 = (CATXMLNode)children.nextElement();
						vector = null;
						string attr = cATXMLNode2.getAttr("UID", "");
						string attributeValue2 = cATXMLNode2.getAttributeValue("RelType");
						PortalUID portalUID = PortalUIDServices.convertToUID(attr);
						Console.Out.WriteLine("p_uid => " + portalUID);
						if (portalUID != null)
						{
							CATGraphModelLinkKey graphModel = cATGraphViewer.getGraphModel();
							PPRGraphNodeIF[] array;
							if (graphModel is MultiRelTypeModelIF)
							{
								if (attributeValue2 == null)
								{
									array = graphModel.getChildren(portalUID, null);
									vector = ((MultiRelTypeModelIF)graphModel).getPrimaryRelTypes(iDialog.getSession(), portalUID);
								}
								else
								{
									array = ((MultiRelTypeModelIF)graphModel).getChildren(iDialog.getSession(), attributeValue2, portalUID, null);
								}
							}
							else
							{
								array = graphModel.getChildren(portalUID, null);
							}
							CATXMLNode cATXMLNode3 = new CATXMLNode("Father");
							cATXMLNode3.setAttr("UID", attr);
							if (vector != null)
							{
								CATXMLNode cATXMLNode4 = new CATXMLNode("ExpandedRelTypes");
								for (int i = 0; i < vector.size(); i++)
								{
									string[] array2 = (string[])vector.elementAt(i);
									CATXMLNode cATXMLNode5 = new CATXMLNode("RelType");
									cATXMLNode5.setContent(array2[0]);
									cATXMLNode4.addChild(cATXMLNode5);
								}
								cATXMLNode3.addChild(cATXMLNode4);
							}
							if (array != null)
							{
								int num = array.Length;
								for (int j = 0; j < num; j++)
								{
									CATXMLNode cATXMLNode6 = new CATXMLNode("Child");
									PortalUID uID = array[j].getUID();
									cATXMLNode6.setAttr("UID", uID.ToString());
									cATXMLNode6.setAttr("Alias", array[j].getLabel());
									cATXMLNode6.setAttr("Icon", array[j].getIcon());
									if (array[j] is PPRGraphNodeExtIF)
									{
										PPRGraphNodeExtIF pPRGraphNodeExtIF = (PPRGraphNodeExtIF)array[j];
										int propertiesSize = pPRGraphNodeExtIF.getPropertiesSize();
										for (int k = 0; k < propertiesSize; k++)
										{
											CATXMLNode cATXMLNode7 = new CATXMLNode("Property");
											cATXMLNode7.setAttr("Name", pPRGraphNodeExtIF.getPropertyName(k));
											cATXMLNode7.setAttr("Value", pPRGraphNodeExtIF.getPropertyValue(k));
											cATXMLNode6.addChild(cATXMLNode7);
										}
									}
									cATXMLNode3.addChild(cATXMLNode6);
								}
							}
							cATXMLNode.addChild(cATXMLNode3);
						}
					}
				}
				else if (attributeValue.Equals("GetContextualMenu"))
				{
					object graphModel2 = cATGraphViewer.getGraphModel();
					if (graphModel2 is CATGraphContextualMenu)
					{
						cATXMLNode.setAttr("Type", "SetPopup");
						PortalUID[] selectedElements = cATGraphViewer.getSelectedElements();
						CATSession session = iDialog.getSession();
						string text = getNLS(session, "CtxMenuItem_RemoveFromGraph", "Remove from Graph");
						string text2 = getNLS(session, "CtxMenuItem_ReloadNode", "Reload Node");
						cATXMLNode.setAttr("RemoveFromGraphAlias", text);
						cATXMLNode.setAttr("ReloadNodeAlias", text2);
						bool reloadNodeEnabled;
						if (selectedElements.Length == 1 && !PPRQueryServices.isObjectValid(session, selectedElements[0]))
						{
							reloadNodeEnabled = false;
						}
						else
						{
							reloadNodeEnabled = true;
						}
						cATXMLNode.setAttr("ReloadNodeEnabled", reloadNodeEnabled ? "true" : "false");
						CATMenuModel contextualMenu = ((CATGraphContextualMenu)graphModel2).getContextualMenu(selectedElements);
						if (contextualMenu != null)
						{
							cATXMLNode.addChild(PSNViewerCtxtMenuHelper.renderMenu(contextualMenu, null, null));
						}
					}
					else
					{
						cATXMLNode.setAttr("Type", "NoPopup");
					}
				}
				else if (attributeValue.Equals("GetSecondaryRelTypes"))
				{
					object graphModel3 = cATGraphViewer.getGraphModel();
					if (graphModel3 is MultiRelTypeModelIF)
					{
						getSecondaryRelTypes(iDialog.getSession(), (MultiRelTypeModelIF)graphModel3, iMessage, cATXMLNode);
					}
					else
					{
						cATXMLNode.setAttr("Type", "NoPopup");
					}
				}
				else if (attributeValue.Equals("SelectElements"))
				{
					int num3 = iMessage.countChildren();
					string[] array3 = new string[num3];
					int num4 = 0;
					java.util.Enumeration children2 = iMessage.getChildren();
					while (children2.hasMoreElements())
					{
						CATXMLNode cATXMLNode8 = (CATXMLNode)children2.nextElement();
						array3[num4] = cATXMLNode8.getAttr("UID", "");
						Console.Out.WriteLine(">>>>>>>>>>>>>>>> selections[" + num4 + "]=" + array3[num4]);
						num4++;
					}
					cATGraphViewer._internalSetSelectedKeys(iNotifications, array3);
				}
				else if (attributeValue.Equals("UnselectAll"))
				{
					Console.Out.WriteLine("unselect all elements");
					cATGraphViewer._internalSetUnSelectedAll(iNotifications);
				}
				else if (attributeValue.Equals("UnselectElements"))
				{
					int num5 = iMessage.countChildren();
					string[] array4 = new string[num5];
					int num6 = 0;
					java.util.Enumeration children3 = iMessage.getChildren();
					while (children3.hasMoreElements())
					{
						CATXMLNode cATXMLNode9 = (CATXMLNode)children3.nextElement();
						array4[num6] = cATXMLNode9.getAttr("UID", "");
						num6++;
					}
					cATGraphViewer._internalSetUnSelectedKeys(iNotifications, array4);
				}
				else if (attributeValue.Equals("Command"))
				{
					cATGraphViewer._internalFireCommand(iMessage.getAttr("ID", ""));
				}
				else if (attributeValue.Equals("needRefresh"))
				{
					string attr2 = iMessage.getAttr("ActiveGraph", "YES");
					if (attr2.Equals("NO"))
					{
						CATXMLNode cATXMLNode10 = new CATXMLNode("CreateComponent");
						cATXMLNode10.setAttr("Source", cATGraphViewer.getPath());
						CATXMLNode cATXMLNode11 = new CATXMLNode(cATGraphViewer.GetType().FullName);
						cATXMLNode11.setAttr("Name", iDialog.getName());
						cATXMLNode11 = setAllProperties(cATXMLNode11, cATGraphViewer);
						CATXMLNode xMLRoots2 = getXMLRoots(iDialog.getSession(), cATGraphViewer);
						if (xMLRoots2 != null)
						{
							cATXMLNode11.addNode(xMLRoots2);
						}
						cATXMLNode10.addNode(cATXMLNode11);
						iRenderer.logMessage(cATXMLNode10);
						return;
					}
				}
				else if (attributeValue.Equals("RetrieveNodeProperties"))
				{
					PortalUID portalUID2 = null;
					java.util.Enumeration children4 = iMessage.getChildren();
					while (children4.hasMoreElements())
					{
						CATXmlDefaultNode cATXMLNode12 = (CATXmlDefaultNode)children4.nextElement();
						if (cATXMLNode12.getTag().Equals("UID"))
						{
							string content = cATXMLNode12.getContent();
							portalUID2 = PortalUID.getPortalUID(content);
						}
					}
					if (portalUID2 != null)
					{
						CATSession currentSession = CATSession.getCurrentSession();
						PPRGraphNodeIF pPRGraphNodeIF = cATGraphViewer.retrieveNode(currentSession, portalUID2);
						PPRGraphNodeXmlRep pPRGraphNodeXmlRep = new PPRGraphNodeXmlRep(pPRGraphNodeIF);
						cATXMLNode.setAttributeValue("Type", "UpdateNodeProperties");
						cATXMLNode.addChild(pPRGraphNodeXmlRep);
					}
				}
				else if (attributeValue.Equals("InitFromCache"))
				{
					if (cATGraphViewer.getUIRenderer() != null)
					{
						CATXMLNode cATXMLNode13 = new CATXMLNode("UIRenderer");
						cATXMLNode13.setAttr("value", cATGraphViewer.getUIRenderer());
						iRenderer.logMessage(cATXMLNode13);
					}
					iRenderer.logMessage(getGraphProperties(cATGraphViewer));
					CATXMLNode commands = getCommands(cATGraphViewer);
					if (commands != null)
					{
						iRenderer.logMessage(commands);
					}
					return;
				}
				else
				{
					Console.Error.WriteLine("!!! Unexpected event_type !!!");
				}
			}
			iRenderer.logMessage(cATXMLNode);
		}

		private CATXMLNode setAllProperties(CATXMLNode iNode, CATGraphViewer psn)
		{
			if (psn.getUIRenderer() != null)
			{
				CATXMLNode cATXMLNode = new CATXMLNode("UIRenderer");
				cATXMLNode.setAttr("value", psn.getUIRenderer());
				iNode.addNode(cATXMLNode);
			}
			iNode.addNode(getGraphProperties(psn));
			CATXMLNode commands = getCommands(psn);
			if (commands != null)
			{
				iNode.addNode(commands);
			}
			return iNode;
		}

		private CATXMLNode getCommands(CATGraphViewer psn)
		{
			java.util.Hashtable commands = psn.getCommands();
			if (commands != null && commands.size() > 0)
			{
				CATXMLNode cATXMLNode = new CATXMLNode("Commands");
				java.util.Enumeration enumeration = commands.keys();
				while (enumeration.hasMoreElements())
				{
					string current = (string)enumeration.nextElement();
					CATXMLNode cATXMLNode2 = new CATXMLNode(current);
					cATXMLNode2.setAttr("value", (string)commands.get(current));
					cATXMLNode.addChild(cATXMLNode2);
				}
				return cATXMLNode;
			}
			return null;
		}

		private CATXMLNode getGraphProperties(CATGraphViewer psn)
		{
			CATXMLNode cATXMLNode = new CATXMLNode("Properties");
			CATXMLNode cATXMLNode2 = new CATXMLNode("LayoutMode");
			cATXMLNode2.setAttr("value", "" + psn.getLayoutMode());
			cATXMLNode.addChild(cATXMLNode2);
			cATXMLNode2 = new CATXMLNode("GlobalLinkStyle");
			cATXMLNode2.setAttr("value", "" + psn.getGlobalLinkStyle());
			cATXMLNode.addChild(cATXMLNode2);
			cATXMLNode2 = new CATXMLNode("FlowDirection");
			cATXMLNode2.setAttr("value", "" + psn.getFlowDirection());
			cATXMLNode.addChild(cATXMLNode2);
			cATXMLNode2 = new CATXMLNode("SiblingOffset");
			cATXMLNode2.setAttr("value", "" + psn.getSiblingOffset());
			cATXMLNode.addChild(cATXMLNode2);
			cATXMLNode2 = new CATXMLNode("GlobalAlignment");
			cATXMLNode2.setAttr("value", "" + psn.getGlobalAlignment());
			cATXMLNode.addChild(cATXMLNode2);
			cATXMLNode2 = new CATXMLNode("ParentChildOffset");
			cATXMLNode2.setAttr("value", "" + psn.getParentChildOffset());
			cATXMLNode.addChild(cATXMLNode2);
			cATXMLNode2 = new CATXMLNode("BranchOffset");
			cATXMLNode2.setAttr("value", "" + psn.getBranchOffset());
			cATXMLNode.addChild(cATXMLNode2);
			cATXMLNode2 = new CATXMLNode("GraphNodeWidth");
			cATXMLNode2.setAttr("value", "" + psn.getGraphNodeWidth());
			cATXMLNode.addChild(cATXMLNode2);
			cATXMLNode2 = new CATXMLNode("GraphNodeHeight");
			cATXMLNode2.setAttr("value", "" + psn.getGraphNodeHeight());
			cATXMLNode.addChild(cATXMLNode2);
			return cATXMLNode;
		}

		private CATXMLNode getXMLRoots(CATSession session, CATGraphViewer psn)
		{
			CATGraphModelLinkKey graphModel = psn.getGraphModel();
			PPRGraphNodeIF[] array = null;
			if (graphModel.isMultiRootSupported())
			{
				array = graphModel.getRoots();
			}
			else
			{
				PPRGraphNodeIF root = graphModel.getRoot();
				if (root != null)
				{
					array = new PPRGraphNodeIF[1];
					array[0] = graphModel.getRoot();
				}
			}
			CATXMLNode cATXMLNode = null;
			if (array != null && array.Length > 0)
			{
				cATXMLNode = new CATXMLNode("Event");
				cATXMLNode.setAttr("Source", psn.getPath());
				cATXMLNode.setAttr("Type", "SetRoot");
				for (int i = 0; i < array.Length; i++)
				{
					CATXMLNode cATXMLNode2 = new CATXMLNode("Root");
					PortalUID uID = array[i].getUID();
					cATXMLNode2.setAttr("UID", uID.ToString());
					cATXMLNode2.setAttr("Alias", array[i].getLabel());
					cATXMLNode2.setAttr("Icon", array[i].getIcon());
					if (array[i] is PPRGraphNodeExtIF)
					{
						PPRGraphNodeExtIF pPRGraphNodeExtIF = (PPRGraphNodeExtIF)array[i];
						int propertiesSize = pPRGraphNodeExtIF.getPropertiesSize();
						for (int j = 0; j < propertiesSize; j++)
						{
							CATXMLNode cATXMLNode3 = new CATXMLNode("Property");
							cATXMLNode3.setAttr("Name", pPRGraphNodeExtIF.getPropertyName(j));
							cATXMLNode3.setAttr("Value", pPRGraphNodeExtIF.getPropertyValue(j));
							cATXMLNode2.addChild(cATXMLNode3);
						}
					}
					cATXMLNode.addChild(cATXMLNode2);
				}
			}
			return cATXMLNode;
		}

		private void getSecondaryRelTypes(CATSession session, MultiRelTypeModelIF model, CATXMLNode iMessage, CATXMLNode responseNode)
		{
			responseNode.setAttr("Type", "SetPopup");
			string attributeValue = iMessage.getAttributeValue("UID");
			PortalUID pUID = PortalUIDServices.convertToUID(attributeValue);
			Vector availableRelTypes = model.getAvailableRelTypes(session, pUID);
			for (int i = 0; i < availableRelTypes.size(); i++)
			{
				CATXMLNode cATXMLNode = new CATXMLNode("RelType");
				string[] array = (string[])availableRelTypes.elementAt(i);
				cATXMLNode.setContent(array[0]);
				cATXMLNode.setAttributeValue("Alias", array[1]);
				if (array.Length > 2)
				{
					cATXMLNode.setAttributeValue("Primary", string.Equals(array[2], "primary", StringComparison.OrdinalIgnoreCase) ? "true" : "false");
				}
				responseNode.addChild(cATXMLNode);
			}
		}
	}
}
