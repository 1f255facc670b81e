using System;
namespace com.quavanex.enovwebsmarteamservlet
{
	
	using CATServletRequest = com.quavanex.catjsystem.CATServletRequest;
	using HttpIntegrationRequestService = com.quavanex.catjsystem.catjsysintegration.HttpIntegrationRequestService;
	
	/// <summary>
	/// A class that provides utilities for HTTP requests.
	/// </summary>
	public partial class ENOVWebSmarTeamRequestService
	{
		
		/// <summary>
		/// Stores diverses parameters associated to the request.
		/// </summary>
		private java.util.Hashtable requestParams;

		/// <summary>
		/// The action associated to the request.
		/// </summary>
		private System.String action;

		/// <summary>
		/// The result controller used to process the request.
		/// </summary>
		private java.io.BufferedReader response;

		public ENOVWebSmarTeamRequestService(System.String action)
		{
			this.requestParams = new java.util.Hashtable();
			this.action = action;
		}
		
		/// <summary>
		/// Hashtable rejects a null key or value.
		/// </summary>
		public virtual void  setRequestParam(System.String iKey, System.String iValue)
		{
			requestParams.put(iKey, iValue);
		}
		
		// for V5R10
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/enovwebsmarteamservlet/ENOVWebSmarTeamException;")]
		public virtual int request()
		{
			return request(null);
		}

		// Sends the action, the parameters and the body (if any) to the SmarTeam HTTP Request Server;
		// returns the status, the first line of the answer (0 when done); the next lines are read with readLine()
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/enovwebsmarteamservlet/ENOVWebSmarTeamException;")]
		public virtual int request(System.String iBody)
		{
			// The server URL comes from the current session's settings, not from a caller. Without
			// a session this fails just like a missing setting.
			com.quavanex.catjsystem.CATSession session = com.quavanex.catjsystem.CATSession.getCurrentSession();
			System.String url = null;
			if (session != null)
				url = new com.quavanex.catjsystem.CATSetting(session.getEnv(), true).getString("ENOVWebSmarTeamIntegration", "SmarTeamHTTP", null);
			if (url == null)
				throw new ENOVWebSmarTeamException("No SmarTeam HTTP Request Server (ENOVWebSmarTeamIntegration/SmarTeamHTTP)");
			try
			{
				HttpIntegrationRequestService service = new HttpIntegrationRequestService(url, action);
				service.setParameters(requestParams);
				int httpcode = service.send(iBody);
				// Anything but HTTP 200 is reported with the server's status line.
				if (httpcode != 200)
					throw new ENOVWebSmarTeamException(action + " : " + service.getStatusLine());
				// The reader is kept so readLine continues with the lines after the status.
				response = service.getReader();
				System.String status = response.readLine();
				if (status == null)
					throw new ENOVWebSmarTeamException(action + " : empty answer");
				// The status line is trimmed before parsing. Non-numeric text becomes "unexpected
				// status".
				return java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(status));
			}
			catch (java.io.IOException e)
			{
				throw new ENOVWebSmarTeamException(action + " : " + e.getMessage());
			}
			catch (java.lang.NumberFormatException e)
			{
				throw new ENOVWebSmarTeamException(action + " : unexpected status");
			}
		}

		// The next line of the answer, null at its end
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/enovwebsmarteamservlet/ENOVWebSmarTeamException;")]
		public virtual System.String readLine()
		{
			if (response == null)
				return null;
			try
			{
				return response.readLine();
			}
			catch (java.io.IOException e)
			{
				throw new ENOVWebSmarTeamException(e.getMessage());
			}
		}
	}
}
