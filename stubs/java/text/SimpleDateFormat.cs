// Stand-in for J# java.text.SimpleDateFormat and ParseException: formats and parses dates with Java pattern letters in the local time zone.
using System;
using System.Globalization;
using System.Text;

namespace java.text
{
    public class ParseException : java.lang.Exception
    {
        private readonly int errorOffset;
        public ParseException(string s, int errorOffset) : base(s) { this.errorOffset = errorOffset; }
    }

    public class SimpleDateFormat
    {
        private static readonly DateTimeFormatInfo en = CultureInfo.InvariantCulture.DateTimeFormat;
        private string pattern; private bool lenient = true;
        public SimpleDateFormat(string pattern) { applyPattern(pattern); }
        public void applyPattern(string p) { if (p == null) throw new java.lang.NullPointerException(); pattern = p; }

        // Splits the pattern into (letter, count) fields and literal text.
        private void each(Action<char, int> field, Action<string> literal)
        {
            for (int i = 0; i < pattern.Length;)
            {
                char c = pattern[i];
                if (c == '\'')
                {
                    int j = i + 1; var sb = new StringBuilder();
                    if (j < pattern.Length && pattern[j] == '\'') { literal("'"); i += 2; continue; }
                    while (j < pattern.Length) { if (pattern[j] == '\'') { if (j + 1 < pattern.Length && pattern[j + 1] == '\'') { sb.Append('\''); j += 2; continue; } break; } sb.Append(pattern[j++]); }
                    literal(sb.ToString()); i = j + 1;
                }
                else if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
                {
                    int n = 1; while (i + n < pattern.Length && pattern[i + n] == c) n++;
                    field(c, n); i += n;
                }
                else { literal(c.ToString()); i++; }
            }
        }
        private static string pad(int v, int n) { return v.ToString(CultureInfo.InvariantCulture).PadLeft(n, '0'); }

        public string format(java.util.Date date)
        {
            DateTime t = date.local(); var sb = new StringBuilder();
            each((c, n) =>
            {
                switch (c)
                {
                    case 'y': sb.Append(n == 2 ? pad(t.Year % 100, 2) : pad(t.Year, n)); break;
                    case 'M': sb.Append(n >= 4 ? en.GetMonthName(t.Month) : n == 3 ? en.GetAbbreviatedMonthName(t.Month) : pad(t.Month, n)); break;
                    case 'd': sb.Append(pad(t.Day, n)); break;
                    case 'H': sb.Append(pad(t.Hour, n)); break;
                    case 'h': sb.Append(pad(t.Hour % 12 == 0 ? 12 : t.Hour % 12, n)); break;
                    case 'm': sb.Append(pad(t.Minute, n)); break;
                    case 's': sb.Append(pad(t.Second, n)); break;
                    case 'S': sb.Append(pad(t.Millisecond, n)); break;
                    case 'E': sb.Append(n >= 4 ? en.GetDayName(t.DayOfWeek) : en.GetAbbreviatedDayName(t.DayOfWeek)); break;
                    case 'D': sb.Append(pad(t.DayOfYear, n)); break;
                    case 'a': sb.Append(t.Hour < 12 ? "AM" : "PM"); break;
                    case 'z': sb.Append(java.util.Date.zoneName(t)); break;
                    case 'Z': { TimeSpan o = TimeZoneInfo.Local.GetUtcOffset(t); sb.Append(o < TimeSpan.Zero ? '-' : '+').Append(o.Duration().ToString("hhmm")); break; }
                    default: throw new java.lang.IllegalArgumentException("Illegal pattern character '" + c + "'");
                }
            }, s => sb.Append(s));
            return sb.ToString();
        }

        public java.util.Date parse(string text)
        {
            if (text == null) throw new java.lang.NullPointerException();
            int pos = 0, year = 1970, month = 1, day = 1, hour = 0, min = 0, sec = 0, ms = 0; bool pm = false, ampm = false, fail = false;
            var fields = new System.Collections.Generic.List<object[]>();
            each((c, n) => fields.Add(new object[] { c, n }), s => fields.Add(new object[] { s }));
            for (int f = 0; f < fields.Count && !fail; f++)
            {
                if (fields[f].Length == 1)
                {
                    string lit = (string)fields[f][0];
                    if (lit.Trim().Length == 0) { while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++; continue; }
                    if (string.CompareOrdinal(text, pos, lit, 0, lit.Length) != 0) { fail = true; break; }
                    pos += lit.Length; continue;
                }
                char c = (char)fields[f][0]; int n = (int)fields[f][1];
                bool nextIsNumber = f + 1 < fields.Count && fields[f + 1].Length == 2 && "yMdHhmsSD".IndexOf((char)fields[f + 1][0]) >= 0 && !((char)fields[f + 1][0] == 'M' && (int)fields[f + 1][1] >= 3);
                Func<int> num = () =>
                {
                    int start = pos, max = nextIsNumber ? n : int.MaxValue;
                    if (pos < text.Length && (text[pos] == '-' || text[pos] == '+') && c == 'y') pos++;
                    while (pos < text.Length && char.IsDigit(text[pos]) && pos - start < max) pos++;
                    if (pos == start) { fail = true; return 0; }
                    return int.Parse(text.Substring(start, pos - start), CultureInfo.InvariantCulture);
                };
                Func<string[], int> name = list =>
                {
                    int best = -1, len = 0;
                    for (int i = 0; i < list.Length; i++)
                        if (list[i].Length > len && string.Compare(text, pos, list[i], 0, list[i].Length, StringComparison.OrdinalIgnoreCase) == 0) { best = i; len = list[i].Length; }
                    if (best < 0) fail = true; else pos += len;
                    return best;
                };
                switch (c)
                {
                    case 'y': { int s = pos; year = num(); if (pos - s <= 2 && n <= 2) { int cy = DateTime.Now.Year; year += cy - cy % 100; if (year > cy + 20) year -= 100; } break; }
                    case 'M':
                        if (n >= 3) { int m = name(en.MonthNames); if (fail) { fail = false; m = name(en.AbbreviatedMonthNames); } month = m + 1; }
                        else month = num();
                        break;
                    case 'd': day = num(); break;
                    case 'H': hour = num() % 24; break;
                    case 'h': hour = num() % 12; break;
                    case 'm': min = num(); break;
                    case 's': sec = num(); break;
                    case 'S': ms = num(); break;
                    case 'E': { name(en.DayNames); if (fail) { fail = false; name(en.AbbreviatedDayNames); } break; }
                    case 'D': num(); break;
                    case 'a': { ampm = true; pm = name(new[] { "AM", "PM" }) == 1; break; }
                    default: throw new java.lang.IllegalArgumentException("Illegal pattern character '" + c + "'");
                }
            }
            if (ampm && pm) hour += 12;
            if (fail) throw new ParseException("Unparseable date: \"" + text + "\"", pos);
            try
            {
                if (!lenient && (month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(year, month) || min > 59 || sec > 59)) throw new ArgumentException();
                DateTime t = new DateTime(year, 1, 1).AddMonths(month - 1).AddDays(day - 1).AddHours(hour).AddMinutes(min).AddSeconds(sec).AddMilliseconds(ms);
                return java.util.Date.fromLocal(t);
            }
            catch (ArgumentException) { throw new ParseException("Unparseable date: \"" + text + "\"", 0); }
        }
    }
}
