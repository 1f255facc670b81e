/*
 * Front servlet for URIs shaped as /context/servlet/authentication/target[/path][?query]. It
 * stores the authentication segment on the session as "SmarTeamAuthentication". It then rebuilds
 * the URI without the servlet and authentication segments. Finally it hands the call to the target
 * servlet through the servlet manager, using a wrapper request that reports the rebuilt URI. If
 * the request or session is null, or if the URI has fewer than three slashes after its first
 * segment, the problem is only logged and nothing is dispatched.
 */
using System;
namespace com.quavanex.enovwebsmarteamservlet
{
	
	/// <summary>
	/// A CATIA server side servlet. Allow to process servlet requests and generate response.
	/// </summary>
	using CATServlet = com.quavanex.catjsystem.CATServlet;
	using CATServletManager = com.quavanex.catjsystem.CATServletManager;
	using CATServletRequest = com.quavanex.catjsystem.CATServletRequest;
	using CATBrowserProperties = com.quavanex.catjsystem.CATBrowserProperties;
	
	public class ENOVWebSmarTeamServlet:CATServlet
	{
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  request(System.String iPathInfo, com.quavanex.catjsystem.CATSession iSession, CATServletRequest iRequest)
		{
			if (iRequest == null)
			{
				java.lang.System.err.println("ERROR ENOVWebSmarTeamServlet : CATServletRequest NULL");
				return ;
			}
			// The session is required because the authentication value is stored on it before
			// dispatch.
			if (iSession == null)
			{
				java.lang.System.err.println("ERROR ENOVWebSmarTeamServlet : CATSession NULL");
				return ;
			}
			java.lang.System.err.println("iRequest : " + com.ms.vjsharp.lang.ObjectImpl.getClass(iRequest));
			java.lang.System.err.println("getName : " + this.getName());

			System.String uri = iRequest.getRequestURI();

			// on cherche la position du premier slash à partir du second caractère
			int indexOf0 = com.ms.vjsharp.lang.StringImpl.indexOf(uri, '/', 2);
			if (indexOf0 == - 1)
			{
				java.lang.System.err.println("ERROR ENOVWebSmarTeamServlet : Unattended request URI (" + uri + ")");
				return ;
			}
			// on cherche la position du second slash à partir de la fin du premier slash
			int indexOf1 = com.ms.vjsharp.lang.StringImpl.indexOf(uri, '/', indexOf0 + 1);
			if (indexOf1 == - 1)
			{
				java.lang.System.err.println("ERROR ENOVWebSmarTeamServlet : Unattended request URI (" + uri + ")");
				return ;
			}
			// on cherche la position du troisième slash à partir de la fin du second slash
			int indexOf2 = com.ms.vjsharp.lang.StringImpl.indexOf(uri, '/', indexOf1 + 1);
			if (indexOf2 == - 1)
			{
				java.lang.System.err.println("ERROR ENOVWebSmarTeamServlet : Unattended request URI (" + com.ms.vjsharp.lang.StringImpl.substring(uri, 0, indexOf1) + "/...)");
				return ;
			}
			// on cherche la position du slash ou du '?' encore à partir de la fin du troisième slash
			int indexfinal = - 1;
			int indexOf3 = com.ms.vjsharp.lang.StringImpl.indexOf(uri, '/', indexOf2 + 1);
			int indexOf4 = com.ms.vjsharp.lang.StringImpl.indexOf(uri, '?', indexOf2 + 1);

			// The end of the target servlet name is the earlier of the next '/' or '?' after the
			// third slash. It stays -1 only when neither character follows.
			if (indexOf3 == - 1)
				indexfinal = indexOf4;
			else if (indexOf4 == - 1)
				indexfinal = indexOf3;
			else if (indexOf3 < indexOf4)
				indexfinal = indexOf3;
			else
				indexfinal = indexOf4;

			// For example, in "/ctx/st/AUTH/Target/path?q=1" the slashes are at 4, 7 and 12, and
			// the end of the target name is at 19. The rebuilt URI is "/ctx" + "/Target/path?q=1",
			// which drops both "st" and "AUTH". The path info is "/path?q=1", the servlet is
			// "Target" and the authentication is "AUTH".
			System.String realRequestURI = com.ms.vjsharp.lang.StringImpl.substring(uri, 0, indexOf0) + com.ms.vjsharp.lang.StringImpl.substring(uri, indexOf2); // remove servlet from RequestURI
			System.String realPathInfo = "";
			// With no delimiter after the target name, the path info stays empty; for example,
			// "/ctx/st/AUTH/Target" gives "".
			if (indexfinal != - 1)
				realPathInfo = com.ms.vjsharp.lang.StringImpl.substring(uri, indexfinal); // PathInfo is the end of the RequestURI
			// Without a delimiter, the servlet name runs to the end of the URI.
			System.String realServlet = com.ms.vjsharp.lang.StringImpl.substring(uri, indexOf2 + 1);
			if (indexfinal != - 1)
				realServlet = com.ms.vjsharp.lang.StringImpl.substring(uri, indexOf2 + 1, indexfinal);
			System.String stAuthentication = com.ms.vjsharp.lang.StringImpl.substring(uri, indexOf1 + 1, indexOf2);
             
			java.lang.System.err.println("realRequestURI : " + realRequestURI);
			java.lang.System.err.println("realPathInfo : " + realPathInfo);
			java.lang.System.err.println("realServlet : " + realServlet);
             
			// This is set before dispatch so that it is already on the session when the target
			// servlet runs.
			iSession.setProperty("SmarTeamAuthentication", stAuthentication);

			// The incoming iPathInfo is not used; the path info passed on is the one recomputed
			// from the URI.
			CATServletRequest servletRequest = new ENOVWebSmarTeamServletRequest(this, iRequest, realRequestURI);
			CATServletManager manager = this.getManager();
			manager.service(iSession, realServlet, realPathInfo, servletRequest);
		}
		
		/// <summary>
		/// Wraps the incoming request for the target servlet. getRequestURI returns the rebuilt
		/// URI, and every other member passes straight through to the wrapped request.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjsystem/CATServletRequest;")]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		[com.ms.vjsharp.cor.InnerAttribute]
		private class ENOVWebSmarTeamServletRequest:CATServletRequest
		{
			private CATServletRequest servletRequest;
			
			private System.String requestURI;
			private ENOVWebSmarTeamServlet enclInstance;
			
			public ENOVWebSmarTeamServletRequest(ENOVWebSmarTeamServlet __EnclInstance, CATServletRequest request, System.String uri)
			{
				this.enclInstance = __EnclInstance;
				requestURI = "";
                
				servletRequest = request;
				requestURI = uri;
			}
			
			public virtual System.String getParameter(System.String iName)
			{
				return servletRequest.getParameter(iName);
			}
			
			public virtual java.util.Hashtable getParameters()
			{
				return servletRequest.getParameters();
			}
			
			public virtual java.util.Enumeration getParameterNames()
			{
				return servletRequest.getParameterNames();
			}
			
			/// <summary>
			/// This is the only member that does not delegate; it returns the URI with the servlet
			/// and authentication segments removed.
			/// </summary>
			public virtual System.String getRequestURI()
			{
				return requestURI;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public virtual java.io.OutputStream getOutput()
			{
				return servletRequest.getOutput();
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public virtual java.io.PrintWriter getWriter()
			{
				return servletRequest.getWriter();
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public virtual java.io.InputStream getInput()
			{
				return servletRequest.getInput();
			}
			
			public virtual System.String getContentType()
			{
				return servletRequest.getContentType();
			}
			
			public virtual int getContentLength()
			{
				return servletRequest.getContentLength();
			}
			
			public virtual void  setCache(bool iCache)
			{
				servletRequest.setCache(iCache);
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public virtual void  sendRedirect(System.String iURL)
			{
				servletRequest.sendRedirect(iURL);
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public virtual void  sendFullRedirect(System.String iFullURL)
			{
				servletRequest.sendFullRedirect(iFullURL);
			}
			
			public virtual System.String getHeader(System.String iName)
			{
				return servletRequest.getHeader(iName);
			}
			
			public virtual CATBrowserProperties getBrowserProperties()
			{
				return servletRequest.getBrowserProperties();
			}
			
			public virtual System.String getRemoteHost()
			{
				return servletRequest.getRemoteHost();
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public virtual void  sendError(int iCode)
			{
				servletRequest.sendError(iCode);
			}
			
			public virtual void  setContentType(System.String iMimeType)
			{
				servletRequest.setContentType(iMimeType);
			}
			
			public virtual void  setContentLength(int iLength)
			{
				servletRequest.setContentLength(iLength);
			}
			
			public virtual void  setDateHeader(System.String iHeader, long iTime)
			{
				servletRequest.setDateHeader(iHeader, iTime);
			}
			
			public virtual void  setHeader(System.String iName, System.String iValue)
			{
				servletRequest.setHeader(iName, iValue);
			}
			
			public virtual System.String getMethod()
			{
				return servletRequest.getMethod();
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/IllegalStateException;")]
			public virtual void  resetResponse()
			{
				servletRequest.resetResponse();
			}
		}
	}
}
