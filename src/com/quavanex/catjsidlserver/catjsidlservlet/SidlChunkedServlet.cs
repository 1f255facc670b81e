/*
 * Handles a chunked SIDL request. doPost accepts only cmd "Sidl Request" and answers anything else
 * with 501. It reads the first chunk to learn the processor name and the client's packet size and
 * compression trigger, then replies through a SidlChunkedOutputStream with those same settings.
 * The processor comes from the definitions in SidlServlet._SidlProcessors and reads the rest of
 * the request from the same input stream. A failure during processing is sent back as an error
 * frame, and the remaining request body is drained before the result is traced.
 */
using System;
using com.quavanex.catjsidlserver.catjsidlservlet.itf;
using com.quavanex.catjsystem;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;

namespace com.quavanex.catjsidlserver.catjsidlservlet
{
    public class SidlChunkedServlet : SidlServlet
    {



        public SidlChunkedServlet()
        {
            toEmptyInput = new sbyte[4096];
        }



        /// <exception cref="java.io.IOException"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public override void doPost(System.String iPathInfo, CATSession session, CATServletRequest request)
        {
			String command = request.getParameter("cmd");
			long bt = java.lang.System.currentTimeMillis();
			_trace.traceText("SidlChunkedServlet.request command "+command);
			bool ret = false;
			java.io.InputStream input = request.getInput();
            if (StringImpl.equals("Sidl Request", command))
            {
                SidlChunkedInputStream sis = new SidlChunkedInputStream(input);
                // The first chunk is loaded before anything else because its header names the
                // processor; an IOException here leaves doPost before any response is set up.
                sis.getNextChunk();
                String processor = sis.getProcessor();
                CATISidlStreamProcessor sidlp = null;
                SidlProcessorDefinition spsd = (SidlProcessorDefinition) SidlServlet._SidlProcessors.get(processor);
                if (spsd != null)
                    sidlp = spsd.getInstance();
                request.setContentType("application/octet-stream");
                SidlChunkedOutputStream sos = new SidlChunkedOutputStream(request.getOutput(), sis.getMaxPacketSize(),
                                                                          sis.getCompressionTrigger());
                CATSidlException err = null;
                try
                {
                    if (sidlp == null)
                    {
						_trace.traceText("SidlChunkedServlet doPost: cannot instantiate sidl processor "+processor);
                        // An unknown processor name ends up here and is reported to the client
                        // through sendError below.
                        throw new CATSidlException(_msgCatalog, _msgId);
                    }
                    if (sidlp is CATISidlHttpProcessor)
						((CATISidlHttpProcessor) sidlp).setServletRequestAndSession(request, session);
					sidlp.execute(sis, sos);
					// close sends the final partial packet; without it the tail of the reply would
					// not be written.
					sos.close();
					ret = true;
				}
				catch (CATSidlException exc)
				{
                    _trace.traceException("SidlChunkedServlet request", exc);
                    err = exc;
                }
                
                catch (System.Exception exc)
                {
                    // Any other exception is wrapped into a CATSidlException with a generic
                    // message id, so the client still receives an error frame.
                    Throwable x = ThrowableWrapper.wrapThrowable(exc);
                    _trace.traceException("SidlChunkedServlet request", x);
                    err = new CATSidlException(x, _msgCatalog, "CATComSidl_155003");
                }
				if (err != null)
				{
					if (sos != null)
						sos.sendError(err);
					else
						request.sendError(500);
				}
				// Reads and discards whatever the processor left unread in the body.
				while (input.read(toEmptyInput) != - 1)
					;
                // If neither data nor an error frame was written, the response gets an explicit
                // zero content length.
                if (!sos.isOutputWritten())
                {
                    request.setContentLength(0);
                }
            }
            else
			{
				request.sendError(501);
			}
			long et = java.lang.System.currentTimeMillis();
			_trace.traceText("SidlChunkedServlet.request result : "+(!ret?"KO":"OK")+" time "+(et-bt));
        }
        /// <summary>
        /// Scratch buffer for draining the request body; its contents are never used.
        /// </summary>
        private sbyte[] toEmptyInput;
        private const long serialVersionUID = 7623806715317590775L;
        private const System.String _msgCatalog = "CATComSidlError";
        private const System.String _msgId = "CATComSidl_151006";
    }
}
