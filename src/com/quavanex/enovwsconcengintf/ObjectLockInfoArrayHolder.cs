/*
 * Holds an array of ObjectLockInfo in a mutable box so that IConcEngWS.GetLock, which takes it as
 * oLockInfos, has somewhere to put lock information. The caller creates the holder, passes it in,
 * and reads value after the call returns.
 */
using gce = com.quavanex.enovwsconcengintf;

namespace com.quavanex.enovwsconcengintf
{
    #region ObjectLockInfoArrayHolder class

    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class ObjectLockInfoArrayHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        /// <summary>
        /// The public field and getValue/setValue read and write this same reference, and the array
        /// is never copied.
        /// </summary>
        public gce.ObjectLockInfo[] value;

        #region Constructors

        /// <summary>
        /// The value stays null until it is assigned here or by setValue.
        /// </summary>
        public ObjectLockInfoArrayHolder()
        {
        }

        public ObjectLockInfoArrayHolder(gce.ObjectLockInfo[] iValue)
        {
            value = iValue;
        }

        #endregion

        #region Methods

        public virtual gce.ObjectLockInfo[] getValue()
        {
            return value;
        }

        public virtual void setValue(gce.ObjectLockInfo[] iValue)
        {
            value = iValue;
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        #endregion
    }

    #endregion
}
