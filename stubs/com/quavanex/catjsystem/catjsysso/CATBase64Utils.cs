// Stand-in for CATJSystem catjsysso.CATBase64Utils: standard Base64 of byte arrays.
namespace com.quavanex.catjsystem.catjsysso
{
    public class CATBase64Utils
    {
        public static string encode(sbyte[] iData)
        {
            return iData == null ? null : System.Convert.ToBase64String((byte[])(System.Array)iData);
        }

        // white space ignored; not Base64 gives java.lang.IllegalArgumentException
        public static sbyte[] decode(string iText)
        {
            if (iText == null) return null;
            System.Text.StringBuilder sb = new System.Text.StringBuilder(iText.Length);
            foreach (char c in iText) if (!char.IsWhiteSpace(c)) sb.Append(c);
            try { return com.ms.vjsharp.lang.StringImpl.toSbytes(System.Convert.FromBase64String(sb.ToString())); }
            catch (System.FormatException e) { throw new java.lang.IllegalArgumentException("Not Base64: " + e.Message); }
        }
    }
}
