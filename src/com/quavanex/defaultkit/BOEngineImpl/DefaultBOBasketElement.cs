/*
 * Represents one basket entry: a uid, an alias kept as the base name, and an optional icon URL.
 * getBOuid returns the stored uid directly, skipping the base class's instance suffix, so
 * DefaultBOBasket.putElement keys the element by exactly the uid passed in here.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl
{
    using System;

    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/BOBasketElement;")]
    public class DefaultBOBasketElement : BOEngineImpl.DefaultBOObject, com.quavanex.BOInterfaces.BODataInterfaces.BOBasketElement
    {
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public System.String _icon;
        public DefaultBOBasketElement(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uid, System.String alias) : base(uid, alias)
        {
            _icon = null;
        }

        public DefaultBOBasketElement(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uid, System.String alias, System.String icon) : base(uid, alias)
        {
            _icon = null;
            // The icon may be null; getIconURL turns that into an empty string.
            _icon = icon;
        }

        public virtual System.String getAlias()
        {
            return bo_name;
        }

        public virtual System.String getIconURL()
        {
            if (_icon == null)
                return "";
            return _icon;
        }

        public override com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid getBOuid()
        {
            // Unlike the base version, no "/instance" suffix is ever added.
            return bo_uid;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public override com.quavanex.BOInterfaces.BODataInterfaces.BOObject newInstance(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uid, System.String name)
        {
            // Returns this same element and ignores the context, uid and name arguments.
            return this;
        }
    }
}
