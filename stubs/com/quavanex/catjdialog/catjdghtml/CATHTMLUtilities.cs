// Stand-in for CATJDialog's HTML utilities: escaping, and WSRP rewriting of the URLs written between < and >.
using System;

namespace com.quavanex.catjdialog.catjdghtml
{
    public class CATHTMLUtilities
    {
        // Each <url> becomes <wsrp_rewrite?wsrp-urlType=resource&wsrp-url=ENCODED/wsrp_rewrite>, the form a WSRP consumer rewrites.
        public static String convertURL(String iText)
        {
            if (iText == null) return null;
            return System.Text.RegularExpressions.Regex.Replace(iText, "<([^<>]*)>",
                m => "<wsrp_rewrite?wsrp-urlType=resource&wsrp-url=" + Uri.EscapeDataString(m.Groups[1].Value) + "/wsrp_rewrite>");
        }

        public static String escape(String iText)
        {
            if (iText == null) return "";
            return iText.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }
    }
}
