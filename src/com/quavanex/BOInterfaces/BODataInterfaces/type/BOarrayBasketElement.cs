/*
 * Narrows BOarrayBOObject to BOBasketElement items while storing them in the inherited list
 * vector. Each constructor first runs the base no-argument constructor, which creates the vector,
 * so the additions made here always have a list to write to.
 */
namespace com.quavanex.BOInterfaces.BODataInterfaces.type {
    /// <summary> 
    /// This class encapsulates any BOBasketElement object. It is used in to serialize in and out parameters in a 
    /// Method.
    /// </summary>
    public class BOarrayBasketElement : BOarrayBOObject {
        public BOarrayBasketElement(BOBasketElement[] elements) {
            if (elements != null) {
                for (int i = 0; i < elements.Length; i++)
                    add(elements[i]);
            }
        }
        public BOarrayBasketElement() {
        }
        public virtual BOBasketElement getBasketElement(int i) {
            // The cast throws on a stored item that is a BOObject but not a BOBasketElement, such
            // as one added through the inherited add(BOObject).
            return (BOBasketElement) get(i);
        }
        public virtual void  add(BOBasketElement element) {
            base.add(element);
        }
        public virtual void  addAll(BOBasketElement[] elements) {
            if (elements != null) {
                list.ensureCapacity(elements.Length);
                for (int i = 0; i < elements.Length; i++)
                    list.addElement(elements[i]);
            }
        }
        public  override System.String getXMLDescription() {
            return "<BOarray Type=\"BasketElement\"></BOarray>";
        }
    }
}
