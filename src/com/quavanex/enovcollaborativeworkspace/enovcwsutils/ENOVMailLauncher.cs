/*
 * Sends a plain-text mail over a raw SMTP conversation. The session constructor reads the server
 * and port from settings (defaulting to localhost and 25) and fixes the Date header. The
 * four-argument constructor adds recipients, body lines and subject. sendMail then opens the
 * socket and sends, in order, the greeting check, HELO, MAIL FROM, one RCPT TO per recipient,
 * DATA, the message and QUIT. Each step goes through write, which sends a command and classifies
 * the server's reply via getReplyCode and isReplyOk. The socket and both streams are fields set
 * anew on every send.
 */
using System;
using System.Security;
using System.Security.Permissions;
using com.ms.vjsharp.cor;
namespace com.quavanex.enovcollaborativeworkspace.enovcwsutils
{
    public partial class ENOVMailLauncher
    {
        private static com.quavanex.catjsystem.CATTrace _trace;
        private bool debug;
        private string Subject;
        private string expediteur;
        /// <summary>
        /// Output side of the current connection; only valid during sendMail.
        /// </summary>
        private java.io.DataOutputStream sortie;
        /// <summary>
        /// Captured at construction, so the Date header shows when the object was built, not when
        /// the mail is sent.
        /// </summary>
        private string dateMail;
        private string server;
        /// <summary>
        /// Text form of port, used only in the trace line.
        /// </summary>
        private string ServerPort;
        private int port;
        private java.io.BufferedReader input;
        private java.net.Socket socket;
        [JavaFlags(0)]
        public java.util.Vector mailusers = null;
        [JavaFlags(0)]
        public java.util.Vector msg = null;
        [JavaThrownExceptions("1;java/io/IOException;")]
        public ENOVMailLauncher(java.util.Vector mailusers, java.util.Vector msg, string Subject, com.quavanex.catjsystem.CATSession iSession)
            : this(iSession)
        {
            this.mailusers = mailusers;
            this.msg = msg;
            this.Subject = Subject;
            expediteur = "FAVORITES_INFO";
            _trace.println(new java.lang.StringBuffer().append("msg ds maillauncher=").append(msg).ToString());
        }
        static ENOVMailLauncher() { _trace = new com.quavanex.catjsystem.CATTrace("ENOVMailLauncher"); }
        // the SMTP server: settings ENOVCollaborativeWorkspace/SMTPServer and SMTPPort
        public const string MAIL_REPOSITORY = "ENOVCollaborativeWorkspace";
        public ENOVMailLauncher(com.quavanex.catjsystem.CATSession iSession)
        {
            com.quavanex.catjsystem.CATSetting settings = new com.quavanex.catjsystem.CATSetting(iSession.getEnv(), true);
            debug = _trace.isActivated();
            server = settings.getString(MAIL_REPOSITORY, "SMTPServer", "localhost");
            port = settings.getInt(MAIL_REPOSITORY, "SMTPPort", 25);
            ServerPort = java.lang.Integer.toString(port);
            // getCurrentDate runs here once; see dateMail.
            dateMail = getCurrentDate();
        }
        // sends the message to each user; false when the server refuses a step
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual bool sendMail()
        {
            java.lang.StringBuffer reply = new java.lang.StringBuffer();
            if (debug)
                _trace.println(new java.lang.StringBuffer().append("mail to ").append(mailusers).append(" via ").append(server).append(":").append(ServerPort).ToString());
            // Created outside the try, so a connection failure reaches the caller as an exception
            // rather than a false result.
            socket = new java.net.Socket(server, port);
            try
            {
                input = new java.io.BufferedReader(new java.io.InputStreamReader(socket.getInputStream()));
                sortie = new java.io.DataOutputStream(socket.getOutputStream());
                // Short-circuit chain: the server greeting must be OK before HELO is sent, and
                // HELO must be OK before MAIL FROM. The first refusal skips every later step.
                bool ok = isReplyOk(getReplyCode(input, reply))
                    && write(input, sortie, new java.lang.StringBuffer().append("HELO ").append(java.net.InetAddress.getLocalHost().getHostName()).append("\r\n").ToString(), reply)
                    && write(input, sortie, new java.lang.StringBuffer().append("MAIL FROM:<").append(expediteur).append(">\r\n").ToString(), reply);
                // The header block is built alongside the recipient loop. For users a and b the
                // header becomes "To: a, b".
                java.lang.StringBuffer data = new java.lang.StringBuffer().append("Date: ").append(dateMail).append("\r\nFrom: ").append(expediteur).append("\r\nTo: ");
                // Stops at the first refused recipient, and ok then stays false, so DATA is never
                // sent.
                for (int i = 0; ok && i < mailusers.size(); i++)
                {
                    ok = write(input, sortie, new java.lang.StringBuffer().append("RCPT TO:<").append(mailusers.elementAt(i)).append(">\r\n").ToString(), reply);
                    data.append(i == 0 ? "" : ", ").append(mailusers.elementAt(i));
                }
                data.append("\r\nSubject: ").append(Subject).append("\r\n\r\n");
                for (int i = 0; msg != null && i < msg.size(); i++)
                {
                    string line = msg.elementAt(i).ToString();
                    // A line starting with "." gets one more leading dot, so a body line of "."
                    // goes out as ".." and is not read as the end of the message.
                    data.append(line.StartsWith(".", StringComparison.Ordinal) ? "." : "").append(line).append("\r\n");
                }
                // The 354 reply to DATA counts as OK because isReplyOk accepts 100–399. The whole
                // message plus the closing "." line then goes out in one write and is judged by
                // the final reply.
                ok = ok && write(input, sortie, "DATA\r\n", reply) && write(input, sortie, data.append(".\r\n").ToString(), reply);
                if (!ok)
                    _trace.println(new java.lang.StringBuffer().append("mail refused: ").append(reply).ToString());
                // QUIT is sent whatever the outcome, and its reply does not affect the result.
                write(input, sortie, "QUIT\r\n", reply);
                return ok;
            }
            finally
            {
                // Closes the connection on both normal return and exception.
                socket.close();
            }
        }
        // the code of the server's reply (its last line when it has several), -1 when there is none
        [JavaThrownExceptions("1;java/io/IOException;")]
        private static int getReplyCode(java.io.BufferedReader reader, java.lang.StringBuffer replyAnswer)
        {
            // Cleared so the buffer holds only this reply.
            replyAnswer.setLength(0);
            string line = reader.readLine();
            while (line != null && line.Length > 3 && line[3] == '-')
            {
                replyAnswer.append(line).append('\n');
                line = reader.readLine();
            }
            if (line == null || line.Length < 3)
                return -1;
            replyAnswer.append(line);
            try
            {
                return java.lang.Integer.parseInt(line.Substring(0, 3));
            }
            catch (java.lang.NumberFormatException)
            {
                return -1;
            }
        }
        public static string getCurrentDate() => getStringDate(new java.util.Date(java.lang.System.currentTimeMillis()));
        /// <summary>
        /// Reorders the tokens of Java's Date.toString (weekday, month, day, time, zone, year) into
        /// "weekday, day month year time". The zone is dropped. If there are too few tokens, the
        /// raw toString text is returned instead.
        /// </summary>
        public static string getStringDate(java.util.Date date)
        {
            try
            {
                java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(date.ToString(), " ", false);
                string dayOfWeek = tokenizer.nextToken();
                string month = tokenizer.nextToken();
                string day = tokenizer.nextToken();
                string time = tokenizer.nextToken();
                // Skips the time-zone token.
                tokenizer.nextToken();
                string year = tokenizer.nextToken();
                return new java.lang.StringBuffer().append(dayOfWeek).append(", ").append(day).append(" ").append(month).append(" ").append(year).append(" ").append(time).ToString();
            }
            catch (System.Exception)
            {
                return new java.lang.StringBuffer().append("").append(date.ToString()).ToString();
            }
        }
        [JavaThrownExceptions("1;java/io/IOException;")]
        private static bool write(java.io.BufferedReader reader, java.io.OutputStream writer, string cmd, java.lang.StringBuffer replyAnswer)
        {
            writer.write(com.ms.vjsharp.lang.StringImpl.getBytes(cmd));
            return isReplyOk(getReplyCode(reader, replyAnswer));
        }
        /// <summary>
        /// Positive-completion, intermediate and preliminary codes pass. For example, 250 and 354
        /// pass, while 450, 550 and -1 fail.
        /// </summary>
        public static bool isReplyOk(int replyCode)
        {
            return replyCode >= 100 && replyCode < 400;
        }
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
