/*
 * Stores an attribute's name, alias and data type on top of the shared business-object base. The
 * name lives in the inherited bo_name field, so setName changes what the base reports from
 * getBOName, while alias and data type are separate plain fields. The range, help values and
 * authorized values always come back null, the read/write status is always 0, mandatory is always
 * false, and newInstance returns null instead of a new object.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl
{
    using System;

    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/BOAttributeDefinition;")]
    public class DefaultBOAttributeDefinition : BOEngineImpl.DefaultBOObject, com.quavanex.BOInterfaces.BODataInterfaces.BOAttributeDefinition
    {
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public System.String alias;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public System.String datatype;
        /// <summary>
        /// Each attribute built this way gets its own freshly created DefaultBOuid; the name goes
        /// to the base as bo_name.
        /// </summary>
        public DefaultBOAttributeDefinition(System.String s_name) : base(new com.quavanex.defaultkit.BOEngineImpl.type.DefaultBOuid(), s_name)
        {
        }

        public DefaultBOAttributeDefinition(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid s_uid, System.String s_name) : base(s_uid, s_name)
        {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual void setName(System.String s_name)
        {
            // Overwrites the inherited bo_name, so a later getBOName on the base returns this
            // value; a null name is stored as given.
            bo_name = s_name;
        }

        public virtual void setDataType(System.String s_type)
        {
            // datatype starts null and getDataType returns null until this is called.
            datatype = s_type;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual System.String getDataType()
        {
            return datatype;
        }

        public virtual void setAlias(System.String s_alias)
        {
            // Setting the alias leaves bo_name untouched, so the name and the alias can differ.
            alias = s_alias;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual System.String getAlias()
        {
            return alias;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual System.Object[] getRange()
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual int getRWStatus()
        {
            return 0;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual bool getMandatoryStatus()
        {
            return false;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual System.Object[] getHelpValues()
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual System.Object[] getAuthorizedValues()
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public override com.quavanex.BOInterfaces.BODataInterfaces.BOObject newInstance(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uid, System.String name)
        {
            return null;
        }
    }
}
