/*
 * Declares a contract that builds a menu model for a set of selected graph elements identified by
 * their UIDs.
 */
namespace com.quavanex.PPRNUIPsn.model;

using com.quavanex.PPRNBbase.uid;
using com.quavanex.catjdialog;

[com.ms.vjsharp.cor.JavaInterface]
public interface CATGraphContextualMenu
{
    com.quavanex.catjdialog.CATMenuModel getContextualMenu(com.quavanex.PPRNBbase.uid.PortalUID[] selectedElts);
}
