/*
 * Dialog widget that shows an SDM document model and relays its refreshes. When the model sends a
 * model-refresh notification, the viewer answers by sending one shared graph-refresh notification,
 * and the HTML renderer subscribes to that notification during render. setSDMDocumentModel swaps
 * the model and moves the callback from the old model to the new one. Style sheet names are held
 * for the XML renderer, and renderer classes are located from an extension name.
 */
namespace com.quavanex.PPRNBSDMViewer.widget;

public partial class CATSDMViewer : com.quavanex.catjdialog.CATDialog
{
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public com.quavanex.PPRNBSDMViewer.model.SDMViewerModel _model;

    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.String[] _styleSheets;

    /// <summary>
    /// A single instance, created in the static constructor and shared by every viewer. Renderers
    /// register on this exact object through getSDMRefreshGraphPrivateNotification.
    /// </summary>
    private static com.quavanex.PPRNBSDMViewer.@event.CATSDMRefreshGraphNotification _refreshGraph;

    public virtual void setStyleSheets(System.String[] iStyleSheet)
    {
        _styleSheets = iStyleSheet;
    }

    public virtual System.String[] getStyleSheets()
    {
        return _styleSheets;
    }

    /// <summary>
    /// This method is named by string in the callback registration in setSDMDocumentModel, so its
    /// name and signature must stay in step with that string. All three arguments are ignored.
    /// </summary>
    public virtual void _internalOnModelRefreshed(com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATNotification iNotification, System.Object iData)
    {
        sendNotification(_refreshGraph);
    }

    public virtual com.quavanex.PPRNBSDMViewer.@event.CATSDMRefreshGraphNotification getSDMRefreshGraphPrivateNotification()
    {
        return _refreshGraph;
    }

    [com.ms.vjsharp.cor.JavaFlags(4)]
    public override System.String getExtensionClass(System.String iClass, System.String iExtension)
    {
        System.String retValue;
        retValue = new java.lang.StringBuffer().append("com.quavanex.PPRNBSDMViewer.widget.").append(iExtension).append(".CATSDMViewer_").append(iExtension).ToString();
        return retValue;
    }

    [com.ms.vjsharp.cor.JavaFlags(4227077)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public override System.Object MemberwiseClone()
    {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
}

public partial class CATSDMViewer
{
    static CATSDMViewer()
    {
        _refreshGraph = new com.quavanex.PPRNBSDMViewer.@event.CATSDMRefreshGraphNotification();
    }
}

public partial class CATSDMViewer
{
    public CATSDMViewer()
    {
        _model = null;
        _styleSheets = null;
    }
}

public partial class CATSDMViewer
{
    public CATSDMViewer(com.quavanex.catjdialog.CATDialog iParent, System.String iName) : base(iParent, iName)
    {
        _model = null;
        _styleSheets = null;
    }
}

public partial class CATSDMViewer
{
    /// <summary>
    /// Only SDMViewerModelBase instances can carry callbacks, so any other model is stored without
    /// a refresh link. The old model is unhooked first so that it stops driving this viewer.
    /// Passing null only unhooks the old model.
    /// </summary>
    public virtual void setSDMDocumentModel(com.quavanex.PPRNBSDMViewer.model.SDMViewerModel iModel)
    {
        System.Object previousModel;
        previousModel = _model;

        if (previousModel is com.quavanex.PPRNBSDMViewer.model.SDMViewerModelBase)
        {
            ((com.quavanex.PPRNBSDMViewer.model.SDMViewerModelBase)previousModel).removeCallback(new com.quavanex.PPRNBSDMViewer.@event.CATSDMRefreshModelNotification(), this, "_internalOnModelRefreshed", null);
        }

        _model = iModel;
        System.Object newModel;
        newModel = _model;

        if (newModel is com.quavanex.PPRNBSDMViewer.model.SDMViewerModelBase)
        {
            ((com.quavanex.PPRNBSDMViewer.model.SDMViewerModelBase)newModel).addCallback(new com.quavanex.PPRNBSDMViewer.@event.CATSDMRefreshModelNotification(), this, "_internalOnModelRefreshed", null);
        }
    }

    public virtual com.quavanex.PPRNBSDMViewer.model.SDMViewerModel getSDMDocumentModel()
    {
        return _model;
    }
}
