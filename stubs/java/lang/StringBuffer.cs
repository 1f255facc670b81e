// Stand-in for J# java.lang.StringBuffer: a Java string builder over System.Text.StringBuilder (String.valueOf rules for append).
using SB = System.Text.StringBuilder;
using CI = System.Globalization.CultureInfo;

namespace java.lang
{
    /// <summary>
    /// No method here locks, unlike Java's StringBuffer, whose methods are synchronized.
    /// </summary>
    public sealed class StringBuffer
    {
        private readonly SB sb;
        public StringBuffer() { sb = new SB(); }
        public StringBuffer(string s) { if (s == null) throw new NullPointerException(); sb = new SB(s); }

        internal static string valueOf(object o)
        {
            if (o == null) return "null";
            if (o is bool) return (bool)o ? "true" : "false";
            if (o is double) return valueOf((double)o);
            // A float is widened first, so 0.1f prints as 0.10000000149011612 rather than the 0.1
            // that Java's Float.toString gives.
            if (o is float) return valueOf((double)(float)o);
            if (o is global::System.IFormattable) return ((global::System.IFormattable)o).ToString(null, CI.InvariantCulture);
            return o.ToString() ?? "null";
        }
        internal static string valueOf(double d)
        {
            if (double.IsNaN(d)) return "NaN";
            if (double.IsInfinity(d)) return d > 0 ? "Infinity" : "-Infinity";
            double a = global::System.Math.Abs(d);
            string r = a.ToString("R", CI.InvariantCulture);
            if (a != 0 && (a < 1e-3 || a >= 1e7))
            {
                int e = 0, p = r.IndexOfAny(new[] { 'E', 'e' });
                if (p >= 0) { e = int.Parse(r.Substring(p + 1), CI.InvariantCulture); r = r.Substring(0, p); }
                int dot = r.IndexOf('.'); if (dot < 0) dot = r.Length;
                string digits = r.Replace(".", "");
                int lead = 0; while (digits[lead] == '0') lead++;
                e += dot - lead - 1;
                digits = digits.Substring(lead).TrimEnd('0');
                r = digits.Substring(0, 1) + "." + (digits.Length > 1 ? digits.Substring(1) : "0") + "E" + e;
            }
            else if (r.IndexOf('.') < 0) r += ".0";
            return (d < 0 ? "-" : "") + r;
        }

        public StringBuffer append(string s) { sb.Append(s ?? "null"); return this; }
        public StringBuffer append(object o) { sb.Append(valueOf(o)); return this; }
        public StringBuffer append(char c) { sb.Append(c); return this; }
        public StringBuffer append(int i) { sb.Append(i.ToString(CI.InvariantCulture)); return this; }
        public StringBuffer append(long l) { sb.Append(l.ToString(CI.InvariantCulture)); return this; }
        public int length() { return sb.Length; }
        public void setLength(int n)
        {
            if (n < 0) throw new StringIndexOutOfBoundsException(n);
            if (n < sb.Length) sb.Length = n; else sb.Append('\0', n - sb.Length);
        }
        private static void check(int i, int max) { if (i < 0 || i > max) throw new StringIndexOutOfBoundsException(i); }
        public override string ToString() { return sb.ToString(); }
    }
}
