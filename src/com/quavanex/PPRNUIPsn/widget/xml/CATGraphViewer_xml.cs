/*
 * Renders a graph viewer dialog as XML messages for a client, and turns the client's XML requests
 * back into calls on the viewer. get builds the first component node, keeps the renderer and
 * viewer in fields, and registers callbacks on the viewer's notifications and on the session
 * hookup. Each callback builds an "Event" node whose Source is the viewer path and passes it to
 * the renderer's logMessage. process switches on the incoming message's Type attribute and either
 * replies through logMessage or passes selection and command changes into the viewer. Roots,
 * children and branch nodes are all written with UID, Alias and Icon attributes, plus Property
 * children when the node implements PPRGraphNodeExtIF.
 */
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
	/// <summary>
	/// Widget renderer for CATGraphViewer that connects the viewer's model and notifications to XML
	/// messages exchanged through a CATXMLRenderer.
	/// </summary>
	public class CATGraphViewer_xml : CATXMLWidgetRenderer
	{
		/// <summary>
		/// Set in get and set again on every process call, so fireEventToApplet writes to the
		/// renderer seen most recently.
		/// </summary>
		private CATXMLRenderer _renderer;
		/// <summary>
		/// Assigned only in get; fireEventToApplet calls refreshView on this viewer after logging
		/// an event.
		/// </summary>
		private CATGraphViewer _psn;

		/// <summary>
		/// Registers callbacks before building the node, then appends the properties and the
		/// SetRoot event as children of the base node.
		/// </summary>
		public override CATXMLNode get(CATDialog iDialog, CATXMLRenderer iRenderer)
		{
			_renderer = iRenderer;
			_psn = (CATGraphViewer)iDialog;
			// Each viewer callback gets the renderer as its data argument, and every handler casts
			// iData back to CATXMLRenderer, so this argument must stay the renderer.
			_psn.addCallback(_psn.getRefreshTreePrivateNotification(), this, "refreshGraphViewer", iRenderer);
			_psn.addCallback(_psn.getAddRootPrivateNotification(), this, "addRootInGraphViewer", iRenderer);
			_psn.addCallback(_psn.getFilterPrivateNotification(), this, "refreshFilterViewer", iRenderer);
			_psn.addCallback(_psn.getSelectPrivateNotification(), this, "refreshSelectionInViewer", iRenderer);
			_psn.addCallback(_psn.getBranchNotification(), this, "refreshBranchInViewer", iRenderer);
			// The hookup comes from the current session, not from iDialog's session.
			registerEventListener(CATSession.getCurrentSession());
			CATXMLNode cATXMLNode = base.get(iDialog, iRenderer);
			cATXMLNode = setAllProperties(cATXMLNode, _psn);
			// getXMLRoots returns null when the model has no root, and then no SetRoot event is
			// embedded.
			CATXMLNode xMLRoots = getXMLRoots(iDialog.getSession(), _psn);
			if (xMLRoots != null)
			{
				cATXMLNode.addNode(xMLRoots);
			}
			return cATXMLNode;
		}

		/// <summary>
		/// Hookup callback for CATGraphEventNotification: it prints the event XML to the console,
		/// sends it through the stored _renderer and refreshes the stored viewer, because its own
		/// data argument is null.
		/// </summary>
		public virtual void fireEventToApplet(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			// A notification of any other type would make this cast throw InvalidCastException.
			CATGraphEventNotification graphEvent = (CATGraphEventNotification)iNotification;
			CATXMLNode eventXML = graphEvent.getXML();
			Console.Out.WriteLine("\nfireEventToApplet:\n" + eventXML.toString(true, "| ") + "\n");
			_renderer.logMessage(eventXML);
			_psn.refreshView();
		}

		/// <summary>
		/// Registers with null data, which is why fireEventToApplet depends on the _renderer and
		/// _psn fields.
		/// </summary>
		private void registerEventListener(CATSession session)
		{
			CATHookup hookup = CATHookup.getHookup(session);
			hookup.addCallback(new CATGraphEventNotification(), this, "fireEventToApplet", null);
		}

		/// <summary>
		/// Passes the same four arguments as registerEventListener, so the removal matches that
		/// registration.
		/// </summary>
		private void unregisterEventListener(CATSession session)
		{
			CATHookup hookup = CATHookup.getHookup(session);
			hookup.removeCallback(new CATGraphEventNotification(), this, "fireEventToApplet", null);
		}

		/// <summary>
		/// Sends a setFilter event whose content is the graph filter serialized by PPRCriteria's
		/// XML application.
		/// </summary>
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

		/// <summary>
		/// Sends a setSelectedElements event with one Elt child per selected UID; when the
		/// selection is null or empty, the event is still sent with no Elt children.
		/// </summary>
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
				CATXMLNode eltNode = null;
				int num = 0;
				while (num < selectedElements.Length)
				{
					eltNode = new CATXMLNode("Elt");
					eltNode.setAttr("UID", selectedElements[num].ToString());
					cATXMLNode.addChild(eltNode);
					num++;
				}
			}
			cATXMLRenderer.logMessage(cATXMLNode);
		}

		/// <summary>
		/// Sends only the roots the model reports as newly added, under Type "AddNewRoot". For
		/// example, two added roots give two Root children in one event.
		/// </summary>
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
				// Without multi-root support the array stays null, so only this console message is
				// produced and no event is sent.
				Console.Error.WriteLine("You have to activate the MultiRoot mode see the isMultiRootSupportedmethod");
			}
			if (array != null && array.Length > 0)
			{
				for (int i = 0; i < array.Length; i++)
				{
					CATXMLNode rootNode = new CATXMLNode("Root");
					PortalUID uID = array[i].getUID();
					rootNode.setAttr("UID", uID.ToString());
					rootNode.setAttr("Alias", array[i].getLabel());
					rootNode.setAttr("Icon", array[i].getIcon());
					if (array[i] is PPRGraphNodeExtIF)
					{
						PPRGraphNodeExtIF pPRGraphNodeExtIF = (PPRGraphNodeExtIF)array[i];
						int propertiesSize = pPRGraphNodeExtIF.getPropertiesSize();
						for (int j = 0; j < propertiesSize; j++)
						{
							CATXMLNode propertyNode = new CATXMLNode("Property");
							propertyNode.setAttr("Name", pPRGraphNodeExtIF.getPropertyName(j));
							propertyNode.setAttr("Value", pPRGraphNodeExtIF.getPropertyValue(j));
							rootNode.addChild(propertyNode);
						}
					}
					cATXMLNode.addChild(rootNode);
				}
				// The message is sent only when at least one added root exists.
				cATXMLRenderer.logMessage(cATXMLNode);
			}
		}

		/// <summary>
		/// Builds the same Root list as getXMLRoots but under Type "NewRoot" and sends it at once.
		/// A single-root model gives a one-element array, and a null root sends nothing.
		/// </summary>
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
					CATXMLNode rootNode = new CATXMLNode("Root");
					rootNode.setAttr("UID", array[i].getUID().ToString());
					rootNode.setAttr("Alias", array[i].getLabel());
					rootNode.setAttr("Icon", array[i].getIcon());
					if (array[i] is PPRGraphNodeExtIF)
					{
						PPRGraphNodeExtIF pPRGraphNodeExtIF = (PPRGraphNodeExtIF)array[i];
						int propertiesSize = pPRGraphNodeExtIF.getPropertiesSize();
						for (int j = 0; j < propertiesSize; j++)
						{
							CATXMLNode propertyNode = new CATXMLNode("Property");
							propertyNode.setAttr("Name", pPRGraphNodeExtIF.getPropertyName(j));
							propertyNode.setAttr("Value", pPRGraphNodeExtIF.getPropertyValue(j));
							rootNode.addChild(propertyNode);
						}
					}
					cATXMLNode.addChild(rootNode);
				}
				cATXMLRenderer.logMessage(cATXMLNode);
			}
		}

		/// <summary>
		/// Expects a CATGraphRefreshBranchNotification; any other notification type would fail the
		/// cast below.
		/// </summary>
		public virtual void refreshBranchInViewer(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			CATXMLRenderer cATXMLRenderer = (CATXMLRenderer)iData;
			CATGraphViewer cATGraphViewer = (CATGraphViewer)iDialog;
			CATGraphRefreshBranchNotification cATGraphRefreshBranchNotification = (CATGraphRefreshBranchNotification)iNotification;
			Vector branch = cATGraphRefreshBranchNotification.getBranch();
			// A null or empty branch ends the handler without sending anything.
			if (branch == null || branch.size() < 1)
			{
				return;
			}
			CATXMLNode cATXMLNode = new CATXMLNode("Event");
			cATXMLNode.setAttr("Source", cATGraphViewer.getPath());
			cATXMLNode.setAttr("Type", "SetChildrenBranch");
			// Top-level branch entries become Father nodes, and everything beneath them becomes
			// Child nodes.
			attachBranchRecursively(cATXMLNode, branch, true);
			cATXMLRenderer.logMessage(cATXMLNode);
		}

		/// <summary>
		/// Walks the branch depth first. Example: a branch [A] where A contains [B, C] and B
		/// contains [D] gives Father A holding Child B (holding Child D) and Child C. Entries that
		/// are not PPRGraphNodeIF are skipped without notice.
		/// </summary>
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
							CATXMLNode propertyNode = new CATXMLNode("Property");
							propertyNode.setAttr("Name", pPRGraphNodeExtIF.getPropertyName(i));
							propertyNode.setAttr("Value", pPRGraphNodeExtIF.getPropertyValue(i));
							cATXMLNode.addChild(propertyNode);
						}
					}
					if (pPRGraphNodeIF is PPRGraphNodeContainerIF)
					{
						PPRGraphNodeContainerIF pPRGraphNodeContainerIF = (PPRGraphNodeContainerIF)pPRGraphNodeIF;
						Vector children = pPRGraphNodeContainerIF.getChildren();
						if (children != null && children.size() > 0)
						{
							// Recurses only for containers with a non-empty child vector; the
							// children are added to this node before the node itself is attached
							// to father_rc.
							attachBranchRecursively(cATXMLNode, children, false);
						}
					}
					father_rc.addChild(cATXMLNode);
				}
			}
		}

		/// <summary>
		/// Dispatches on the request's Type. The default Event node is built first and sent at the
		/// end. GetRoot, InitFromCache and needRefresh with ActiveGraph "NO" return early without
		/// sending it. A missing or unknown Type sends it with only Source set.
		/// </summary>
		public override void process(CATNotificationList iNotifications, CATDialog iDialog, CATXMLNode iMessage, CATXMLRenderer iRenderer)
		{
			// Refreshes the stored renderer so hookup events go to the renderer of the latest
			// request.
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
				// Each child of the request names one node to open through its UID attribute (""
				// if absent) and an optional RelType attribute; every valid node adds one Father
				// to a single SetChildren event.
				if (attributeValue.Equals("OpenNode"))
				{
					cATXMLNode.setAttr("Type", "SetChildren");
					Vector primaryRelTypes = null;
					java.util.Enumeration children = iMessage.getChildren();
					while (children.hasMoreElements())
					{
						CATXMLNode nodeToOpen = (CATXMLNode)children.nextElement();
						// Reset on each pass so that one node's primary relation types do not
						// carry over to the next node.
						primaryRelTypes = null;
						string uid = nodeToOpen.getAttr("UID", "");
						string relType = nodeToOpen.getAttributeValue("RelType");
						PortalUID portalUID = PortalUIDServices.convertToUID(uid);
						Console.Out.WriteLine("p_uid => " + portalUID);
						// A UID that does not convert to a PortalUID is skipped, and no Father is
						// written for it.
						if (portalUID != null)
						{
							CATGraphModelLinkKey graphModel = cATGraphViewer.getGraphModel();
							PPRGraphNodeIF[] array;
							if (graphModel is MultiRelTypeModelIF)
							{
								// Without a RelType, a multi-relation model returns its default
								// children and also reports which primary relation types were
								// expanded. With a RelType, it returns only children of that
								// relation type.
								if (relType == null)
								{
									array = graphModel.getChildren(portalUID, null);
									primaryRelTypes = ((MultiRelTypeModelIF)graphModel).getPrimaryRelTypes(iDialog.getSession(), portalUID);
								}
								else
								{
									array = ((MultiRelTypeModelIF)graphModel).getChildren(iDialog.getSession(), relType, portalUID, null);
								}
							}
							else
							{
								array = graphModel.getChildren(portalUID, null);
							}
							CATXMLNode fatherNode = new CATXMLNode("Father");
							// Echoes the raw UID string from the request, not the converted
							// PortalUID.
							fatherNode.setAttr("UID", uid);
							if (primaryRelTypes != null)
							{
								CATXMLNode expandedRelTypesNode = new CATXMLNode("ExpandedRelTypes");
								for (int i = 0; i < primaryRelTypes.size(); i++)
								{
									// Each primary relation type entry is a string array, and only
									// its first element, the type name, is written.
									string[] relTypeDesc = (string[])primaryRelTypes.elementAt(i);
									CATXMLNode relTypeNode = new CATXMLNode("RelType");
									relTypeNode.setContent(relTypeDesc[0]);
									expandedRelTypesNode.addChild(relTypeNode);
								}
								fatherNode.addChild(expandedRelTypesNode);
							}
							// A null child array still produces a Father node, with no Child
							// entries.
							if (array != null)
							{
								int num = array.Length;
								for (int j = 0; j < num; j++)
								{
									CATXMLNode childNode = new CATXMLNode("Child");
									PortalUID uID = array[j].getUID();
									childNode.setAttr("UID", uID.ToString());
									childNode.setAttr("Alias", array[j].getLabel());
									childNode.setAttr("Icon", array[j].getIcon());
									if (array[j] is PPRGraphNodeExtIF)
									{
										PPRGraphNodeExtIF pPRGraphNodeExtIF = (PPRGraphNodeExtIF)array[j];
										int propertiesSize = pPRGraphNodeExtIF.getPropertiesSize();
										for (int k = 0; k < propertiesSize; k++)
										{
											CATXMLNode propertyNode = new CATXMLNode("Property");
											propertyNode.setAttr("Name", pPRGraphNodeExtIF.getPropertyName(k));
											propertyNode.setAttr("Value", pPRGraphNodeExtIF.getPropertyValue(k));
											childNode.addChild(propertyNode);
										}
									}
									fatherNode.addChild(childNode);
								}
							}
							cATXMLNode.addChild(fatherNode);
						}
					}
				}
				else if (attributeValue.Equals("GetContextualMenu"))
				{
					// A popup is offered only when the model implements CATGraphContextualMenu;
					// otherwise the reply is NoPopup.
					object graphModel = cATGraphViewer.getGraphModel();
					if (graphModel is CATGraphContextualMenu)
					{
						cATXMLNode.setAttr("Type", "SetPopup");
						PortalUID[] selectedElements = cATGraphViewer.getSelectedElements();
						CATSession session = iDialog.getSession();
						// The third argument of each getNLS call is the English label text for
						// that key.
						string removeFromGraphAlias = getNLS(session, "CtxMenuItem_RemoveFromGraph", "Remove from Graph");
						string reloadNodeAlias = getNLS(session, "CtxMenuItem_ReloadNode", "Reload Node");
						cATXMLNode.setAttr("RemoveFromGraphAlias", removeFromGraphAlias);
						cATXMLNode.setAttr("ReloadNodeAlias", reloadNodeAlias);
						bool reloadNodeEnabled;
						// Reload is disabled only when exactly one element is selected and
						// PPRQueryServices reports it invalid. Two selected elements give "true"
						// even if one is invalid.
						if (selectedElements.Length == 1 && !PPRQueryServices.isObjectValid(session, selectedElements[0]))
						{
							reloadNodeEnabled = false;
						}
						else
						{
							reloadNodeEnabled = true;
						}
						cATXMLNode.setAttr("ReloadNodeEnabled", reloadNodeEnabled ? "true" : "false");
						CATMenuModel contextualMenu = ((CATGraphContextualMenu)graphModel).getContextualMenu(selectedElements);
						if (contextualMenu != null)
						{
							// The menu model is rendered by PSNViewerCtxtMenuHelper and attached
							// as a child of the SetPopup event.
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
					object graphModel = cATGraphViewer.getGraphModel();
					if (graphModel is MultiRelTypeModelIF)
					{
						// getSecondaryRelTypes sets Type to SetPopup and fills the response in
						// place; the default Event is then sent below.
						getSecondaryRelTypes(iDialog.getSession(), (MultiRelTypeModelIF)graphModel, iMessage, cATXMLNode);
					}
					else
					{
						cATXMLNode.setAttr("Type", "NoPopup");
					}
				}
				else if (attributeValue.Equals("SelectElements"))
				{
					// The array is sized from countChildren and filled in enumeration order; a
					// child without a UID contributes "".
					int nbElts = iMessage.countChildren();
					string[] selection = new string[nbElts];
					int index = 0;
					java.util.Enumeration children = iMessage.getChildren();
					while (children.hasMoreElements())
					{
						CATXMLNode eltNode = (CATXMLNode)children.nextElement();
						selection[index] = eltNode.getAttr("UID", "");
						Console.Out.WriteLine(">>>>>>>>>>>>>>>> selections[" + index + "]=" + selection[index]);
						index++;
					}
					// The caller's notification list is handed to the viewer's internal selection
					// setter.
					cATGraphViewer._internalSetSelectedKeys(iNotifications, selection);
				}
				else if (attributeValue.Equals("UnselectAll"))
				{
					Console.Out.WriteLine("unselect all elements");
					cATGraphViewer._internalSetUnSelectedAll(iNotifications);
				}
				else if (attributeValue.Equals("UnselectElements"))
				{
					int nbElts = iMessage.countChildren();
					string[] keys = new string[nbElts];
					int index = 0;
					java.util.Enumeration children = iMessage.getChildren();
					while (children.hasMoreElements())
					{
						CATXMLNode eltNode = (CATXMLNode)children.nextElement();
						keys[index] = eltNode.getAttr("UID", "");
						index++;
					}
					// Works like SelectElements, with the collected UIDs removed from the
					// selection instead of added.
					cATGraphViewer._internalSetUnSelectedKeys(iNotifications, keys);
				}
				else if (attributeValue.Equals("Command"))
				{
					// Fires the command named by the ID attribute, or "" when it is absent; the
					// bare Event is still sent afterwards.
					cATGraphViewer._internalFireCommand(iMessage.getAttr("ID", ""));
				}
				else if (attributeValue.Equals("needRefresh"))
				{
					// ActiveGraph defaults to "YES". Only "NO" rebuilds the full component as a
					// CreateComponent message; any other value falls through and sends the bare
					// Event.
					string activeGraph = iMessage.getAttr("ActiveGraph", "YES");
					if (activeGraph.Equals("NO"))
					{
						CATXMLNode createComponentNode = new CATXMLNode("CreateComponent");
						createComponentNode.setAttr("Source", cATGraphViewer.getPath());
						// The component tag is the runtime type's full name, followed by the same
						// properties and roots that get sends.
						CATXMLNode componentNode = new CATXMLNode(cATGraphViewer.GetType().FullName);
						componentNode.setAttr("Name", iDialog.getName());
						componentNode = setAllProperties(componentNode, cATGraphViewer);
						CATXMLNode xMLRoots = getXMLRoots(iDialog.getSession(), cATGraphViewer);
						if (xMLRoots != null)
						{
							componentNode.addNode(xMLRoots);
						}
						createComponentNode.addNode(componentNode);
						iRenderer.logMessage(createComponentNode);
						return;
					}
				}
				else if (attributeValue.Equals("RetrieveNodeProperties"))
				{
					// Scans the children for a UID element; if several exist, the last one parsed
					// wins. Every child must be a CATXmlDefaultNode, or the cast throws.
					PortalUID portalUID = null;
					java.util.Enumeration children = iMessage.getChildren();
					while (children.hasMoreElements())
					{
						CATXmlDefaultNode childNode = (CATXmlDefaultNode)children.nextElement();
						if (childNode.getTag().Equals("UID"))
						{
							string content = childNode.getContent();
							portalUID = PortalUID.getPortalUID(content);
						}
					}
					if (portalUID != null)
					{
						// Node lookup uses the current session, not the dialog's session.
						CATSession currentSession = CATSession.getCurrentSession();
						PPRGraphNodeIF pPRGraphNodeIF = cATGraphViewer.retrieveNode(currentSession, portalUID);
						PPRGraphNodeXmlRep pPRGraphNodeXmlRep = new PPRGraphNodeXmlRep(pPRGraphNodeIF);
						// With no UID child found, the bare Event is sent with no Type attribute.
						cATXMLNode.setAttributeValue("Type", "UpdateNodeProperties");
						cATXMLNode.addChild(pPRGraphNodeXmlRep);
					}
				}
				else if (attributeValue.Equals("InitFromCache"))
				{
					// Sends UIRenderer, Properties and Commands as separate messages instead of
					// one component node, then returns without the default Event.
					if (cATGraphViewer.getUIRenderer() != null)
					{
						CATXMLNode uiRendererNode = new CATXMLNode("UIRenderer");
						uiRendererNode.setAttr("value", cATGraphViewer.getUIRenderer());
						iRenderer.logMessage(uiRendererNode);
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
					// The bare Event with only Source is still sent after this message.
					Console.Error.WriteLine("!!! Unexpected event_type !!!");
				}
			}
			iRenderer.logMessage(cATXMLNode);
		}

		/// <summary>
		/// Appends to iNode and returns the same instance, in this order: UIRenderer if set, then
		/// Properties, then Commands if any exist.
		/// </summary>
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

		/// <summary>
		/// Each Hashtable key becomes an element name and its value goes in a "value" attribute, in
		/// Hashtable enumeration order. Returns null for a null or empty table, so callers check
		/// before adding.
		/// </summary>
		private CATXMLNode getCommands(CATGraphViewer psn)
		{
			java.util.Hashtable commands = psn.getCommands();
			if (commands != null && commands.size() > 0)
			{
				CATXMLNode cATXMLNode = new CATXMLNode("Commands");
				java.util.Enumeration enumeration = commands.keys();
				while (enumeration.hasMoreElements())
				{
					// Keys and values must be strings, or these casts throw InvalidCastException.
					string current = (string)enumeration.nextElement();
					CATXMLNode commandNode = new CATXMLNode(current);
					commandNode.setAttr("value", (string)commands.get(current));
					cATXMLNode.addChild(commandNode);
				}
				return cATXMLNode;
			}
			return null;
		}

		/// <summary>
		/// Always writes these nine layout settings in this fixed order, each as an element with a
		/// "value" attribute.
		/// </summary>
		private CATXMLNode getGraphProperties(CATGraphViewer psn)
		{
			CATXMLNode cATXMLNode = new CATXMLNode("Properties");
			CATXMLNode propertyNode = new CATXMLNode("LayoutMode");
			// Concatenating with "" turns each getter result into its string form.
			propertyNode.setAttr("value", "" + psn.getLayoutMode());
			cATXMLNode.addChild(propertyNode);
			propertyNode = new CATXMLNode("GlobalLinkStyle");
			propertyNode.setAttr("value", "" + psn.getGlobalLinkStyle());
			cATXMLNode.addChild(propertyNode);
			propertyNode = new CATXMLNode("FlowDirection");
			propertyNode.setAttr("value", "" + psn.getFlowDirection());
			cATXMLNode.addChild(propertyNode);
			propertyNode = new CATXMLNode("SiblingOffset");
			propertyNode.setAttr("value", "" + psn.getSiblingOffset());
			cATXMLNode.addChild(propertyNode);
			propertyNode = new CATXMLNode("GlobalAlignment");
			propertyNode.setAttr("value", "" + psn.getGlobalAlignment());
			cATXMLNode.addChild(propertyNode);
			propertyNode = new CATXMLNode("ParentChildOffset");
			propertyNode.setAttr("value", "" + psn.getParentChildOffset());
			cATXMLNode.addChild(propertyNode);
			propertyNode = new CATXMLNode("BranchOffset");
			propertyNode.setAttr("value", "" + psn.getBranchOffset());
			cATXMLNode.addChild(propertyNode);
			propertyNode = new CATXMLNode("GraphNodeWidth");
			propertyNode.setAttr("value", "" + psn.getGraphNodeWidth());
			cATXMLNode.addChild(propertyNode);
			propertyNode = new CATXMLNode("GraphNodeHeight");
			propertyNode.setAttr("value", "" + psn.getGraphNodeHeight());
			cATXMLNode.addChild(propertyNode);
			return cATXMLNode;
		}

		/// <summary>
		/// Shared by get, GetRoot and needRefresh. It returns a SetRoot event listing every root,
		/// or null when the model has none.
		/// </summary>
		private CATXMLNode getXMLRoots(CATSession session, CATGraphViewer psn)
		{
			CATGraphModelLinkKey graphModel = psn.getGraphModel();
			PPRGraphNodeIF[] array = null;
			// A single-root model is wrapped in a one-element array so that both modes share the
			// loop below.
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
					CATXMLNode rootNode = new CATXMLNode("Root");
					PortalUID uID = array[i].getUID();
					rootNode.setAttr("UID", uID.ToString());
					rootNode.setAttr("Alias", array[i].getLabel());
					rootNode.setAttr("Icon", array[i].getIcon());
					if (array[i] is PPRGraphNodeExtIF)
					{
						PPRGraphNodeExtIF pPRGraphNodeExtIF = (PPRGraphNodeExtIF)array[i];
						int propertiesSize = pPRGraphNodeExtIF.getPropertiesSize();
						for (int j = 0; j < propertiesSize; j++)
						{
							CATXMLNode propertyNode = new CATXMLNode("Property");
							propertyNode.setAttr("Name", pPRGraphNodeExtIF.getPropertyName(j));
							propertyNode.setAttr("Value", pPRGraphNodeExtIF.getPropertyValue(j));
							rootNode.addChild(propertyNode);
						}
					}
					cATXMLNode.addChild(rootNode);
				}
			}
			return cATXMLNode;
		}

		/// <summary>
		/// Sets SetPopup even when the list is empty. Each entry is a string array: [0] is the
		/// content, [1] the Alias, and an optional [2] becomes Primary. For example, a third
		/// element "PRIMARY" gives "true", "secondary" gives "false", and a two-element entry gives
		/// no Primary attribute.
		/// </summary>
		private void getSecondaryRelTypes(CATSession session, MultiRelTypeModelIF model, CATXMLNode iMessage, CATXMLNode responseNode)
		{
			responseNode.setAttr("Type", "SetPopup");
			string attributeValue = iMessage.getAttributeValue("UID");
			// The UID is read from an attribute on the request itself, not from a child element.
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
