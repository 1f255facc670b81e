// Stand-in for pprgenericws's web-service data types (status, identifiers, clauses) and their out-parameter holders.
using com.ms.vjsharp.lang;
using com.quavanex.catjwsinfra.catjwsitype;

namespace com.quavanex.pprgenericws
{
    public class Status
    {
        private string _status;
        public Status(string iStatus) { _status = iStatus; }
        public virtual string getStatus() { return _status; }
        public override string ToString() { return _status; }
    }

    public class Identifier
    {
        private sbyte[] _identifier;
        public Identifier(string iIdentifier) { _identifier = StringImpl.getBytes(iIdentifier); }
        public virtual sbyte[] getIdentifier() { return _identifier; }
    }

    public class ClassIdentifier
    {
        private string _name;
        private sbyte[] _pkID;
        public ClassIdentifier(string iName, sbyte[] iPkID) { _name = iName; _pkID = iPkID; }
        public virtual string getName() { return _name; }
        public virtual sbyte[] getpkID() { return _pkID; }
    }

    public class PackageIdentifier
    {
        private string _name;
        private sbyte[] _pkID;
        public PackageIdentifier(string iName, sbyte[] iPkID) { _name = iName; _pkID = iPkID; }
        public virtual string getName() { return _name; }
    }

    public class PackageDefinition
    {
        private string _alias;
        private PackageIdentifier _identifier;
        public virtual string getAlias() { return _alias; }
        public virtual void setAlias(string iAlias) { _alias = iAlias; }
        public virtual PackageIdentifier getIdentifier() { return _identifier; }
        public virtual void setIdentifier(PackageIdentifier iIdentifier) { _identifier = iIdentifier; }
    }

    public class ClassAndExtensions
    {
        private ClassIdentifier _classId;
        private ClassIdentifier[] _extensions;
        public ClassAndExtensions(ClassIdentifier iClassId, ClassIdentifier[] iExtensions) { _classId = iClassId; _extensions = iExtensions; }
        public virtual ClassIdentifier getClassId() { return _classId; }
    }

    public class ModeClause
    {
        private string _clause;
        public ModeClause(string iClause) { _clause = iClause; }
        public virtual string getClause() { return _clause; }
    }

    public class SelectClause
    {
        private string _value;
        public virtual string getValue() { return _value; }
    }

    public class SelectExpression
    {
    }

    public class DirEnum
    {
        private string _value;
        public override string ToString() { return _value; }
    }

    public class UserNamePassword
    {
        private string _userName, _password;
    }

    public class IdentifierHolder : Holder
    {
        public Identifier value;
    }

    public class PackageDefinitionArrayHolder : Holder
    {
        public PackageDefinition[] value;
        public virtual PackageDefinition[] getValue() { return value; }
        public virtual void setValue(PackageDefinition[] iValue) { value = iValue; }
    }

    public class ClassIdentifierArrayHolder : Holder
    {
        public ClassIdentifier[] value;
        public virtual ClassIdentifier[] getValue() { return value; }
        public virtual void setValue(ClassIdentifier[] iValue) { value = iValue; }
    }
}
