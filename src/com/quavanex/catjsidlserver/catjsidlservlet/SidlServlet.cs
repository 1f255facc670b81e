using System;
using com.quavanex.catjsystem;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.util;

namespace com.quavanex.catjsidlserver.catjsidlservlet
{
    ///Servlet of the SIDL requests: a POST goes to doPost, which runs the processor named in the request.
    public abstract class SidlServlet : CATServlet
    {
        ///The processors that the deployer declares: name to SidlProcessorDefinition.
        public static Hashtable _SidlProcessors = new Hashtable();

        [JavaFlags(4)]
        public SidlTrace _trace = SidlTrace.getInstance();

        /// <summary>
        /// The method name is compared ignoring case. Any other method goes to the CATServlet
        /// handling.
        /// </summary>
        public override void request(String iPathInfo, CATSession iSession, CATServletRequest iRequest)
        {
            if (StringImpl.equalsIgnoreCase("POST", iRequest.getMethod()))
                doPost(iPathInfo, iSession, iRequest);
            else
                base.request(iPathInfo, iSession, iRequest);
        }

        /// <exception cref="java.io.IOException"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void doPost(String iPathInfo, CATSession session, CATServletRequest request);
    }
}
