/*
 * Static helpers for reading CATXMLNode trees: an attribute by name, the first child with a tag,
 * all children with a tag, and a Java class named by a definition node. Each helper casts nodes to
 * CATXmlDefaultNode, so other CATXMLNode implementations fail the cast. Null input is handled
 * unevenly: getAttributeValue and getElements accept a null node, while getChildNode needs a
 * non-null one.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl.util
{
    using System;

    public class XMLManipulator
    {
        public static System.String getAttributeValue(com.quavanex.catjsystem.CATXMLNode _node, System.String _name)
        {
            if (_node != null)
                return ((com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode)_node).getAttributeValue(_name);
            return null;
        }

        public static com.quavanex.catjsystem.CATXMLNode getChildNode(com.quavanex.catjsystem.CATXMLNode elt, System.String _name)
        {
            // elt must be non-null, since its children are read without a check.
            java.util.Enumeration enumeration = ((com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode)elt).getChildren();
            com.quavanex.catjsystem.CATXMLNode node = null;
            com.quavanex.catjsystem.CATXMLNode child = null;
            while (enumeration.hasMoreElements())
            {
                child = (com.quavanex.catjsystem.CATXMLNode)enumeration.nextElement();
                // Tags are compared case-sensitively and the search stops at the first matching
                // child.
                if (((com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode)child).getTag().Equals(_name))
                {
                    node = child;
                    break;
                }
            }
            // Null when no child carries the tag.
            return node;
        }

        public static com.quavanex.catjsystem.CATXMLNode[] getElements(com.quavanex.catjsystem.CATXMLNode definition, System.String _tag)
        {
            java.util.Vector elements = new java.util.Vector();
            if (definition != null)
            {
                java.util.Enumeration enumeration = ((com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode)definition).getChildren();
                while (enumeration.hasMoreElements())
                {
                    com.quavanex.catjsystem.CATXMLNode node = (com.quavanex.catjsystem.CATXMLNode)enumeration.nextElement();
                    if (((com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode)node).getTag().Equals(_tag))
                        elements.addElement(node);
                }
            }
            // Matches keep document order; with no matches or a null definition the result is an
            // empty array, never null.
            com.quavanex.catjsystem.CATXMLNode[] result = new com.quavanex.catjsystem.CATXMLNode[elements.size()];
            elements.copyInto(result);
            return result;
        }

        public static java.lang.Class getClassFromDefinition(com.quavanex.catjsystem.CATXMLNode xml_impl)
        {
            if (xml_impl != null)
            {
                // For example, type="java" with a package child valued a.b and a class child
                // valued C loads a.b.C; if the package child has no value, C alone is loaded.
                System.String type = getAttributeValue(xml_impl, "type");
                if (type != null && type.Equals("java"))
                {
                    com.quavanex.catjsystem.CATXMLNode node_pack = getChildNode(xml_impl, "package");
                    // The package child must exist even though its value attribute is optional.
                    if (node_pack == null)
                        return null;
                    com.quavanex.catjsystem.CATXMLNode node_class = getChildNode(xml_impl, "class");
                    if (node_class == null)
                        return null;
                    System.String i_package = getAttributeValue(node_pack, "value");
                    System.String i_class = getAttributeValue(node_class, "value");
                    // Any other type, a missing child or a missing class value all give null.
                    if (i_class == null)
                        return null;
                    try
                    {
                        if (i_package != null)
                            return java.lang.Class.forName(i_package + "." + i_class);
                        else
                            return java.lang.Class.forName(i_class);
                    }
                    catch (java.lang.ClassNotFoundException e)
                    {
                        // A class that cannot be found is printed as a stack trace and null is
                        // returned.
                        e.printStackTrace();
                    }
                }
            }
            return null;
        }

        public XMLManipulator()
        {
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
