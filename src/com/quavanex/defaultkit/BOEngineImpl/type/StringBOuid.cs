/*
 * Holds a source name and a uid string given by the caller and exposes them through BOuid.
 * Equality and the hash code rest on the uid string alone, so two instances with different sources
 * but the same uid are equal.
 */
namespace com.quavanex.defaultkit.BOEngineImpl.type {
    /// <summary>
    /// This class is a demonstration sample class.</summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/type/BOuid;")] public class StringBOuid : com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid {
        [com.ms.vjsharp.cor.JavaFlags(4)] public System.String s_uid;
        [com.ms.vjsharp.cor.JavaFlags(4)] public System.String s_source;

        public StringBOuid(System.String _source, System.String _uid) {
            s_source = _source;
            s_uid = _uid;
        }
        public virtual void  setUID(System.String _uid) {
            s_uid = _uid;
        }
        public virtual System.String getSourceName() {
            return s_source;
        }
        public virtual System.String getAsString() {
            return s_uid;
        }
        public virtual sbyte[] getObjectUid() {
            // The uid string is encoded on each call, so the bytes follow the latest setUID.
            return com.ms.vjsharp.lang.StringImpl.getBytes(s_uid);
        }
        public override System.String ToString() {
            // StringBuffer.append writes a null part as the text "null".
            return new java.lang.StringBuffer().append(s_source).append(":-:").append(s_uid).ToString();
        }
        public override int GetHashCode() {
            // setUID changes this value, so an instance should not be modified while it is a key
            // in a hash table.
            if (s_uid != null) return com.ms.vjsharp.lang.StringImpl.hashCode(s_uid);
            return 0;
        }
        public override bool Equals(System.Object anObject) {
            if (anObject is com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid) {
                {
                    System.Console.Out.WriteLine(new java.lang.StringBuffer().append("uid=").append(getAsString()).ToString());
                    System.Console.Out.WriteLine(new java.lang.StringBuffer().append("anObject uid=").append(((com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid) anObject).getAsString()).ToString());
                }
                // Compares against any BOuid implementation by its getAsString value;
                // Object.Equals treats two null uids as equal.
                return System.Object.Equals(getAsString(), ((com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid) anObject).getAsString());
            }
            return false;
        }
        [com.ms.vjsharp.cor.JavaFlags(4227077)] [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] public virtual System.Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
