// Stand-in for the org.w3c.dom interfaces J# code used: DOM level 1 views over System.Xml nodes (one view object per XmlNode).
using System.Runtime.CompilerServices;
using System.Xml;

namespace org.w3c.dom
{
    public interface Node
    {
        const short ELEMENT_NODE = 1, ATTRIBUTE_NODE = 2, TEXT_NODE = 3, CDATA_SECTION_NODE = 4, ENTITY_REFERENCE_NODE = 5, ENTITY_NODE = 6,
            PROCESSING_INSTRUCTION_NODE = 7, COMMENT_NODE = 8, DOCUMENT_NODE = 9, DOCUMENT_TYPE_NODE = 10, DOCUMENT_FRAGMENT_NODE = 11, NOTATION_NODE = 12;
        string getNodeName(); string getNodeValue(); void setNodeValue(string v); short getNodeType();
        Node getParentNode(); NodeList getChildNodes(); Node getFirstChild(); Node getLastChild(); Node getPreviousSibling(); Node getNextSibling();
        NamedNodeMap getAttributes(); Document getOwnerDocument(); bool hasChildNodes(); Node cloneNode(bool deep);
        Node insertBefore(Node newChild, Node refChild); Node replaceChild(Node newChild, Node oldChild); Node removeChild(Node oldChild); Node appendChild(Node newChild);
    }
    public interface NodeList { Node item(int index); int getLength(); }
    public interface NamedNodeMap { Node getNamedItem(string name); Node setNamedItem(Node arg); Node removeNamedItem(string name); Node item(int index); int getLength(); }
    public interface CharacterData : Node { string getData(); void setData(string data); int getLength(); }
    public interface Text : CharacterData { }
    public interface Attr : Node { string getName(); bool getSpecified(); string getValue(); void setValue(string value); }
    public interface Element : Node
    {
        string getTagName(); string getAttribute(string name); void setAttribute(string name, string value); void removeAttribute(string name);
        Attr getAttributeNode(string name); NodeList getElementsByTagName(string name); void normalize();
    }
    public interface Document : Node
    {
        Element getDocumentElement(); Element createElement(string tagName); Text createTextNode(string data); NodeList getElementsByTagName(string tagname);
    }

    public class DOMException : java.lang.RuntimeException
    {
        public const short HIERARCHY_REQUEST_ERR = 3, NOT_FOUND_ERR = 8;
        public short code;
        public DOMException(short code, string message) : base(message) { this.code = code; }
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
        public static XmlNode unwrap(Node n) { return n == null ? null : ((DomNode)n).x; }
        public static Document newDocument() { return (Document)wrap(new XmlDocument { PreserveWhitespace = true }); }
    }

    internal class DomNode : Node
    {
        internal readonly XmlNode x;
        internal DomNode(XmlNode x) { this.x = x; }
        private static DOMException err(short c, System.Exception e) { return new DOMException(c, e.Message); }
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
        public void setNodeValue(string v) { if (getNodeValue() != null) x.Value = v; }
        public short getNodeType()
        {
            switch (x.NodeType)
            {
                case XmlNodeType.Whitespace: case XmlNodeType.SignificantWhitespace: return Node.TEXT_NODE;
                case XmlNodeType.XmlDeclaration: return Node.PROCESSING_INSTRUCTION_NODE;
                default: return (short)x.NodeType;
            }
        }
        public Node getParentNode() { return x.NodeType == XmlNodeType.Attribute ? null : W3CDom.wrap(x.ParentNode); }
        public NodeList getChildNodes() { return new DomList(x.ChildNodes); }
        public Node getFirstChild() { return W3CDom.wrap(x.FirstChild); }
        public Node getLastChild() { return W3CDom.wrap(x.LastChild); }
        public Node getPreviousSibling() { return W3CDom.wrap(x.PreviousSibling); }
        public Node getNextSibling() { return W3CDom.wrap(x.NextSibling); }
        public NamedNodeMap getAttributes() { return x.Attributes == null ? null : new DomMap(x.Attributes); }
        public Document getOwnerDocument() { return (Document)W3CDom.wrap(x.OwnerDocument); }
        public bool hasChildNodes() { return x.HasChildNodes; }
        public Node cloneNode(bool deep) { return W3CDom.wrap(x.CloneNode(deep)); }
        public Node insertBefore(Node n, Node r) { try { x.InsertBefore(W3CDom.unwrap(n), W3CDom.unwrap(r)); return n; } catch (System.Exception e) { throw err(DOMException.HIERARCHY_REQUEST_ERR, e); } }
        public Node replaceChild(Node n, Node o) { try { x.ReplaceChild(W3CDom.unwrap(n), W3CDom.unwrap(o)); return o; } catch (System.Exception e) { throw err(DOMException.NOT_FOUND_ERR, e); } }
        public Node removeChild(Node o) { try { x.RemoveChild(W3CDom.unwrap(o)); return o; } catch (System.Exception e) { throw err(DOMException.NOT_FOUND_ERR, e); } }
        public Node appendChild(Node n) { try { x.AppendChild(W3CDom.unwrap(n)); return n; } catch (System.Exception e) { throw err(DOMException.HIERARCHY_REQUEST_ERR, e); } }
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
        public Node setNamedItem(Node a) { var old = W3CDom.wrap(m[a.getNodeName()]); m.SetNamedItem(W3CDom.unwrap(a)); return old; }
        public Node removeNamedItem(string name) { var a = m[name]; if (a == null) throw new DOMException(DOMException.NOT_FOUND_ERR, name); return W3CDom.wrap(m.Remove(a)); }
        public Node item(int i) { return i < 0 || i >= m.Count ? null : W3CDom.wrap(m[i]); }
        public int getLength() { return m.Count; }
    }
    internal class DomText : DomNode, Text
    {
        internal DomText(XmlNode x) : base(x) { }
        public string getData() { return x.Value; }
        public void setData(string d) { x.Value = d; }
        public int getLength() { return x.Value.Length; }
    }
    internal sealed class DomAttr : DomNode, Attr
    {
        internal DomAttr(XmlNode x) : base(x) { }
        public string getName() { return x.Name; }
        public bool getSpecified() { return ((XmlAttribute)x).Specified; }
        public string getValue() { return x.Value; }
        public void setValue(string v) { x.Value = v; }
    }
    internal sealed class DomElement : DomNode, Element
    {
        private XmlElement e { get { return (XmlElement)x; } }
        internal DomElement(XmlNode x) : base(x) { }
        public string getTagName() { return x.Name; }
        public string getAttribute(string name) { return e.GetAttribute(name); }
        public void setAttribute(string name, string value) { e.SetAttribute(name, value); }
        public void removeAttribute(string name) { e.RemoveAttribute(name); }
        public Attr getAttributeNode(string name) { return (Attr)W3CDom.wrap(e.GetAttributeNode(name)); }
        public NodeList getElementsByTagName(string name) { return new DomList(e.GetElementsByTagName(name)); }
        public void normalize() { x.Normalize(); }
    }
    internal sealed class DomDocument : DomNode, Document
    {
        private XmlDocument d { get { return (XmlDocument)x; } }
        internal DomDocument(XmlNode x) : base(x) { }
        public Element getDocumentElement() { return (Element)W3CDom.wrap(d.DocumentElement); }
        public Element createElement(string tag) { return (Element)W3CDom.wrap(d.CreateElement(tag)); }
        public Text createTextNode(string data) { return (Text)W3CDom.wrap(d.CreateTextNode(data)); }
        public NodeList getElementsByTagName(string tag) { return new DomList(d.GetElementsByTagName(tag)); }
    }
}
