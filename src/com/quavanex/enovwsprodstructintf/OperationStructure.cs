/*
 * Holds one operation record as a mutable bean: an operation name, a user string, and three
 * Identifier references named operand 1, operand 2 and config view 3. Arrays of these records
 * travel inside OperationStructureArrayHolder, which GetOperations fills and ResolveOperations
 * takes in. Every field starts null. Each field is read or replaced only through its paired getter
 * and setter, and the setters do no checks.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.enovwsprodstructintf
{
    [Guid("a5d18585-f3fa-4a6e-900d-7de86ecadfd1")]
    public class OperationStructure
    {
        public virtual com.quavanex.pprgenericws.Identifier getConfigViewId3()
        {
            return this._ConfigViewId3;
        }

        public virtual void setConfigViewId3(com.quavanex.pprgenericws.Identifier iValue)
        {
            this._ConfigViewId3 = iValue;
        }

        public virtual com.quavanex.pprgenericws.Identifier getOperandObjId1()
        {
            return this._OperandObjId1;
        }

        public virtual void setOperandObjId1(com.quavanex.pprgenericws.Identifier iValue)
        {
            this._OperandObjId1 = iValue;
        }

        public virtual com.quavanex.pprgenericws.Identifier getOperandObjId2()
        {
            return this._OperandObjId2;
        }

        public virtual void setOperandObjId2(com.quavanex.pprgenericws.Identifier iValue)
        {
            this._OperandObjId2 = iValue;
        }

        public virtual string getOperation()
        {
            return this._Operation;
        }

        public virtual void setOperation(string iValue)
        {
            this._Operation = iValue;
        }

        public virtual string getUser()
        {
            return this._User;
        }

        public virtual void setUser(string iValue)
        {
            this._User = iValue;
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// Returns a shallow copy from Object.MemberwiseClone, so the copy shares the same
        /// Identifier objects as the original. ObjectImpl.clone is called first, and its result is
        /// not used.
        /// </summary>
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        public OperationStructure()
        {
        }

        /// <summary>
        /// Setters store the references they are given, so later changes to a shared Identifier
        /// also show here.
        /// </summary>
        private com.quavanex.pprgenericws.Identifier _ConfigViewId3 = null;
        private com.quavanex.pprgenericws.Identifier _OperandObjId1 = null;
        private com.quavanex.pprgenericws.Identifier _OperandObjId2 = null;
        private string _Operation = null;
        private string _User = null;
    }

}
