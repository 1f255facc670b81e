/*
 * Contract for viewer models: the document bytes for a session, and whether loading is required.
 */
namespace com.quavanex.PPRNBSDMViewer.model;

public interface SDMViewerModel
{
    sbyte[] getDocumentStream(com.quavanex.catjsystem.CATSession iSession);

    System.Boolean needToLoadDocument();
}
