/*
 * Declares a contract for a graph source whose children depend on a named relation type. Within a
 * session, callers can list the available and primary types for a node, ask whether the node has
 * more than one, and fetch children for one type, node and father link.
 */
namespace com.quavanex.PPRNUIPsn.model;

using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.catjsystem;

[com.ms.vjsharp.cor.JavaInterface]
public interface MultiRelTypeModelIF
{
    java.util.Vector getAvailableRelTypes(com.quavanex.catjsystem.CATSession session, com.quavanex.PPRNBbase.uid.PortalUID nodeID);
    java.util.Vector getPrimaryRelTypes(com.quavanex.catjsystem.CATSession session, com.quavanex.PPRNBbase.uid.PortalUID nodeID);
    com.quavanex.PPRNBbase.interfaces.PPRGraphNodeIF[] getChildren(com.quavanex.catjsystem.CATSession session, System.String relType, com.quavanex.PPRNBbase.uid.PortalUID nodeID, com.quavanex.PPRNBbase.uid.PortalUID linkFatherID);
    System.Boolean hasMultipleRelTypes(com.quavanex.catjsystem.CATSession session, com.quavanex.PPRNBbase.uid.PortalUID nodeID);
}
