/*
 * Reads SIDL input from a byte array held in memory, starting at its beginning after open. open
 * fails if the stream is already open and rewinds to position 0; close fails if it is not open and
 * drops the array, so reads fail after a later open. readFully is all-or-nothing, while read
 * returns whatever is left.
 */
using System;
using com.quavanex.catjsidlserver.catjsidlservlet.itf;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;

namespace com.quavanex.catjsidlserver.catjsidlservlet
{
    public class SidlInputStreamBytes : SidlInputStream
    {
        public SidlInputStreamBytes(sbyte[] data)
        {
            _buffer = data;
            _isOpen = false;
        }

        /// <exception cref="java.io.IOException"></exception>
		///Opens this SIDL Input stream. 
		
        [JavaThrownExceptions("1;java/io/IOException;")]
        public override void open()
        {
			if (_isOpen)
				throw new CATSidlException("CATComSidlTubeException", "STREAMALREADYOPEN");
			_isOpen = true;
			_pos = 0;
		}


        /// <exception cref="java.io.IOException"></exception>
		///Closes this SIDL Input stream.
		
        [JavaThrownExceptions("1;java/io/IOException;")]
        public override void close()
        {
			if (!_isOpen)
				throw new CATSidlException("CATComSidlTubeException", "STREAMNOTOPEN");
			_isOpen = false;
			_buffer = null;
		}


        /// <exception cref="java.io.IOException"></exception>
		///<summary>
		///Reads bytes from this SIDL Input stream.
		/// </summary>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public override void readFully(sbyte[] b, int offset, int length)
        {
			if (!_isOpen)
				throw new CATSidlException("CATComSidlTubeException", "STREAMNOTOPEN");
            if (_buffer == null)
                throw new CATSidlException("CATComSidlTubeException", "STREAMNOTOPEN");
            // Throws NOTENOUTHDATA without copying anything when fewer than length bytes remain.
            if (length > _buffer.Length - _pos)
                throw new CATSidlException("CATComSidlTubeException", "NOTENOUTHDATA");
			java.lang.System.arraycopy(_buffer, _pos, b, offset, length);
            _pos += length;
        }


        /// <exception cref="java.io.IOException"></exception>
		///Reads bytes from this SIDL Input stream.
		
        [JavaThrownExceptions("1;java/io/IOException;")]
        public override int read(sbyte[] b, int offset, int length)
        {
			if (!_isOpen)
				throw new CATSidlException("CATComSidlTubeException", "STREAMNOTOPEN");
            if (_buffer == null)
                throw new CATSidlException("CATComSidlTubeException", "STREAMNOTOPEN");
            // Clamps to the remaining bytes; e.g. a 10-byte array, _pos 8 and length 5 copy 2 and
            // return 2. Returns -1 when nothing is left, and also when length is 0.
            int rbyte = length;
            if (rbyte > (_buffer.Length - _pos))
                rbyte = _buffer.Length - _pos;
			if (rbyte <= 0)
				return - 1;
			java.lang.System.arraycopy(_buffer, _pos, b, offset, rbyte);
			_pos += rbyte;
			return rbyte;
		}


        /// <exception cref="CATSidlException"></exception>
		///Data available present in this SIDL Input stream.
		
        [JavaThrownExceptions("1;com/quavanex/catjsidlserver/catjsidlservlet/itf/CATSidlException;")]
        public override int available()
		{
			if (!_isOpen)
				throw new CATSidlException("CATComSidlTubeException", "STREAMNOTOPEN");
			// Bytes not yet read; after close this throws instead of returning 0.
			return _buffer.Length - _pos;
		}

		private sbyte[] _buffer;

		private bool _isOpen;

		private int _pos;
    }
}
