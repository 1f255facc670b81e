/*
 * Wraps one configuration-expression string for the config service methods CreateConfigHandler,
 * CreateModification and UpdateModEffectivity. The value starts null and is read and replaced only
 * through the getter and setter.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.enovwsprodstructintf
{
    [Guid("c317fce9-8f4c-46c8-8f35-942c61c45946")]
    public class ConfigExpression
    {
        public virtual string getConfigExpression()
        {
            return this._ConfigExpression;
        }

        public virtual void setConfigExpression(string iValue)
        {
            this._ConfigExpression = iValue;
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// Returns a shallow copy from Object.MemberwiseClone. ObjectImpl.clone is called first,
        /// and its result is not used.
        /// </summary>
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        public ConfigExpression()
        {
        }

        private string _ConfigExpression = null;
    }

}
