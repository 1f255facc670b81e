/*
 * Joins a vector's elements into one '&'-separated string and splits such a string back into a
 * vector.
 */
using System.Security;
using System.Security.Permissions;
using com.ms.vjsharp.cor;
namespace com.quavanex.enovcollaborativeworkspace.enovcwsutils
{
    public class ENOVParamManager
    {
        private static com.quavanex.catjsystem.CATTrace _trace = null;
        /// <summary>
        /// Empty vector gives an empty string. Elements "a" and "b" give "a&amp;b". Elements are
        /// joined by their toString text.
        /// </summary>
        public static string makeString(java.util.Vector args)
        {
            string str = com.ms.vjsharp.lang.StringImpl.createString(new sbyte[0]);
            for (int i = 0; i < args.size(); i++)
                if (i == 0)
                    str = args.elementAt(0).ToString();
                else
                    str = new java.lang.StringBuffer().append(str).append('&').append(args.elementAt(i)).ToString();
            return str;
        }
        /// <summary>
        /// StringTokenizer skips empty tokens, so "a&amp;&amp;b" yields [a, b]. A round trip
        /// therefore drops empty elements and splits any element that contained '&amp;'.
        /// </summary>
        public static java.util.Vector makeVector(string args)
        {
            java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(args, "&");
            java.util.Vector res = new java.util.Vector();
            while (tokenizer.hasMoreTokens())
                res.addElement(tokenizer.nextElement());
            return res;
        }
        public ENOVParamManager()
        {
        }
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
