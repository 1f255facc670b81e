using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsidlserver.catjsidlservlet.itf
{
    ///A SIDL processor: reads its request from the input stream and writes its answer onto the output stream.
    public interface CATISidlStreamProcessor
    {
        /// <summary>
        /// SidlChunkedServlet closes the output after this returns and turns any exception into an
        /// error answer.
        /// </summary>
        [JavaThrownExceptions("1;java/io/IOException;")]
        void execute(CATISidlInputStream iInput, CATISidlOutputStream iOutput);
    }
}
