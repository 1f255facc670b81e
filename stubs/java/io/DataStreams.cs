// Stand-in for J# java.io DataInput/DataOutput streams: big-endian primitives, as Java writes them.
using System;

namespace java.io
{
    public class DataInputStream : FilterInputStream
    {
        public DataInputStream(InputStream i) : base(i) { }
        public override int read(sbyte[] b) { return @in.read(b, 0, b.Length); }
        public void readFully(sbyte[] b) { readFully(b, 0, b.Length); }
        public void readFully(sbyte[] b, int off, int len)
        {
            NetIO.check(b, off, len);
            for (int n = 0; n < len;) { int k = @in.read(b, off + n, len - n); if (k < 0) throw new EOFException(); n += k; }
        }
        private int next() { int c = @in.read(); if (c < 0) throw new EOFException(); return c; }
        public int readInt() { int a = next(), b = next(), c = next(); return (a << 24) | (b << 16) | (c << 8) | next(); }
    }

    public class DataOutputStream : FilterOutputStream
    {
        protected int written;
        public DataOutputStream(OutputStream o) : base(o) { }
        public override void write(int b) { @out.write(b); written++; }
        public override void write(sbyte[] b, int off, int len) { @out.write(b, off, len); written += len; }
        public override void flush() { @out.flush(); }
        public void writeInt(int v) { write(new sbyte[] { (sbyte)(v >> 24), (sbyte)(v >> 16), (sbyte)(v >> 8), (sbyte)v }, 0, 4); }
        /// <summary>
        /// Unlike Java, whose size() stays at Integer.MAX_VALUE once the count overflows, this
        /// count wraps past int.MaxValue to negative numbers.
        /// </summary>
        public int size() { return written; }
    }
}
