// Stand-in for J# java.util Date, Random, Locale, ResourceBundle: Java's epoch-millisecond date, Java's seeded LCG, locale and bundle shapes.
using System;
using System.Globalization;

namespace java.util
{
    public class Date
    {
        private long millis;
        public Date() : this(java.lang.System.currentTimeMillis()) { }
        public Date(long date) { millis = date; }
        public virtual long getTime() { return millis; }
        public virtual bool before(Date d) { return millis < d.millis; }
        public virtual bool after(Date d) { return millis > d.millis; }
        internal DateTime local() { return TimeZoneInfo.ConvertTimeFromUtc(new DateTime(621355968000000000L + millis * 10000, DateTimeKind.Utc), TimeZoneInfo.Local); }
        internal static Date fromLocal(DateTime t) { return new Date((TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(t, DateTimeKind.Unspecified), TimeZoneInfo.Local).Ticks - 621355968000000000L) / 10000); }
        internal static string zoneName(DateTime local)
        {
            TimeSpan o = TimeZoneInfo.Local.GetUtcOffset(local);
            if (o == TimeSpan.Zero) return "UTC";
            return "GMT" + (o < TimeSpan.Zero ? "-" : "+") + o.Duration().ToString(@"hh\:mm");
        }
        public override bool Equals(object o) { return o is Date && ((Date)o).millis == millis; }
        public override int GetHashCode() { return (int)millis ^ (int)(millis >> 32); }
        public override string ToString()
        {
            DateTime t = local();
            return t.ToString("ddd MMM dd HH:mm:ss ", CultureInfo.InvariantCulture) + zoneName(t) + t.ToString(" yyyy", CultureInfo.InvariantCulture);
        }
    }

    public class Random
    {
        private long seed;
        public Random() : this(java.lang.System.currentTimeMillis()) { }
        public Random(long seed) { setSeed(seed); }
        public virtual void setSeed(long s) { lock (this) { seed = (s ^ 0x5DEECE66DL) & ((1L << 48) - 1); } }
        protected virtual int next(int bits)
        {
            lock (this)
            {
                seed = unchecked(seed * 0x5DEECE66DL + 0xBL) & ((1L << 48) - 1);
                return (int)((ulong)seed >> (48 - bits));
            }
        }
        public virtual int nextInt() { return next(32); }
        public virtual int nextInt(int n)
        {
            if (n <= 0) throw new java.lang.IllegalArgumentException("n must be positive");
            if ((n & -n) == n) return (int)((n * (long)next(31)) >> 31);
            int bits, val;
            do { bits = next(31); val = bits % n; } while (bits - val + (n - 1) < 0);
            return val;
        }
        public virtual long nextLong() { return unchecked(((long)next(32) << 32) + next(32)); }
        public virtual bool nextBoolean() { return next(1) != 0; }
        public virtual double nextDouble() { return (((long)next(26) << 27) + next(27)) / (double)(1L << 53); }
        public override string ToString() { return com.ms.vjsharp.lang.ObjectImpl.jloToString(this); }
    }

    public sealed class Locale
    {
        private readonly string language, country, variant;
        private static Locale def;
        public Locale(string language, string country) : this(language, country, "") { }
        public Locale(string language, string country, string variant) { this.language = language.ToLowerInvariant(); this.country = country.ToUpperInvariant(); this.variant = variant; }
        public static Locale getDefault()
        {
            if (def == null) { var c = CultureInfo.CurrentCulture; string n = c.Name; int i = n.IndexOf('-'); def = new Locale(c.TwoLetterISOLanguageName == "iv" ? "en" : c.TwoLetterISOLanguageName, i < 0 ? "" : n.Substring(i + 1)); }
            return def;
        }
        public string getLanguage() { return language; }
        public string getCountry() { return country; }
        public override string ToString() { return language + (country.Length > 0 || variant.Length > 0 ? "_" + country : "") + (variant.Length > 0 ? "_" + variant : ""); }
    }

    public abstract class ResourceBundle
    {
        protected ResourceBundle parent;
        protected abstract object handleGetObject(string key);
        public abstract Enumeration getKeys();
        public object getObject(string key)
        {
            for (ResourceBundle b = this; b != null; b = b.parent) { object o = b.handleGetObject(key); if (o != null) return o; }
            throw new java.lang.RuntimeException("Can't find resource for key " + key);
        }
        public string getString(string key) { return (string)getObject(key); }
    }
}
