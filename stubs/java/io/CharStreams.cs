// Stand-in for J# java.io character streams: Reader/Writer, string, buffered and byte-bridging reader/writers, PrintStream and PrintWriter.
using System;
using System.Text;
using TW = System.IO.TextWriter;

namespace java.io
{
    public abstract class Reader
    {
        public virtual int read() { var c = new char[1]; return read(c, 0, 1) <= 0 ? -1 : c[0]; }
        public virtual int read(char[] b) { return read(b, 0, b.Length); }
        public abstract int read(char[] b, int off, int len);
        public virtual bool ready() { return false; }
        public abstract void close();
    }

    public class StringReader : Reader
    {
        private string s; private int pos;
        public StringReader(string s) { if (s == null) throw new java.lang.NullPointerException(); this.s = s; }
        private string open() { if (s == null) throw new IOException("Stream closed"); return s; }
        public override int read() { return pos < open().Length ? s[pos++] : -1; }
        public override int read(char[] b, int off, int len)
        {
            if (pos >= open().Length) return len == 0 ? 0 : -1;
            int n = Math.Min(len, s.Length - pos);
            s.CopyTo(pos, b, off, n); pos += n; return n;
        }
        public override bool ready() { open(); return true; }
        public override void close() { s = null; }
    }

    public class InputStreamReader : Reader
    {
        private readonly InputStream @in; private readonly Decoder dec;
        private readonly sbyte[] bytes = new sbyte[4096]; private readonly char[] chars = new char[8192]; private int cpos, ccount; private bool eof;
        public InputStreamReader(InputStream i) : this(i, com.ms.vjsharp.lang.StringImpl.defaultCharset) { }
        private InputStreamReader(InputStream i, Encoding e) { if (i == null) throw new java.lang.NullPointerException(); @in = i; dec = e.GetDecoder(); }
        private bool fill()
        {
            while (cpos >= ccount && !eof)
            {
                int n = @in.read(bytes, 0, bytes.Length);
                cpos = 0;
                if (n < 0) { eof = true; ccount = dec.GetChars(new byte[0], 0, 0, chars, 0, true); }
                else ccount = dec.GetChars(NetIO.u(bytes), 0, n, chars, 0, false);
            }
            return cpos < ccount;
        }
        public override int read(char[] b, int off, int len)
        {
            if (len == 0) return 0;
            if (!fill()) return -1;
            int n = Math.Min(len, ccount - cpos);
            Array.Copy(chars, cpos, b, off, n); cpos += n; return n;
        }
        public override bool ready() { return cpos < ccount || @in.available() > 0; }
        public override void close() { @in.close(); }
    }

    public class BufferedReader : Reader
    {
        private readonly Reader @in; private readonly char[] buf; private int pos, count; private bool skipLf;
        public BufferedReader(Reader r) : this(r, 8192) { }
        /// <summary>
        /// A size of zero or less quietly becomes a one-char buffer here, where Java's
        /// BufferedReader throws IllegalArgumentException.
        /// </summary>
        public BufferedReader(Reader r, int size) { if (r == null) throw new java.lang.NullPointerException(); @in = r; buf = new char[Math.Max(size, 1)]; }
        private bool fill()
        {
            if (pos < count) return true;
            int n; do n = @in.read(buf, 0, buf.Length); while (n == 0);
            pos = 0; count = n < 0 ? 0 : n;
            return count > 0;
        }
        public override int read()
        {
            while (true)
            {
                if (!fill()) return -1;
                char c = buf[pos++];
                if (skipLf) { skipLf = false; if (c == '\n') continue; }
                return c;
            }
        }
        public override int read(char[] b, int off, int len)
        {
            int i = 0;
            for (; i < len; i++) { if (i > 0 && pos >= count && !@in.ready()) break; int c = read(); if (c < 0) break; b[off + i] = (char)c; }
            return i == 0 && len > 0 ? -1 : i;
        }
        public virtual string readLine()
        {
            StringBuilder sb = null;
            while (true)
            {
                if (!fill()) return sb == null ? null : sb.ToString();
                if (skipLf) { skipLf = false; if (buf[pos] == '\n') { pos++; continue; } }
                int start = pos;
                while (pos < count && buf[pos] != '\n' && buf[pos] != '\r') pos++;
                if (sb == null) sb = new StringBuilder();
                sb.Append(buf, start, pos - start);
                if (pos < count) { if (buf[pos++] == '\r') skipLf = true; return sb.ToString(); }
            }
        }
        public override bool ready() { return pos < count || @in.ready(); }
        /// <summary>
        /// Only the wrapped reader is closed, so chars already buffered can still be read
        /// afterwards, unlike Java, where any read after close throws IOException.
        /// </summary>
        public override void close() { @in.close(); }
    }

    public abstract class Writer
    {
        public virtual void write(int c) { write(new[] { (char)c }, 0, 1); }
        public virtual void write(char[] b) { write(b, 0, b.Length); }
        public abstract void write(char[] b, int off, int len);
        public virtual void write(string s) { write(s.ToCharArray(), 0, s.Length); }
                public abstract void flush();
        public abstract void close();
    }

    public class OutputStreamWriter : Writer
    {
        private readonly OutputStream @out; private readonly Encoder enc;
        public OutputStreamWriter(OutputStream o, string encName) : this(o, com.ms.vjsharp.lang.StringImpl.charset(encName)) { }
        private OutputStreamWriter(OutputStream o, Encoding e) { if (o == null) throw new java.lang.NullPointerException(); @out = o; enc = e.GetEncoder(); }
        public override void write(char[] b, int off, int len)
        {
            var bytes = new byte[enc.GetByteCount(b, off, len, false)];
            int n = enc.GetBytes(b, off, len, bytes, 0, false);
            @out.write(com.ms.vjsharp.lang.StringImpl.toSbytes(bytes), 0, n);
        }
        public override void flush() { @out.flush(); }
        public override void close() { flush(); @out.close(); }
    }

    // Like Java's, it never throws IOException: a failed write is dropped.
    public class PrintWriter : Writer
    {
        protected Writer @out;
        /// <summary>
        /// A null writer is stored as is, where Java's PrintWriter throws NullPointerException;
        /// here the first write fails with a .NET NullReferenceException, which the IOException
        /// handlers don't catch.
        /// </summary>
        public PrintWriter(Writer w) { @out = w; }
        public override void write(char[] b, int off, int len) { try { @out.write(b, off, len); } catch (IOException) { } }
        public override void write(string s) { try { @out.write(s); } catch (IOException) { } }
        public override void write(int c) { write(((char)c).ToString()); }
        public override void flush() { try { @out.flush(); } catch (IOException) { } }
        public override void close() { try { @out.close(); } catch (IOException) { } }
    }

    // System.out and System.err: text goes to the console writer (flushed at each line); close leaves the console open.
    public class PrintStream : FilterOutputStream
    {
        private readonly Func<TW> console;
        internal PrintStream(Func<TW> console) : base(null) { this.console = console; }

        /// <summary>
        /// Each int becomes one char from its low byte, so bytes from 0x80 up print as U+0080 to
        /// U+00FF instead of being passed on raw as Java's PrintStream does.
        /// </summary>
        public override void write(int b) { console().Write((char)(b & 0xff)); if (b == '\n') console().Flush(); }
        public override void write(sbyte[] b, int off, int len)
        {
            NetIO.check(b, off, len);
            console().Write(com.ms.vjsharp.lang.StringImpl.createString(b, off, len));
        }
        public override void flush() { console().Flush(); }
        public override void close() { }
        public virtual void print(string s) { console().Write(s ?? "null"); }
        public virtual void println() { console().Write(Environment.NewLine); flush(); }
        public virtual void println(string s) { print(s); println(); }
    }
}
