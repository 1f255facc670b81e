/*
 * Reads a POST body in full, decodes it as UTF-8 and sends it as a viewer notification to the
 * hookup of the current session. The body's first line is the message identifier and the rest is
 * the payload; requests that are not POST, have no content or contain no newline send nothing.
 */
using System;
using java.io;
using com.quavanex.catjsystem;
using System.Text;

namespace com.quavanex.enovmultiviewerservices
{
    public class ENOVMultiViewerServlet : CATServlet
    {

        public override void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
        {
            Console.WriteLine("!!! ENOVMultiViewerServlet");
            if (iRequest.getMethod() == "POST")
            {
                if (iRequest.getContentLength() > 0)
                {
                    InputStream input = iRequest.getInput();
                    int length = iRequest.getContentLength();
                    sbyte[] chunk = new sbyte[Math.Min(4096, length)];
                    ByteArrayOutputStream received = new ByteArrayOutputStream();

                    // Reads no more than the declared length, in chunks of up to 4096 bytes; a
                    // negative read ends the loop, leaving the body short.
                    for (int read = 0, offset = 0; offset < length; offset += read)
                    {
                        read = Math.Min(chunk.Length, length - offset);
                        read = input.read(chunk, 0, read);
                        if (read < 0)
                            break;
                        received.write(chunk, 0, read);
                    }
                    sbyte[] _params = received.toByteArray();
                    String body = Encoding.UTF8.GetString((byte[])(Array)_params);

                    Console.WriteLine("ENOVMultiViewerServlet");
                    // For example, "id42\npayload" gives identifier "id42" and payload "payload".
                    int eol = body.IndexOf('\n');
                    if (eol != -1)
                    {
                        String szMessageIdentifier = body.Substring(0, eol);
                        var enViewerNotif = new catjdialog.CATViewerNotification(body.Substring(eol + 1), szMessageIdentifier);
                        catjdialog.CATHookup.getHookup(CATSession.getCurrentSession()).sendNotification(enViewerNotif);
                        Console.WriteLine("ENOVMultiViewerServlet - Notif envoyee");
                    }
                }
            }
        }
    }
}
