/*
 * Abstract model base for documents backed by a file. It keeps a file name that starts as null and
 * is set and read through the accessors. Subclasses supply the document bytes for a session and
 * say whether the document must be loaded.
 */
namespace com.quavanex.PPRNBSDMViewer.model;

public abstract partial class SDMViewerFileModel : SDMViewerModel
{
    [com.ms.vjsharp.cor.JavaFlags(4)]
    public System.String _fileName;

    public abstract sbyte[] getDocumentStream(com.quavanex.catjsystem.CATSession iSession);

    public abstract bool needToLoadDocument();

    /// <summary>
    /// Stores the name as given; passing null puts the model back in its initial state.
    /// </summary>
    public virtual void setDocumentFileName(System.String iFileName)
    {
        _fileName = iFileName;
    }

    public virtual System.String getDocumentFileName()
    {
        return _fileName;
    }

    [com.ms.vjsharp.cor.JavaFlags(4227077)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual System.Object MemberwiseClone()
    {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
}

public partial class SDMViewerFileModel
{
    public SDMViewerFileModel()
    {
        _fileName = null;
    }
}

public partial class SDMViewerFileModel
{
    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override System.String ToString()
    {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
