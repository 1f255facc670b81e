using System;
using com.quavanex.catjsidlserver.catjsidlservlet.itf;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.quavanex.catjsidlserver.catjsidlservlet
{
    ///A SIDL processor declared by its class: each request gets a new instance.
    public class SidlProcessorDefinition
    {
        private String _className;

        public SidlProcessorDefinition(String iClassName)
        {
            _className = iClassName;
        }

        ///A new processor, or null when the class cannot be instantiated as a CATISidlStreamProcessor.
        public virtual CATISidlStreamProcessor getInstance()
        {
            try
            {
                // Each call builds a new instance through the class's public no-argument
                // constructor. A class that is not a processor fails the cast and ends in the
                // catch.
                return (CATISidlStreamProcessor) Class.forName(_className).newInstance();
            }
            catch (System.Exception exc)
            {
                SidlTrace.getInstance().traceException("SidlProcessorDefinition.getInstance " + _className, ThrowableWrapper.wrapThrowable(exc));
                // Null tells the caller to report the failure; the cause is only traced.
                return null;
            }
        }
    }
}
