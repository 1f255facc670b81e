using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.util;

namespace com.quavanex.catjsidlserver.catjsidlservlet
{
	/// <summary>
	/// Container for holding sbyte[] params of 
	/// methods that return sbyte[]
	/// </summary>
    public class SidlBytesHolder
	{
		/// <summary>
		/// field
		/// </summary>
		public sbyte[] value;

        /// <summary>
		/// constructor
		/// </summary>
		public SidlBytesHolder()
		{
        }

		/// <summary>
		/// constructor
		/// </summary>
        public SidlBytesHolder(sbyte[] value)
        {
            // Keeps the caller's array reference without copying it, so changes made through
            // either reference show up in the other. A null argument stays null, which is also
            // what the parameterless constructor leaves in value.
            this.value = value;
        }
        /// <returns> a copy of the object.</returns>
        /// <exception cref="System.Exception"> If a copy of this object cannot be created.</exception>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone() { ObjectImpl.clone(this); return base.MemberwiseClone(); }
        /// <summary>Converts the value of this instance to its equivalent string representation.</summary>
        /// <returns>The string representation of the value for this instance.</returns>
		/// <remarks>This is the same as the Java Object toString method.</remarks>
		[JavaFlags(4227073)]
        public override String ToString() { return ObjectImpl.jloToString(this); }
    }
}
