/*
 * Servlet that builds a SmarTeam HttpIntegration PortalUID from uuid, type and nickname values and
 * writes it back as UTF-8 text. The reply has two lines: the status "0", then the UID's text.
 * Missing values or a missing output stream are only logged, and no reply is written.
 */
using System;
using BufferedReader = java.io.BufferedReader;
using IOException = java.io.IOException;
using InputStreamReader = java.io.InputStreamReader;
using OutputStream = java.io.OutputStream;
using IllegalAccessException = java.lang.IllegalAccessException;
using InstantiationException = java.lang.InstantiationException;
using Locale = java.util.Locale;
using ResourceBundle = java.util.ResourceBundle;
using CATServletRequest = com.quavanex.catjsystem.CATServletRequest;
using PortalUID = com.quavanex.PPRNBbase.uid.PortalUID;
namespace com.quavanex.enovwebsmarteamservlet
{
	
	using CATServlet = com.quavanex.catjsystem.CATServlet;
	using CATSession = com.quavanex.catjsystem.CATSession;
	
	// Servlet
	public class ENOVWebSmarTeamUIDGen:CATServlet
	{
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  request(System.String iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			System.String uuid, type, nickname;

			if (iRequest == null)
			{
				java.lang.System.err.println("ERROR ENOVWebSmarTeamUIDGen : CATServletRequest NULL");
				return ;
			}
			uuid = iRequest.getParameter("uuid");
			type = iRequest.getParameter("type");
			nickname = iRequest.getParameter("nickname");

			// If http method is GET, we cannot pass parameters.
			// Thus we get them from HTTP Header
			// This allows us to build link to objects.
			if (uuid == null || nickname == null || type == null)
			{
				uuid = iRequest.getHeader("uuid");
				type = iRequest.getHeader("type");
				nickname = iRequest.getHeader("nickname");
			}
            
			if (uuid == null || nickname == null || type == null)
			{
				java.lang.System.err.println("ERROR ENOVWebSmarTeamUIDGen : missing parameters");
				return ;
			}

			java.io.OutputStream output = iRequest.getOutput();
			if (output == null)
			{
				java.lang.System.err.println("ERROR ENOVWebSmarTeamUIDGen : iRequest has no output");
				return ;
			}
             
			PortalUID theuid = PortalUID.getPortalUID("SmarTeam", "HttpIntegration", uuid, type);
			// The nickname travels inside the UID as its "Nickname" parameter, which
			// ENOVWebSmarTeamTranslateService reads back.
			theuid.addParameter("Nickname", nickname);
             
			// The reply follows the status-then-data shape, for example "0\n" followed by the UID
			// text and "\n".
			System.String data = "0\n" + theuid + "\n";
			sbyte[] data_to_send = com.ms.vjsharp.lang.StringImpl.getBytes(data, "UTF8");
			iRequest.setContentType("text/plain");
			// The content length is the byte count after UTF-8 encoding, which differs from the
			// character count when non-ASCII characters are present.
			iRequest.setContentLength(data_to_send.Length);
			output.write(data_to_send);
			output.flush();
			output.close();
		}
	}
}
