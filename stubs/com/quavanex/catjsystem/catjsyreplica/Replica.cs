// Stand-in for CATJSystem catjsyreplica: a Replica of class definitions (attributes) and their instances (values), printable as XML.
using System.Collections.Generic;
using com.quavanex.catjsystem.catjsysso;

namespace com.quavanex.catjsystem.catjsyreplica
{
    public class AttributeType
    {
        public static readonly AttributeType String = new AttributeType("String");
        public static readonly AttributeType Integer = new AttributeType("Integer");
        public static readonly AttributeType Date = new AttributeType("Date");
        public static readonly AttributeType Binary = new AttributeType("Binary");

        private string _name;
        private AttributeType(string iName) { _name = iName; }
        public virtual string getName() { return _name; }
        public override string ToString() { return _name; }
    }

    public class AttributeDef
    {
        private string _name;
        private AttributeType _type;

        public AttributeDef(string iName, AttributeType iType) { _name = iName; _type = iType; }
        public virtual string getName() { return _name; }
        public virtual AttributeType getType() { return _type; }
        public override string ToString() { return _name; }
    }

    public class Instance
    {
        private ClassDef _class;
        private Dictionary<AttributeDef, object> _values = new Dictionary<AttributeDef, object>();

        internal Instance(ClassDef iClass) { _class = iClass; }

        public virtual void setValue(AttributeDef iAttribute, object iValue)
        {
            if (iAttribute == null) return;
            if (iValue == null) _values.Remove(iAttribute); else _values[iAttribute] = iValue;
        }

        public virtual object getValue(AttributeDef iAttribute)
        {
            object v;
            return iAttribute != null && _values.TryGetValue(iAttribute, out v) ? v : null;
        }

        public virtual object getValue(string iName) { return getValue(_class.getAttribute(iName)); }

        // the attributes given a value, in the order they were set
        public virtual AttributeDef[] getAttributeDefs() { return new List<AttributeDef>(_values.Keys).ToArray(); }

        // the value as text: dates yyyy-MM-dd[THH:mm:ss] (local time), bytes in Base64
        public static string format(object iValue)
        {
            if (iValue == null) return null;
            if (iValue is sbyte[]) return CATBase64Utils.encode((sbyte[])iValue);
            if (iValue is java.util.Date)
            {
                System.DateTime t = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddMilliseconds(((java.util.Date)iValue).getTime()).ToLocalTime();
                return t.TimeOfDay == System.TimeSpan.Zero ? t.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) : t.ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            return iValue.ToString();
        }
    }

    public class ClassDef
    {
        private string _name;
        private java.util.Vector _attributes = new java.util.Vector();
        private java.util.Vector _instances = new java.util.Vector();

        internal ClassDef(string iName) { _name = iName; }

        public virtual string getName() { return _name; }
        public virtual java.util.Vector getAttributes() { return _attributes; }
        public virtual java.util.Vector getInstances() { return _instances; }

        public virtual AttributeDef getAttribute(string iName)
        {
            for (int i = 0; i < _attributes.size(); i++)
            {
                AttributeDef a = (AttributeDef)_attributes.elementAt(i);
                if (a.getName() == iName) return a;
            }
            return null;
        }

        public virtual Instance createInstance()
        {
            Instance i = new Instance(this);
            _instances.addElement(i);
            return i;
        }
    }

    public class Replica
    {
        private string _name;
        private java.util.Vector _classes = new java.util.Vector();

        public Replica(string iName) { _name = iName; }

        public virtual string getName() { return _name; }

        // a second class of the same name is a new one; getClassDef answers the first
        public virtual ClassDef createClassDef(string iName)
        {
            ClassDef c = new ClassDef(iName);
            _classes.addElement(c);
            return c;
        }

        public virtual ClassDef getClassDef(string iName)
        {
            for (int i = 0; i < _classes.size(); i++)
            {
                ClassDef c = (ClassDef)_classes.elementAt(i);
                if (c.getName() == iName) return c;
            }
            return null;
        }

        // <Replica name><ClassDef name><AttributeDef name type/>...<Instance><Value name>text</Value>...</Instance></ClassDef></Replica>
        public virtual CATXMLNode toXML()
        {
            CATXMLNode root = new CATXMLNode("Replica");
            root.setAttr("name", _name);
            for (int i = 0; i < _classes.size(); i++)
            {
                ClassDef c = (ClassDef)_classes.elementAt(i);
                CATXMLNode cn = new CATXMLNode("ClassDef");
                cn.setAttr("name", c.getName());
                java.util.Vector attributes = c.getAttributes();
                for (int a = 0; a < attributes.size(); a++)
                {
                    AttributeDef ad = (AttributeDef)attributes.elementAt(a);
                    CATXMLNode an = new CATXMLNode("AttributeDef");
                    an.setAttr("name", ad.getName());
                    an.setAttr("type", ad.getType() == null ? null : ad.getType().getName());
                    cn.addNode(an);
                }
                java.util.Vector instances = c.getInstances();
                for (int n = 0; n < instances.size(); n++)
                {
                    Instance inst = (Instance)instances.elementAt(n);
                    CATXMLNode inode = new CATXMLNode("Instance");
                    List<AttributeDef> set = new List<AttributeDef>();
                    for (int a = 0; a < attributes.size(); a++) set.Add((AttributeDef)attributes.elementAt(a));
                    foreach (AttributeDef extra in inst.getAttributeDefs()) if (!set.Contains(extra)) set.Add(extra);
                    foreach (AttributeDef ad in set)
                    {
                        object v = inst.getValue(ad);
                        if (v == null) continue;
                        CATXMLNode vn = new CATXMLNode("Value");
                        vn.setAttr("name", ad.getName());
                        vn.setContent(Instance.format(v));
                        inode.addNode(vn);
                    }
                    cn.addNode(inode);
                }
                root.addNode(cn);
            }
            return root;
        }

        public virtual string toString() { return toXML().toString(true, "  ").TrimEnd(); }
        public override string ToString() { return toString(); }
    }
}
