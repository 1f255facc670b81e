// Stand-in for PPRNBregistry CATGraphMenuProvider: marks a dialog (the graph viewer) that provides contextual menus to the portal; the tree calls no member through it.
namespace com.quavanex.PPRNBregistry.dialog.interfaces
{
    public interface CATGraphMenuProvider
    {
    }
}
