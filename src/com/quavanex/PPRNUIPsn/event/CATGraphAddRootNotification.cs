using System;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNUIPsn.@event
{
    /**
     * Notification class used to add a graph top root.
     */
    public class CATGraphAddRootNotification : CATNotification
    {
        private string _key;

        /**
         * Create a notification for add root event
         */
        public CATGraphAddRootNotification() : base("Add Root Notification")
        {
        }

        /// <summary>
        /// Equality depends only on the runtime type, so any two notifications of this exact class
        /// are equal regardless of key.
        /// </summary>
        public override bool Equals(Object iObject)
        {
            // must compares objects classes
            return ((object)iObject.GetType() == (object)this.GetType()) ? true : false;
        }

        /// <summary>
        /// Hashes the type, so instances that compare equal always share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // must returns the object class.
            return (this.GetType()).GetHashCode();
        }
            
        /**
         * Get root key map
         */
        public virtual string getKey()
        {
            return _key;
        }
    } // class
}
