/*
 * Builds a 32-character lowercase hex string from an MD5 digest of the local host text, the
 * current time in milliseconds, a random long and the Random object's toString. It returns null if
 * MD5 is unavailable or the local host cannot be resolved.
 */
using System;
using System.Security;
using System.Security.Permissions;
using com.ms.vjsharp.cor;
namespace com.quavanex.enovcollaborativeworkspace.enovcwsutils
{
    public class GUIDGenerator
    {
        private static com.quavanex.catjsystem.CATTrace _trace = new com.quavanex.catjsystem.CATTrace("GUIDGenerator");
        public static string generate()
        {
            java.security.MessageDigest md;
            java.util.Random randomNumber;
            string res;
            sbyte[] sbytes;
            java.lang.StringBuffer sb;
            int index;
            int current;
            try
            {
                md = java.security.MessageDigest.getInstance("MD5");
                randomNumber = new java.util.Random();
                // Concatenates all four sources into one string before hashing, so any change in
                // any of them changes the digest.
                res = new java.lang.StringBuffer().append(java.net.InetAddress.getLocalHost().ToString()).append(java.lang.System.currentTimeMillis()).append(java.lang.Long.toString(randomNumber.nextLong())).append(randomNumber.ToString()).ToString();
                md.update(com.ms.vjsharp.lang.StringImpl.getBytes(res));
                sbytes = md.digest();
                sb = new java.lang.StringBuffer();
                for (index = 0; index < sbytes.Length; index++)
                {
                    // Masking turns the signed byte into 0..255. For example, -1 becomes 255,
                    // which prints as "ff".
                    current = sbytes[index] & 0xff;
                    // Pads single-digit values, so 10 prints as "0a". Every byte gives two
                    // characters, and the 16 digest bytes give 32.
                    if (current < 16)
                        sb.append('0');
                    sb.append(java.lang.Integer.toHexString(current));
                }
                return sb.ToString();
            }
            catch (java.security.NoSuchAlgorithmException e)
            {
                // Both failures are only traced, and the method falls through to return null.
                _trace.printStackTrace(e);
            }
            catch (java.net.UnknownHostException e)
            {
                _trace.printStackTrace(e);
            }
            return null;
        }
        public GUIDGenerator()
        {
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
