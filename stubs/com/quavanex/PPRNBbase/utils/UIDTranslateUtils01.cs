// Stand-in for PPRNBbase UIDTranslateUtils01: builds the XML description of a translated UID (nickname, type and the URL of its default representation).
using System.Text;

namespace com.quavanex.PPRNBbase.utils
{
    // <?xml ...?><TranslatedUID UID=".." Nickname=".." Type=".."><Representation Type=".." Default="true" URL=".."/></TranslatedUID>
    public class UIDTranslateUtils01
    {
        private System.String _nickname, _uid, _type, _url;

        public UIDTranslateUtils01(System.String iNickname, System.String iUID, System.String iType)
        {
            _nickname = iNickname;
            _uid = iUID;
            _type = iType;
        }

        public virtual void initWithDefTypeUrl(System.String iURL)
        {
            _url = iURL == null || iURL.Trim().Length == 0 ? null : iURL.Trim();
        }

        public virtual System.String getXMLStream()
        {
            StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            sb.Append("<TranslatedUID UID=\"").Append(esc(_uid)).Append("\" Nickname=\"").Append(esc(_nickname))
              .Append("\" Type=\"").Append(esc(_type)).Append("\">");
            if (_url != null)
                sb.Append("<Representation Type=\"").Append(esc(_type)).Append("\" Default=\"true\" URL=\"").Append(esc(_url)).Append("\"/>");
            return sb.Append("</TranslatedUID>").ToString();
        }

        private static System.String esc(System.String iText)
        {
            return iText == null ? "" : System.Security.SecurityElement.Escape(iText);
        }
    }
}
