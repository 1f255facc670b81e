using System;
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
		
		public virtual void  setRequestParam(System.String iKey, System.String iValue)
		{
			requestParams.put(iKey, iValue);
		}
		
		// for V5R10
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/enovwebsmarteamservlet/ENOVWebSmarTeamException;")]
		public virtual int request()
		{
			return request((System.String) null);
		}
	}
}
