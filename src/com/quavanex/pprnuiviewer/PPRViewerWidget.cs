using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.favorites;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBregistry.adapter;
using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.PPRNBregistry.services.naming;
namespace com.quavanex.pprnuiviewer
{
	/// <summary>
	/// A viewer widget. Subclasses read the settings, show the documents and handle adapter errors.
	/// </summary>
	public abstract class PPRViewerWidget : PPRWidgetDialog
	{
		//variables
		public CATFrame zone;
		public String[] scriptsToExecute;
		/// <summary>
		/// True when a Load replaces the shown documents, false when an Add appends to them. It is
		/// set before the adapters are initialized, so showDocument can read it.
		/// </summary>
		public bool loadMode = false;

		public abstract string[] readSettings(CATSession session);

		public abstract void onAfterInitAdaptersKO(PortalUID[] portalUids, CATPPRCtrlError e);

		public abstract void showDocument(PortalUID[] uid);

		//constructor
		public PPRViewerWidget(CATDialog iParent, String iName, String iXMLDlg) :
				base(iParent, iName, iXMLDlg)
		{
		}

		public PPRViewerWidget()
		{
			// This runs the subclass readSettings before the subclass constructor body, so its
			// fields are not yet set. The result is discarded.
			readSettings(CATSession.getCurrentSession());
		}

		public virtual void AddInPerformed(PortalUID[] uid)
		{
			viewDocuments(uid, false);
		}

		public virtual void LoadInPerformed(PortalUID[] uid)
		{
			viewDocuments(uid, true);
		}

		public virtual void LoadInPerformed(PortalUID uid)
		{
			PortalUID[] uids = new PortalUID[1];
			uids[0] = uid;
			viewDocuments(uids, true);
		}

		public virtual void activateBookmarkPerformed(PortalUID[] uid)
		{
			// Only the first selected bookmark is opened. A null or empty selection is ignored.
			if (uid != null && uid.Length > 0)
				activateBookmarkPerformed(uid[0]);
		}

		// the bookmark file (.wvb3d, .wvb2d) lists the UIDs to load: <BOOKMARKEDUIDS number=".."><UID value=".."/>...
		public virtual void activateBookmarkPerformed(PortalUID uid)
		{
			ViewerXMLContentHandler handler = new ViewerXMLContentHandler();
			try {
				org.xml.sax.XMLReader reader = org.xml.sax.helpers.XMLReaderFactory.createXMLReader();
				// External entities are turned off, so the bookmark file pulls no other file or
				// URL into the parse.
				reader.setFeature("http://xml.org/sax/features/external-general-entities", false);
				reader.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
				reader.setContentHandler(handler);
				// The UID id is the system id of the input, so it must be a path or URL the parser
				// can open.
				reader.parse(new org.xml.sax.InputSource(uid.getID()));
			} catch (java.lang.Exception ex) {
				java.lang.System.err.println("PPRViewer.activateBookmarkPerformed " + ex.getMessage());
				// Any parse error, including a bad number attribute, is shown and nothing loads.
				CATMessageServices.displayError(this, 2, ex);
				return;
			}
			// A file without BOOKMARKEDUIDS gives null and loads nothing. The bookmarked documents
			// replace the shown ones.
			if (handler.getListOfPortalUID() != null)
				LoadInPerformed(handler.getListOfPortalUID());
		}

		private void viewDocuments(PortalUID[] uids, bool replace)
		{
			loadMode = replace;
			// Favorites are mapped back to their original UIDs. When none result, nothing happens.
			PortalUID[] originalUids = FavoritesUIDManager.getOriginalPortalUIDs(uids);
			if (originalUids != null && originalUids.Length > 0) {
				AdapterServices adapterServices = new AdapterServices();
				// The callbacks are passed by name, so renaming onAfterInitAdaptersOK or
				// onAfterInitAdaptersKO stops them from being called.
				adapterServices.checkAndInitAdapters(this, originalUids, "onAfterInitAdaptersOK", "onAfterInitAdaptersKO");
			}
		}

		//callbacks
		public virtual void onAfterInitAdaptersOK(PortalUID[] portalUids)
		{
			showDocument(portalUids);
		}

		public virtual String getPortalUIDAsString(PortalUID uid, CATViewer viewer)
		{
			java.util.Hashtable parameters = uid.extractParameters();
			// When the nickname is missing or empty, the adapter's name model supplies one, and a
			// new UID carrying it and all other parameters is returned as text.
			String nickname = parameters != null ? (String) parameters.get("Nickname") : "";
			if (nickname == null || nickname.Length == 0) {
				try {
					PPRObjectNameModelIF nameModel = PPRObjectNameServices.getObjectNameModel(viewer.getSession(), uid.getAdapter());
					if (nameModel != null) {
						String objectName = nameModel.getObjectName(viewer.getSession(), uid);
						if (objectName != null) {
							PortalUID namedUid = PortalUID.getPortalUID(uid.getAdapter(), uid.getEnvironment(), uid.getID(), uid.getType());
							if (parameters == null) {
								parameters = new java.util.Hashtable();
							}
							parameters.put("Nickname", objectName);
							for (java.util.Enumeration keys = parameters.keys(); keys.hasMoreElements(); ) {
								String key = (String) keys.nextElement();
								namedUid.addParameter(key, (String) parameters.get(key));
							}
							uid = namedUid;
						}
					}
				} catch (CATPPRAccessError ex) {
					// On a naming error the error is shown and the UID text is returned without a
					// nickname.
					java.lang.System.err.println("PPRViewer.showDocument " + ex.getMessage());
					CATMessageServices.displayError(viewer, 2, ex);
				}
			}
			return uid.ToString();
		}

		public virtual String getObjectIdentifier()
		{
			return null;
		}

		private class ViewerXMLContentHandler : org.xml.sax.ContentHandler
		{
			public PortalUID[] uidList;
			public int count;

			public ViewerXMLContentHandler()
			{
				uidList = null;
				count = 0;
			}

			public virtual void startElement(String uri, String localName, String qName, org.xml.sax.Attributes atts)
			{
				if ("BOOKMARKEDUIDS".Equals(qName)) {
					// BOOKMARKEDUIDS must come before its UID elements, and number must be at
					// least their count.
					int number = java.lang.Integer.parseInt(atts.getValue("number"));
					uidList = new PortalUID[number];
				} else if ("UID".Equals(qName)) {
					String value = atts.getValue("value");
					// The UIDs fill the list in document order.
					uidList[count++] = PortalUIDServices.convertToUID(value);
				}
			}

			public virtual void setDocumentLocator(org.xml.sax.Locator locator)
			{
			}

			public virtual void startDocument()
			{
			}

			public virtual void endDocument()
			{
			}

			public virtual void startPrefixMapping(String prefix, String uri)
			{
			}

			public virtual void endPrefixMapping(String prefix)
			{
			}

			public virtual void endElement(String uri, String localName, String qName)
			{
			}

			public virtual void characters(char[] ch, int start, int length)
			{
			}

			public virtual void ignorableWhitespace(char[] ch, int start, int length)
			{
			}

			public virtual void processingInstruction(String target, String data)
			{
			}

			public virtual void skippedEntity(String name)
			{
			}

			public virtual PortalUID[] getListOfPortalUID()
			{
				return uidList;
			}
		}
	}
}
