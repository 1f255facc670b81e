/*
 * Implements the Holder contract around an OperationStructure array, so a service method can hand
 * back a replaced array to the caller. The public value field and getValue/setValue use the same
 * slot. The slot is null unless the one-argument constructor supplies an array.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.enovwsprodstructintf
{
    [JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class OperationStructureArrayHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        public virtual OperationStructure[] getValue()
        {
            return this.value;
        }

        public virtual void setValue(OperationStructure[] iValue)
        {
            this.value = iValue;
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        public OperationStructureArrayHolder()
        {
        }

        public OperationStructureArrayHolder(OperationStructure[] iValue)
        {
            this.value = iValue;
        }

        /// <summary>
        /// The array is stored by reference and not copied, so changes to its elements show to
        /// every holder of it.
        /// </summary>
        public OperationStructure[] value = null;
    }

}
