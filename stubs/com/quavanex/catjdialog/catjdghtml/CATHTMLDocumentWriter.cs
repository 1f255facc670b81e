// Stand-in for CATJDialog's HTML document writer: keeps the markup written, the scripts included and the body event handlers.
using System;

namespace com.quavanex.catjdialog.catjdghtml
{
    public class CATHTMLDocumentWriter
    {
        private java.lang.StringBuffer _body = new java.lang.StringBuffer();
        private java.util.Vector _scripts = new java.util.Vector();
        private java.util.Vector _handlers = new java.util.Vector();

        public virtual void write(String iText) { _body.append(iText); }
        public virtual void writeln(String iText) { _body.append(iText).append("\n"); }

        public virtual void includeScript(String iScript) { if (!_scripts.contains(iScript)) _scripts.addElement(iScript); }

        public virtual void addBodyEventHandler(String iEvent, String iScript) { _handlers.addElement(new String[] { iEvent, iScript }); }

        public virtual String getContent() { return _body.ToString(); }

        public virtual String[] getScripts()
        {
            String[] res = new String[_scripts.size()];
            _scripts.copyInto(res);
            return res;
        }

        // The handlers for that event ("onLoad"...), joined by ";".
        public virtual String getBodyEventHandler(String iEvent)
        {
            java.util.Vector v = new java.util.Vector();
            for (int i = 0; i < _handlers.size(); i++)
            {
                String[] h = (String[])_handlers.elementAt(i);
                if (h[0].Equals(iEvent, StringComparison.OrdinalIgnoreCase)) v.addElement(h[1]);
            }
            if (v.size() == 0) return null;
            String[] res = new String[v.size()];
            v.copyInto(res);
            return string.Join(";", res);
        }

        // The whole page: scripts in the head, the handlers on the body, then the markup.
        public virtual String getDocument()
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer("<html><head>\n");
            for (int i = 0; i < _scripts.size(); i++) sb.append("<script src=\"" + _scripts.elementAt(i) + "\"></script>\n");
            sb.append("</head><body");
            java.util.Vector seen = new java.util.Vector();
            for (int i = 0; i < _handlers.size(); i++)
            {
                String evt = ((String[])_handlers.elementAt(i))[0];
                if (seen.contains(evt)) continue;
                seen.addElement(evt);
                sb.append(" " + evt + "=\"" + CATHTMLUtilities.escape(getBodyEventHandler(evt)) + "\"");
            }
            sb.append(">\n").append(_body.ToString()).append("</body></html>\n");
            return sb.ToString();
        }

        public override String ToString() { return getDocument(); }
    }
}
