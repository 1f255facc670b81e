/*
 * Callback contract: turns a session, XML message and request parameters into a reply node.
 */
using com.quavanex.catjsystem;
using java.util;

namespace com.quavanex.lcajxmlcommservlet.model
{
    public interface XMLCommCallbackIF
    {
        CATXMLNode serviceRequest(CATSession iSession, CATXMLNode iMessage, Hashtable iRequestParms);
    }
}
