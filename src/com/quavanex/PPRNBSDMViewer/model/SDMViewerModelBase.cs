/*
 * Default model that can raise notifications. It returns no document bytes and reports that no
 * load is needed. refreshContent broadcasts a model-refresh notification, which CATSDMViewer turns
 * into a graph refresh.
 */
namespace com.quavanex.PPRNBSDMViewer.model;

public partial class SDMViewerModelBase : com.quavanex.catjdialog.CATCallbackSource, SDMViewerModel
{
    public virtual sbyte[] getDocumentStream(com.quavanex.catjsystem.CATSession iSession)
    {
        return null;
    }

    /// <summary>
    /// Builds a new notification on each call. CATSDMViewer registers _internalOnModelRefreshed for
    /// this notification type when it is handed this model.
    /// </summary>
    public virtual void refreshContent()
    {
        com.quavanex.PPRNBSDMViewer.@event.CATSDMRefreshModelNotification notification;
        notification = new com.quavanex.PPRNBSDMViewer.@event.CATSDMRefreshModelNotification();
        sendNotification(notification);
    }

    /// <summary>
    /// False makes the HTML renderer draw its logo placeholder instead of the applet.
    /// </summary>
    public virtual System.Boolean needToLoadDocument()
    {
        return false;
    }

    [com.ms.vjsharp.cor.JavaFlags(4227077)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public override System.Object MemberwiseClone()
    {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
}

public partial class SDMViewerModelBase
{
    public SDMViewerModelBase()
    {
    }
}

public partial class SDMViewerModelBase
{
    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override System.String ToString()
    {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
