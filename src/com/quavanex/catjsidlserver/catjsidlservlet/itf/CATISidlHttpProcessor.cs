using System;
using com.quavanex.catjsystem;

namespace com.quavanex.catjsidlserver.catjsidlservlet.itf
{
    ///A SIDL processor that is given the servlet request and the session before it executes.
    public interface CATISidlHttpProcessor : CATISidlStreamProcessor
    {
        /// <summary>
        /// Called by SidlChunkedServlet before execute, on the same request.
        /// </summary>
        void setServletRequestAndSession(CATServletRequest iRequest, CATSession iSession);
    }
}
