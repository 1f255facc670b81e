/*
 * Defines a payload-free notification type that hands the fixed name "Refresh Add Root
 * Notification" to the CATNotification base. Any two instances of this exact class compare equal
 * and share one hash code, so an instance is told apart only by its runtime class.
 */
namespace com.quavanex.PPRNUIPsn.@event;

public class CATGraphRefreshAddRootNotification : com.quavanex.catjdialog.CATNotification
{
    private System.String _key;
    public CATGraphRefreshAddRootNotification() : base("Refresh Add Root Notification")
    {
    }

    /// <summary>
    /// Only the runtime classes are compared, not fields, so every instance of exactly this class
    /// equals every other one, and a subclass instance does not.
    /// </summary>
    public override System.Boolean Equals(System.Object iObject)
    {
        if (com.ms.vjsharp.lang.ObjectImpl.getClass(iObject).Equals(com.ms.vjsharp.lang.ObjectImpl.getClass(this)))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The hash comes from the class object, so all instances share one value, which keeps it in
    /// step with Equals.
    /// </summary>
    public override System.Int32 GetHashCode()
    {
        System.Object i = com.ms.vjsharp.lang.ObjectImpl.getClass(this);
        if (i is System.String)
        {
            return com.ms.vjsharp.lang.StringImpl.hashCode((System.String) i);
        }
        return com.ms.vjsharp.lang.ObjectImpl.hashCode(i);
    }

    public virtual System.String getKey()
    {
        return _key;
    }

    [com.ms.vjsharp.cor.JavaFlags(4227077)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public override System.Object MemberwiseClone()
    {
        System.Object result = com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return result;
    }
}
