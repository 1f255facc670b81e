using System;
using com.quavanex.catjsidlserver.catjsidlservlet.itf;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;

namespace com.quavanex.catjsidlserver.catjsidlservlet
{
    [JavaInterfaces("1;com/quavanex/catjsidlserver/catjsidlservlet/itf/CATISidlInputStream;")]
    public abstract partial class SidlInputStream : CATISidlInputStream
	{


		/// <exception cref="java.io.IOException"></exception>
		///Opens this SIDL Input stream. 
		
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void open();


        /// <exception cref="java.io.IOException"></exception>
		///Closes this SIDL Input stream.
		
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void close();


        /// <exception cref="java.io.IOException"></exception>
		///Data available present in this SIDL Input stream.
		
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract int available();


        /// <exception cref="System.Exception"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual System.String readString()
		{
			// Length prefix as written by SidlOutputStream.writeString: -1 is null, 0 is empty,
			// otherwise that many UTF-8 bytes follow. Example: "abc" arrives as 0,0,0,3 and then
			// three bytes.
			int sl = readInt();
			if (sl == - 1)
				// is -1, the value of a null string pointer otherwise
				return null;
			if (sl == 0)
				// the string is never null .
				return "";
			sbyte[] buff = new sbyte[sl];
			// is the length of the string otherwise.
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
        public abstract int read(sbyte[] b, int offset, int size);




        /// <exception cref="java.io.IOException"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void readFully(sbyte[] b, int offset, int size);



        ///Reads an int, high byte first.
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual int readInt()
        {
            sbyte[] b = new sbyte[4];
            readFully(b);
            return bytesToInt(b);
        }

        /// <summary>
        /// Big-endian. Masking with 0xff stops a negative sbyte from spreading its sign into the
        /// higher bytes. Example: 0x00,0x00,0x01,0x2C gives 300, and four 0xFF give -1.
        /// </summary>
        [JavaFlags(8)]
        internal static int bytesToInt(sbyte[] b)
        {
            return ((b[0] & 0xff) << 24) | ((b[1] & 0xff) << 16) | ((b[2] & 0xff) << 8) | (b[3] & 0xff);
        }

        /// <exception cref="java.io.IOException"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual int read(sbyte[] b)
		{
			// May return fewer bytes than b.Length; readFully is the call that demands them all.
			return read(b, 0, b.Length);
		}


        /// <exception cref="java.io.IOException"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void readFully(sbyte[] b)
		{
			readFully(b, 0, b.Length);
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
