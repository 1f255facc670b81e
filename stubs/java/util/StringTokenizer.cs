// Stand-in for J# java.util.StringTokenizer: splits a string on delimiter characters, optionally returning the delimiters.
namespace java.util
{
    public class StringTokenizer : Enumeration
    {
        private readonly string str; private string delims; private readonly bool retDelims; private int pos;
        public StringTokenizer(string s, string delim) : this(s, delim, false) { }
        public StringTokenizer(string s, string delim, bool returnDelims)
        {
            if (s == null) throw new java.lang.NullPointerException();
            str = s; delims = delim; retDelims = returnDelims;
        }
        /// <summary>
        /// A null delimiter string makes every character a non-delimiter here, where Java's
        /// StringTokenizer may throw NullPointerException on use.
        /// </summary>
        private bool isDelim(char c) { return delims != null && delims.IndexOf(c) >= 0; }
        private int skip(int p) { if (!retDelims) while (p < str.Length && isDelim(str[p])) p++; return p; }
        private int scan(int p)
        {
            int q = p;
            while (q < str.Length && !isDelim(str[q])) q++;
            if (retDelims && q == p && q < str.Length) q++;
            return q;
        }
        public bool hasMoreTokens() { return skip(pos) < str.Length; }
        public string nextToken()
        {
            pos = skip(pos);
            if (pos >= str.Length) throw new NoSuchElementException();
            int start = pos; pos = scan(pos);
            return str.Substring(start, pos - start);
        }
        public bool hasMoreElements() { return hasMoreTokens(); }
        public object nextElement() { return nextToken(); }
        public int countTokens()
        {
            int n = 0, p = pos;
            while (true) { p = skip(p); if (p >= str.Length) break; p = scan(p); n++; }
            return n;
        }
    }
}
