// Stand-in for J# java.util.zip Inflater/Deflater and checksums: zlib streams (RFC 1950) as Java makes them; inflate decoded here, deflate by DeflateStream.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace java.util.zip
{
    public class DataFormatException : java.lang.Exception { public DataFormatException(string m) : base(m) { } }
    public class ZipException : java.io.IOException { public ZipException(string m) : base(m) { } }

    public class Adler32
    {
        private uint a = 1, b;
        public void update(int v) { a = (a + (byte)v) % 65521; b = (b + a) % 65521; }
        public void reset() { a = 1; b = 0; }
        public long getValue() { return (b << 16) | a; }
    }

    public class CRC32
    {
        private static readonly uint[] table = make();
        private uint crc = 0xffffffff;
        private static uint[] make()
        {
            var t = new uint[256];
            for (uint n = 0; n < 256; n++) { uint c = n; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xedb88320 ^ (c >> 1) : c >> 1; t[n] = c; }
            return t;
        }
        public void update(int v) { crc = table[(crc ^ (byte)v) & 0xff] ^ (crc >> 8); }
        public void reset() { crc = 0xffffffff; }
        public long getValue() { return ~crc; }
    }

    public class Inflater
    {
        private readonly bool nowrap;
        private readonly List<byte> input = new List<byte>();
        private byte[] output; private int outPos, consumed;
        public Inflater() : this(false) { }
        public Inflater(bool nowrap) { this.nowrap = nowrap; }
        public virtual void setInput(sbyte[] b) { setInput(b, 0, b.Length); }
        public virtual void setInput(sbyte[] b, int off, int len)
        {
            if (off < 0 || len < 0 || off + len > b.Length) throw new java.lang.ArrayIndexOutOfBoundsException();
            if (output != null) { input.RemoveRange(0, consumed); consumed = 0; }
            for (int i = 0; i < len; i++) input.Add((byte)b[off + i]);
        }
        public virtual int inflate(sbyte[] b) { return inflate(b, 0, b.Length); }
        // The whole zlib stream is decoded once its last byte is here; until then more input is needed.
        public virtual int inflate(sbyte[] b, int off, int len)
        {
            if (output == null)
            {
                var d = new Decoder(input.ToArray(), nowrap);
                // A stream that declares a preset dictionary makes run throw DataFormatException
                // here; Java's Inflater instead returns 0 from inflate and reports
                // needsDictionary() as true.
                if (!d.run()) return 0;
                output = d.output.ToArray(); consumed = d.pos;
            }
            int n = Math.Min(len, output.Length - outPos);
            Buffer.BlockCopy(output, outPos, b, off, n);
            outPos += n;
            return n;
        }
        public virtual bool finished() { return output != null && outPos == output.Length; }
        /// <summary>
        /// True until the whole stream has been decoded, even when unread input is held; Java's
        /// needsInput is true only when the input buffer is empty.
        /// </summary>
        public virtual bool needsInput() { return output == null; }
        /// <summary>
        /// Always 0 before the stream is complete; Java's getRemaining reports the unread input
        /// bytes at any time.
        /// </summary>
        public virtual int getRemaining() { return output == null ? 0 : input.Count - consumed; }
        public virtual void reset() { input.Clear(); output = null; outPos = consumed = 0; }

        private sealed class Truncated : Exception { }
        // RFC 1951 decoder (canonical Huffman, decoded bit by bit), wrapped in RFC 1950 unless nowrap.
        private sealed class Decoder
        {
            private static readonly int[] lbase = { 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31, 35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258 };
            private static readonly int[] lext = { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5, 0 };
            private static readonly int[] dbase = { 1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193, 257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577 };
            private static readonly int[] dext = { 0, 0, 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 11, 11, 12, 12, 13, 13 };
            private static readonly int[] order = { 16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };
            private readonly byte[] d; private readonly bool nowrap; private int bitBuf, bitCnt;
            internal int pos; internal readonly List<byte> output = new List<byte>();
            internal Decoder(byte[] d, bool nowrap) { this.d = d; this.nowrap = nowrap; }

            private int bits(int n)
            {
                while (bitCnt < n) { if (pos >= d.Length) throw new Truncated(); bitBuf |= d[pos++] << bitCnt; bitCnt += 8; }
                int v = bitBuf & ((1 << n) - 1); bitBuf >>= n; bitCnt -= n; return v;
            }
            private static int[][] table(int[] lengths, int off, int n)
            {
                var count = new int[16]; var sym = new int[n]; var offs = new int[16];
                for (int i = 0; i < n; i++) count[lengths[off + i]]++;
                for (int i = 1; i < 15; i++) offs[i + 1] = offs[i] + count[i];
                for (int i = 0; i < n; i++) if (lengths[off + i] != 0) sym[offs[lengths[off + i]]++] = i;
                count[0] = 0;
                return new[] { count, sym };
            }
            private int decode(int[][] h)
            {
                int code = 0, first = 0, index = 0;
                for (int len = 1; len < 16; len++)
                {
                    code |= bits(1);
                    int c = h[0][len];
                    if (code - c < first) return h[1][index + (code - first)];
                    index += c; first = (first + c) << 1; code <<= 1;
                }
                throw new DataFormatException("invalid code");
            }
            private void block(int[][] lit, int[][] dist)
            {
                while (true)
                {
                    int s = decode(lit);
                    if (s < 256) { output.Add((byte)s); continue; }
                    if (s == 256) return;
                    s -= 257;
                    if (s >= 29) throw new DataFormatException("invalid literal/length code");
                    int len = lbase[s] + bits(lext[s]);
                    int ds = decode(dist);
                    if (ds >= 30) throw new DataFormatException("invalid distance code");
                    int back = dbase[ds] + bits(dext[ds]);
                    if (back > output.Count) throw new DataFormatException("invalid distance too far back");
                    for (int i = 0, from = output.Count - back; i < len; i++) output.Add(output[from + i]);
                }
            }
            internal bool run()
            {
                try
                {
                    if (!nowrap)
                    {
                        int cmf = bits(8), flg = bits(8);
                        if ((cmf & 0x0f) != 8 || ((cmf << 8) | flg) % 31 != 0) throw new DataFormatException("incorrect header check");
                        if ((flg & 0x20) != 0) throw new DataFormatException("preset dictionary not supported");
                    }
                    int last;
                    do
                    {
                        last = bits(1);
                        int type = bits(2);
                        if (type == 0)
                        {
                            bitBuf = bitCnt = 0;
                            int len = bits(16), nlen = bits(16);
                            if (len != (~nlen & 0xffff)) throw new DataFormatException("invalid stored block lengths");
                            for (int i = 0; i < len; i++) output.Add((byte)bits(8));
                        }
                        else if (type == 1)
                        {
                            var l = new int[318];
                            for (int i = 0; i < 288; i++) l[i] = i < 144 ? 8 : i < 256 ? 9 : i < 280 ? 7 : 8;
                            for (int i = 288; i < 318; i++) l[i] = 5;
                            block(table(l, 0, 288), table(l, 288, 30));
                        }
                        else if (type == 2)
                        {
                            int nlen = bits(5) + 257, ndist = bits(5) + 1, ncode = bits(4) + 4;
                            var l = new int[320];
                            for (int i = 0; i < ncode; i++) l[order[i]] = bits(3);
                            var lencode = table(l, 0, 19);
                            var lengths = new int[nlen + ndist];
                            for (int i = 0; i < nlen + ndist;)
                            {
                                int s = decode(lencode);
                                if (s < 16) { lengths[i++] = s; continue; }
                                int rep, val = 0;
                                if (s == 16) { if (i == 0) throw new DataFormatException("invalid bit length repeat"); val = lengths[i - 1]; rep = 3 + bits(2); }
                                else if (s == 17) rep = 3 + bits(3);
                                else rep = 11 + bits(7);
                                if (i + rep > nlen + ndist) throw new DataFormatException("invalid bit length repeat");
                                while (rep-- > 0) lengths[i++] = val;
                            }
                            block(table(lengths, 0, nlen), table(lengths, nlen, ndist));
                        }
                        else throw new DataFormatException("invalid block type");
                    } while (last == 0);
                    bitBuf = bitCnt = 0;
                    if (!nowrap)
                    {
                        var a = new Adler32();
                        foreach (byte x in output) a.update(x);
                        if ((((long)bits(8) << 24) | ((long)bits(8) << 16) | ((long)bits(8) << 8) | (long)bits(8)) != a.getValue())
                            throw new DataFormatException("incorrect data check");
                    }
                    return true;
                }
                catch (Truncated) { return false; }
            }
        }
    }

    public class Deflater
    {
        private readonly MemoryStream input = new MemoryStream();
        private byte[] output; private int outPos; private bool finishCalled;
        public virtual void setInput(sbyte[] b) { setInput(b, 0, b.Length); }
        public virtual void setInput(sbyte[] b, int off, int len) { input.Write((byte[])(object)b, off, len); }
        public virtual void finish() { finishCalled = true; }
        public virtual bool finished() { return output != null && outPos == output.Length; }
        public virtual int deflate(sbyte[] b) { return deflate(b, 0, b.Length); }
        // Compresses everything given once finish() is called (Java allows a deflater to hold its input until then), at the default level.
        public virtual int deflate(sbyte[] b, int off, int len)
        {
            if (!finishCalled) return 0;
            if (output == null)
            {
                var ms = new MemoryStream();
                ms.WriteByte(0x78); ms.WriteByte(0x9C);
                var raw = new MemoryStream();
                using (var z = new DeflateStream(raw, CompressionLevel.Optimal, true))
                    z.Write(input.GetBuffer(), 0, (int)input.Length);
                if (raw.Length == 0) raw.Write(new byte[] { 3, 0 }, 0, 2);
                raw.WriteTo(ms);
                var a = new Adler32(); byte[] all = input.ToArray();
                foreach (byte x in all) a.update(x);
                long v = a.getValue();
                for (int s = 24; s >= 0; s -= 8) ms.WriteByte((byte)(v >> s));
                output = ms.ToArray();
            }
            int n = Math.Min(len, output.Length - outPos);
            Buffer.BlockCopy(output, outPos, b, off, n);
            outPos += n;
            return n;
        }
        public virtual void reset() { input.SetLength(0); output = null; outPos = 0; finishCalled = false; }
        /// <summary>
        /// Only resets here, so the deflater stays usable; Java's end() releases the native state,
        /// and calls made after it fail.
        /// </summary>
        public virtual void end() { reset(); }
    }
}
