/*
 * Reads a file from disk for a document. openStream opens a FileInputStream on the path, read then
 * fills byte ranges from it, and closeStream releases it, so read throws if it comes before
 * openStream or after closeStream. The name and type are the ones given at construction, not taken
 * from the file.
 */
using java.io;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;
using com.quavanex.pprnbpersistency.exception;
using com.quavanex.pprnbpersistency.interfaces;

namespace com.quavanex.pprnbpersistency
{
	[JavaInterfaces("1;com/quavanex/pprnbpersistency/interfaces/DocumentStreamerIF;")]
	public partial class FileDocumentStreamer : DocumentStreamerIF
	{
		[JavaFlags(0)]
		public string _path;

		[JavaFlags(0)]
		public string _name;

		[JavaFlags(0)]
		public string _type;

		/// <summary>
		/// Null while closed; openStream and closeStream use it to tell whether the stream is open.
		/// </summary>
		[JavaFlags(0)]
		public FileInputStream _fileInput;

		public FileDocumentStreamer(string iPath, string iName, string iType)
		{
			_fileInput = null;
			_path = iPath;
			_name = iName;
			_type = iType;
		}

		public virtual int getBlockSize()
		{
			return 10000;
		}

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		public virtual bool openStream(CATSession iSession)
		{
			// A second open without a close returns false and keeps the existing stream rather
			// than reopening it.
			if (_fileInput != null)
			{
				return false;
			}
			try
			{
				_fileInput = new FileInputStream(new File(_path));
			}
			catch (FileNotFoundException fnfe)
			{
				throw new PersistencyException(fnfe, "FileDocumentStreamer", "Code 3000 : Impossible to open the document");
			}
			return true;
		}

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		public virtual bool closeStream(CATSession iSession)
		{
			if (_fileInput == null)
			{
				return false;
			}
			try
			{
				_fileInput.close();
			}
			catch (IOException ioe)
			{
				throw new PersistencyException(ioe, "FileDocumentStreamer", "Code 3010 : Impossible to close the document");
			}
			finally
			{
				// Cleared even when close throws, so a later openStream can start again.
				_fileInput = null;
			}
			return true;
		}

		public virtual int getSize()
		{
			return (int)new File(_path).length();
		}

		// fills data from start to end with the next bytes of the document
		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		public virtual void read(sbyte[] data, int start, int end)
		{
			if (_fileInput == null)
			{
				throw new PersistencyException(null, "FileDocumentStreamer", "Code 3020 : The stream is not open");
			}
			try
			{
				// FileInputStream.read may return fewer bytes than asked, so this loops until the
				// range is full; for example start 0 and end 10000 with reads of 4000, 4000 and
				// 2000 takes three passes.
				while (start < end)
				{
					int read = _fileInput.read(data, start, end - start);
					if (read < 0)
					{
						// Reaching the end of the file before the range is filled is an error; as
						// an IOException it is reported below as a read failure.
						throw new EOFException(_path);
					}
					start += read;
				}
			}
			catch (IOException ioe)
			{
				throw new PersistencyException(ioe, "FileDocumentStreamer", "Code 3030 : Impossible to read the document");
			}
		}

		public virtual string getName()
		{
			return _name;
		}

		public virtual string getType()
		{
			return _type;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
