// Stand-in for J# java.text.SimpleDateFormat and ParseException: parses numeric dates such as "yyyy-MM-dd" (letters y, M, d) in the local time zone, leniently as Java does.
using System;
using System.Globalization;

namespace java.text
{
    public class ParseException : java.lang.Exception
    {
        public ParseException(string s) : base(s) { }
    }

    public class SimpleDateFormat
    {
        private readonly string pattern;
        public SimpleDateFormat(string pattern) { if (pattern == null) throw new java.lang.NullPointerException(); this.pattern = pattern; }

        // Each run of y, M or d reads a number (a year may be signed); any other character must be there as it is; text after the pattern is ignored.
        public java.util.Date parse(string text)
        {
            if (text == null) throw new java.lang.NullPointerException();
            int pos = 0, year = 1970, month = 1, day = 1;
            for (int i = 0; i < pattern.Length;)
            {
                char c = pattern[i];
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
                {
                    // Only y, M and d are known here, whereas Java also takes letters such as H
                    // and m, and text quoted with apostrophes.
                    if (c != 'y' && c != 'M' && c != 'd') throw new java.lang.IllegalArgumentException("Illegal pattern character '" + c + "'");
                    while (i < pattern.Length && pattern[i] == c) i++;
                    int start = pos, v;
                    if (c == 'y' && pos < text.Length && (text[pos] == '-' || text[pos] == '+')) pos++;
                    while (pos < text.Length && char.IsDigit(text[pos])) pos++;
                    if (!int.TryParse(text.Substring(start, pos - start), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out v)) throw new ParseException("Unparseable date: \"" + text + "\"");
                    if (c == 'y') year = v; else if (c == 'M') month = v; else day = v;
                }
                else
                {
                    if (pos >= text.Length || text[pos] != c) throw new ParseException("Unparseable date: \"" + text + "\"");
                    pos++; i++;
                }
            }
            try { return java.util.Date.fromLocal(new DateTime(year, 1, 1).AddMonths(month - 1).AddDays(day - 1)); }
            catch (ArgumentException) { throw new ParseException("Unparseable date: \"" + text + "\""); }
        }
    }
}
