// Stand-in for CATJSystem catjsyxmlapp.CATXmlDefaultNode: an XML element (tag, ordered attributes, text content, children) that writes itself as XML.
using System.Collections.Generic;
using System.Text;

namespace com.quavanex.catjsystem.catjsyxmlapp
{
    public class CATXmlDefaultNode
    {
        private string _tag;
        private string _content;
        private List<string> _attrNames = new List<string>();
        private List<string> _attrValues = new List<string>();
        private java.util.Vector _children = new java.util.Vector();

        public CATXmlDefaultNode(string iTag) { _tag = iTag; }

        // copy: same tag, attributes, content and children
        public CATXmlDefaultNode(CATXmlDefaultNode iNode)
        {
            if (iNode == null) return;
            _tag = iNode._tag;
            _content = iNode._content;
            _attrNames.AddRange(iNode._attrNames);
            _attrValues.AddRange(iNode._attrValues);
            for (int i = 0; i < iNode._children.size(); i++) _children.addElement(iNode._children.elementAt(i));
        }

        public virtual string getTag() { return _tag; }
        public virtual string getContent() { return _content; }
        public virtual void setContent(string iContent) { _content = iContent; }

        public virtual string getAttributeValue(string iName)
        {
            int i = _attrNames.IndexOf(iName);
            return i < 0 ? null : _attrValues[i];
        }

        // a null value removes the attribute
        public virtual void setAttributeValue(string iName, string iValue)
        {
            if (iName == null) return;
            int i = _attrNames.IndexOf(iName);
            if (iValue == null) { if (i >= 0) { _attrNames.RemoveAt(i); _attrValues.RemoveAt(i); } }
            else if (i >= 0) _attrValues[i] = iValue;
            else { _attrNames.Add(iName); _attrValues.Add(iValue); }
        }

        public virtual java.util.Enumeration getChildren() { return _children.elements(); }
        public virtual int countChildren() { return _children.size(); }
        public virtual CATXmlDefaultNode getChildAt(int iIndex) { return (CATXmlDefaultNode)_children.elementAt(iIndex); }

        public virtual void addChild(CATXmlDefaultNode iChild) { if (iChild != null) _children.addElement(iChild); }

        // iFormat: one element a line, each level prefixed once more with iIndent
        public virtual string toString(bool iFormat, string iIndent)
        {
            StringBuilder sb = new StringBuilder();
            write(sb, iFormat, iIndent ?? "", 0);
            return sb.ToString();
        }

        public virtual string toString() { return toString(false, ""); }

        public override string ToString() { return toString(false, ""); }

        private void write(StringBuilder sb, bool format, string indent, int depth)
        {
            string pad = "";
            if (format) for (int i = 0; i < depth; i++) pad += indent;
            string tag = _tag ?? "Node";
            sb.Append(pad).Append('<').Append(tag);
            for (int i = 0; i < _attrNames.Count; i++)
                sb.Append(' ').Append(_attrNames[i]).Append("=\"").Append(escape(_attrValues[i], true)).Append('"');
            bool hasContent = !string.IsNullOrEmpty(_content);
            if (!hasContent && _children.size() == 0) { sb.Append("/>"); if (format) sb.Append('\n'); return; }
            sb.Append('>');
            if (hasContent && _children.size() == 0) { sb.Append(escape(_content, false)).Append("</").Append(tag).Append('>'); if (format) sb.Append('\n'); return; }
            if (format) sb.Append('\n');
            if (hasContent)
            {
                if (format) { for (int i = 0; i <= depth; i++) sb.Append(indent); }
                sb.Append(escape(_content, false));
                if (format) sb.Append('\n');
            }
            for (int i = 0; i < _children.size(); i++)
            {
                object c = _children.elementAt(i);
                if (c is CATXmlDefaultNode) ((CATXmlDefaultNode)c).write(sb, format, indent, depth + 1);
            }
            sb.Append(pad).Append("</").Append(tag).Append('>');
            if (format) sb.Append('\n');
        }

        public static string escape(string s, bool iAttribute)
        {
            if (s == null) return "";
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                switch (c)
                {
                    case '&': sb.Append("&amp;"); break;
                    case '<': sb.Append("&lt;"); break;
                    case '>': sb.Append("&gt;"); break;
                    case '"': sb.Append(iAttribute ? "&quot;" : "\""); break;
                    case '\n': sb.Append(iAttribute ? "&#10;" : "\n"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        public new virtual object MemberwiseClone() { return base.MemberwiseClone(); }
    }
}
