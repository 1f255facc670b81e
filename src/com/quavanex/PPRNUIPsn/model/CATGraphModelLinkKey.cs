/*
 * Declares a contract for a graph source that offers a single root, a list of roots, a list of
 * added roots, and a flag from isMultiRootSupported. It also fetches one node by UID within a
 * session.
 */
namespace com.quavanex.PPRNUIPsn.model;

using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.catjsystem;

[com.ms.vjsharp.cor.JavaInterface]
public interface CATGraphModelLinkKey
{
    com.quavanex.PPRNBbase.interfaces.PPRGraphNodeIF getRoot();
    System.Boolean isMultiRootSupported();
    com.quavanex.PPRNBbase.interfaces.PPRGraphNodeIF getNode(com.quavanex.catjsystem.CATSession session, com.quavanex.PPRNBbase.uid.PortalUID puid);
    com.quavanex.PPRNBbase.interfaces.PPRGraphNodeIF[] getRoots();
    com.quavanex.PPRNBbase.interfaces.PPRGraphNodeIF[] getAddedRoots();
    /// <summary>
    /// Children are requested with both the node's UID and the UID of the link from its father, so
    /// the same node can be expanded per link.
    /// </summary>
    com.quavanex.PPRNBbase.interfaces.PPRGraphNodeIF[] getChildren(com.quavanex.PPRNBbase.uid.PortalUID nodeID, com.quavanex.PPRNBbase.uid.PortalUID linkFatherID);
}
