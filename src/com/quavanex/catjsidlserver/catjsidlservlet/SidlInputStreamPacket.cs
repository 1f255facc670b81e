/*
 * Reads SIDL input from a SidlTabPacket, guarded by two flags. _open is set by open and cleared by
 * close; _invalidated, once set, makes open, close, read and readFully fail from then on. Every
 * failed check writes a trace line and throws the same CATSidlException. The count of remaining
 * bytes is the packet's length minus its position, and both read methods size their requests from
 * available().
 */
using System;
using com.quavanex.catjsidlserver.catjsidlservlet.itf;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;

namespace com.quavanex.catjsidlserver.catjsidlservlet
{
    public partial class SidlInputStreamPacket : SidlInputStream
    {

		[JavaFlags(4)]
		public SidlTrace _trace = SidlTrace.getInstance();

		private const System.String _msgCatalog = "CATComSidlError";
        private const System.String _msgId = "CATComSidl_151006";

        public SidlInputStreamPacket(SidlTabPacket input)
		{
			this._tabPacket = input;
		}
		
        private SidlTabPacket _tabPacket;

        /// <summary>
        /// Set when the packet is found to be null; nothing clears it.
        /// </summary>
        private bool _invalidated;

        private bool _open;


        /// <exception cref="java.io.IOException"></exception>
		///Opens this SIDL Input stream. 
		
        [JavaThrownExceptions("1;java/io/IOException;")]
        public override void open()
        {
			if (_invalidated)
			{
				_trace.traceText("CATComSidlInputStreamPacket BeginStream: Invalidated stream");
				throw new CATSidlException(_msgCatalog, _msgId);
			}
			// A null packet invalidates the stream, so a second open fails with the invalidated
			// message instead.
			if (_tabPacket == null)
			{
				_invalidated = true;
				_trace.traceText("CATComSidlInputStreamPacket BeginStream: input CATComSidlTabPacket null");
				throw new CATSidlException(_msgCatalog, _msgId);
			}
			if (_open)
			{
				_trace.traceText("CATComSidlInputStreamPacket BeginStream: stream already opened");
				throw new CATSidlException(_msgCatalog, _msgId);
			}
			_open = true;
		}




        /// <exception cref="java.io.IOException"></exception>
		///Closes this SIDL Input stream.
		
        [JavaThrownExceptions("1;java/io/IOException;")]
        public override void close()
        {
			if (_invalidated)
			{
				_trace.traceText("CATComSidlInputStreamPacket EndStream: Invalidated stream");
				throw new CATSidlException(_msgCatalog, _msgId);
			}
			if (!_open)
			{
				_trace.traceText("CATComSidlInputStreamPacket EndStream: stream not opened");
				throw new CATSidlException(_msgCatalog, _msgId);
			}
			_open = false;
		}




        /// <exception cref="java.io.IOException"></exception>
		///Data available present in this SIDL Input stream.
		
        [JavaThrownExceptions("1;java/io/IOException;")]
        public override int available()
        {
			// Returns 0 rather than throwing when the stream is closed or invalidated; only a null
			// packet throws here.
			if (!_open)
				return 0;
			if (_invalidated)
				return 0;
			if (_tabPacket == null)
			{
				_invalidated = true;
				_trace.traceText("CATComSidlInputStreamPacket GetAvailableBytes: input CATComSidlTabPacket null");
				throw new CATSidlException(_msgCatalog, _msgId);
			}
			return _tabPacket.GetLength() - _tabPacket.GetPos();
		}




        /// <exception cref="java.io.IOException"></exception>
		///<summary>
		///Reads bytes from this SIDL Input stream.
		/// </summary>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public override void readFully(sbyte[] b, int offset, int length)
        {
			if (_invalidated)
			{
				_trace.traceText("CATComSidlInputStreamPacket ReadBinary: Invalidated stream");
				throw new CATSidlException(_msgCatalog, _msgId);
			}
			if (!_open)
			{
				_trace.traceText("CATComSidlInputStreamPacket ReadBinary: stream not opened");
				throw new CATSidlException(_msgCatalog, _msgId);
			}
			if (b == null)
			{
				_trace.traceText("CATComSidlInputStreamPacket ReadBinary: null buffer");
				throw new CATSidlException(_msgCatalog, _msgId);
			}
			// All-or-nothing: a request larger than available() throws before any bytes are taken.
			if (length > available())
			{
				_trace.traceText("CATComSidlInputStreamPacket ReadBinary: buffer too large");
				throw new CATSidlException(_msgCatalog, _msgId);
			}
			if (_tabPacket == null)
			{
				_invalidated = true;
				_trace.traceText("CATComSidlInputStreamPacket ReadBinary: input CATComSidlTabPacket null");
				throw new CATSidlException(_msgCatalog, _msgId);
			}
			_tabPacket.GetBytes(b, offset, length);
			return ;
		}




        /// <exception cref="java.io.IOException"></exception>
		///Reads bytes from this SIDL Input stream.
		
        [JavaThrownExceptions("1;java/io/IOException;")]
        public override int read(sbyte[] b, int offset, int length)
        {
			if (_invalidated)
			{
				_trace.traceText("CATComSidlInputStreamPacket ReadBinary: Invalidated stream");
				throw new CATSidlException(_msgCatalog, _msgId);
			}
			if (!_open)
			{
				_trace.traceText("CATComSidlInputStreamPacket ReadBinary: stream not opened");
				throw new CATSidlException(_msgCatalog, _msgId);
			}
			if (b == null)
			{
				_trace.traceText("CATComSidlInputStreamPacket ReadBinary: null buffer");
				throw new CATSidlException(_msgCatalog, _msgId);
			}
			// Clamps to available(); returns -1 when nothing is left, and also for a request of
			// length 0.
			int rbyte = length;
			if (rbyte > available())
				rbyte = available();
			if (rbyte <= 0)
				return - 1;
			if (_tabPacket == null)
			{
				_invalidated = true;
				_trace.traceText("CATComSidlInputStreamPacket ReadBinary: input CATComSidlTabPacket null");
				throw new CATSidlException(_msgCatalog, _msgId);
			}
			_tabPacket.GetBytes(b, offset, rbyte);
			return rbyte;
		}
	}
}
