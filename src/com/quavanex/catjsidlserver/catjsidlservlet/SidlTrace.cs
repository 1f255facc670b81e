/*
 * Holds one shared instance, made when the class loads, over a single CATTrace; traceException
 * first writes the text joined to the exception's toString as a line, then passes the exception
 * itself to that trace.
 */
using System;
using com.quavanex.catjsystem;
using java.lang;

namespace com.quavanex.catjsidlserver.catjsidlservlet
{
    ///Trace of the SIDL module, through the portal trace "SidlTrace".
    public class SidlTrace
    {
        private static SidlTrace _instance = new SidlTrace();

        private CATTrace _trace = new CATTrace("SidlTrace");

        public static SidlTrace getInstance()
        {
            return _instance;
        }

        public virtual void traceText(String iText)
        {
            _trace.traceText(iText);
        }

        public virtual void traceException(String iText, Throwable iException)
        {
            _trace.traceText(iText + " : " + iException.toString());
            _trace.traceException(iException);
        }
    }
}
