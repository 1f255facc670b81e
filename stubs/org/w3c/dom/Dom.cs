// Stand-in for the org.w3c.dom interfaces J# code used: DOM level 1 views over System.Xml nodes (one view object per XmlNode).
using System.Runtime.CompilerServices;
using System.Xml;

namespace org.w3c.dom
{
    public interface Node
    {
        const short ELEMENT_NODE = 1, ATTRIBUTE_NODE = 2, TEXT_NODE = 3, CDATA_SECTION_NODE = 4, ENTITY_REFERENCE_NODE = 5, ENTITY_NODE = 6,
            PROCESSING_INSTRUCTION_NODE = 7, COMMENT_NODE = 8, DOCUMENT_NODE = 9, DOCUMENT_TYPE_NODE = 10, DOCUMENT_FRAGMENT_NODE = 11, NOTATION_NODE = 12;
        string getNodeName(); string getNodeValue(); short getNodeType();
NodeList getChildNodes(); Node getFirstChild();         NamedNodeMap getAttributes();     }
    public interface NodeList { Node item(int index); int getLength(); }
    public interface NamedNodeMap { Node getNamedItem(string name); }
    public interface CharacterData : Node { }
    public interface Text : CharacterData { }
    public interface Attr : Node { string getName(); }
    public interface Element : Node
    {
string getAttribute(string name);     }
    public interface Document : Node
    {
        Element getDocumentElement(); NodeList getElementsByTagName(string tagname);
    }

    public class DOMException : java.lang.RuntimeException
    {
        public const short NOT_FOUND_ERR = 8;
        public short code;
    }

    // The views: W3CDom.wrap(XmlNode) gives the org.w3c.dom object for a System.Xml node.
    public static class W3CDom
    {
        private static readonly ConditionalWeakTable<XmlNode, DomNode> views = new ConditionalWeakTable<XmlNode, DomNode>();
        public static Node wrap(XmlNode n)
        {
            if (n == null) return null;
            return views.GetValue(n, x =>
            {
                switch (x.NodeType)
                {
                    case XmlNodeType.Element: return new DomElement(x);
                    case XmlNodeType.Document: return new DomDocument(x);
                    case XmlNodeType.Text: case XmlNodeType.CDATA: case XmlNodeType.Whitespace: case XmlNodeType.SignificantWhitespace: return new DomText(x);
                    case XmlNodeType.Attribute: return new DomAttr(x);
                    default: return new DomNode(x);
                }
            });
        }
    }

    internal class DomNode : Node
    {
        internal readonly XmlNode x;
        internal DomNode(XmlNode x) { this.x = x; }
        public string getNodeName()
        {
            switch (x.NodeType)
            {
                case XmlNodeType.Text: case XmlNodeType.Whitespace: case XmlNodeType.SignificantWhitespace: return "#text";
                case XmlNodeType.CDATA: return "#cdata-section";
                default: return x.Name;
            }
        }
        public string getNodeValue() { return x.NodeType == XmlNodeType.Element || x.NodeType == XmlNodeType.Document ? null : x.Value; }
        public short getNodeType()
        {
            switch (x.NodeType)
            {
                case XmlNodeType.Whitespace: case XmlNodeType.SignificantWhitespace: return Node.TEXT_NODE;
                // Java's DOM has no node for the XML declaration; here it shows up as a document
                // child reporting PROCESSING_INSTRUCTION_NODE.
                case XmlNodeType.XmlDeclaration: return Node.PROCESSING_INSTRUCTION_NODE;
                default: return (short)x.NodeType;
            }
        }
        public NodeList getChildNodes() { return new DomList(x.ChildNodes); }
        public Node getFirstChild() { return W3CDom.wrap(x.FirstChild); }
        public NamedNodeMap getAttributes() { return x.Attributes == null ? null : new DomMap(x.Attributes); }
        public override string ToString() { return "[" + getNodeName() + ": " + getNodeValue() + "]"; }
    }
    internal sealed class DomList : NodeList
    {
        private readonly XmlNodeList l;
        internal DomList(XmlNodeList l) { this.l = l; }
        public Node item(int i) { return i < 0 || i >= l.Count ? null : W3CDom.wrap(l[i]); }
        public int getLength() { return l.Count; }
    }
    internal sealed class DomMap : NamedNodeMap
    {
        private readonly XmlAttributeCollection m;
        internal DomMap(XmlAttributeCollection m) { this.m = m; }
        public Node getNamedItem(string name) { return W3CDom.wrap(m[name]); }
    }
    internal class DomText : DomNode, Text
    {
        internal DomText(XmlNode x) : base(x) { }
    }
    internal sealed class DomAttr : DomNode, Attr
    {
        internal DomAttr(XmlNode x) : base(x) { }
        public string getName() { return x.Name; }
    }
    internal sealed class DomElement : DomNode, Element
    {
        private XmlElement e { get { return (XmlElement)x; } }
        internal DomElement(XmlNode x) : base(x) { }
        public string getAttribute(string name) { return e.GetAttribute(name); }
    }
    internal sealed class DomDocument : DomNode, Document
    {
        private XmlDocument d { get { return (XmlDocument)x; } }
        internal DomDocument(XmlNode x) : base(x) { }
        public Element getDocumentElement() { return (Element)W3CDom.wrap(d.DocumentElement); }
        public NodeList getElementsByTagName(string tag) { return new DomList(d.GetElementsByTagName(tag)); }
    }
}
