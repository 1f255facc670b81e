/*
 * Splits outgoing SIDL data into framed packets of at most _maxPacketSize bytes, in the layout
 * SidlChunkedInputStream.getNextChunk decodes. write collects small writes in _buffer and sends
 * whole-packet slices of large writes straight from the caller's array. Each packet goes through
 * compressDataAndSend, which deflates it when it exceeds the compression trigger and builds its
 * header in _headerCtrlOutputStream through the nested HeaderStream. It then writes header size,
 * payload size, header and payload to the response and flushes. close must be called to send the
 * last partial packet, and sendError writes a header-only frame carrying a serialized error
 * instead.
 */
using System;
using com.quavanex.catjsidlserver.catjsidlservlet.itf;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;
using java.util;
using java.util.zip;

namespace com.quavanex.catjsidlserver.catjsidlservlet
{
    [JavaInterfaces("1;com/quavanex/catjsidlserver/catjsidlservlet/itf/CATISidlOutputStream;")]
    public partial class SidlChunkedOutputStream : CATISidlOutputStream
    {

        [JavaFlags(4)]
        public SidlTrace _trace = SidlTrace.getInstance();

        /// <summary>
        /// The packet buffer starts at 4096 bytes and grows on demand, capped at maxPacketSize
        /// unless one write needs more; SidlChunkedServlet passes the sizes read from the client's
        /// first chunk.
        /// </summary>
        public SidlChunkedOutputStream(OutputStream httpOutput, int maxPacketSize, int compressionTrigger)
		{
			this.tempIntBuff = new sbyte[4];
			this._httpOutput = httpOutput;
			this._maxPacketSize = maxPacketSize;
			this._compressionTrigger = compressionTrigger;
			this._buffer = new sbyte[4096];
			this._headerCtrlOutputStream = new ByteArrayOutputStream();
			this._headerStream = new SidlChunkedOutputStream.HeaderStream(_headerCtrlOutputStream);
			// Writes the two frame-size ints straight to the response ahead of each header.
			this._dataOutputStream = new DataOutputStream(_httpOutput);
		}
		
        private OutputStream _httpOutput;

		private int _maxPacketSize;

		private int _compressionTrigger;

		/// <summary>
		/// Incremented for each data packet and written into its header; sendError neither uses nor
		/// advances it.
		/// </summary>
		private int _packetNumber;

        /// <summary>
        /// Packet under construction; bytes 0 to _pos-1 are pending and not yet sent.
        /// </summary>
        private sbyte[] _buffer;

		private int _pos;

        private Deflater _deflater;

        /// <summary>
        /// Deflate output, created together with the deflater for the first compressed packet and
        /// doubled whenever one packet's compressed form fills it.
        /// </summary>
        sbyte[] _zipBuffer;

        private DataOutputStream _dataOutputStream;

        /// <summary>
        /// Holds one serialized header at a time; it is reset before each frame so its size() is
        /// that header's length.
        /// </summary>
        ByteArrayOutputStream _headerCtrlOutputStream;

        /// <summary>
        /// Set once any frame has reached the response; together with _pos it drives
        /// isOutputWritten.
        /// </summary>
        bool _outputWritten = false;

		HeaderStream _headerStream;

        /// <summary>
        /// Scratch array reused by every writeInt call.
        /// </summary>
        private sbyte[] tempIntBuff;
		
        /// <summary>
        /// Writes SidlOutputStream-encoded ints and strings into the header byte buffer; open and
        /// close do nothing, so one instance serves every frame.
        /// </summary>
        [JavaFlags(42)]
        private class HeaderStream : SidlOutputStream
        {
            public HeaderStream(OutputStream byteStream)
            {
                _out = byteStream;
            }
            private OutputStream _out;
            
			[JavaThrownExceptions("1;java/io/IOException;")]
            public override void open()
            {
            }

			[JavaThrownExceptions("1;java/io/IOException;")]
            public override void close()
            {
            }

			[JavaThrownExceptions("1;java/io/IOException;")]
            public override void write(sbyte[] iBin)
            {
                write(iBin, 0, iBin.Length);
            }

			[JavaThrownExceptions("1;java/io/IOException;")]
            public override void write(sbyte[] iBin, int iStart, int iLen)
            {
                _out.write(iBin, iStart, iLen);
            }
        }

        /// <exception cref="java.io.IOException"></exception>
		///Opens this SIDL Output stream.
		
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void open()
		{
		}

        ///Checks if data is written to output stream
        public virtual bool isOutputWritten()
        {
            // True if bytes are waiting in the buffer or any frame has been sent; the servlet uses
            // it to tell whether the response is still empty.
            return this._pos > 0 || _outputWritten;
        }

        /// <summary>
        /// When set, write and compressDataAndSend trace buffer sizes and packet lengths.
        /// </summary>
        private static bool _fullDebug = false;

        /// <exception cref="java.io.IOException"></exception>
		///Closes this SIDL Output stream. 
		
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void close()
		{
			// Sends the pending partial packet, then drops the buffer and releases the deflater's
			// resources through end().
			if (_pos > 0)
				compressDataAndSend(_buffer, 0, _pos);
            _buffer = null;
			this._pos = 0;
            if (_deflater != null)
                _deflater.end();
            _deflater = null;
		}



        /// <exception cref="java.io.IOException"></exception>
		///Writes bytes onto this SIDL Output stream.
		
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void write(sbyte[] b)
		{
			write(b, 0, b.Length);
		}


        /// <exception cref="System.Exception"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void write(sbyte[] b, int offset, int length)
		{
			// Fills the pending packet first so bytes keep their order, then sends full packets
			// directly from b, then keeps any tail in the buffer. With _maxPacketSize 10: _pos 3
			// and length 12 copies 7, sends a 10-byte packet and buffers the last 5; _pos 0 and
			// length 25 skips the buffer, sends two 10-byte packets from b and buffers 5.
			if (length <= 0)
				return ;
			int offs = offset;
			int len = length;
			if (_fullDebug) _trace.traceText("SidlChunkedOutputStream write _pos "+ _pos + " length "+length);
			// A write of at least one full packet onto an empty buffer skips this step and goes
			// straight to direct sends.
			if (_pos > 0 || length < _maxPacketSize)
			{
				int missing = _maxPacketSize - _pos;
				int sendable = (len <= missing)?len:missing;
				// Grows by doubling, capped at _maxPacketSize but never below what is needed; e.g.
				// length 4096, _pos 4000, sendable 200 and max 65536 give 8192.
				while (_buffer.Length < _pos + sendable)
				{
					
					int newl = _buffer.Length * 2;
					newl = (newl <= _maxPacketSize)?newl:_maxPacketSize;
					newl = (newl >= _pos + sendable)?newl:_pos + sendable;
					if (_fullDebug) _trace.traceText("SidlChunkedOutputStream write realloc buffer "+newl);
					sbyte[] newBuffer = new sbyte[newl];
					if (_pos > 0)
						java.lang.System.arraycopy(_buffer, 0, newBuffer, 0, _pos);
					_buffer = newBuffer;
				}
				java.lang.System.arraycopy(b, offs, _buffer, _pos, sendable);
				_pos += sendable;
				offs += sendable;
				len -= sendable;
				if (_pos >= _maxPacketSize)
				{
					if (_fullDebug) _trace.traceText("SidlChunkedOutputStream write buffer plein ");
					compressDataAndSend(_buffer, 0, _pos);
					_pos = 0;
				}
			}
			while (len >= _maxPacketSize)
			{
				if (_fullDebug) _trace.traceText("SidlChunkedOutputStream write send full packet ");
				compressDataAndSend(b, offs, _maxPacketSize);
				len -= _maxPacketSize;
				offs += _maxPacketSize;
			}
			// _pos is 0 here: either the buffer was just sent, or the whole write fit and len is
			// already 0. So the tail goes at index 0, and a buffer that is too small can be
			// replaced without copying.
			if (len > 0)
			{
				if (_fullDebug) _trace.traceText("SidlChunkedOutputStream write buffer last bytes length "+len);
				if (_buffer.Length < len)
				{
					
					int newl = _buffer.Length * 2;
					newl = (newl <= _maxPacketSize)?newl:_maxPacketSize;
					newl = (newl >= len)?newl:len;
					this._buffer = new sbyte[newl];
				}
				java.lang.System.arraycopy(b, offs, _buffer, 0, len);
				_pos = len;
			}
		}




        /// <exception cref="System.Exception"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void writeString(System.String iStr)
		{
			// Length-prefixed UTF-8, as the input side reads it: -1 for null, 0 for empty,
			// otherwise the byte count followed by the bytes.
			if (iStr == null)
			{
				writeInt(- 1);
			}
			else if (StringImpl.length(iStr) == 0)
			{
				writeInt(0);
			}
			else
			{
				sbyte[] b = StringImpl.getBytes(iStr, "UTF8");
				writeInt(b.Length);
				write(b);
			}
		}


        ///Writes an int, high byte first.
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void writeInt(int iValue)
        {
            // Goes through write, so the int is buffered and may be split across two packets like
            // any other bytes.
            SidlOutputStream.intToBytes(iValue, tempIntBuff);
            write(tempIntBuff, 0, 4);
        }

        ///Sends one packet: its frame header, then its data, deflated when longer than the compression trigger.
        [JavaThrownExceptions("1;java/io/IOException;")]
        private void compressDataAndSend(sbyte[] b, int offset, int length)
        {
            // Compression applies only when the trigger is positive and the packet is strictly
            // longer than it; with trigger 0 nothing is compressed. The header always records the
            // uncompressed length, while the frame's payload size gives the bytes actually sent.
            bool compressed = _compressionTrigger > 0 && length > _compressionTrigger;
            sbyte[] data = b;
            int dataOffset = offset;
            int dataSize = length;
            if (compressed)
            {
                if (_deflater == null)
                {
                    _deflater = new Deflater();
                    _zipBuffer = new sbyte[4096];
                }
                _deflater.setInput(b, offset, length);
                _deflater.finish();
                dataSize = 0;
                // Deflates until the deflater reports the end of the stream, doubling _zipBuffer
                // whenever output fills it, so dataSize ends as the compressed length. The reset
                // afterwards lets the next packet start a fresh stream.
                while (!_deflater.finished())
                {
                    if (dataSize == _zipBuffer.Length)
                    {
                        sbyte[] newBuffer = new sbyte[_zipBuffer.Length * 2];
                        java.lang.System.arraycopy(_zipBuffer, 0, newBuffer, 0, dataSize);
                        _zipBuffer = newBuffer;
                    }
                    dataSize += _deflater.deflate(_zipBuffer, dataSize, _zipBuffer.Length - dataSize);
                }
                _deflater.reset();
                data = _zipBuffer;
                dataOffset = 0;
            }
            if (_fullDebug) _trace.traceText("SidlChunkedOutputStream packet " + _packetNumber + " length " + length + " sent " + dataSize);
            // Header fields in the order getNextChunk reads them: version, packet number,
            // compressed flag, uncompressed size, extra size, processor, packet size, trigger.
            _headerCtrlOutputStream.reset();
            _headerStream.open();
            _headerStream.writeInt(1);  // version
            _headerStream.writeInt(_packetNumber++);
            _headerStream.writeInt(compressed ? 1 : 0);
            _headerStream.writeInt(length);  // uncompressed size
            _headerStream.writeInt(0);  // no extra
            _headerStream.writeString("");  // processor
            _headerStream.writeInt(_maxPacketSize);
            _headerStream.writeInt(_compressionTrigger);
            _headerStream.close();
            // Frame order: header size and payload size, then header bytes, then payload; the
            // reader uses the two sizes to split header from data.
            _dataOutputStream.writeInt(_headerCtrlOutputStream.size());
            _dataOutputStream.writeInt(dataSize);
            _headerCtrlOutputStream.writeTo(_httpOutput);
            _httpOutput.write(data, dataOffset, dataSize);
            _httpOutput.flush();
            _outputWritten = true;
        }

        /// <exception cref="System.Exception"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void sendError(CATSidlException error)
		{
            // Error frame with payload size 0. In the layout getNextChunk reads, -1 sits in the
            // packet-number slot, the two zeros sit in the compressed flag and uncompressed size,
            // and the error bytes take the extra-data slot with their length before them.
            _headerCtrlOutputStream.reset();
            _headerStream.open();
            // HeaderStream
            _headerStream.writeInt(1);  // version
            _headerStream.writeInt( - 1); // filler of  Processor
            _headerStream.writeInt(0);  // filler 
            _headerStream.writeInt(0);  // filler 
            sbyte[] errBytes = error.stream();
            _headerStream.writeInt(errBytes.Length);
			_headerStream.write(errBytes);
			_headerStream.writeInt(0);  // filler 
            _headerStream.close();
            _dataOutputStream.writeInt(_headerCtrlOutputStream.size());			
            _dataOutputStream.writeInt(0);
            _headerCtrlOutputStream.writeTo(_httpOutput);
            _httpOutput.flush();
            _outputWritten = true;
		}






        /// <returns> a copy of the object.</returns>
        /// <exception cref="System.Exception"> If a copy of this object cannot be created.</exception>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone() { ObjectImpl.clone(this); return base.MemberwiseClone(); }
        /// <summary>Converts the value of this instance to its equivalent string representation.</summary>
        /// <returns>The string representation of the value for this instance.</returns>
		/// <remarks>This is the same as the Java Object toString method.</remarks>
		[JavaFlags(4227073)]
        public override String ToString() { return ObjectImpl.jloToString(this); }
    }
}
