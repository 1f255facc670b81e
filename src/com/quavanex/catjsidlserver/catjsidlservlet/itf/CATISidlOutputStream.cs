/*
 * Handed to a processor's execute as its output, beside the CATISidlInputStream it reads; every
 * method declares java.io.IOException, so a failed write reaches the processor as that checked
 * exception.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsidlserver.catjsidlservlet.itf
{
    ///SIDL Output stream: ints, strings and bytes in the order the receiver reads them.
    public interface CATISidlOutputStream
    {
        [JavaThrownExceptions("1;java/io/IOException;")]
        void open();

        [JavaThrownExceptions("1;java/io/IOException;")]
        void close();

        [JavaThrownExceptions("1;java/io/IOException;")]
        void writeInt(int iValue);

        [JavaThrownExceptions("1;java/io/IOException;")]
        void writeString(String iStr);

        [JavaThrownExceptions("1;java/io/IOException;")]
        void write(sbyte[] b);

        [JavaThrownExceptions("1;java/io/IOException;")]
        void write(sbyte[] b, int offset, int length);
    }
}
