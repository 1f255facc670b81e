// Stand-in for J# java.util.zip ZipInputStream, ZipEntry, InflaterInputStream: reads zip archives (stored or deflated entries).
using System;
using System.IO;

namespace java.util.zip
{
    public class ZipEntry
    {
        public const int STORED = 0, DEFLATED = 8;
        private readonly string name;
        internal long size = -1, csize = -1, crc = -1; internal int method = -1;
        public ZipEntry(string name) { if (name == null) throw new java.lang.NullPointerException(); this.name = name; }
        public string getName() { return name; }
        public override string ToString() { return name; }
    }

    // Reads the data it is given by restart(); the zip stream gives each entry's content.
    public class InflaterInputStream : java.io.FilterInputStream
    {
        protected Inflater inf; private byte[] data; private int pos;
        public InflaterInputStream(java.io.InputStream i, Inflater inf) : base(i) { this.inf = inf; }
        internal static byte[] readAll(java.io.InputStream i)
        {
            var ms = new MemoryStream(); var b = new sbyte[8192]; int n;
            while ((n = i.read(b, 0, b.Length)) > 0) ms.Write((byte[])(object)b, 0, n);
            return ms.ToArray();
        }
        internal static byte[] inflateAll(Inflater inf, byte[] input)
        {
            inf.setInput(com.ms.vjsharp.lang.StringImpl.toSbytes(input));
            var ms = new MemoryStream(); var b = new sbyte[8192];
            try
            {
                while (!inf.finished())
                {
                    int n = inf.inflate(b);
                    if (n == 0 && inf.needsInput()) throw new java.io.EOFException("Unexpected end of ZLIB input stream");
                    ms.Write((byte[])(object)b, 0, n);
                }
            }
            catch (DataFormatException e) { throw new ZipException(e.getMessage() ?? "Invalid ZLIB data format"); }
            return ms.ToArray();
        }
        private bool ready() { return data != null && pos < data.Length; }
        internal void restart(byte[] d) { data = d; pos = 0; }
        public override int read() { return ready() ? data[pos++] : -1; }
        public override int read(sbyte[] b, int off, int len)
        {
            if (len == 0) return 0;
            if (!ready()) return -1;
            int n = Math.Min(len, data.Length - pos);
            Buffer.BlockCopy(data, pos, b, off, n); pos += n; return n;
        }
        public override int available() { return ready() ? 1 : 0; }
    }

    public class ZipInputStream : InflaterInputStream
    {
        private byte[] zip; private int at; private bool entryOpen;
        public ZipInputStream(java.io.InputStream i) : base(i, new Inflater(true)) { }
        private int u16(int p) { if (p + 2 > zip.Length) throw new ZipException("truncated zip"); return zip[p] | zip[p + 1] << 8; }
        private long u32(int p) { return (uint)(u16(p) | u16(p + 2) << 16); }
        public virtual ZipEntry getNextEntry()
        {
            // On the first call this reads the whole underlying stream into memory, while Java's
            // ZipInputStream reads each entry from the stream as it goes.
            if (zip == null) zip = readAll(@in);
            closeEntry();
            if (at + 30 > zip.Length || u32(at) != 0x04034b50L) return null;
            int flags = u16(at + 6), nameLen = u16(at + 26), extraLen = u16(at + 28);
            var e = new ZipEntry(System.Text.Encoding.UTF8.GetString(zip, at + 30, nameLen));
            e.method = u16(at + 8); e.crc = u32(at + 14); e.csize = u32(at + 18); e.size = u32(at + 22);
            at += 30 + nameLen + extraLen;
            byte[] content;
            if (e.method == ZipEntry.STORED)
            {
                if (at + e.csize > zip.Length) throw new ZipException("truncated zip entry " + e.getName());
                content = new byte[e.csize]; Buffer.BlockCopy(zip, at, content, 0, content.Length); at += content.Length;
            }
            else if (e.method == ZipEntry.DEFLATED)
            {
                inf.reset();
                var rest = new byte[zip.Length - at]; Buffer.BlockCopy(zip, at, rest, 0, rest.Length);
                content = inflateAll(inf, rest);
                at = zip.Length - inf.getRemaining();
                if ((flags & 8) != 0)
                {
                    if (u32(at) == 0x08074b50L) at += 4;
                    e.crc = u32(at); e.csize = u32(at + 4); e.size = u32(at + 8); at += 12;
                }
            }
            else throw new ZipException("invalid compression method " + e.method);
            // CRC and size are checked before the entry is returned, so a bad entry fails in
            // getNextEntry; Java's ZipInputStream checks them only when the entry's data is read
            // to its end.
            var c = new CRC32(); foreach (byte x in content) c.update(x);
            if (c.getValue() != e.crc || content.Length != e.size) throw new ZipException("invalid entry CRC or size for " + e.getName());
            restart(content); entryOpen = true;
            return e;
        }
        public virtual void closeEntry() { if (entryOpen) { restart(new byte[0]); entryOpen = false; } }
    }
}
