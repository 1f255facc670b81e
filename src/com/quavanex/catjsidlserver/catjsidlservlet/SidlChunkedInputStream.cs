/*
 * Reads a request body made of framed chunks and serves it as one continuous SIDL input stream.
 * getNextChunk decodes one frame: two big-endian ints giving the header and payload sizes, then
 * the header itself, then the payload. The payload is inflated when the header marks it
 * compressed, and the decoded bytes land in _data with _currentPos reset to 0. read and readFully
 * copy from _data and call getNextChunk whenever it is used up, so a caller sees no chunk
 * boundaries. The processor name, packet size and compression trigger from the latest header are
 * kept for the caller to reuse on its reply.
 */
using System;
using com.quavanex.catjsidlserver.catjsidlservlet.itf;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;
using java.util.zip;

namespace com.quavanex.catjsidlserver.catjsidlservlet
{
    [JavaInterfaces("1;com/quavanex/catjsidlserver/catjsidlservlet/itf/CATISidlInputStream;")]
    public partial class SidlChunkedInputStream : CATISidlInputStream
	{
		/// <summary>
		/// Raw request body; frames are read from it one after another.
		/// </summary>
		private InputStream _httpInput;

		/// <summary>
		/// Decoded payload of the current chunk; only the first _dataSize bytes count, and
		/// _currentPos marks the next one to hand out.
		/// </summary>
		private sbyte[] _data;

		private int _dataSize;

		private int _currentPos;

		/// <summary>
		/// This field, _compressionTrigger and _processor are overwritten by each getNextChunk
		/// call, so the getters report the most recently decoded header, not only the first.
		/// </summary>
		private int _maxPacketSize;

		private int _compressionTrigger;

		private String _processor;

		/// <summary>
		/// One Inflater serves all chunks; getNextChunk resets it after each compressed payload so
		/// the next payload starts a fresh zlib stream.
		/// </summary>
		private Inflater _inflater;

		public SidlChunkedInputStream(InputStream input)
		{
			_inflater = new Inflater();
			this._httpInput = input;
		}

		public virtual String getProcessor()
		{
			return _processor;
		}

		public virtual int getCompressionTrigger()
		{
			return _compressionTrigger;
		}

		public virtual int getMaxPacketSize()
		{
			return _maxPacketSize;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		private void readFully(InputStream @is, sbyte[] b)
		{
			readFully(@is, b, 0, b.Length);
		}

		/// <summary>
		/// Loops because InputStream.read may return fewer bytes than asked for. A negative count
		/// means the stream ended before length bytes arrived, which is reported as EOFException
		/// rather than as a short result.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void readFully(InputStream @is, sbyte[] b, int offset, int length)
		{
			if (length < 0)
				throw new IndexOutOfBoundsException();
			int totallen = 0;
			while (totallen < length)
			{
				int count = @is.read(b, offset + totallen, length - totallen);
				if (count < 0)
					throw new EOFException();
				totallen += count;
			}
		}

		/// <summary>
		/// Reads four bytes from the given stream and decodes them high byte first through
		/// SidlInputStream.bytesToInt, e.g. bytes 00 00 01 02 give 258. Used for header fields; the
		/// public readInt reads from decoded chunk data instead.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		private int readInt(InputStream @is)
		{
			sbyte[] b = new sbyte[4];
			readFully(@is, b);
			return SidlInputStream.bytesToInt(b);
		}

		/// <summary>
		/// Reads from the chunk payload, so the four bytes may straddle two chunks.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual int readInt()
		{
			sbyte[] b = new sbyte[4];
			readFully(b);
			return SidlInputStream.bytesToInt(b);
		}

		/// <summary>
		/// Header-field string: a four-byte length followed by that many UTF-8 bytes, with no
		/// special meaning given to -1, unlike the public readString.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(17)]
		public String readString(InputStream @is)
		{
			int sl = readInt(@is);
			sbyte[] buff = new sbyte[sl];
			readFully(@is, buff);
			return StringImpl.createString(buff, "UTF8");
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void getNextChunk()
		{
			// Frame prefix: header size, then payload size, both big-endian ints read from the
			// request body. When the body is exhausted this readInt throws EOFException, which
			// read() treats as the end of data.
			DataInputStream dis = new DataInputStream(_httpInput);
			int headerSize = dis.readInt();
			int size = dis.readInt();
			sbyte[] header = new sbyte[headerSize];
			readFully(_httpInput, header);
			// The header is parsed from its own in-memory copy, so header bytes beyond the fields
			// read here are skipped without moving the payload position.
			ByteArrayInputStream headerInput = new ByteArrayInputStream(header);
			int version = readInt(headerInput);
			// Version must be at least 1; the field after it, the packet number on the sending
			// side, is read and discarded.
			if (version < 1)
				throw new IOException("invalid version");
			readInt(headerInput);
			bool compressed = readInt(headerInput) != 0;
			int uncompressedSize = readInt(headerInput);
			// Extra bytes are read only to step past them; their content is not used.
			int extraSize = readInt(headerInput);
			sbyte[] extra = null;
			if (extraSize > 0)
			{
				extra = new sbyte[extraSize];
				readFully(headerInput, extra);
			}
			_processor = readString(headerInput);
			_maxPacketSize = readInt(headerInput);
			_compressionTrigger = readInt(headerInput);
			// Here size counts compressed bytes, and the inflated result must fill exactly the
			// announced uncompressed size. If the inflater has not reached the end of the zlib
			// stream after filling _data, the chunk is rejected as missing data.
			if (compressed)
			{
				sbyte[] zipData = new sbyte[size];
				readFully(_httpInput, zipData);
				_data = new sbyte[uncompressedSize];
				_inflater.setInput(zipData);
				try
				{
					_inflater.inflate(_data);
				}
				catch (DataFormatException exc)
				{
					throw new IOException("zip error " + exc.getMessage());
				}
				if (!_inflater.finished())
					throw new IOException("zip error : missing data");
				// Reset so the shared inflater can decode the next chunk's independent stream.
				_inflater.reset();
				_currentPos = 0;
				_dataSize = uncompressedSize;
			}
			else
			{
				// An uncompressed payload is read directly into a buffer of the announced size.
				_data = new sbyte[size];
				readFully(_httpInput, _data);
				_currentPos = 0;
				_dataSize = size;
			}
		}
	
		/// <exception cref="com.quavanex.catjsidlserver.catjsidlservlet.itf.CATSidlException"></exception>
		///Opens this SIDL Input stream. 
		
		[JavaThrownExceptions("1;com/quavanex/catjsidlserver/catjsidlservlet/itf/CATSidlException;")]
        public virtual void open()
		{
		}



        /// <exception cref="com.quavanex.catjsidlserver.catjsidlservlet.itf.CATSidlException"></exception>
        ///Closes this SIDL Input stream.
        
		[JavaThrownExceptions("1;com/quavanex/catjsidlserver/catjsidlservlet/itf/CATSidlException;")]
        public virtual void close()
		{
		}


        /// <exception cref="com.quavanex.catjsidlserver.catjsidlservlet.itf.CATSidlException"></exception>
        ///Data available present in this SIDL Input stream.
        
		[JavaThrownExceptions("1;com/quavanex/catjsidlserver/catjsidlservlet/itf/CATSidlException;")]
        public virtual int available()
		{
			// Always 0: this stream does not report pending bytes.
			return 0;
		}

		/// <exception cref="System.Exception"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual System.String readString()
		{
			// Length -1 decodes to null, 0 to an empty string, and any other value to that many
			// UTF-8 bytes, which may span chunks.
			int sl = readInt();
			//is -1, the value of a null string pointer otherwise
			// the string is never null .
			// is the length of the string otherwise.
			if (sl == - 1)
				return null;
			if (sl == 0)
				return "";
			sbyte[] buff = new sbyte[sl];
			readFully(buff);
			return StringImpl.createString(buff, "UTF8");
		}


        /// <exception cref="java.io.IOException"></exception>
        ///<summary>
		///Reads bytes from this SIDL Input stream.
		/// </summary>
		///<return> return the number of readed bytes
		///</return>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual int read(sbyte[] b)
		{
			return read(b, 0, b.Length);
		}

        /// <exception cref="System.IO.IOException"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual int read(sbyte[] b, int offset, int length)
		{
			// Copies from the current chunk and loads further chunks as needed until length bytes
			// are copied. If the body ends while a chunk is loading, it returns the count copied
			// so far, or -1 if that count is zero. Example: 3 bytes left in the chunk and length
			// 10 copies 3, loads the next chunk, then copies 7 more.
			int len = length;
			int totallen = 0;
			while (len > 0)
			{
                    if (_currentPos >= _dataSize)
                    {
                        try
                        {
                            getNextChunk();
                        }
                        catch (java.io.EOFException exc)
                        {
                            return totallen != 0?totallen:-1;
                        }
                    }
                    
				int bytesavailable = _dataSize - _currentPos;
				int readablebytes = System.Math.Min(bytesavailable, len);
				if (readablebytes > 0)
				{
					java.lang.System.arraycopy(_data, _currentPos, b, offset + totallen, readablebytes);
					_currentPos += readablebytes;
					totallen += readablebytes;
					len -= readablebytes;
				}
			}
			return totallen;
		}


        /// <exception cref="System.IO.IOException"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void readFully(sbyte[] b)
		{
			readFully(b, 0, b.Length);
		}

        /// <exception cref="System.IO.IOException"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void readFully(sbyte[] b, int offset, int length)
		{
			// Unlike read, does not catch EOFException: running out of frames before length bytes
			// are copied propagates to the caller.
			int len = length;
			int totallen = 0;
			while (len > 0)
			{
                if (this._currentPos >= _dataSize)
					// we must read more
					getNextChunk();
				int bytesavailable = _dataSize - _currentPos;
				int readablebytes = System.Math.Min(bytesavailable, len);
				if (readablebytes > 0)
				{
					java.lang.System.arraycopy(_data, _currentPos, b, offset + totallen, readablebytes);
					_currentPos += readablebytes;
					totallen += readablebytes;
					len -= readablebytes;
				}
			}
		}


        /// <returns> a copy of the object.</returns>
        /// <exception cref="System.Exception"> If a copy of this object cannot be created.</exception>
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual System.Object MemberwiseClone() { ObjectImpl.clone(this); return base.MemberwiseClone(); }
        /// <summary>Converts the value of this instance to its equivalent string representation.</summary>
        /// <returns>The string representation of the value for this instance.</returns>
		/// <remarks>This is the same as the Java Object toString method.</remarks>
		[JavaFlags(4227073)]
        public override String ToString() { return ObjectImpl.jloToString(this); }
    }
}
