// Stand-in for J# java.security.MessageDigest: MD5/SHA digests over System.Security.Cryptography.
using System;
using System.IO;
using System.Security.Cryptography;

namespace java.security
{
    public class GeneralSecurityException : java.lang.Exception { public GeneralSecurityException(string m) : base(m) { } }
    public class NoSuchAlgorithmException : GeneralSecurityException { public NoSuchAlgorithmException(string m) : base(m) { } }

    public class MessageDigest
    {
        private readonly string algorithm; private readonly MemoryStream data = new MemoryStream();
        protected MessageDigest(string algorithm) { this.algorithm = algorithm; }
        private static string canon(string a)
        {
            switch ((a ?? "").ToUpperInvariant().Replace("-", ""))
            {
                case "MD5": return "MD5";
                case "SHA": case "SHA1": return "SHA1";
                case "SHA256": return "SHA256";
                case "SHA384": return "SHA384";
                case "SHA512": return "SHA512";
            }
            // Names that Java's default provider also offers, such as MD2 or SHA-224, come out as
            // null here, so getInstance throws NoSuchAlgorithmException for them.
            return null;
        }
        public static MessageDigest getInstance(string algorithm)
        {
            if (canon(algorithm) == null) throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available");
            return new MessageDigest(algorithm);
        }
        public void update(sbyte[] input) { update(input, 0, input.Length); }
        public void update(sbyte[] input, int offset, int len) { data.Write((byte[])(object)input, offset, len); }
        public sbyte[] digest()
        {
            HashAlgorithm h;
            switch (canon(algorithm))
            {
                case "MD5": h = MD5.Create(); break;
                case "SHA1": h = SHA1.Create(); break;
                case "SHA256": h = SHA256.Create(); break;
                case "SHA384": h = SHA384.Create(); break;
                default: h = SHA512.Create(); break;
            }
            using (h)
            {
                byte[] r = h.ComputeHash(data.GetBuffer(), 0, (int)data.Length);
                reset();
                return com.ms.vjsharp.lang.StringImpl.toSbytes(r);
            }
        }
        public void reset() { data.SetLength(0); }
        public override string ToString() { return algorithm + " Message Digest from J#, <initialized>"; }
    }
}
