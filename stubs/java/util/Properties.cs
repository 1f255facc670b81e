// Stand-in for J# java.util.Properties: string table with defaults, read from Java's .properties format.
using System.Text;
using System.Collections.Generic;

namespace java.util
{
    public class Properties : Hashtable
    {
        protected Properties defaults;
        public Properties() { }
        public Properties(Properties defaults) { this.defaults = defaults; }

        public virtual string getProperty(string key)
        {
            string v = get(key) as string;
            return v == null && defaults != null ? defaults.getProperty(key) : v;
        }
        public virtual void load(java.io.InputStream inStream)
        {
            var buf = new List<byte>();
            int b;
            while ((b = inStream.read()) >= 0) buf.Add((byte)b);
            parse(Encoding.GetEncoding(28591).GetString(buf.ToArray()));
        }
        internal void parse(string text)
        {
            string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimStart(' ', '\t', '\f');
                if (line.Length == 0 || line[0] == '#' || line[0] == '!') continue;
                while (endsWithContinuation(line) && i + 1 < lines.Length)
                    line = line.Substring(0, line.Length - 1) + lines[++i].TrimStart(' ', '\t', '\f');
                if (endsWithContinuation(line)) line = line.Substring(0, line.Length - 1);
                int p = 0;
                while (p < line.Length && "=: \t\f".IndexOf(line[p]) < 0) { if (line[p] == '\\') p++; p++; }
                if (p > line.Length) p = line.Length;
                string key = line.Substring(0, p);
                int v = p;
                while (v < line.Length && " \t\f".IndexOf(line[v]) >= 0) v++;
                if (v < line.Length && (line[v] == '=' || line[v] == ':')) v++;
                while (v < line.Length && " \t\f".IndexOf(line[v]) >= 0) v++;
                put(unescape(key), unescape(line.Substring(v)));
            }
        }
        private static bool endsWithContinuation(string l)
        {
            int n = 0;
            for (int i = l.Length - 1; i >= 0 && l[i] == '\\'; i--) n++;
            return n % 2 == 1;
        }
        private static string unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c != '\\' || i + 1 >= s.Length) { sb.Append(c); continue; }
                c = s[++i];
                if (c == 'u' && i + 4 < s.Length) { sb.Append((char)System.Convert.ToInt32(s.Substring(i + 1, 4), 16)); i += 4; }
                else sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c == 'f' ? '\f' : c);
            }
            return sb.ToString();
        }
    }
}
