/*
 * Keeps one shared selection flag per name. A static table maps each name to a single item,
 * created on first request, so every caller asking for the same name sees the same activation
 * state. The two static queries map each element of a list to its item through the element's
 * toString text and collect the positions or IDs of activated ones.
 */
using System.Collections;
using System.Security;
using System.Security.Permissions;
using com.ms.vjsharp.cor;
namespace com.quavanex.enovcollaborativeworkspace.enovcwsutils
{
    public class ENOVTableItem
    {
        private string _name;
        private bool _activated;
        /// <summary>
        /// Process-wide registry; items are added on demand and never removed.
        /// </summary>
        private static java.util.Hashtable _objects = new java.util.Hashtable();
        [JavaFlags(25)]
        public static ENOVTableItem getObject(string iName)
        {
            ENOVTableItem oItem = (ENOVTableItem)_objects.get(iName);
            if (oItem == null)
            {
                oItem = new ENOVTableItem(iName);
                _objects.put(iName, oItem);
            }
            return oItem;
        }
        public virtual void activate(bool iFlag) => _activated = iFlag;
        public virtual bool isActivated() => _activated;
        /// <summary>
        /// AllObjects and AllObjectsID are parallel: the ID at position i is returned when the item
        /// named by element i is active. Looking up a name never seen before registers it as
        /// inactive.
        /// </summary>
        public static java.util.Vector getSelectedId(java.util.Vector AllObjects, java.util.Vector AllObjectsID)
        {
            java.util.Vector result = new java.util.Vector();
            for (int i = 0; i < AllObjects.size(); i++)
            {
                ENOVTableItem titem = ENOVTableItem.getObject(AllObjects.elementAt(i).ToString());
                if (titem.isActivated())
                    result.addElement(AllObjectsID.elementAt(i));
            }
            return result;
        }
        /// <summary>
        /// Returns positions as Integer objects. For names A, B and C with only B active, the
        /// result is [1].
        /// </summary>
        public static java.util.Vector getSelectedIndexes(java.util.Vector AllObjects)
        {
            java.util.Vector result = new java.util.Vector();
            for (int i = 0; i < AllObjects.size(); i++)
            {
                ENOVTableItem titem = ENOVTableItem.getObject(AllObjects.elementAt(i).ToString());
                if (titem.isActivated())
                    result.addElement(new java.lang.Integer(i));
            }
            return result;
        }
        private ENOVTableItem(string iName)
        {
            _name = iName;
            _activated = false;
        }
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
