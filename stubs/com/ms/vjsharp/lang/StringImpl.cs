// Stand-in for J# com.ms.vjsharp.lang.StringImpl: java.lang.String members on System.String, Java semantics.
using System;
using System.Text;

namespace com.ms.vjsharp.lang
{
    public sealed class StringImpl
    {
        // J# used the platform's 8-bit code page for getBytes()/new String(byte[]); Latin-1 keeps every byte.
        internal static readonly Encoding defaultCharset = Encoding.GetEncoding(28591);

        internal static Encoding charset(string name)
        {
            if (name == null) throw new java.lang.NullPointerException();
            string n = name.ToLowerInvariant().Replace("-", "").Replace("_", "");
            switch (n)
            {
                case "utf8": return new UTF8Encoding(false);
                case "iso88591": case "88591": case "latin1": case "iso8859": return defaultCharset;
                case "ascii": case "usascii": return Encoding.ASCII;
                // Encoding with these names writes no byte-order mark, whereas Java's UTF-16 and
                // UnicodeBig encoders put a big-endian mark before the bytes.
                case "utf16": case "unicode": case "utf16be": case "unicodebig": return new UnicodeEncoding(true, false);
                case "utf16le": case "unicodelittle": return new UnicodeEncoding(false, false);
            }
            try { return Encoding.GetEncoding(n.StartsWith("cp") ? n.Substring(2) : name); }
            catch (Exception) { }
            try { int cp; if (n.StartsWith("cp") && int.TryParse(n.Substring(2), out cp)) return Encoding.GetEncoding(cp); }
            catch (Exception) { }
            throw new java.io.UnsupportedEncodingException(name);
        }
        internal static sbyte[] toSbytes(byte[] b) { var r = new sbyte[b.Length]; Buffer.BlockCopy(b, 0, r, 0, b.Length); return r; }
        internal static byte[] toBytes(sbyte[] b, int off, int len) { var r = new byte[len]; Buffer.BlockCopy(b, off, r, 0, len); return r; }

        public static sbyte[] getBytes(string s) { return toSbytes(defaultCharset.GetBytes(nn(s))); }
        public static sbyte[] getBytes(string s, string enc) { return toSbytes(charset(enc).GetBytes(nn(s))); }
        public static string createString(sbyte[] b) { return createString(nn(b), 0, b.Length); }
        public static string createString(sbyte[] b, int off, int len) { range(nn(b).Length, off, len); return defaultCharset.GetString(toBytes(b, off, len)); }
        public static string createString(sbyte[] b, string enc) { return createString(nn(b), 0, b.Length, enc); }
        public static string createString(sbyte[] b, int off, int len, string enc) { range(nn(b).Length, off, len); return charset(enc).GetString(toBytes(b, off, len)); }
        private static void range(int n, int off, int len) { if (off < 0 || len < 0 || off + len > n) throw new java.lang.StringIndexOutOfBoundsException(off < 0 ? off : off + len); }
        private static T nn<T>(T o) where T : class { if (o == null) throw new java.lang.NullPointerException(); return o; }

        public static bool equals(string s, object o) { return nn(s).Equals(o as string); }
        public static bool equalsIgnoreCase(string s, string o) { return o != null && nn(s).Length == o.Length && string.Compare(s, o, StringComparison.OrdinalIgnoreCase) == 0; }
        public static int length(string s) { return nn(s).Length; }
        public static int hashCode(string s) { int h = 0; foreach (char c in nn(s)) h = unchecked(31 * h + c); return h; }
        public static string trim(string s)
        {
            int b = 0, e = nn(s).Length;
            while (b < e && s[b] <= ' ') b++;
            while (e > b && s[e - 1] <= ' ') e--;
            return s.Substring(b, e - b);
        }
        public static string substring(string s, int begin) { return substring(s, begin, nn(s).Length); }
        public static string substring(string s, int begin, int end)
        {
            if (begin < 0) throw new java.lang.StringIndexOutOfBoundsException(begin);
            if (end > nn(s).Length) throw new java.lang.StringIndexOutOfBoundsException(end);
            if (begin > end) throw new java.lang.StringIndexOutOfBoundsException(end - begin);
            return s.Substring(begin, end - begin);
        }
        public static int indexOf(string s, int ch) { return indexOf(s, ch, 0); }
        /// <summary>
        /// ch is cast to char, so a code point above U+FFFF is cut to its low 16 bits; Java's
        /// indexOf(int) looks for its surrogate pair instead.
        /// </summary>
        public static int indexOf(string s, int ch, int from) { if (from < 0) from = 0; return from >= nn(s).Length ? -1 : s.IndexOf((char)ch, from); }
        public static int indexOf(string s, string str) { return indexOf(s, str, 0); }
        public static int indexOf(string s, string str, int from)
        {
            if (from < 0) from = 0;
            if (from > nn(s).Length) return nn(str).Length == 0 ? s.Length : -1;
            return s.IndexOf(nn(str), from, StringComparison.Ordinal);
        }
        public static int lastIndexOf(string s, string str) { return lastIndexOf(s, str, nn(s).Length); }
        public static int lastIndexOf(string s, string str, int from)
        {
            int max = nn(s).Length - nn(str).Length;
            if (from > max) from = max;
            for (int i = from; i >= 0; i--) if (string.CompareOrdinal(s, i, str, 0, str.Length) == 0) return i;
            return -1;
        }
        public static bool startsWith(string s, string p) { return nn(s).StartsWith(nn(p), StringComparison.Ordinal); }
        public static bool endsWith(string s, string p) { return nn(s).EndsWith(nn(p), StringComparison.Ordinal); }
    }
}
