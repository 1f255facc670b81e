// Stand-in for J# java.lang Integer, Long, Boolean: Java boxing, parsing and formatting.
using CI = System.Globalization.CultureInfo;

namespace java.lang
{
    public sealed class Integer
    {
        public const int MIN_VALUE = int.MinValue, MAX_VALUE = int.MaxValue;
        private readonly int value;
        public Integer(int v) { value = v; }
        public int intValue() { return value; }
        public static int parseInt(string s) { return parseInt(s, 10); }
        public static int parseInt(string s, int radix)
        {
            long v = Long.parseLong(s, radix);
            if (v < int.MinValue || v > int.MaxValue) throw new NumberFormatException("For input string: \"" + s + "\"");
            return (int)v;
        }
        public static string toString(int i) { return i.ToString(CI.InvariantCulture); }
        public static string toString(int i, int radix) { return Long.toString(i, radix); }
        public static string toHexString(int i) { return ((uint)i).ToString("x"); }
        public override bool Equals(object o) { return o is Integer && ((Integer)o).value == value; }
        public override int GetHashCode() { return value; }
        public override string ToString() { return toString(value); }
    }

    public sealed class Long
    {
        public const long MIN_VALUE = long.MinValue, MAX_VALUE = long.MaxValue;
        private readonly long value;
        public static long parseLong(string s, int radix)
        {
            if (s == null || s.Length == 0 || radix < 2 || radix > 36) throw new NumberFormatException(s == null ? "null" : "For input string: \"" + s + "\"");
            int i = 0; bool neg = false;
            if (s[0] == '-' || s[0] == '+') { neg = s[0] == '-'; i = 1; if (s.Length == 1) throw new NumberFormatException("For input string: \"" + s + "\""); }
            decimal v = 0;
            for (; i < s.Length; i++)
            {
                // Only ASCII digits and letters count here, so a Unicode decimal digit such as an
                // Arabic-Indic one gets a value far above any radix and is rejected, whereas
                // Java's parseInt and parseLong read such digits through Character.digit.
                int d = global::System.Char.IsDigit(s[i]) ? s[i] - '0' : char.IsLetter(s[i]) && s[i] < 128 ? char.ToLowerInvariant(s[i]) - 'a' + 10 : 99;
                if (d >= radix) throw new NumberFormatException("For input string: \"" + s + "\"");
                v = v * radix + d;
                if (v > (decimal)long.MaxValue + 1) throw new NumberFormatException("For input string: \"" + s + "\"");
            }
            if (neg) v = -v;
            if (v > long.MaxValue) throw new NumberFormatException("For input string: \"" + s + "\"");
            return (long)v;
        }
        public static string toString(long l) { return l.ToString(CI.InvariantCulture); }
        public static string toString(long l, int radix)
        {
            if (radix < 2 || radix > 36) radix = 10;
            if (l == 0) return "0";
            bool neg = l < 0; decimal v = global::System.Math.Abs((decimal)l);
            var sb = new global::System.Text.StringBuilder();
            while (v > 0) { int d = (int)(v % radix); sb.Insert(0, (char)(d < 10 ? '0' + d : 'a' + d - 10)); v = global::System.Math.Floor(v / radix); }
            return (neg ? "-" : "") + sb;
        }
        public override bool Equals(object o) { return o is Long && ((Long)o).value == value; }
        public override int GetHashCode() { return (int)(value ^ (long)((ulong)value >> 32)); }
        public override string ToString() { return toString(value); }
    }

    public sealed class Boolean
    {
        public static readonly Boolean TRUE = new Boolean(true), FALSE = new Boolean(false);
        private readonly bool value;
        public Boolean(bool v) { value = v; }
        public bool booleanValue() { return value; }
        public static Boolean valueOf(string s) { return s != null && s.ToLowerInvariant() == "true" ? TRUE : FALSE; }
        public static string toString(bool b) { return b ? "true" : "false"; }
        public override bool Equals(object o) { return o is Boolean && ((Boolean)o).value == value; }
        public override int GetHashCode() { return value ? 1231 : 1237; }
        public override string ToString() { return toString(value); }
    }
}
