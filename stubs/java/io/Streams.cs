// Stand-in for J# java.io byte streams and IOException family: InputStream/OutputStream and file, byte-array, filter and data streams over System.IO.
using System;
using SIO = System.IO;

namespace java.io
{
    public class IOException : java.lang.Exception { public IOException() { } public IOException(string m) : base(m) { } public IOException(string m, Exception c) : base(m, c) { } }
    public class EOFException : IOException { public EOFException() { } public EOFException(string m) : base(m) { } }
    public class FileNotFoundException : IOException { public FileNotFoundException(string m) : base(m) { } }
    public class UnsupportedEncodingException : IOException { public UnsupportedEncodingException(string m) : base(m) { } }
    public class InvalidClassException : IOException { public InvalidClassException(string reason) : base(reason) { } }

    internal static class NetIO
    {
        internal static byte[] u(sbyte[] b) { return (byte[])(object)b; } // a view for System.IO calls only; arrays handed to callers are real sbyte[] copies
        internal static void check(sbyte[] b, int off, int len)
        {
            if (b == null) throw new java.lang.NullPointerException();
            if (off < 0 || len < 0 || off + len > b.Length) throw new java.lang.IndexOutOfBoundsException();
        }
        internal static IOException map(Exception e)
        {
            if (e is IOException) return (IOException)e;
            if (e is SIO.FileNotFoundException || e is SIO.DirectoryNotFoundException || e is UnauthorizedAccessException) return new FileNotFoundException(e.Message);
            if (e is SIO.EndOfStreamException) return new EOFException(e.Message);
            return new IOException(e.Message, e);
        }
    }

    public abstract class InputStream
    {
        public abstract int read();
        public virtual int read(sbyte[] b) { return read(b, 0, b.Length); }
        public virtual int read(sbyte[] b, int off, int len)
        {
            NetIO.check(b, off, len);
            if (len == 0) return 0;
            int c = read();
            if (c < 0) return -1;
            b[off] = (sbyte)c;
            int i = 1;
            try { for (; i < len; i++) { if ((c = read()) < 0) break; b[off + i] = (sbyte)c; } }
            catch (IOException) { }
            return i;
        }
        public virtual int available() { return 0; }
        public virtual void close() { }
    }

    public abstract class OutputStream
    {
        public abstract void write(int b);
        public virtual void write(sbyte[] b) { write(b, 0, b.Length); }
        public virtual void write(sbyte[] b, int off, int len) { NetIO.check(b, off, len); for (int i = 0; i < len; i++) write(b[off + i]); }
        public virtual void flush() { }
        public virtual void close() { }
    }

    public class FileInputStream : InputStream
    {
        private SIO.Stream s;
        public FileInputStream(string name)
        {
            if (name == null) throw new java.lang.NullPointerException();
            string p = File.local(name);
            if (SIO.Directory.Exists(p)) throw new FileNotFoundException(name + " (Is a directory)");
            try { s = new SIO.FileStream(p, SIO.FileMode.Open, SIO.FileAccess.Read, SIO.FileShare.ReadWrite); }
            catch (Exception e) { throw new FileNotFoundException(name + " (" + e.Message + ")"); }
        }
        /// <summary>
        /// A null file fails with a .NET NullReferenceException here, where Java's FileInputStream
        /// throws NullPointerException; the same holds for FileOutputStream below.
        /// </summary>
        public FileInputStream(File file) : this(file.getPath()) { }
        private SIO.Stream open() { if (s == null) throw new IOException("Stream Closed"); return s; }
        public override int read() { try { return open().ReadByte(); } catch (Exception e) { throw NetIO.map(e); } }
        public override int read(sbyte[] b, int off, int len)
        {
            NetIO.check(b, off, len);
            if (len == 0) return 0;
            try { int n = open().Read(NetIO.u(b), off, len); return n == 0 ? -1 : n; } catch (Exception e) { throw NetIO.map(e); }
        }
        public override int available() { var f = open(); return (int)Math.Min(int.MaxValue, f.Length - f.Position); }
        public override void close() { if (s != null) s.Dispose(); s = null; }
    }

    public class FileOutputStream : OutputStream
    {
        private SIO.Stream s;
        public FileOutputStream(File file)
        {
            string name = file.getPath();
            try { s = new SIO.FileStream(File.local(name), SIO.FileMode.Create, SIO.FileAccess.Write, SIO.FileShare.ReadWrite); }
            catch (Exception e) { throw new FileNotFoundException(name + " (" + e.Message + ")"); }
        }
        private SIO.Stream open() { if (s == null) throw new IOException("Stream Closed"); return s; }
        public override void write(int b) { try { open().WriteByte((byte)b); } catch (Exception e) { throw NetIO.map(e); } }
        public override void write(sbyte[] b, int off, int len) { NetIO.check(b, off, len); try { open().Write(NetIO.u(b), off, len); } catch (Exception e) { throw NetIO.map(e); } }
        /// <summary>
        /// FileStream keeps its own write buffer, so bytes may not reach the file until flush or
        /// close, unlike Java's FileOutputStream, which writes straight through and whose flush
        /// does nothing.
        /// </summary>
        public override void flush() { if (s != null) s.Flush(); }
        public override void close() { if (s != null) s.Dispose(); s = null; }
    }

    // Byte stream over any System.IO.Stream (sockets, process pipes, console).
    internal sealed class NetInputStream : InputStream
    {
        private readonly SIO.Stream s;
        internal NetInputStream(SIO.Stream s) { this.s = s; }
        public override int read() { try { return s.ReadByte(); } catch (Exception e) { throw NetIO.map(e); } }
        public override int read(sbyte[] b, int off, int len)
        {
            NetIO.check(b, off, len);
            if (len == 0) return 0;
            try { int n = s.Read(NetIO.u(b), off, len); return n == 0 ? -1 : n; } catch (Exception e) { throw NetIO.map(e); }
        }
        public override void close() { s.Dispose(); }
    }
    internal sealed class NetOutputStream : OutputStream
    {
        private readonly SIO.Stream s;
        internal NetOutputStream(SIO.Stream s) { this.s = s; }
        public override void write(int b) { try { s.WriteByte((byte)b); } catch (Exception e) { throw NetIO.map(e); } }
        public override void write(sbyte[] b, int off, int len) { NetIO.check(b, off, len); try { s.Write(NetIO.u(b), off, len); } catch (Exception e) { throw NetIO.map(e); } }
        public override void flush() { try { s.Flush(); } catch (Exception e) { throw NetIO.map(e); } }
        public override void close() { s.Dispose(); }
    }

    public class ByteArrayInputStream : InputStream
    {
        protected sbyte[] buf; protected int pos, count;
        public ByteArrayInputStream(sbyte[] buf) { this.buf = buf; count = buf.Length; }
        public override int read() { lock (this) return pos < count ? buf[pos++] & 0xff : -1; }
        public override int read(sbyte[] b, int off, int len)
        {
            NetIO.check(b, off, len);
            lock (this)
            {
                if (pos >= count) return -1;
                int n = Math.Min(len, count - pos);
                Array.Copy(buf, pos, b, off, n); pos += n; return n;
            }
        }
        public override int available() { return count - pos; }
    }

    public class ByteArrayOutputStream : OutputStream
    {
        protected sbyte[] buf; protected int count;
        public ByteArrayOutputStream() { buf = new sbyte[32]; }
        private void grow(int n) { if (count + n > buf.Length) Array.Resize(ref buf, Math.Max(buf.Length * 2, count + n)); }
        public override void write(int b) { lock (this) { grow(1); buf[count++] = (sbyte)b; } }
        public override void write(sbyte[] b, int off, int len) { NetIO.check(b, off, len); lock (this) { grow(len); Array.Copy(b, off, buf, count, len); count += len; } }
        /// <summary>
        /// writeTo, reset, size and ToString take no lock, where Java's writeTo and reset are
        /// synchronized.
        /// </summary>
        public virtual void writeTo(OutputStream o) { o.write(buf, 0, count); }
        public virtual void reset() { count = 0; }
        public virtual sbyte[] toByteArray() { lock (this) { var r = new sbyte[count]; Array.Copy(buf, r, count); return r; } }
        public virtual int size() { return count; }
        public override string ToString() { return com.ms.vjsharp.lang.StringImpl.createString(buf, 0, count); }
    }

    public class FilterInputStream : InputStream
    {
        protected InputStream @in;
        protected FilterInputStream(InputStream i) { @in = i; }
        public override int read() { return @in.read(); }
        public override int read(sbyte[] b, int off, int len) { return @in.read(b, off, len); }
        public override int available() { return @in.available(); }
        public override void close() { @in.close(); }
    }

    public class FilterOutputStream : OutputStream
    {
        protected OutputStream @out;
        public FilterOutputStream(OutputStream o) { @out = o; }
        public override void write(int b) { @out.write(b); }
        public override void write(sbyte[] b, int off, int len) { NetIO.check(b, off, len); for (int i = 0; i < len; i++) write(b[off + i]); }
        public override void flush() { @out.flush(); }
        public override void close() { try { flush(); } catch (IOException) { } @out.close(); }
    }
}
