// sidl: a SIDL request served by SidlChunkedServlet, with the deployer's echo processor registered as "Echo".
using System;
using System.IO;
using com.quavanex.catjsystem;
using com.quavanex.catjsidlserver.catjsidlservlet;
using com.quavanex.catjsidlserver.catjsidlservlet.itf;

// the deployer's processor: answers the bytes it is sent
public class SidlEchoProcessor : CATISidlStreamProcessor
{
    public void execute(CATISidlInputStream iInput, CATISidlOutputStream iOutput)
    {
        sbyte[] b = new sbyte[1000];
        for (int n; (n = iInput.read(b)) > 0;) iOutput.write(b, 0, n);
    }
}

public static partial class Portal
{
    static partial void deploy()
    {
        SidlServlet._SidlProcessors.put("Echo", new SidlProcessorDefinition(typeof(SidlEchoProcessor).FullName));
    }

    // sidl URI BODYFILE: status and headers, then the answer as a SIDL client reads it (data through SidlChunkedInputStream, or the error frame's strings)
    static int sidl(string[] args)
    {
        if (args.Length < 2) return usage();
        CATHostServletRequest req = serve("SidlChunkedServlet", "POST", args[0], args[1]);
        sbyte[] body = req.getResponseBody();
        Console.WriteLine("answer: " + body.Length + " bytes");
        if (body.Length == 0) return 0;
        java.io.DataInputStream frame = new java.io.DataInputStream(new java.io.ByteArrayInputStream(body));
        frame.readInt(); frame.readInt(); frame.readInt();
        if (frame.readInt() == -1)
        {
            frame.readInt(); frame.readInt();
            sbyte[] err = new sbyte[frame.readInt()];
            frame.readFully(err);
            SidlInputStreamBytes e = new SidlInputStreamBytes(err);
            e.open();
            Console.WriteLine("error frame: " + e.readString() + " " + e.readString() + " " + e.readString());
            return 0;
        }
        SidlChunkedInputStream answer = new SidlChunkedInputStream(new java.io.ByteArrayInputStream(body));
        MemoryStream data = new MemoryStream();
        sbyte[] b = new sbyte[4096];
        for (int n; (n = answer.read(b)) > 0;) data.Write((byte[])(Array)b, 0, n);
        Console.WriteLine("decoded: " + data.Length + " bytes, maxPacketSize " + answer.getMaxPacketSize() + ", compressionTrigger " + answer.getCompressionTrigger());
        Console.WriteLine(System.Text.Encoding.UTF8.GetString(data.ToArray()));
        return 0;
    }
}
