/*
 * Abstract base for SIDL output streams: a subclass supplies open, close and the ranged write, and
 * every other write here is built on that one method, so all encoded bytes reach the subclass
 * through it. Ints go out as four bytes, high byte first, and strings go out as a length int
 * followed by their UTF-8 bytes, with -1 as the length for null.
 */
using System;
using com.quavanex.catjsidlserver.catjsidlservlet.itf;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjsidlserver.catjsidlservlet
{
    [JavaInterfaces("1;com/quavanex/catjsidlserver/catjsidlservlet/itf/CATISidlOutputStream;")]
    public abstract class SidlOutputStream : CATISidlOutputStream
    {
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void open();

        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void close();

        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void write(sbyte[] b, int offset, int length);

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void write(sbyte[] b)
        {
            // Writes the whole array through the abstract ranged write.
            write(b, 0, b.Length);
        }

        ///Writes an int, high byte first.
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void writeInt(int iValue)
        {
            sbyte[] b = new sbyte[4];
            // Encoded in a fresh four-byte buffer, then written as a single block.
            intToBytes(iValue, b);
            write(b, 0, 4);
        }

        ///Writes -1 for a null string, 0 for an empty one, the length of its UTF-8 bytes and the bytes otherwise.
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void writeString(String iStr)
        {
            if (iStr == null)
                writeInt(- 1);
            else
            {
                // The length written is the UTF-8 byte count, not the char count: "é" gives 2.
                sbyte[] b = StringImpl.getBytes(iStr, "UTF8");
                writeInt(b.Length);
                write(b);
            }
        }

        [JavaFlags(8)]
        internal static void intToBytes(int iValue, sbyte[] oBuff)
        {
            // Big-endian, the same order java.io.DataInputStream.readInt reads. Each cast keeps
            // the low 8 bits: 0x01020304 gives 1, 2, 3, 4, and -1 gives -1, -1, -1, -1.
            oBuff[0] = (sbyte) (iValue >> 24);
            oBuff[1] = (sbyte) (iValue >> 16);
            oBuff[2] = (sbyte) (iValue >> 8);
            oBuff[3] = (sbyte) iValue;
        }
    }
}
