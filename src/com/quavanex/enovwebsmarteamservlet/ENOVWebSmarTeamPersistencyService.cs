/*
 * Stores, loads, declares and queries documents through the SmarTeam HTTP request server,
 * implementing WECPersistencyIF. Each method builds an ENOVWebSmarTeamRequestService for one
 * action, sets its parameters and sends it. It then treats a first answer line other than 0 as
 * failure and reads any further lines as data. Every ENOVWebSmarTeamException raised along the way
 * is turned into a WECException: code 10 for upload, 20 for load and 30 for declare and query.
 * Documents travel as Base64 text in both directions.
 */
using System;
using com.quavanex.PPRNBregistry.wec;
using com.quavanex.PPRNBregistry.wec.interfaces;
using ArrayList = System.Collections.ArrayList;
namespace com.quavanex.enovwebsmarteamservlet
{
	
	using WECPersistencyIF = com.quavanex.PPRNBregistry.wec.interfaces.WECPersistencyIF;
	using PortalUID = com.quavanex.PPRNBbase.uid.PortalUID;
	using CATSession = com.quavanex.catjsystem.CATSession;
	
	
	// C3D implemention of WECPersistencyIF
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/PPRNBregistry/wec/interfaces/WECPersistencyIF;")]
	public class ENOVWebSmarTeamPersistencyService:WECPersistencyIF
	{
		public ENOVWebSmarTeamPersistencyService()
		{
			java.lang.System.err.println("SmarTeam - ENOVWebSmarTeamPersistencyService");
		}

        // for V5R10
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
        public virtual PortalUID uploadDoc(CATSession iSession, System.String iName, System.String iType, sbyte[] iData)
		{
			try
			{
				System.String myType = iType;

				// V5R8 SP6
				int indexof = com.ms.vjsharp.lang.StringImpl.indexOf(myType, '.');
				// Only the part before the first dot is kept as the type; for example,
				// "CATPart.V5" becomes "CATPart".
				if (indexof != - 1)
					myType = com.ms.vjsharp.lang.StringImpl.substring(myType, 0, indexof);

				java.lang.System.err.println("$$$ uploadDoc $$$");
				java.lang.System.err.println("   iName : " + iName);
				java.lang.System.err.println("   iType : " + iType + " -> " + myType);
				java.lang.System.err.println("   iData : " + com.ms.vjsharp.lang.StringImpl.createString(iData));

				ENOVWebSmarTeamRequestService request = new ENOVWebSmarTeamRequestService("save");
				request.setRequestParam("type", myType); //V5R8SP4 pass type to HttpIntegrationRequest

				// The raw bytes are Base64-encoded as the request body. The returned value is the
				// status parsed from the first answer line.
				int statuscode = request.request(com.quavanex.catjsystem.catjsysso.CATBase64Utils.encode(iData));
				java.lang.System.err.println("-> StatusCode : " + statuscode);

				if (statuscode != 0)
					throw new ENOVWebSmarTeamException("save error");

				// The second answer line is the SmarTeam id. It is wrapped in a PortalUID with
				// adapter "SmarTeam", environment "HttpIntegration" and the shortened type.
				System.String result = request.readLine();
				java.lang.System.err.println("-> Result :" + result);
				PortalUID uid = PortalUID.getPortalUID("SmarTeam", "HttpIntegration", result, myType); // V5R8SP4 original type should be passed

				return uid;
			}

			// for V5R10
			catch (ENOVWebSmarTeamException e)
			{
				// This also catches request-level failures raised inside request(), such as a
				// missing server URL, a non-200 HTTP code or a status that is not a number.
				throw new WECException(10);
			}
		}
		
        // for V5R10
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
        public virtual sbyte[] loadDoc(CATSession iSession, PortalUID iUID)
		{
			java.lang.System.err.println("$$$ loadDoc $$$");
			java.lang.System.err.println("   iUID : " + iUID);
             
			try
			{
				ENOVWebSmarTeamRequestService request = new ENOVWebSmarTeamRequestService("load");
				// Only the UID's id and type are sent, not its whole text.
				request.setRequestParam("id", iUID.getID());
				request.setRequestParam("type", iUID.getType()); //V5R8SP4 pass type to HttpIntegrationRequest

				int statuscode = request.request();
				java.lang.System.err.println("-> StatusCode : " + statuscode);

				if (statuscode != 0)
					throw new ENOVWebSmarTeamException("load error");
				System.String result = request.readLine();
               
				// The second answer line holds the document as Base64, which is decoded back to
				// bytes here.
				return com.quavanex.catjsystem.catjsysso.CATBase64Utils.decode(result);
			}

			// for V5R10
			catch (ENOVWebSmarTeamException e)
			{
				throw new WECException(20);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
		public virtual void  removeDoc(CATSession iSession, PortalUID iUID)
		{
			java.lang.System.err.println("SmarTeam - removeDoc : ");
			java.lang.System.err.println("  iUID : " + iUID);
		}
		
        // for V5R10
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
        public virtual void  declareDoc(CATSession iSession, System.String iName, PortalUID iUID, System.String[] iMeta)
		{
			// Exactly one meta string is required. Any other count fails with code 30 before any
			// request is sent.
			if (iMeta == null || iMeta.Length != 1)
				throw new WECException(30);
               
			java.lang.System.err.println("$$$ declareDoc $$$");
			java.lang.System.err.println("   iName : " + iName);
			java.lang.System.err.println("   iUID : " + iUID);
			java.lang.System.err.println("   iMeta[0] : " + iMeta[0]);
               
			// The meta string is parsed as a PortalUID, and only its id goes into the "meta"
			// parameter.
			PortalUID metaUID = PortalUID.getPortalUID(iMeta[0]);
			try
			{
				ENOVWebSmarTeamRequestService request = new ENOVWebSmarTeamRequestService("declare");
				request.setRequestParam("name", iName);
				// Here the id parameter is the full UID text from ToString(), whereas loadDoc
				// sends only getID().
				request.setRequestParam("id", iUID.ToString());
				request.setRequestParam("meta", metaUID.getID());
				request.setRequestParam("type", iUID.getType()); //V5R8SP4 pass type to HttpIntegrationRequest

				int statuscode = request.request();
				java.lang.System.err.println("-> StatusCode : " + statuscode);

				if (statuscode != 0)
					throw new ENOVWebSmarTeamException("declare error");
			}
			// for V5R10
			catch (ENOVWebSmarTeamException e)
			{
				throw new WECException(30);
			}
		}
		
        // for V5R10
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
        public virtual PortalUID[] queryDoc(CATSession iSession, System.String[] iMeta, System.String iType, int iSearchType)
		{
			// Exactly one meta string is required. Any other count fails with code 30 before any
			// request is sent.
			if (iMeta == null || iMeta.Length != 1)
				throw new WECException(30);

			java.lang.System.err.println("$$$ queryDoc $$$");
			java.lang.System.err.println("   iMeta[0] : " + iMeta[0]);
			java.lang.System.err.println("   iType : " + iType);

			PortalUID metaUID = PortalUID.getPortalUID(iMeta[0]);
			try
			{
				ENOVWebSmarTeamRequestService request = new ENOVWebSmarTeamRequestService("query");
				request.setRequestParam("meta", metaUID.getID());
				request.setRequestParam("type", iType);

				int statuscode = request.request();
				java.lang.System.err.println("-> StatusCode : " + statuscode);

				if (statuscode != 0)
					throw new ENOVWebSmarTeamException("declare error");

				// Every answer line after the status is collected until the end of the answer or
				// an empty line. For example, the answer "0", uidA, uidB, "" yields two entries.
				java.util.Vector vector = new java.util.Vector(8);
				System.String line = request.readLine();
				while (line != null && com.ms.vjsharp.lang.StringImpl.length(line) > 0)
				{
					java.lang.System.err.println("-> " + line);
					vector.addElement(line);
					line = request.readLine();
				}
				// When nothing matches, the method returns null rather than an empty array, so
				// callers must handle null.
				if (vector.size() == 0)
					return null;
				PortalUID[] array = new PortalUID[vector.size()];
				for (int i = 0; i < vector.size(); i++)
				{
					// Each line is parsed as a full PortalUID text.
					array[i] = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID((System.String) vector.elementAt(i));
				}
				return array;
			}

			// for V5R10
			catch (ENOVWebSmarTeamException e)
			{
				throw new WECException(30);
			}
		}
	}
}
