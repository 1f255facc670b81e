// D1-D3: SIDL over HTTP: the chunked servlet and codec, SIDL input streams over memory.
using System;
using System.Collections.Generic;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;
using com.quavanex.catjsidlserver.catjsidlservlet;
using com.quavanex.catjsidlserver.catjsidlservlet.itf;
using java.io;
using java.util.zip;
using Xunit;

/// <summary>
/// Processors are registered by class name in SidlServlet's static _SidlProcessors map and picked
/// by the name each request frame carries.
/// </summary>
public class SidlTests
{
    // the deployer's processors: an echo that records what the servlet gave it, and one that fails
    public class EchoProcessor : CATISidlHttpProcessor
    {
        /// <summary>
        /// Static, so after the servlet ran the test can check which session and request the last
        /// instance was handed.
        /// </summary>
        public static CATSession Session;
        public static CATServletRequest Request;
        public void setServletRequestAndSession(CATServletRequest iRequest, CATSession iSession) { Request = iRequest; Session = iSession; }
        /// <summary>
        /// Copies input to output in reads of up to 700 bytes until read gives 0 or less.
        /// </summary>
        public void execute(CATISidlInputStream iInput, CATISidlOutputStream iOutput)
        {
            sbyte[] b = new sbyte[700];
            for (int n; (n = iInput.read(b)) > 0;) iOutput.write(b, 0, n);
        }
    }

    /// <summary>
    /// Implements only CATISidlStreamProcessor, so it gets no request or session; its exception's
    /// type and message come back in the error frame.
    /// </summary>
    public class FailingProcessor : CATISidlStreamProcessor
    {
        public void execute(CATISidlInputStream iInput, CATISidlOutputStream iOutput) { throw new InvalidOperationException("boom"); }
    }

    static sbyte[] Bytes(string s) { return StringImpl.getBytes(s, "UTF8"); }

    /// <summary>
    /// Copies the half-open range from up to to.
    /// </summary>
    static T[] Sub<T>(T[] a, int from, int to) { T[] r = new T[to - from]; Array.Copy(a, from, r, 0, r.Length); return r; }

    /// <summary>
    /// Appends line0 line1 and so on until at least n characters, then cuts to n; the text is
    /// ASCII, so n bytes, and Text(12) is line0 line1 with a trailing space.
    /// </summary>
    static sbyte[] Text(int n)
    {
        var s = new System.Text.StringBuilder();
        for (int i = 0; s.Length < n; i++) s.Append("line" + i + " ");
        return Bytes(s.ToString().Substring(0, n));
    }

    // one request frame as a client sends it: maxPacketSize 1024, compressionTrigger 512
    static sbyte[] Chunk(string processor, int version, sbyte[] data, bool compress)
    {
        // Deflates into a buffer 64 bytes longer than the input; deflate returns how many bytes it
        // wrote and only those are sent.
        sbyte[] sent = data;
        if (compress)
        {
            Deflater d = new Deflater();
            d.setInput(data);
            d.finish();
            sbyte[] z = new sbyte[data.Length + 64];
            sent = new sbyte[d.deflate(z)];
            Array.Copy(z, sent, sent.Length);
        }
        ByteArrayOutputStream h = new ByteArrayOutputStream();
        DataOutputStream hd = new DataOutputStream(h);
        sbyte[] p = Bytes(processor);
        // Header: version, a zero, the compressed flag, the uncompressed length, a zero, the
        // processor name's byte count, then the name and the two sizes; for Echo that is 24 + 4 +
        // 8 = 36 bytes.
        foreach (int v in new[] { version, 0, compress ? 1 : 0, data.Length, 0, p.Length }) hd.writeInt(v);
        hd.write(p, 0, p.Length);
        hd.writeInt(1024);
        hd.writeInt(512);
        ByteArrayOutputStream f = new ByteArrayOutputStream();
        DataOutputStream fd = new DataOutputStream(f);
        // The frame starts with the header size and the payload size, then the header and the
        // payload as sent, deflated or not.
        fd.writeInt(h.size());
        fd.writeInt(sent.Length);
        h.writeTo(f);
        fd.write(sent, 0, sent.Length);
        return f.toByteArray();
    }

    static sbyte[] Concat(params sbyte[][] parts)
    {
        ByteArrayOutputStream o = new ByteArrayOutputStream();
        foreach (sbyte[] p in parts) o.write(p, 0, p.Length);
        return o.toByteArray();
    }

    static sbyte[] ReadAll(CATISidlInputStream input)
    {
        ByteArrayOutputStream o = new ByteArrayOutputStream();
        sbyte[] b = new sbyte[300];
        for (int n; (n = input.read(b)) > 0;) o.write(b, 0, n);
        return o.toByteArray();
    }

    // each frame's header ints up to the extra bytes: version, number, compressed, uncompressed size, extra size; then the extra
    static List<int[]> Frames(sbyte[] body, List<sbyte[]> extras = null)
    {
        // Each frame takes 8 size bytes plus header plus payload; after the five ints and the
        // extra, the rest of the header and the whole payload, hs - 20 - extra + ds bytes, are
        // skipped.
        var frames = new List<int[]>();
        DataInputStream d = new DataInputStream(new ByteArrayInputStream(body));
        for (int left = body.Length; left > 0;)
        {
            int hs = d.readInt(), ds = d.readInt();
            int[] h = new int[5];
            for (int i = 0; i < 5; i++) h[i] = d.readInt();
            sbyte[] extra = new sbyte[h[4]];
            d.readFully(extra);
            if (extras != null) extras.Add(extra);
            d.readFully(new sbyte[hs - 20 - h[4] + ds]);
            frames.Add(h);
            left -= 8 + hs + ds;
        }
        return frames;
    }

    /// <summary>
    /// The command is escaped into the query, Sidl Request as Sidl%20Request; the returned request
    /// also holds the response the tests read.
    /// </summary>
    static CATHostServletRequest Post(CATSession s, string cmd, sbyte[] body, string method = "POST")
    {
        var r = new CATHostServletRequest(method, "/portal/SidlChunkedServlet?cmd=" + Uri.EscapeDataString(cmd), body);
        CATServletManager.getServletManager().service(s, "SidlChunkedServlet", r);
        return r;
    }

    static void Register()
    {
        SidlServlet._SidlProcessors.put("Echo", new SidlProcessorDefinition(typeof(EchoProcessor).FullName));
        SidlServlet._SidlProcessors.put("Failing", new SidlProcessorDefinition(typeof(FailingProcessor).FullName));
        // NotAProcessor points at SidlTests, a class implementing no processor interface.
        SidlServlet._SidlProcessors.put("NotAProcessor", new SidlProcessorDefinition(typeof(SidlTests).FullName));
    }

    [Fact]
    public void D1_SidlRequestRunsTheNamedProcessorOverChunkedStreams()
    {
        CATSession s = CommonHost.NewSession();
        Register();
        sbyte[] first = Bytes("Hello SIDL, "), second = Text(3000);
        // Two frames in one body for the same processor, the second deflated; the echo must answer
        // both payloads joined.
        CATHostServletRequest r = Post(s, "Sidl Request", Concat(Chunk("Echo", 1, first, false), Chunk("Echo", 1, second, true)));

        Assert.Equal(200, r.getStatus());
        Assert.Equal("application/octet-stream", r.getResponseContentType());
        // The answer declares no length, -1, only a content type.
        Assert.Equal(-1, r.getResponseContentLength());
        Assert.Same(s, EchoProcessor.Session);
        Assert.Same(r, EchoProcessor.Request);
        SidlChunkedInputStream answer = new SidlChunkedInputStream(new ByteArrayInputStream(r.getResponseBody()));
        Assert.Equal(Concat(first, second), ReadAll(answer));
        // The answer's packet size and trigger equal the 1024 and 512 the request frames carried.
        Assert.Equal(1024, answer.getMaxPacketSize());
        Assert.Equal(512, answer.getCompressionTrigger());
        s.close();
    }

    [Fact]
    public void D1_FailuresAnswerAnErrorFrameOr501()
    {
        CATSession s = CommonHost.NewSession();
        Register();
        // An unknown name and a class that is no processor both give CATComSidl_151006 with a null
        // third string; a throwing processor gives CATComSidl_155003 and the exception text.
        foreach (var c in new[] { new[] { "Unknown", "CATComSidl_151006", null }, new[] { "NotAProcessor", "CATComSidl_151006", null },
                                  new[] { "Failing", "CATComSidl_155003", "System.InvalidOperationException: boom" } })
        {
            CATHostServletRequest r = Post(s, "Sidl Request", Chunk(c[0], 1, Bytes("data"), false));
            var extras = new List<sbyte[]>();
            // An error frame has version 1, number -1, no compression and size 0; its extra bytes
            // hold three SIDL strings, and the status stays 200.
            Assert.Equal(new[] { 1, -1, 0, 0 }, Sub(Frames(r.getResponseBody(), extras)[0], 0, 4));
            SidlInputStreamBytes err = new SidlInputStreamBytes(extras[0]);
            err.open();
            Assert.Equal(new[] { "CATComSidlError", c[1], c[2] }, new[] { err.readString(), err.readString(), err.readString() });
            Assert.Equal(200, r.getStatus());
            Assert.Equal(-1, r.getResponseContentLength());
        }
        // A command other than Sidl Request, and a GET, are answered 501.
        Assert.Equal(501, Post(s, "Sidl Status", Chunk("Echo", 1, Bytes("data"), false)).getStatus());
        Assert.Equal(501, Post(s, "Sidl Request", null, "GET").getStatus());
        s.close();
    }

    [Fact]
    public void D2_OutputPacketsReadBackThroughTheInputStream()
    {
        ByteArrayOutputStream http = new ByteArrayOutputStream();
        // Packet size 1024 and compression trigger 512, as in the request frames.
        SidlChunkedOutputStream o = new SidlChunkedOutputStream(http, 1024, 512);
        sbyte[] big = Text(2500);
        o.writeInt(-7);
        o.writeString("zwölf");
        o.writeString(null);
        o.writeString("");
        o.write(big);
        o.write(Bytes("tail"));
        o.close();

        Assert.True(o.isOutputWritten());
        List<int[]> frames = Frames(http.toByteArray());
        // The int's 4 bytes plus 2500 and 4 bytes leave 18 for the three strings, 2526 in all,
        // split 1024, 1024, 478; the two full packets are deflated, the 478-byte one, under the
        // trigger, is not.
        Assert.Equal(new[] { 1024, 1024, 478 }, frames.ConvertAll(f => f[3]).ToArray());
        Assert.Equal(new[] { 1, 1, 0 }, frames.ConvertAll(f => f[2]).ToArray());
        SidlChunkedInputStream input = new SidlChunkedInputStream(new ByteArrayInputStream(http.toByteArray()));
        Assert.Equal(-7, input.readInt());
        Assert.Equal("zwölf", input.readString());
        Assert.Null(input.readString());
        Assert.Equal("", input.readString());
        sbyte[] back = new sbyte[2510];
        // readFully writes at offset 10, so the 2500 bytes land in back from 10 to 2510.
        input.readFully(back, 10, 2500);
        Assert.Equal(big, Sub(back, 10, 2510));
        Assert.Equal(Bytes("tail"), ReadAll(input));
        Assert.Equal(-1, input.read(new sbyte[4]));

        // Closing with nothing written sends nothing, and isOutputWritten stays false.
        SidlChunkedOutputStream empty = new SidlChunkedOutputStream(new ByteArrayOutputStream(), 1024, 512);
        empty.close();
        Assert.False(empty.isOutputWritten());
    }

    [Fact]
    public void D2_BadFramesAreRefused()
    {
        sbyte[] bad = Chunk("Echo", 1, Text(600), true);
        // Flipping one byte near the end of a deflated frame must fail inflation with an
        // IOException starting zip error; version 0 is refused as invalid.
        bad[bad.Length - 20] ^= 0x55;
        foreach (var c in new[] { Tuple.Create(Chunk("Echo", 0, Bytes("x"), false), "invalid version"), Tuple.Create(bad, "zip error") })
        {
            SidlChunkedInputStream input = new SidlChunkedInputStream(new ByteArrayInputStream(c.Item1));
            Assert.StartsWith(c.Item2, Assert.Throws<IOException>(() => input.getNextChunk()).getMessage());
        }
        // A 3-byte frame cannot satisfy a 4-byte readFully before the stream ends, giving
        // EOFException.
        SidlChunkedInputStream cut = new SidlChunkedInputStream(new ByteArrayInputStream(Chunk("Echo", 1, Bytes("abc"), false)));
        Assert.Throws<EOFException>(() => cut.readFully(new sbyte[4]));
    }

    /// <summary>
    /// 25 bytes: two ints, the UTF-8 length 6 of héllo as an int, its 6 bytes, then ABCDEFG.
    /// </summary>
    static sbyte[] Sample()
    {
        ByteArrayOutputStream b = new ByteArrayOutputStream();
        DataOutputStream d = new DataOutputStream(b);
        d.writeInt(305419896);
        d.writeInt(-2);
        sbyte[] s = Bytes("héllo");
        d.writeInt(s.Length);
        d.write(s, 0, s.Length);
        d.write(Bytes("ABCDEFG"), 0, 7);
        return b.toByteArray();
    }

    /// <summary>
    /// Returns the message of the thrown CATSidlException, an identifier such as
    /// CATComSidlTubeException.STREAMNOTOPEN.
    /// </summary>
    static string Id(Action a) { return Assert.Throws<CATSidlException>(a).getMessage(); }

    [Fact]
    public void D3_BytesStreamReadsIntsStringAndBytesAtAnOffset()
    {
        SidlInputStreamBytes input = new SidlInputStreamBytes(Sample());
        // Reading, like closing, requires open first, and a second open fails.
        Assert.Equal("CATComSidlTubeException.STREAMNOTOPEN", Id(() => input.readInt()));
        Assert.Equal("CATComSidlTubeException.STREAMNOTOPEN", Id(() => input.read(new sbyte[1], 0, 1)));
        input.open();
        Assert.Equal("CATComSidlTubeException.STREAMALREADYOPEN", Id(() => input.open()));
        Assert.Equal(305419896, input.readInt());
        Assert.Equal(-2, input.readInt());
        Assert.Equal("héllo", input.readString());
        sbyte[] b = Bytes(".........");
        // With 7 bytes left, readFully puts ABC at b from 2 to 5; read asks for 10 but gets the 4
        // left, DEFG at 5 to 9; then read gives -1 and readFully fails with NOTENOUTHDATA.
        input.readFully(b, 2, 3);
        Assert.Equal(4, input.read(b, 5, 10));
        Assert.Equal(Bytes("..ABCDEFG"), b);
        Assert.Equal(-1, input.read(b, 0, 1));
        Assert.Equal("CATComSidlTubeException.NOTENOUTHDATA", Id(() => input.readFully(b, 0, 1)));
        input.close();
        Assert.Equal("CATComSidlTubeException.STREAMNOTOPEN", Id(() => input.close()));
    }

    [Fact]
    public void D3_PacketStreamReadsAcrossPacketsAtAnOffset()
    {
        sbyte[] all = Sample();
        SidlTabPacket tab = new SidlTabPacket();
        // The cuts split the first int 2 and 2, put the second int and one length byte together,
        // add an empty packet and hold the rest in the last, so reads must cross packets.
        foreach (int[] cut in new[] { new[] { 0, 2 }, new[] { 2, 9 }, new[] { 9, 9 }, new[] { 9, all.Length } })
            tab.AddPacket(Sub(all, cut[0], cut[1]));
        SidlInputStreamPacket input = new SidlInputStreamPacket(tab);
        Assert.Throws<CATSidlException>(() => input.readInt());
        // available is 0 before open.
        Assert.Equal(0, input.available());
        input.open();
        Assert.Throws<CATSidlException>(() => input.open());
        Assert.Equal(305419896, input.readInt());
        Assert.Equal(-2, input.readInt());
        Assert.Equal("héllo", input.readString());
        Assert.Equal(7, input.available());
        sbyte[] b = Bytes(".........");
        input.readFully(b, 2, 3);
        // With 4 bytes left, a readFully of 5 fails without consuming them: the next read still
        // gets DEFG.
        Assert.Throws<CATSidlException>(() => input.readFully(b, 0, 5));
        Assert.Equal(4, input.read(b, 5, 10));
        Assert.Equal(Bytes("..ABCDEFG"), b);
        Assert.Equal(-1, input.read(b, 0, 1));
        input.close();
        Assert.Throws<CATSidlException>(() => input.close());
        Assert.Throws<CATSidlException>(() => new SidlInputStreamPacket(null).open());
    }
}
