/*
 * Describes a document in one of three forms: raw bytes with a name and type, a URL, or a streamer
 * that supplies the bytes. Each constructor resets every field and then sets the flags for its
 * form, so at most one of streamingMode and urlMode is true. When a streamer is set, getName and
 * getType ask it rather than the stored fields.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.pprnbpersistency;
using com.quavanex.pprnbpersistency.interfaces;

namespace com.quavanex.pprnbpersistency
{
	public class DocumentDescription
	{
		[JavaFlags(0)]
		public sbyte[] data;

		[JavaFlags(0)]
		public string name;

		[JavaFlags(0)]
		public string type;

		[JavaFlags(0)]
		public string url;

		[JavaFlags(0)]
		public bool streamingMode;

		[JavaFlags(0)]
		public bool urlMode;

		[JavaFlags(0)]
		public DocumentStreamerIF stream;

		public DocumentDescription(string iName, string iType)
		{
			data = null;
			name = null;
			type = null;
			url = null;
			streamingMode = false;
			urlMode = false;
			stream = null;
			name = iName;
			type = iType;
			streamingMode = false;
			urlMode = false;
		}

		/// <summary>
		/// URL form: name and type stay null, so getName and getType return null here.
		/// </summary>
		public DocumentDescription(string iURL)
		{
			data = null;
			name = null;
			type = null;
			url = null;
			streamingMode = false;
			urlMode = false;
			stream = null;
			url = iURL;
			streamingMode = false;
			urlMode = true;
		}

		public DocumentDescription(DocumentStreamerIF iStream)
		{
			data = null;
			name = null;
			type = null;
			url = null;
			streamingMode = false;
			urlMode = false;
			stream = null;
			stream = iStream;
			streamingMode = true;
			urlMode = false;
		}

		public virtual bool isStreamMode()
		{
			return streamingMode;
		}

		public virtual bool isURLMode()
		{
			return urlMode;
		}

		public virtual void setData(sbyte[] iData)
		{
			data = iData;
		}

		/// <summary>
		/// The streamer's type takes precedence over the stored field; in the name and type form
		/// stream is null, so the field is returned.
		/// </summary>
		public virtual string getType()
		{
			if (stream != null)
			{
				return stream.getType();
			}
			return type;
		}

		public virtual string getName()
		{
			if (stream != null)
			{
				return stream.getName();
			}
			return name;
		}

		public virtual sbyte[] getData()
		{
			return data;
		}

		public virtual DocumentStreamerIF getDocumentStreamer()
		{
			return stream;
		}

		public virtual string getURL()
		{
			return url;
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
