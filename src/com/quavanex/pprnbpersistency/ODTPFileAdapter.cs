/*
 * Keeps each uploaded document as the single file of a new folder and finds it again by listing
 * that folder. An upload takes the bytes from the description or through readDocument and picks an
 * unused number from the current time in milliseconds; URL, stream, load and remove all go through
 * getDocumentFile. The base folder is read from the session's environment on each call.
 */
using System;
using java.lang;
using java.io;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.pprnbpersistency.exception;
using com.quavanex.pprnbpersistency.interfaces;

namespace com.quavanex.pprnbpersistency
{
	// File persistency: a document is kept as <folder>/<type>/<number>/<name> and its id is <type>/<number> (<number> without a type).
	// The folder is the environment's ODTPFileAdapterPath, else <CATInstallPath>/ODTPFiles.
	// Documents are loaded through a FileDocumentStreamer.
	[JavaInterfaces("1;com/quavanex/pprnbpersistency/interfaces/PersistencyIF;")]
	public class ODTPFileAdapter : PersistencyIF
	{
		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		public virtual string uploadDocument(CATSession iSession, string iName, DocumentDescription iDocument)
		{
			// In stream mode the bytes are read through the document's streamer, opened and closed
			// with this session; otherwise the bytes the description already holds are used.
			sbyte[] data = iDocument.isStreamMode() ? readDocument(iSession, iDocument.getDocumentStreamer()) : iDocument.getData();
			if (data == null)
			{
				throw new PersistencyException(null, "ODTPFileAdapter", "Code 2000 : No data to upload");
			}
			// A null type gives no prefix, so the id is the bare number; type "Drawing" and time
			// 1700 give "Drawing/1700".
			string prefix = iDocument.getType() == null ? "" : new StringBuffer().append(iDocument.getType()).append("/").ToString();
			long number = java.lang.System.currentTimeMillis();
			// While that folder exists the number goes up by one, so a taken 1700 gives 1701.
			while (new File(getFolder(iSession), new StringBuffer().append(prefix).append(number).ToString()).exists())
			{
				number++;
			}
			string documentID = new StringBuffer().append(prefix).append(number).ToString();
			File folder = new File(getFolder(iSession), documentID);
			try
			{
				folder.mkdirs();
				FileOutputStream output = new FileOutputStream(new File(folder, iName));
				try
				{
					output.write(data);
				}
				finally
				{
					output.close();
				}
			}
			catch (IOException ioe)
			{
				throw new PersistencyException(ioe, "ODTPFileAdapter", "Code 2010 : Impossible to store the document");
			}
			return documentID;
		}

		public virtual bool isHttpProtocolForLoad()
		{
			return false;
		}

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		public virtual string getURL(CATSession iSession, string iDocumentID)
		{
			return new StringBuffer().append("file:").append(getDocumentFile(iSession, iDocumentID).getPath()).ToString();
		}

		public virtual bool isStreamProtocolForLoad()
		{
			return true;
		}

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		public virtual DocumentStreamerIF getDocumentStream(CATSession iSession, string iDocumentID)
		{
			File file = getDocumentFile(iSession, iDocumentID);
			// The type is the id up to its last slash: "Drawing/1700" gives "Drawing", and a bare
			// "1700" gives null.
			int slash = StringImpl.lastIndexOf(iDocumentID, "/");
			return new FileDocumentStreamer(file.getPath(), file.getName(), slash < 0 ? null : StringImpl.substring(iDocumentID, 0, slash));
		}

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		public virtual void removeDocument(CATSession iSession, string iDocumentID)
		{
			File file = getDocumentFile(iSession, iDocumentID);
			// The file goes first, then its number folder, and the type folder above stays; if the
			// file cannot be deleted the folder is not tried, and either failure gives code 2020.
			if (!file.delete() || !file.getParentFile().delete())
			{
				throw new PersistencyException(null, "ODTPFileAdapter", new StringBuffer().append("Code 2020 : Impossible to remove the document ").append(iDocumentID).ToString());
			}
		}

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		public virtual DocumentDescription loadDocument(CATSession iSession, string iDocumentID)
		{
			DocumentStreamerIF stream = getDocumentStream(iSession, iDocumentID);
			DocumentDescription document = new DocumentDescription(stream.getName(), stream.getType());
			document.setData(readDocument(iSession, stream));
			return document;
		}

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		private static sbyte[] readDocument(CATSession iSession, DocumentStreamerIF iStream)
		{
			// Opened before the try, so when opening fails there is nothing to close.
			iStream.openStream(iSession);
			try
			{
				sbyte[] data = new sbyte[iStream.getSize()];
				for (int start = 0; start < data.Length; start += iStream.getBlockSize())
				{
					// The third argument is an end position capped at the size: size 10 with block
					// 4 gives (0,4), (4,8), (8,10), and size 0 gives no read.
					iStream.read(data, start, Math.Min(start + iStream.getBlockSize(), data.Length));
				}
				return data;
			}
			finally
			{
				iStream.closeStream(iSession);
			}
		}

		// the one file of the document's folder
		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		private File getDocumentFile(CATSession iSession, string iDocumentID)
		{
			File folder = new File(getFolder(iSession), iDocumentID);
			string[] names = folder.list();
			// list gives null when the folder is missing or not a directory; an empty folder or
			// one with two entries also counts as an unknown document.
			if (names == null || names.Length != 1)
			{
				throw new PersistencyException(null, "ODTPFileAdapter", new StringBuffer().append("Code 2030 : Unknown document ").append(iDocumentID).ToString());
			}
			return new File(folder, names[0]);
		}

		private File getFolder(CATSession iSession)
		{
			CATEnvironment env = iSession.getEnv();
			string folder = env.getValue("ODTPFileAdapterPath", null);
			if (folder == null)
			{
				folder = new StringBuffer().append(env.getValue("CATInstallPath", null)).append(File.separator).append("ODTPFiles").ToString();
			}
			return new File(folder);
		}
	}
}
