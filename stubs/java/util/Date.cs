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
        public virtual bool after(Date d) { return millis > d.millis; }
        internal DateTime local() { return TimeZoneInfo.ConvertTimeFromUtc(new DateTime(621355968000000000L + millis * 10000, DateTimeKind.Utc), TimeZoneInfo.Local); }
        internal static Date fromLocal(DateTime t) { return new Date((TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(t, DateTimeKind.Unspecified), TimeZoneInfo.Local).Ticks - 621355968000000000L) / 10000); }
        /// <summary>
        /// Java's Date.toString prints the zone's short name (such as EST); this stub prints UTC or
        /// a GMT offset like GMT+02:00.
        /// </summary>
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
        public virtual long nextLong() { return unchecked(((long)next(32) << 32) + next(32)); }
        public override string ToString() { return com.ms.vjsharp.lang.ObjectImpl.jloToString(this); }
    }

    public sealed class Locale
    {
        private readonly string language, country, variant;
        public override string ToString() { return language + (country.Length > 0 || variant.Length > 0 ? "_" + country : "") + (variant.Length > 0 ? "_" + variant : ""); }
    }

    public abstract class ResourceBundle
    {
    }
}
