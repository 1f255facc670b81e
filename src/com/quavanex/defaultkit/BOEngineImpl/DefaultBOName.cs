/*
 * Wraps one name string, returned unchanged by getName; DefaultBOObject.getBOName builds a new
 * wrapper on every call, and the name may be null.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl
{
    using System;

    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/type/BOName;")]
    public class DefaultBOName : com.quavanex.BOInterfaces.BODataInterfaces.type.BOName
    {
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public System.String s_name = null;
        public DefaultBOName(System.String _name)
        {
            s_name = _name;
        }

        public virtual System.String getName()
        {
            return s_name;
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
            // Shallow copy: the clone refers to the same name string.
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
