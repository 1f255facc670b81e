/*
 * Contract for a document source read in pieces: openStream, then read calls that each fill data
 * between start and end, then closeStream, with getSize and getBlockSize reporting total and block
 * length.
 */
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.pprnbpersistency.exception;

namespace com.quavanex.pprnbpersistency.interfaces
{
	[JavaInterface]
	public interface DocumentStreamerIF
	{
		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		bool openStream(CATSession iSession);

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		bool closeStream(CATSession iSession);

		int getBlockSize();

		int getSize();

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		void read(sbyte[] data, int start, int end);

		string getName();

		string getType();
	}
}
