using System;

// jCAA2 frameworks
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;


namespace com.quavanex.PPRNUIPsn.@event
{
    /**
* JAVA generic class which will manage the notification used to notify a changes into the graph.
*/
    public class CATGraphEventNotification : CATHookupNotification
    {
        /**
         * Defines the XML Root node which represents the event.
         * @syntax
         * <Event Type="">
         *      <Parameter Name=""/>
         *      <Parameter Name=""/>
         * </event>
         */
        public CATXMLNode _event;
        /// <summary>
        /// Set to this base type even from subclasses, so GetHashCode returns one value for every
        /// graph event notification.
        /// </summary>
        static private Type _thisclass;

        /**
         * Constructor.
         */
        public CATGraphEventNotification()
            : base("Graph Event Notification")
        {
            _thisclass = typeof(CATGraphEventNotification);
            // Every new notification starts with an Event root typed "Unknown" until setXML
            // replaces it.
            _event = getXMLRoot("Unknown");
        }

        /**
         * Get XML root node
         */
        public virtual CATXMLNode getXML()
        {
            return _event;
        }

        /**
         * Set XML root node
         */
        public virtual void setXML(CATXMLNode @event)
        {
            _event = @event;
        }

        //Internals

        /**
       * Creates XML document and return the root node
       */
        public virtual CATXMLNode getXMLRoot(string type)
        {
            CATXMLNode xmlRoot = new CATXMLNode("Event");
            // A null type leaves the Type attribute off the root.
            if (null != type)
                xmlRoot.setAttributeValue("Type", type);

            return xmlRoot;
        }//getXMLRoot

        /**
         * Notify the hook.
         */
        public virtual void notifyGraph(CATSession session)
        {
            CATHookup hookup = CATHookup.getHookup(session);
            hookup.sendNotification(this);
        }//notifyGraph

        /// <summary>
        /// Any CATGraphEventNotification, subclasses included, equals any other; only the type is
        /// compared, never the XML payload.
        /// </summary>
        public override bool Equals(Object iObject)
        {
            // must compare objects classes
            if (iObject is CATGraphEventNotification)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Kept in line with Equals: all instances share one hash value.
        /// </summary>
        public override int GetHashCode()
        {
            // must returns the same object class (not the class of this object but the responsible class).
            return _thisclass.GetHashCode();
        }
    }//classCATGraphEventNotification


}
