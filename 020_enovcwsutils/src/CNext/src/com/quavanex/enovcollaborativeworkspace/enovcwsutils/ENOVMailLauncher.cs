using System;
using VJ = com.ms.vjsharp.lang.ViewClassHelper;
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
        private java.io.DataOutputStream sortie;
        private string dateMail;
        private string server;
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
        public static string getCurrentDate() => getStringDate(new java.util.Date(java.lang.System.currentTimeMillis()));
        public static string getStringDate(java.util.Date date)
        {
            try
            {
                java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(date.ToString(), " ", false);
                string dayOfWeek = tokenizer.nextToken();
                string month = tokenizer.nextToken();
                string day = tokenizer.nextToken();
                string time = tokenizer.nextToken();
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
