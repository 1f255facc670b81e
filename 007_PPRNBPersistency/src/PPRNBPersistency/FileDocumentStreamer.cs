using java.io;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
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
