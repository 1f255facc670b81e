/*
 * Handles a logout servlet request. It asks the SmarTeam HTTP server to run the "logout" action
 * and prints the returned status. It then answers the client with an empty text/plain body.
 */
using System;
namespace com.quavanex.enovwebsmarteamservlet
{
	
	using CATServlet = com.quavanex.catjsystem.CATServlet;
	using CATSession = com.quavanex.catjsystem.CATSession;
	using CATServletRequest = com.quavanex.catjsystem.CATServletRequest;
	
	
	public class ENOVWebSmarTeamLogout:CATServlet
	{
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  request(System.String iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			if (iRequest == null)
			{
				java.lang.System.err.println("ERROR ENOVWebSmarTeamLogout : CATServletRequest NULL");
				return ;
			}
			java.lang.System.err.println("SmarTeam LOGOUT");
			// If the logout call fails, the error is only printed, and the empty reply below is
			// still sent.
			try
			{
				ENOVWebSmarTeamRequestService req = new ENOVWebSmarTeamRequestService("logout");
				int statuscode = req.request();
				java.lang.System.err.println("-> StatusCode : " + statuscode);
			}
			catch (ENOVWebSmarTeamException e)
			{
				e.printStackTrace();
			}

			java.io.OutputStream output = iRequest.getOutput();
			// Without an output stream, no reply can be written, so the request ends after
			// logging.
			if (output == null)
			{
				java.lang.System.err.println("ERROR ENOVWebSmarTeamLogout : iRequest has no output");
				return ;
			} //end if (output == null)

			iRequest.setContentType("text/plain");
			iRequest.setContentLength(0);
			output.flush();
			output.close();
		}
	}
}
