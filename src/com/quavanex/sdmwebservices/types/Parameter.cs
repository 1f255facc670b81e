/*
 * Holds a single name/value pair of strings, exposed through virtual getters and setters so a
 * subclass can override how either field is read or written.
 */
using System;
using System.Runtime.InteropServices;

namespace com.quavanex.sdmwebservices.types
{
    [Guid("a868707b-6d6c-466f-9f10-b192ba832ec2")]
    public class Parameter
    {
        #region Constructors

        /// <summary>
        /// Stores both arguments exactly as given, with no null or empty check.
        /// </summary>
        public Parameter(string name, string value)
        {
            _Name = name;
            _Value = value;
        }

        /// <summary>
        /// Leaves both fields null, so getName and getValue return null until the matching setter
        /// runs.
        /// </summary>
        public Parameter()
        {
        }

        #endregion

        #region Methods

        public virtual string getName()
        {
            return _Name;
        }

        public virtual void setName(string iValue)
        {
            _Name = iValue;
        }

        public virtual string getValue()
        {
            return _Value;
        }

        public virtual void setValue(string iValue)
        {
            _Value = iValue;
        }

        #endregion

        #region Attributes

        private string _Name;

        private string _Value;

        #endregion
    }
}
