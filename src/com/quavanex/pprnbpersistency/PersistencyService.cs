/*
 * Keeps, per session, a registry of persistency adapters and routes document upload, load and
 * removal to them. getPersistencyService creates one instance per session under a class-wide lock,
 * stores it as the session property "PersistencyService", and init fills persistencyAdapter with
 * id to class name pairs read from the .settings files under resources/persistency. Adapters are
 * created by reflection on first use and cached in persistencyInstance. An upload returns a
 * PortalUID recording the adapter id, so later loads and removals find the same adapter from the
 * UID alone.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using java.lang;
using java.util;
using java.io;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.pprnbpersistency;
using com.quavanex.pprnbpersistency.exception;
using com.quavanex.pprnbpersistency.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.resource;

namespace com.quavanex.pprnbpersistency
{
	[JavaInterfaces("1;com/quavanex/catjsystem/CATISessionListener;")]
	public partial class PersistencyService : CATISessionListener
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32778)]
		private static Class classObject;

		/// <summary>
		/// Maps adapter id to implementation class name; only init fills it.
		/// </summary>
		[JavaFlags(0)]
		public Hashtable persistencyAdapter;

		/// <summary>
		/// Maps adapter id to the adapter object already created for it.
		/// </summary>
		[JavaFlags(0)]
		public Hashtable persistencyInstance;

		/// <summary>
		/// Adapter used by the upload that takes no id; init switches it to ODTPFileAdapter when
		/// that id is registered.
		/// </summary>
		[JavaFlags(0)]
		public string defaultPersistency;

		private PersistencyService()
		{
			persistencyAdapter = new Hashtable();
			persistencyInstance = new Hashtable();
			defaultPersistency = "VaultAdapter";
		}

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		private void init(CATSession iSession)
		{
			CATEnvironment env = iSession.getEnv();
			// Each returned name is rebuilt below as persistency, separator, name and .settings
			// before it is loaded.
			string[] fileNames = CATUtilities.searchFileNames(env.getValue("CATInstallPath", null), "resources/persistency", ".settings");
			if (fileNames != null)
			{
				string separator = java.lang.System.getProperty("file.separator");
				for (int i = 0; i < fileNames.Length; i++)
				{
					string fileName = new StringBuffer().append("persistency").append(separator).
						append(fileNames[i]).append(".settings").ToString();
					try
					{
						JExtProperties jextProperties = new JExtProperties(env, fileName, null);
						java.lang.System.@out.println(new StringBuffer().append(jextProperties.getProperty("id")).
							append("=").append(jextProperties.getProperty("implementation")).ToString());
						// A later file with the same id replaces the earlier entry; Hashtable
						// rejects null keys and values, so a settings file lacking id or
						// implementation fails here.
						persistencyAdapter.put(jextProperties.getProperty("id"), jextProperties.getProperty("implementation"));
					}
					catch (IOException ioe)
					{
						// One unreadable settings file aborts the whole init, keeping the entries
						// already added.
						throw new PersistencyException(ioe, "PersistencyService", "Code 1000 : Impossible to initialize the service");
					}
				}
				if (defaultPersistency == null)
				{
					throw new PersistencyException(null, "PersistencyService", "Code 1010 : Impossible to initialize the service");
				}
				// Registered as a session listener; its close method clears both tables.
				iSession.addSessionListener(this);
				// ODTPFileAdapter takes priority over VaultAdapter as default whenever a settings
				// file registers it.
				if (persistencyAdapter.get("ODTPFileAdapter") != null)
				{
					defaultPersistency = "ODTPFileAdapter";
				}
			}
			else
			{
				throw new PersistencyException(null, "PersistencyService", "Code 900 : Impossible to initialize the service");
			}
		}

		private void closeService()
		{
			persistencyAdapter.clear();
			persistencyInstance.clear();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		public static PersistencyService getPersistencyService(CATSession _session)
		{
			// Locks on the class object so two threads cannot both create and init a service for
			// the same session.
			object monitorArgument = classObject;
			System.Threading.Monitor.Enter(monitorArgument);
			try
			{
				object property = _session.getProperty("PersistencyService");
				// The service is stored only after init succeeds, so a failed init leaves no
				// property and the next call tries again.
				if (property == null)
				{
					property = new PersistencyService();
					((PersistencyService)property).init(_session);
					_session.setProperty("PersistencyService", property);
				}
				return (PersistencyService)property;
			}
			finally
			{
				System.Threading.Monitor.Exit(monitorArgument);
			}
		}

		public virtual bool isPersistencyServiceAvailable(string iPersistencyID)
		{
			int result;
			// True exactly when init registered an implementation name for the id; it does not
			// check that the class can be created.
			if (persistencyAdapter.get(iPersistencyID) == null)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		public virtual PortalUID uploadDocument(CATSession iSession, string iName, DocumentDescription iDocument)
		{
			return uploadDocument(iSession, defaultPersistency, iName, iDocument);
		}

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		public virtual void removeDocument(CATSession iSession, PortalUID iDocID)
		{
			PersistencyIF persistencyIF = getPersistencyIF(iDocID);
			persistencyIF.removeDocument(iSession, iDocID.getID());
		}

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		public virtual DocumentDescription loadDocument(CATSession iSession, PortalUID iDocID)
		{
			DocumentDescription result;
			PersistencyIF persistencyIF;
			result = null;
			persistencyIF = getPersistencyIF(iDocID);
			// HTTP wins over streaming if an adapter reports both; only when neither applies does
			// the adapter build the description itself.
			if (persistencyIF.isHttpProtocolForLoad())
			{
				result = new DocumentDescription(persistencyIF.getURL(iSession, iDocID.getID()));
			}
			else
			{
				if (persistencyIF.isStreamProtocolForLoad())
				{
					result = new DocumentDescription(persistencyIF.getDocumentStream(iSession, iDocID.getID()));
				}
				else
				{
					result = persistencyIF.loadDocument(iSession, iDocID.getID());
				}
			}
			return result;
		}

		public virtual void close(CATSession iSession)
		{
			// Clears the service stored on the session, which is this object when it came from
			// getPersistencyService.
			PersistencyService persistencyService = (PersistencyService)iSession.getProperty("PersistencyService");
			if (persistencyService != null)
			{
				persistencyService.closeService();
			}
		}

		static PersistencyService()
		{
			classObject = Class.forName("com.quavanex.pprnbpersistency.PersistencyService");
		}

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		public virtual PortalUID uploadDocument(CATSession iSession, string iPersistencyID, string iName, DocumentDescription iDocument)
		{
			PersistencyIF persistencyIF = getPersistencyIF(iPersistencyID);
			string documentID = persistencyIF.uploadDocument(iSession, iName, iDocument);
			// The UID records the adapter id, the environment name, the adapter's document id and
			// the document's type, which for a streamed document comes from its streamer.
			return PortalUID.getPortalUID(iPersistencyID, iSession.getEnv().getName(), documentID, iDocument.getType());
		}

		// the adapter of the persistency that the UID names
		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		public virtual PersistencyIF getPersistencyIF(PortalUID iDocID)
		{
			return getPersistencyIF(iDocID.getAdapter());
		}

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		private PersistencyIF getPersistencyIF(string iPersistencyID)
		{
			// A cached instance is reused; otherwise the class named in settings is created with
			// its no-argument constructor and cached.
			PersistencyIF persistencyIF = (PersistencyIF)persistencyInstance.get(iPersistencyID);
			if (persistencyIF == null)
			{
				string implementation = (string)persistencyAdapter.get(iPersistencyID);
				if (implementation == null)
				{
					throw new PersistencyException(null, "PersistencyService", new StringBuffer().append("Code 1020 : Unknown persistency ").append(iPersistencyID).ToString());
				}
				try
				{
					persistencyIF = (PersistencyIF)Class.forName(implementation).newInstance();
				}
				catch (System.Exception e)
				{
					// Any failure to load, construct or cast the class is reported as Code 1030.
					throw new PersistencyException(ThrowableWrapper.wrapThrowable(e), "PersistencyService", new StringBuffer().append("Code 1030 : Impossible to create the persistency ").append(iPersistencyID).ToString());
				}
				persistencyInstance.put(iPersistencyID, persistencyIF);
			}
			return persistencyIF;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
