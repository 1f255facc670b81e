/*
 * Turns a SmarTeam HttpIntegration PortalUID into an XML stream. It sends the UID's id to the
 * SmarTeam HTTP server with the "UUIDToHTTP" action. It then builds the XML with
 * UIDTranslateUtils01 from the returned line, the UID's text and type, and its "Nickname"
 * parameter. UIDs with any other adapter or environment are rejected.
 */
using System;
using ResourceBundle = java.util.ResourceBundle;
using ITranslateService = com.quavanex.PPRNBbase.interfaces.ITranslateService;
using TranslateServiceException = com.quavanex.PPRNBbase.exception.TranslateServiceException;
using UIDTranslateUtils01 = com.quavanex.PPRNBbase.utils.UIDTranslateUtils01;
using PortalUID = com.quavanex.PPRNBbase.uid.PortalUID;
namespace com.quavanex.enovwebsmarteamservlet
{
	
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/PPRNBbase/interfaces/ITranslateService;")]
	public class ENOVWebSmarTeamTranslateService:ITranslateService
	{
		public virtual System.String getName()
		{
			return "ENOVWebSmarTeamTranslateService";
		}
		
		public virtual int getVersion()
		{
			return 0;
		}
		
		// for V5R10
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/TranslateServiceException;")]
		public virtual System.String translate(PortalUID uid)
		{
			System.String Nickname = (System.String) uid.extractParameters().@get("Nickname");
			if (com.ms.vjsharp.lang.StringImpl.equals(uid.getAdapter(), "SmarTeam") && com.ms.vjsharp.lang.StringImpl.equals(uid.getEnvironment(), "HttpIntegration"))
			{
				try
				{
					ENOVWebSmarTeamRequestService request = new ENOVWebSmarTeamRequestService("UUIDToHTTP");
					request.setRequestParam("uuid", uid.getID());
					int statuscode = request.request();
					java.lang.System.err.println("statuscode : " + statuscode);
					// A status other than 0 is turned into an exception so that the catch below
					// reports it as a TranslateServiceException.
					if (statuscode != 0)
						throw new ENOVWebSmarTeamException("UUIDToHTTP error");
					// The second answer line is handed to initWithDefTypeUrl.
					System.String line = request.readLine();
					java.lang.System.err.println("Line : " + line);
					UIDTranslateUtils01 utils = new UIDTranslateUtils01(Nickname, uid.ToString(), uid.getType());
					utils.initWithDefTypeUrl(line);
					return utils.getXMLStream();
				}
				catch (ENOVWebSmarTeamException e)
				{
					// Request failures keep their message when mapped to the translate service
					// exception.
					throw new TranslateServiceException(e.getMessage());
				}
			}
			else
				throw new TranslateServiceException("Unexpected UID : " + uid);
		}
	}
}
