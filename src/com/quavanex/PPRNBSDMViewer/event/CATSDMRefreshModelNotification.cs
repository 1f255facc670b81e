/*
 * Defines the notification a model sends when its content changes. Equality and hashing depend
 * only on the runtime class, so every instance equals every other.
 */
namespace com.quavanex.PPRNBSDMViewer.@event;

public partial class CATSDMRefreshModelNotification : com.quavanex.catjdialog.CATNotification
{
    [com.ms.vjsharp.cor.JavaFlags(4227077)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public override System.Object MemberwiseClone()
    {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
}

public partial class CATSDMRefreshModelNotification
{
    public CATSDMRefreshModelNotification() : base("Refresh Model")
    {
    }
}

public partial class CATSDMRefreshModelNotification
{
    /// <summary>
    /// setSDMDocumentModel passes a freshly built instance to both addCallback and removeCallback.
    /// Class-based equality makes those separate instances equal to each other.
    /// </summary>
    public override System.Boolean Equals(System.Object iObject)
    {
        return com.ms.vjsharp.lang.ObjectImpl.getClass(iObject) == com.ms.vjsharp.lang.ObjectImpl.getClass(this);
    }

    /// <summary>
    /// The hash comes from the class object, matching Equals, so all instances hash alike.
    /// </summary>
    public override System.Int32 GetHashCode()
    {
        System.Int32 hashCode;

        System.Object notificationClass;
        notificationClass = com.ms.vjsharp.lang.ObjectImpl.getClass(this);

        if (notificationClass is System.String)
        {
            hashCode = com.ms.vjsharp.lang.StringImpl.hashCode(((System.String)notificationClass));
        }
        else
        {
            hashCode = com.ms.vjsharp.lang.ObjectImpl.hashCode(notificationClass);
        }

        return hashCode;
    }
}
