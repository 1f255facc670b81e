/*
 * Declares a contract for a tree source: one root node, plus child nodes looked up by a parent
 * node's UID.
 */
namespace com.quavanex.PPRNUIPsn.model;

using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;

[com.ms.vjsharp.cor.JavaInterface]
public interface CATGraphModelKey
{
    com.quavanex.PPRNBbase.interfaces.PPRTreeNodeIF getRoot();
    com.quavanex.PPRNBbase.interfaces.PPRTreeNodeIF[] getChildren(com.quavanex.PPRNBbase.uid.PortalUID nodeID);
}
