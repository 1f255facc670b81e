/*
 * Callback contract like the XML-node one, but reads the request from a raw input stream.
 */
using com.quavanex.catjsystem;
using java.io;
using java.util;

namespace com.quavanex.lcajxmlcommservlet.model
{
    public interface XMLCommInputStreamIF
    {
        CATXMLNode serviceRequest(CATSession iSession, InputStream iStream, Hashtable iRequestParms);
    }
}
