using VJ = com.ms.vjsharp.lang.ViewClassHelper;
using System.Security;
using System.Security.Permissions;
using com.ms.vjsharp.cor;
namespace com.quavanex.enovcollaborativeworkspace.enovcwsutils
{
    public partial class ENOVBLOBUtil
    {
        private static com.quavanex.catjsystem.CATTrace _trace;
        private static bool debug;
        public ENOVBLOBUtil(bool b) => debug = b;
        public virtual java.io.ByteArrayInputStream Decode_in_FileInputStream(string StringBLOB)
        {
            sbyte[] b1 = com.quavanex.catjsystem.catjsysso.CATBase64Utils.decode(StringBLOB);
            string _StringBLOB = com.ms.vjsharp.lang.StringImpl.createString(b1);
            sbyte[] b2 = com.quavanex.catjsystem.catjsysso.CATBase64Utils.decode(_StringBLOB);
            return unzipIt(b2);
        }
        public virtual java.io.ByteArrayInputStream Decode_in_FileInputStream1Time(string StringBLOB)
        {
            sbyte[] b1 = com.quavanex.catjsystem.catjsysso.CATBase64Utils.decode(StringBLOB);
            return unzipIt(b1);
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
