// Stand-in for CATJSystem CATXMLNode: the portal's XML element (a CATXmlDefaultNode) with typed attribute helpers, parsed from readers, streams or strings.
using System.Xml;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.catjsystem
{
    public class CATXMLNode : CATXmlDefaultNode
    {
        public CATXMLNode(string iTag) : base(iTag) { }

        public virtual string getAttr(string iName, string iDefault)
        {
            string v = getAttributeValue(iName);
            return v == null ? iDefault : v;
        }

        public virtual void setAttr(string iName, string iValue) { setAttributeValue(iName, iValue); }
        public virtual void setAttr(string iName, int iValue) { setAttributeValue(iName, iValue.ToString()); }

        public virtual void addNode(CATXMLNode iNode) { addChild(iNode); }

        // the parsed document's root element, children as CATXMLNode; null when the text is empty or not well-formed XML
        public static CATXMLNode createNode(java.io.Reader iReader)
        {
            if (iReader == null) return null;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            char[] buf = new char[4096];
            int n;
            while ((n = iReader.read(buf, 0, buf.Length)) > 0) sb.Append(buf, 0, n);
            return createNode(sb.ToString());
        }

        public static CATXMLNode createNode(java.io.InputStream iStream)
        {
            if (iStream == null) return null;
            java.io.ByteArrayOutputStream bytes = new java.io.ByteArrayOutputStream();
            sbyte[] buf = new sbyte[4096];
            int n;
            while ((n = iStream.read(buf, 0, buf.Length)) > 0) bytes.write(buf, 0, n);
            byte[] data = (byte[])(System.Array)bytes.toByteArray();
            XmlDocument doc = new XmlDocument();
            try { doc.Load(XmlReader.Create(new System.IO.MemoryStream(data), settings())); }
            catch (XmlException) { return null; }
            return doc.DocumentElement == null ? null : fromElement(doc.DocumentElement);
        }

        public static CATXMLNode createNode(string iXml)
        {
            if (iXml == null || iXml.Trim().Length == 0) return null;
            XmlDocument doc = new XmlDocument();
            try { doc.Load(XmlReader.Create(new System.IO.StringReader(iXml.Trim()), settings())); }
            catch (XmlException)
            {
                // the portal's parser also takes element names that start with a digit (<3DViewerMT>), as its callers write them
                string mended = System.Text.RegularExpressions.Regex.Replace(iXml.Trim(), "<(/?)([0-9])", m => "<" + m.Groups[1].Value + XmlConvert.EncodeName(m.Groups[2].Value));
                doc = new XmlDocument();
                try { doc.Load(XmlReader.Create(new System.IO.StringReader(mended), settings())); }
                catch (XmlException) { return null; }
            }
            return doc.DocumentElement == null ? null : fromElement(doc.DocumentElement);
        }

        private static XmlReaderSettings settings()
        {
            XmlReaderSettings s = new XmlReaderSettings();
            s.DtdProcessing = DtdProcessing.Ignore;
            s.XmlResolver = null;
            return s;
        }

        private static CATXMLNode fromElement(XmlElement e)
        {
            CATXMLNode node = new CATXMLNode(XmlConvert.DecodeName(e.Name));
            foreach (XmlAttribute a in e.Attributes) node.setAttributeValue(a.Name, a.Value);
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach (XmlNode c in e.ChildNodes)
            {
                if (c is XmlElement) node.addChild(fromElement((XmlElement)c));
                else if (c is XmlText || c is XmlCDataSection || c is XmlWhitespace || c is XmlSignificantWhitespace) text.Append(c.Value);
            }
            string content = text.ToString().Trim();
            if (content.Length > 0) node.setContent(content);
            return node;
        }
    }
}
