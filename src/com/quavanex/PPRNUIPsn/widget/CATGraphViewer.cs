/*
 * Holds the settings, menu commands, renderer libraries and current element selection for a
 * graph-viewing dialog, and reports changes by sending notifications. Filter, branch, selection
 * and model-refresh changes go out as notification objects, mostly static instances shared by
 * every viewer, often followed by CATPrivate._refreshState. setGraphModel subscribes the viewer to
 * a CATGraphModelBase model's root-refresh and add-root notifications, and those callbacks re-send
 * the viewer's own notifications. Every selection-changing method goes through
 * _internalSetSelectedKeys, which sorts the incoming keys and then either replaces or merges them
 * into the stored string list; getSelectedElements turns those strings back into PortalUIDs.
 */
namespace com.quavanex.PPRNUIPsn.widget
{
	using com.quavanex.PPRNBbase.query;
	using com.quavanex.PPRNBbase.uid;
	using com.quavanex.PPRNBregistry.dialog.interfaces;
	using com.quavanex.PPRNUIPsn.@event;
	using com.quavanex.PPRNUIPsn.model;
	using com.quavanex.catjdialog;
	using com.quavanex.catjsystem;
	using java.util;

	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/PPRNBregistry/dialog/interfaces/CATGraphMenuProvider;")]
	public class CATGraphViewer : CATDialog, CATGraphMenuProvider
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public CATGraphModelLinkKey _graphModel;
		/// <summary>
		/// Selected keys as strings; null or empty both mean nothing is selected.
		/// </summary>
		private Vector _selectedElements;
		public const int ALIGNMENT_CENTER = 0;
		public const int ALIGNMENT_EAST = 6;
		public const int LAYOUT_MODE_LEVEL = 1;
		public const int LAYOUT_MODE_FREE = 0;
		public const int LAYOUT_FLOW_LEFT = 1;
		public const int LAYOUT_FLOW_RIGHT = 2;
		public const int LINK_STYLE_ORTHOGONAL = 2;
		public const int LINK_STYLE_STRAIGHT = 1;
		public const string GRAPH_NODE_WIDTH = "GraphNodeWidth";
		public const string GRAPH_NODE_HEIGHT = "GraphNodeHeight";
		private int layoutMode = LAYOUT_MODE_LEVEL;
		private int globalAlignment = ALIGNMENT_EAST;
		private int globalLinkStyle = LINK_STYLE_ORTHOGONAL;
		private int flowDirection = LAYOUT_FLOW_RIGHT;
		private int siblingOffset = 10;
		private int parentChildOffset = 30;
		private int branchOffset = 20;
		/// <summary>
		/// Default node size; the setters clamp to a minimum, but the getters can overwrite these
		/// from the session environment without that minimum.
		/// </summary>
		private int nodeWidth = (180);
		private int nodeHeight = (30);
		/// <summary>
		/// Created on the first accepted addCommand, so getCommands returns null until then; maps
		/// command ID to a "Class=...&amp;Toggle=...&amp;Icon=...&amp;Alias=..." string.
		/// </summary>
		private Hashtable graphCmd = null;
		private Vector libraries = null;
		private string uiRepBuilder = null;
		private PPRCriteria _filter = null;
		private CATNotification _eltSelect = null;
		/// <summary>
		/// Created once in the static constructor, so the getters below return the same object for
		/// every viewer.
		/// </summary>
		private static CATGraphRefreshTreeNotification _refreshTreeNotification;
		private static CATGraphRefreshViewNotification _refreshViewNotification;
		private static CATGraphRefreshAddRootNotification _refreshAddRootNotification;
		private static CATGraphRefreshFilterNotification _refreshRefreshFilterNotification;
		private static CATGraphRefreshSelectNotification _refreshSelectNotification;
		private static CATMenuNotification _menuCmdNotification;
		private static CATGraphRefreshBranchNotification _refreshBranchNotification;
		static CATGraphViewer()
		{
			_refreshTreeNotification = new CATGraphRefreshTreeNotification();
			_refreshViewNotification = new CATGraphRefreshViewNotification();
			_refreshAddRootNotification = new CATGraphRefreshAddRootNotification();
			_refreshRefreshFilterNotification = new CATGraphRefreshFilterNotification();
			_refreshSelectNotification = new CATGraphRefreshSelectNotification();
			_menuCmdNotification = new CATMenuNotification();
			// This shared branch notification carries a null branch; attachGraphBranch builds a
			// fresh one for each branch instead.
			_refreshBranchNotification = new CATGraphRefreshBranchNotification(null);
		}

		public CATGraphViewer()
		{
			// Unlike the static notifications, each viewer gets its own element-selected
			// notification.
			_eltSelect = new CATNotification("Graph Element Selected");
		}

		/// <summary>
		/// Returns true only when a new entry is stored; a null cmdID or an already registered ID
		/// returns false and keeps the earlier entry. Alias is what getNLS returns for key tagName
		/// + ".Title" with tagName as second argument, e.g.
		/// "Class=X&amp;Toggle=false&amp;Icon=I.png&amp;Alias=" followed by that text.
		/// </summary>
		public virtual bool addCommand(string cmdID, string classID, bool toggle, string icon, string tagName)
		{
			if (cmdID != null)
			{
				if (graphCmd == null)
				{
					graphCmd = new Hashtable();
				}
				if (!graphCmd.containsKey(cmdID))
				{
					graphCmd.put(cmdID, "Class=" + classID + "&Toggle=" + (toggle ? "true" : "false") + "&Icon=" + icon + "&" + "Alias" + "=" + getNLS(tagName + ".Title", tagName));
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A null jar name still sets the renderer class; addLibrary just ignores it.
		/// </summary>
		public virtual void setUIRenderer(string iFullclassname, string iJarlibrary)
		{
			uiRepBuilder = iFullclassname;
			addLibrary(iJarlibrary);
		}

		public virtual string getUIRenderer()
		{
			return uiRepBuilder;
		}

		/// <summary>
		/// Skips null and names already present, so libraries keep first-added order without
		/// repeats.
		/// </summary>
		public virtual void addLibrary(string iJarLibrary)
		{
			if (iJarLibrary != null)
			{
				if (libraries == null)
				{
					libraries = new Vector();
				}
				if (!libraries.contains(iJarLibrary))
				{
					libraries.addElement(iJarLibrary);
				}
			}
		}

		/// <summary>
		/// Returns null rather than an empty enumeration until a library has been added.
		/// </summary>
		public virtual Enumeration getLibraries()
		{
			if (libraries != null)
			{
				return libraries.elements();
			}
			return null;
		}

		public virtual Hashtable getCommands()
		{
			return graphCmd;
		}

		public virtual int getLayoutMode()
		{
			return layoutMode;
		}

		public virtual void setLayoutMode(int value)
		{
			layoutMode = value;
		}

		public virtual int getGlobalLinkStyle()
		{
			return globalLinkStyle;
		}

		public virtual void setGlobalLinkStyle(int value)
		{
			globalLinkStyle = value;
		}

		public virtual void setFlowDirection(int value)
		{
			flowDirection = value;
		}

		public virtual int getFlowDirection()
		{
			return flowDirection;
		}

		public virtual void setSiblingOffset(int value)
		{
			siblingOffset = value;
		}

		public virtual int getSiblingOffset()
		{
			return siblingOffset;
		}

		public virtual void setParentChildOffset(int value)
		{
			parentChildOffset = value;
		}

		public virtual int getParentChildOffset()
		{
			return parentChildOffset;
		}

		public virtual void setBranchOffset(int value)
		{
			branchOffset = value;
		}

		public virtual int getBranchOffset()
		{
			return branchOffset;
		}

		public virtual void setGraphNodeWidth(int value)
		{
			// Widths under 80 are raised to 80: 50 becomes 80, 120 stays 120.
			int lowerBoud = 80;
			nodeWidth = (value >= lowerBoud ? value : lowerBoud);
		}

		/// <summary>
		/// When the session environment defines GraphNodeWidth, that value replaces the stored
		/// width on each call, bypassing the 80 minimum, so a value from setGraphNodeWidth only
		/// shows when the property is absent. Int32.Parse throws on text that is not an integer.
		/// </summary>
		public virtual int getGraphNodeWidth()
		{
			string envProp;
			envProp = getSession().getEnv().getValue(GRAPH_NODE_WIDTH, null);
			if ((envProp) != null)
			{
				nodeWidth = (System.Int32.Parse(envProp));
				System.Console.Out.WriteLine("CATGraphViewer: GRAPH_NODE_WIDTH = " + nodeWidth);
			}
			return nodeWidth;
		}

		public virtual void setGraphNodeHeight(int value)
		{
			// Heights under 20 are raised to 20, e.g. 5 becomes 20.
			int lowerBoud = 20;
			nodeHeight = (value >= lowerBoud ? value : lowerBoud);
		}

		/// <summary>
		/// Same override as getGraphNodeWidth, using the GraphNodeHeight property and no 20
		/// minimum.
		/// </summary>
		public virtual int getGraphNodeHeight()
		{
			string envProp;
			envProp = getSession().getEnv().getValue(GRAPH_NODE_HEIGHT, null);
			if ((envProp) != null)
			{
				nodeHeight = (System.Int32.Parse(envProp));
				System.Console.Out.WriteLine("CATGraphViewer: GRAPH_NODE_HEIGHT = " + nodeHeight);
			}
			return nodeHeight;
		}

		public virtual int getGlobalAlignment()
		{
			return globalAlignment;
		}

		public virtual void setGlobalAlignment(int value)
		{
			globalAlignment = value;
		}

		public CATGraphViewer(CATDialog iParent, string iName) : base(iParent, iName)
		{
			_eltSelect = new CATNotification("Graph Element Selected");
		}

		public virtual CATNotification getElementSelectNotification()
		{
			return _eltSelect;
		}

		/// <summary>
		/// Stores the criteria first so listeners reading getGraphFilter see the new value; a null
		/// filter is sent the same way.
		/// </summary>
		public virtual void setGraphFilter(PPRCriteria iFilter)
		{
			_filter = iFilter;
			sendNotification(_refreshRefreshFilterNotification);
			sendNotification(CATPrivate._refreshState);
		}

		public virtual PPRCriteria getGraphFilter()
		{
			return _filter;
		}

		/// <summary>
		/// The branch is not kept by the viewer; it travels only inside the new notification.
		/// </summary>
		public virtual void attachGraphBranch(Vector branch)
		{
			sendNotification(new CATGraphRefreshBranchNotification(branch));
			sendNotification(CATPrivate._refreshState);
		}

		/// <summary>
		/// Needs setGraphModel to have set a model first, since _graphModel is dereferenced
		/// directly.
		/// </summary>
		public virtual com.quavanex.PPRNBbase.interfaces.PPRGraphNodeIF retrieveNode(CATSession session, PortalUID puid)
		{
			return _graphModel.getNode(session, puid);
		}

		/// <summary>
		/// Detaches both callbacks from the previous model before switching, so the old model stops
		/// calling into this viewer. Only CATGraphModelBase models are wired; other models are
		/// stored but never trigger the callbacks. The callbacks are named by string, so renaming
		/// those methods silently breaks the wiring.
		/// </summary>
		public virtual void setGraphModel(CATGraphModelLinkKey iModel)
		{
			if (_graphModel != null && _graphModel is CATGraphModelBase)
			{
				((CATGraphModelBase) _graphModel).removeCallback(new CATGraphRefreshRootNotification(), this, "_internalOnRootRefreshed", null);
				((CATGraphModelBase) _graphModel).removeCallback(new CATGraphAddRootNotification(), this, "_internalOnAddRootRefreshed", null);
			}
			_graphModel = iModel;
			if (_graphModel is CATGraphModelBase)
			{
				((CATGraphModelBase) _graphModel).addCallback(new CATGraphRefreshRootNotification(), this, "_internalOnRootRefreshed", null);
				((CATGraphModelBase) _graphModel).addCallback(new CATGraphAddRootNotification(), this, "_internalOnAddRootRefreshed", null);
			}
		}

		/// <summary>
		/// The menu notification is a single static object, so iCommand is loaded into it just
		/// before sending and stays there until the next call from any viewer.
		/// </summary>
		public virtual void _internalFireCommand(string iCommand)
		{
			_menuCmdNotification.set(null, iCommand);
			sendNotification(_menuCmdNotification);
		}

		/// <summary>
		/// Sends the add-root notification, then a view refresh through refreshView.
		/// </summary>
		public virtual void _internalOnAddRootRefreshed(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			sendNotification(_refreshAddRootNotification);
			refreshView();
		}

		/// <summary>
		/// Sends the tree refresh before the refresh-state notification.
		/// </summary>
		public virtual void _internalOnRootRefreshed(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			sendNotification(_refreshTreeNotification);
			sendNotification(CATPrivate._refreshState);
		}

		public virtual bool _internalSetSelectedKeys(CATNotificationList iNotifications, System.String[] iSelection)
		{
			// Defaults to appending to the current selection.
			return _internalSetSelectedKeys(iNotifications, iSelection, true);
		}

		public virtual bool _internalSetSelectedKeys(CATNotificationList iNotifications, System.String[] iSelection, bool appendToSelection)
		{
			// An empty array is turned into null so both mean "no keys".
			if (iSelection != null && iSelection.Length == 0)
			{
				iSelection = null;
			}
			if (iSelection != null)
			{
				// Keys are sorted before storing, so a replaced selection keeps sorted order.
				CATSortServices.sort(iSelection, CATSortServices.getStringComparator(true), false);
			}
			// Nothing selected and nothing given returns false with no notification, so clearing
			// an empty selection does nothing.
			if (_selectedElements == null || _selectedElements.size() == 0)
			{
				if (iSelection == null || (iSelection.Length == 0))
				{
					return false;
				}
			}
			// Replace mode drops old keys; with null input the selection becomes null. Example:
			// {A,B} replaced by [C] gives {C}.
			if (!appendToSelection)
			{
				_selectedElements = null;
				if (iSelection != null)
				{
					_selectedElements = new Vector(iSelection.Length);
					for (int i = 0; i < iSelection.Length; i++)
					{
						_selectedElements.addElement(iSelection[i]);
					}
				}
			}
			// Append mode adds only keys not yet present: {A,B} plus [B,C] gives {A,B,C}.
			if (appendToSelection)
			{
				if (_selectedElements == null)
				{
					_selectedElements = new Vector();
				}
				if (iSelection != null)
				{
					for (int i = 0; i < iSelection.Length; i++)
					{
						if (!_selectedElements.contains(iSelection[i]))
						{
							_selectedElements.addElement(iSelection[i]);
						}
					}
				}
			}
			// With a notification list, the element-selected notification is queued for the
			// caller; without one, select and refresh-state go out at once. True is returned even
			// if the content did not change.
			if (iNotifications != null)
			{
				iNotifications.add(this, getElementSelectNotification());
			}
			 else
			{
				sendNotification(_refreshSelectNotification);
				sendNotification(CATPrivate._refreshState);
			}
			return true;
		}

		/// <summary>
		/// Replace with null; returns false when nothing was selected.
		/// </summary>
		public virtual bool _internalSetUnSelectedAll(CATNotificationList iNotifications)
		{
			return _internalSetSelectedKeys(iNotifications, null, false);
		}

		/// <summary>
		/// Returns false with no notification when no keys are given or nothing is selected.
		/// </summary>
		public virtual bool _internalSetUnSelectedKeys(CATNotificationList iNotifications, System.String[] iKeys)
		{
			if (iKeys == null || iKeys.Length == 0 || _selectedElements == null || _selectedElements.isEmpty())
			{
				return false;
			}
			// Edits a shallow copy so _selectedElements changes only through the replace call
			// below; removeElement drops the first equal entry. Example: {A,B,C} minus [B]
			// replaces the selection with [A,C]; removing everything yields an empty array, which
			// clears it.
			Vector tmp = (Vector) _selectedElements.MemberwiseClone();
			for (int i = 0; i < iKeys.Length; i++)
			{
				if (iKeys[i] != null)
				{
					tmp.removeElement(iKeys[i]);
				}
			}
			System.String[] res = new System.String[tmp.size()];
			tmp.copyInto(res);
			return _internalSetSelectedKeys(iNotifications, res, false);
		}

		/// <summary>
		/// Never returns null. Keys not in UID format, or that convertToUID turns into null, are
		/// skipped and the array is trimmed: ["u1","label","u2"] with "label" not a UID gives two
		/// elements.
		/// </summary>
		public virtual PortalUID[] getSelectedElements()
		{
			int nbEl = _selectedElements != null ? _selectedElements.size() : 0;
			PortalUID[] p_Uids;
			int j = 0;
			string str;
			PortalUID puid;
			int i;
			p_Uids = new PortalUID[nbEl];
			for (i = 0; i < nbEl; i++)
			{
				str = (string) _selectedElements.elementAt(i);
				if (PortalUID.isUIDFormat(str))
				{
					puid = PortalUIDServices.convertToUID(str);
					if (puid != null)
					{
						p_Uids[j] = puid;
						++j;
					}
				}
			}
			if (j < nbEl)
			{
				PortalUID[] res = new PortalUID[j];
				System.Array.Copy(p_Uids, res, j);
				p_Uids = res;
			}
			return p_Uids;
		}

		/// <summary>
		/// Linear scan with string Equals; a null element or no selection gives false.
		/// </summary>
		public virtual bool isElementSelected(System.String element)
		{
			if (_selectedElements == null || element == null)
			{
				return false;
			}
			Enumeration selElems = _selectedElements.elements();
			while (selElems.hasMoreElements())
			{
				if (element.Equals(selElems.nextElement()))
				{
					return true;
				}
			}
			return false;
		}

		public virtual void refreshView()
		{
			sendNotification(getRefreshViewNotification());
		}

		public virtual bool isElementSelected(PortalUID uid)
		{
			// Matches only keys stored in uid.ToString() form, the form setSelectedElements
			// writes.
			System.String UIDSTR = uid != null ? uid.ToString() : null;
			return isElementSelected(UIDSTR);
		}

		/// <summary>
		/// Replaces the whole selection; a null array clears it and sends notifications at once.
		/// </summary>
		public virtual void setSelectedElements(PortalUID[] p_uids)
		{
			System.String[] sel = null;
			if (p_uids != null)
			{
				int i;
				sel = new System.String[p_uids.Length];
				for (i = 0; i < p_uids.Length; i++)
				{
					sel[i] = p_uids[i] != null ? p_uids[i].ToString() : null;
				}
			}
			_internalSetSelectedKeys(null, sel, false);
		}

		public virtual CATGraphModelLinkKey getGraphModel()
		{
			return _graphModel;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.String getExtensionClass(System.String iClass, System.String iExtension)
		{
			// iClass is ignored; e.g. iExtension "swing" yields
			// "com.quavanex.PPRNUIPsn.widget.swing.CATGraphViewer_swing".
			return "com.quavanex.PPRNUIPsn.widget." + iExtension + ".CATGraphViewer_" + iExtension;
		}

		public virtual CATGraphRefreshTreeNotification getRefreshTreePrivateNotification()
		{
			return _refreshTreeNotification;
		}

		public virtual CATGraphRefreshViewNotification getRefreshViewNotification()
		{
			return _refreshViewNotification;
		}

		public virtual CATGraphRefreshAddRootNotification getAddRootPrivateNotification()
		{
			return _refreshAddRootNotification;
		}

		public virtual CATMenuNotification getMenuNotification()
		{
			return _menuCmdNotification;
		}

		public virtual CATGraphRefreshFilterNotification getFilterPrivateNotification()
		{
			return _refreshRefreshFilterNotification;
		}

		public virtual CATGraphRefreshSelectNotification getSelectPrivateNotification()
		{
			return _refreshSelectNotification;
		}

		public virtual CATGraphRefreshBranchNotification getBranchNotification()
		{
			return _refreshBranchNotification;
		}

		/// <summary>
		/// The shallow copy shares the selection Vector, command table and library list with the
		/// original.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}
