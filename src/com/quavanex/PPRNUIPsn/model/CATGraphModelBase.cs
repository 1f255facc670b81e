using com.quavanex.catjdialog;
using com.quavanex.PPRNUIPsn.@event;

namespace com.quavanex.PPRNUIPsn.model
{
    /**
     * Base class for CATGraphModel.
     * This CATGraphModelBase define the interfaces of a CATGraphModel
     */
    public class CATGraphModelBase : CATCallbackSource
    {
        public CATGraphModelBase()
        {
        }

        /**
         * refresh information inside cache of graph model 
         */
        public virtual void refreshContent()
        {
            CATGraphRefreshRootNotification notification = new CATGraphRefreshRootNotification();
            this.sendNotification(notification);
        }

        /**
         * Send a notification for add root event
         */
        public virtual void sendAddRootNotification()
        {
            // A new notification is built on each call, but all of them compare equal by type, so
            // listeners cannot tell one add-root event from another.
            CATGraphAddRootNotification notification = new CATGraphAddRootNotification();
            this.sendNotification(notification);
        }
    }// class
}// package
