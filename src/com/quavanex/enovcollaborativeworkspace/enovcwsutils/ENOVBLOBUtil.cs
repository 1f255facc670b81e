/*
 * Unpacks a document stored as a Base64 text BLOB whose decoded bytes are a zip archive. The two
 * public decoders differ only in how many Base64 layers they strip before handing the bytes to
 * unzipIt. unzipIt copies the first zip entry into memory and returns it as a stream, or null when
 * there is no entry or reading fails. The debug flag is static, so each constructor call sets it
 * for every instance at once.
 */
using System.Security;
using System.Security.Permissions;
using com.ms.vjsharp.cor;
namespace com.quavanex.enovcollaborativeworkspace.enovcwsutils
{
    public partial class ENOVBLOBUtil
    {
        private static com.quavanex.catjsystem.CATTrace _trace;
        /// <summary>
        /// Shared by all instances; the most recent constructor call decides whether entry names
        /// are traced.
        /// </summary>
        private static bool debug;
        public ENOVBLOBUtil(bool iDebug) => debug = iDebug;
        /// <summary>
        /// Strips two Base64 layers: the first decode yields bytes whose text is itself Base64, and
        /// the second decode yields the zip bytes.
        /// </summary>
        public virtual java.io.ByteArrayInputStream Decode_in_FileInputStream(string StringBLOB)
        {
            sbyte[] b1 = com.quavanex.catjsystem.catjsysso.CATBase64Utils.decode(StringBLOB);
            // Turns the first layer's bytes back into a string so the second decode can read them.
            string _StringBLOB = com.ms.vjsharp.lang.StringImpl.createString(b1);
            sbyte[] b2 = com.quavanex.catjsystem.catjsysso.CATBase64Utils.decode(_StringBLOB);
            return unzipIt(b2);
        }
        /// <summary>
        /// Single-layer variant for BLOBs whose first Base64 decode already gives the zip bytes.
        /// </summary>
        public virtual java.io.ByteArrayInputStream Decode_in_FileInputStream1Time(string StringBLOB)
        {
            sbyte[] b1 = com.quavanex.catjsystem.catjsysso.CATBase64Utils.decode(StringBLOB);
            return unzipIt(b1);
        }
        static ENOVBLOBUtil() { _trace = new com.quavanex.catjsystem.CATTrace("ENOVBLOBUtil"); }
        // the BLOB is a zip archive: its first entry is the document
        private java.io.ByteArrayInputStream unzipIt(sbyte[] zipped)
        {
            try
            {
                java.util.zip.ZipInputStream zin = new java.util.zip.ZipInputStream(new java.io.ByteArrayInputStream(zipped));
                // Only this first entry is read; any later entries in the archive are ignored.
                java.util.zip.ZipEntry entry = zin.getNextEntry();
                if (entry == null)
                    return null;
                if (debug)
                    _trace.println(new java.lang.StringBuffer().append("unzip ").append(entry.getName()).ToString());
                java.io.ByteArrayOutputStream bout = new java.io.ByteArrayOutputStream();
                sbyte[] buffer = new sbyte[4096];
                int len;
                // Copies in 4096-byte chunks until read reports no more data (-1 at end of entry),
                // so the whole entry ends up in memory.
                while ((len = zin.read(buffer, 0, buffer.Length)) > 0)
                    bout.write(buffer, 0, len);
                zin.close();
                return new java.io.ByteArrayInputStream(bout.toByteArray());
            }
            catch (java.io.IOException e)
            {
                // The error is only traced. Callers get null both here and for an empty archive,
                // and cannot tell the two cases apart.
                _trace.printStackTrace(e);
                return null;
            }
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
