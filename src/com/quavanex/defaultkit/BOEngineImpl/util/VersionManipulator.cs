/*
 * Carries no state or behaviour of its own beyond a default constructor and the clone and ToString
 * members that the other types here share.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl.util
{
    using System;

    public class VersionManipulator
    {
        public VersionManipulator()
        {
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
            // The copy is shallow, but there are no fields to share.
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
