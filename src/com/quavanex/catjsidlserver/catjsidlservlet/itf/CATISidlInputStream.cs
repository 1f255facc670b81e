/*
 * Handed to a processor's execute as its input, beside a CATISidlOutputStream for the answer.
 * Every method declares java.io.IOException, so a failed read reaches the caller as that checked
 * exception.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsidlserver.catjsidlservlet.itf
{
    ///SIDL Input stream: ints, strings and bytes read in the order the sender wrote them.
    public interface CATISidlInputStream
    {
        [JavaThrownExceptions("1;java/io/IOException;")]
        void open();

        [JavaThrownExceptions("1;java/io/IOException;")]
        void close();

        [JavaThrownExceptions("1;java/io/IOException;")]
        int available();

        [JavaThrownExceptions("1;java/io/IOException;")]
        int readInt();

        [JavaThrownExceptions("1;java/io/IOException;")]
        String readString();

        [JavaThrownExceptions("1;java/io/IOException;")]
        int read(sbyte[] b);

        [JavaThrownExceptions("1;java/io/IOException;")]
        int read(sbyte[] b, int offset, int length);

        [JavaThrownExceptions("1;java/io/IOException;")]
        void readFully(sbyte[] b);

        [JavaThrownExceptions("1;java/io/IOException;")]
        void readFully(sbyte[] b, int offset, int length);
    }
}
