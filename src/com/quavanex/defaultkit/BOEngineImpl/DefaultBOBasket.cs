/*
 * Keeps basket elements in a Hashtable keyed by each element's BOuid, so putting an element whose
 * uid is equal to an existing key replaces that entry. The table is created on the first
 * putElement; until then getListOfUids and removeElement throw BOException, getElement returns
 * null and clearBasket does nothing. After clearBasket the table still exists but is empty, so
 * getListOfUids then returns an empty array instead of throwing. Whether two uids count as the
 * same key depends on the BOuid implementation's equals and hashCode.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl
{
    using System;

    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/BOBasket;")]
    public class DefaultBOBasket : com.quavanex.BOInterfaces.BODataInterfaces.BOBasket
    {
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public java.util.Hashtable _elements;
        public DefaultBOBasket()
        {
            _elements = null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid[] getListOfUids()
        {
            if (_elements != null)
            {
                // The array has exactly one slot per key, filled in the table's own enumeration
                // order, which need not match insertion order.
                int i_size = _elements.size();
                com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid[] tab_uids = new com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid[i_size];
                int ind = 0;
                java.util.Enumeration enumeration = _elements.keys();
                while (enumeration.hasMoreElements())
                {
                    tab_uids[ind] = (com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid)enumeration.nextElement();
                    ind++;
                }//fin du while
                return tab_uids;
            }
            else
            {
                // Only reached before the first putElement.
                throw new com.quavanex.BOInterfaces.exception.BOException("DefaultBOBasket is null");
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual void putElement(com.quavanex.BOInterfaces.BODataInterfaces.BOBasketElement _object)
        {
            if (_object == null)
                throw new com.quavanex.BOInterfaces.exception.BOException("_object is null");
            if (_elements == null)
            {
                _elements = new java.util.Hashtable();
            }
            // The key is read from the element when it is stored; a uid that changes afterwards
            // leaves the entry under its old key.
            _elements.put(_object.getBOuid(), _object);
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual void removeElement(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _uid)
        {
            if (_uid == null)
                throw new com.quavanex.BOInterfaces.exception.BOException("_uid is null");
            if (_elements != null)
            {
                // Removing a uid that is not present changes nothing and raises no error.
                _elements.remove(_uid);
            }
            else
            {
                throw new com.quavanex.BOInterfaces.exception.BOException("DefaultBOBasket is null");
            }
        }

        public virtual void clearBasket()
        {
            if (_elements != null)
            {
                _elements.clear();
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual com.quavanex.BOInterfaces.BODataInterfaces.BOBasketElement getElement(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _uid)
        {
            if (_uid == null)
                throw new com.quavanex.BOInterfaces.exception.BOException("_uid is null");
            if (_elements != null)
            {
                // An unknown uid yields null, the same result as a basket that was never filled.
                return (com.quavanex.BOInterfaces.BODataInterfaces.BOBasketElement)_elements.get(_uid);
            }
            return null;
        }

        public virtual System.String getXMLDescription()
        {
            // The XML description is always an empty string, whatever the basket holds.
            return "";
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
            // The returned object is a shallow copy, so it shares the same _elements table with
            // this basket.
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
