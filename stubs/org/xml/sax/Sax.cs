// Stand-in for org.xml.sax (SAX2 as J# code used it): handler interfaces, InputSource and an XMLReader that drives a ContentHandler from System.Xml.
using System.Collections.Generic;
using System.Xml;

namespace org.xml.sax
{
    public interface Locator { }
    public interface Attributes
    {
string getValue(string qName);     }
    public interface ContentHandler
    {
        void setDocumentLocator(Locator locator); void startDocument(); void endDocument();
        void startElement(string uri, string localName, string qName, Attributes atts); void endElement(string uri, string localName, string qName);
        void characters(char[] ch, int start, int length);         void processingInstruction(string target, string data);     }
    public interface XMLReader { void setContentHandler(ContentHandler handler); void setFeature(string name, bool value); void parse(InputSource input); }

    public class SAXException : java.lang.Exception
    {
        public SAXException(string message) : base(message) { }
        public SAXException(string message, System.Exception e) : base(message, e) { }
    }
    public class SAXParseException : SAXException
    {
        public SAXParseException(string message, System.Exception e) : base(message, e) { }
    }

    public class InputSource
    {
        private string systemId;
        public InputSource(string systemId) { this.systemId = systemId; }
        public string getSystemId() { return systemId; }

        // Opens the source for System.Xml: the system id as a file or a file: URI.
        internal XmlReader open(XmlReaderSettings settings)
        {
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            if (systemId == null) throw new SAXException("no input");
            // Only a local path or a file: URI is opened here, where a SAX parser also fetches a
            // system id given as another URL such as http:.
            string path = systemId.StartsWith("file:") ? new System.Uri(systemId).LocalPath : systemId;
            if (!System.IO.File.Exists(path)) throw new java.io.FileNotFoundException(systemId);
            return XmlReader.Create(path, settings);
        }
        internal static SAXException error(XmlException e) { return new SAXParseException(e.Message, e); }
    }

    internal sealed class XmlAttributes : Attributes
    {
        internal readonly List<string[]> a = new List<string[]>();
        public string getValue(int i) { return i >= 0 && i < a.Count ? a[i][3] : null; }
        public int getIndex(string q) { return a.FindIndex(x => x[2] == q); }
        public string getValue(string q) { return getValue(getIndex(q)); }
    }

    internal sealed class SystemXmlReader : XMLReader, Locator
    {
        private ContentHandler handler; private XmlReader r; private string systemId;
        public void setContentHandler(ContentHandler h) { handler = h; }
        // this reader reads no DTD and resolves no external entity: the features that turn them off are already so
        public void setFeature(string name, bool value) { }
        public void parse(InputSource input)
        {
            systemId = input.getSystemId();
            var h = handler;
            using (r = input.open(new XmlReaderSettings { IgnoreWhitespace = false }))
            {
                if (h != null) { h.setDocumentLocator(this); h.startDocument(); }
                try
                {
                    while (r.Read())
                    {
                        if (h == null) continue;
                        switch (r.NodeType)
                        {
                            case XmlNodeType.Element:
                                {
                                    var atts = new XmlAttributes();
                                    string uri = r.NamespaceURI, local = r.LocalName, q = r.Name; bool empty = r.IsEmptyElement;
                                    for (bool ok = r.MoveToFirstAttribute(); ok; ok = r.MoveToNextAttribute())
                                        if (r.Prefix != "xmlns" && r.Name != "xmlns") atts.a.Add(new[] { r.NamespaceURI, r.LocalName, r.Name, r.Value });
                                    r.MoveToElement();
                                    h.startElement(uri, local, q, atts);
                                    if (empty) h.endElement(uri, local, q);
                                    break;
                                }
                            case XmlNodeType.EndElement: h.endElement(r.NamespaceURI, r.LocalName, r.Name); break;
                            case XmlNodeType.Text: case XmlNodeType.CDATA: case XmlNodeType.Whitespace: case XmlNodeType.SignificantWhitespace:
                                { char[] c = r.Value.ToCharArray(); h.characters(c, 0, c.Length); break; }
                            case XmlNodeType.ProcessingInstruction: h.processingInstruction(r.Name, r.Value); break;
                        }
                    }
                }
                catch (XmlException e) { throw InputSource.error(e); }
                if (h != null) h.endDocument();
            }
        }
    }
}

namespace org.xml.sax.helpers
{
    public sealed class XMLReaderFactory
    {
        public static XMLReader createXMLReader() { return new SystemXmlReader(); }
    }
}
