// Stand-in for PPRNBbase EncodeDecodeString: percent-encodes text (UTF-8) for URLs and PortalUID parameters, and decodes it back.
using System.Text;

namespace com.quavanex.PPRNBbase.utils
{
    public class EncodeDecodeString
    {
        private const System.String SAFE = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789-_.~*";

        public static System.String encode(System.String iText)
        {
            if (iText == null) return null;
            StringBuilder sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(iText))
            {
                if (b < 128 && SAFE.IndexOf((char)b) >= 0) sb.Append((char)b);
                else sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        public static System.String decode(System.String iText)
        {
            if (iText == null || iText.IndexOf('%') < 0) return iText;
            System.IO.MemoryStream bytes = new System.IO.MemoryStream();
            for (int i = 0; i < iText.Length; i++)
            {
                int v;
                if (iText[i] == '%' && i + 3 <= iText.Length && int.TryParse(iText.Substring(i + 1, 2), System.Globalization.NumberStyles.HexNumber, null, out v))
                {
                    bytes.WriteByte((byte)v);
                    i += 2;
                }
                else
                {
                    int len = char.IsHighSurrogate(iText[i]) && i + 1 < iText.Length ? 2 : 1;
                    byte[] b = Encoding.UTF8.GetBytes(iText.Substring(i, len));
                    i += len - 1;
                    bytes.Write(b, 0, b.Length);
                }
            }
            return Encoding.UTF8.GetString(bytes.ToArray());
        }
    }
}
