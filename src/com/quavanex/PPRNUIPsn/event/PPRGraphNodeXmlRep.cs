/*
 * Converts graph nodes to and from an XML element tagged "Node" and exposes the result through the
 * extended graph-node interface. One constructor reads a node and writes UID, Alias and Icon
 * attributes plus a "Property" child for each property. Another rebuilds the same state from such
 * an element. Both keep property names and values in two parallel vectors. The accessors return
 * these cached fields rather than re-reading the XML, so attribute changes made later through the
 * base class are not reflected by them.
 */
namespace com.quavanex.PPRNUIPsn.@event;

using java.util;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.catjsystem.catjsyxmlapp;

[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/PPRNBbase/interfaces/PPRGraphNodeExtIF;")]
public class PPRGraphNodeXmlRep : com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode, com.quavanex.PPRNBbase.interfaces.PPRGraphNodeExtIF
{
    /// <summary>
    /// This tag matches the literal the node constructor passes to the base.
    /// </summary>
    public const System.String NODE_TAG = "Node";
    /// <summary>
    /// Names and values are parallel lists where index i of one pairs with index i of the other.
    /// Both constructors append to them together, so their sizes stay equal.
    /// </summary>
    private java.util.Vector _propertyNames;
    private java.util.Vector _propertyValues;
    private com.quavanex.PPRNBbase.uid.PortalUID _puid;
    private com.quavanex.PPRNBbase.uid.PortalUID _linkid;
    private System.String _alias;
    private System.String _icon;
    /// <summary>
    /// The cast selects the overload below, and that overload checks for the extended interface at
    /// run time, so properties are still copied.
    /// </summary>
    public PPRGraphNodeXmlRep(com.quavanex.PPRNBbase.interfaces.PPRGraphNodeExtIF node) : this((com.quavanex.PPRNBbase.interfaces.PPRGraphNodeIF) node)
    {
    }

    public PPRGraphNodeXmlRep(com.quavanex.PPRNBbase.interfaces.PPRGraphNodeIF node) : base("Node")
    {
        _propertyNames = new java.util.Vector();
        _propertyValues = new java.util.Vector();
        _puid = null;
        _linkid = null;
        _alias = null;
        _icon = null;
        // The UID is converted with ToString right after this, so the node must return a non-null
        // UID.
        _puid = node.getUID();
        setAttributeValue("UID", _puid.ToString());
        _alias = node.getLabel();
        setAttributeValue("Alias", _alias);
        _icon = node.getIcon();
        setAttributeValue("Icon", _icon);
        // Only extended nodes contribute properties, so a plain node yields an element with
        // attributes only and empty property lists.
        if (node is com.quavanex.PPRNBbase.interfaces.PPRGraphNodeExtIF)
        {
            com.quavanex.PPRNBbase.interfaces.PPRGraphNodeExtIF extNode = (com.quavanex.PPRNBbase.interfaces.PPRGraphNodeExtIF) node;
            // For example, a size of 2 with pairs ("a","1") and ("b","2") produces two Property
            // children in that order, names [a,b] and values [1,2].
            for (System.Int32 i = 0; i < extNode.getPropertiesSize(); i++)
            {
                com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode p = new com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode("Property");
                p.setAttributeValue("Name", extNode.getPropertyName(i));
                p.setAttributeValue("Value", extNode.getPropertyValue(i));
                _propertyNames.addElement(extNode.getPropertyName(i));
                _propertyValues.addElement(extNode.getPropertyValue(i));
                addChild(p);
            }

        }
    }

    /// <summary>
    /// This constructor reads an element in the format the node constructor writes. The element
    /// goes to the base class, and then the cached fields are filled from its attributes.
    /// </summary>
    public PPRGraphNodeXmlRep(com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode xmlRoot) : base(xmlRoot)
    {
        _propertyNames = new java.util.Vector();
        _propertyValues = new java.util.Vector();
        _puid = null;
        _linkid = null;
        _alias = null;
        _icon = null;
        System.String uid = xmlRoot.getAttributeValue("UID");
        _puid = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(uid);
        _alias = xmlRoot.getAttributeValue("Alias");
        _icon = xmlRoot.getAttributeValue("Icon");
        java.util.Enumeration e = xmlRoot.getChildren();
        while (e.hasMoreElements())
        {
            com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode child = (com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode) e.nextElement();
            // Children with other tags are skipped. Each Property child adds one entry to both
            // lists, so the indices stay aligned.
            if (System.String.Equals(child.getTag(), "Property"))
            {
                _propertyNames.addElement(child.getAttributeValue("Name"));
                _propertyValues.addElement(child.getAttributeValue("Value"));
            }

        }
    }

    /// <summary>
    /// The count is taken from the name list, and the value list has the same length by
    /// construction.
    /// </summary>
    public virtual System.Int32 getPropertiesSize()
    {
        return _propertyNames.size();
    }

    /// <summary>
    /// The index must lie in 0 to getPropertiesSize()-1. Vector.elementAt throws for anything
    /// outside that range, and getPropertyValue behaves the same way.
    /// </summary>
    public virtual System.String getPropertyName(System.Int32 idx)
    {
        return (System.String) _propertyNames.elementAt(idx);
    }

    public virtual System.String getPropertyValue(System.Int32 idx)
    {
        return (System.String) _propertyValues.elementAt(idx);
    }

    public virtual com.quavanex.PPRNBbase.uid.PortalUID getFatherLinkUID()
    {
        return _linkid;
    }

    public virtual System.String getIcon()
    {
        return _icon;
    }

    public virtual System.String getLabel()
    {
        return _alias;
    }

    public virtual com.quavanex.PPRNBbase.uid.PortalUID getUID()
    {
        return _puid;
    }

    public virtual System.Boolean hasChildren()
    {
        return false;
    }

    [com.ms.vjsharp.cor.JavaFlags(4227077)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public override System.Object MemberwiseClone()
    {
        System.Object result = com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return result;
    }

    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override System.String ToString()
    {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
