/*
 * Collects BOparameters instances in a java.util.Vector so that several parameter sets can be
 * passed as a single BOBaseType value. The constructors always create the vector, add and addAll
 * append to its end, and get and size read it back by position.
 */
namespace com.quavanex.BOInterfaces.BODataInterfaces.type {
    /// <summary>
    /// This class encapsulates any BOparameters object. 
    /// It is used in to serialize in and out parameters in a 
    /// Method.</summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/type/BOBaseType;")] public class BOarrayBOparameters : BOBaseType {
        /// <summary>
        /// get casts each element to BOparameters, so only such objects should be stored here, even
        /// though the public field can be filled or replaced from outside.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)] public java.util.Vector list;

        public BOarrayBOparameters(BOparameters[] elements) {
            list = null;
            // Null input falls back to an empty vector with capacity one; otherwise the capacity
            // matches the array length, so copying does not grow it.
            if (elements != null) {
                {
                    list = new java.util.Vector(elements.Length);
                    for (int i = 0; i < elements.Length; i++)
                        list.addElement(elements[i]);
                }
            }
            else list = new java.util.Vector(1);
        }
        public BOarrayBOparameters() {
            list = null;
            list = new java.util.Vector(1);
        }
        public virtual int size() {
            return list.size();
        }
        public virtual BOparameters get(int i) {
            return (BOparameters) list.elementAt(i);
        }
        public virtual void  add(BOparameters o) {
            list.addElement(o);
        }
        public virtual void  addAll(BOparameters[] o) {
            if (o != null) {
                // The vector is recreated only if the public field was set to null from outside;
                // null entries inside o are appended as they are.
                if (list == null) list = new java.util.Vector(o.Length);
                for (int i = 0; i < o.Length; i++)
                    list.addElement(o[i]);
            }
        }
        public virtual System.String getXMLDescription() {
            return "<BOarray Type=\"BOparameters\"></BOarray>";
        }
		
		/* Clones the object.
		*/
        [com.ms.vjsharp.cor.JavaFlags(4227077)] [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] public virtual System.Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
		/* Gets a string that describes the value of the object. 
		*/
        [com.ms.vjsharp.cor.JavaFlags(4227073)] public override System.String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
