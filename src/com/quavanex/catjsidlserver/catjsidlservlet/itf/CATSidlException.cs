using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;

namespace com.quavanex.catjsidlserver.catjsidlservlet.itf
{
    ///SIDL error: a message of a catalog, with the error that caused it.
    public class CATSidlException : IOException
    {
        private String _catalog;

        private String _msgId;

        private Throwable _father;

        /// <summary>
        /// The message is the catalog, a dot and the id, e.g. "CATComSidlError.CATComSidl_151006".
        /// </summary>
        public CATSidlException(String iCatalog, String iMsgId) : base(iCatalog + "." + iMsgId)
        {
            _catalog = iCatalog;
            _msgId = iMsgId;
        }

        /// <summary>
        /// iFather must not be null; its toString goes into the message.
        /// </summary>
        public CATSidlException(Throwable iFather, String iCatalog, String iMsgId) : base(iCatalog + "." + iMsgId + " (" + iFather.toString() + ")", iFather)
        {
            _catalog = iCatalog;
            _msgId = iMsgId;
            _father = iFather;
        }

        ///The error as the client reads it: the SIDL strings catalog, message id and father error (null when none).
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual sbyte[] stream()
        {
            ByteArrayOutputStream bytes = new ByteArrayOutputStream();
            DataOutputStream dos = new DataOutputStream(bytes);
            // Three strings in this order, each in the writeString layout.
            // DataOutputStream.writeInt is big-endian, so readString can read each one back.
            String[] values = new String[] { _catalog, _msgId, _father == null ? null : _father.toString() };
            for (int i = 0; i < values.Length; i++)
            {
                sbyte[] b = values[i] == null ? null : StringImpl.getBytes(values[i], "UTF8");
                dos.writeInt(b == null ? - 1 : b.Length);
                if (b != null)
                    dos.write(b, 0, b.Length);
            }
            return bytes.toByteArray();
        }
    }
}
