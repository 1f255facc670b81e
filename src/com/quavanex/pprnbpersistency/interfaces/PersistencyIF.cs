/*
 * Contract each adapter class named in the settings files must meet, since PersistencyService
 * creates it by reflection and casts it to this type. Adapters identify documents by their own
 * string id; the service wraps that id in a PortalUID on upload and passes it back on load and
 * removal. The two protocol flags choose how the service's loadDocument builds its result.
 */
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.pprnbpersistency;
using com.quavanex.pprnbpersistency.exception;
using com.quavanex.pprnbpersistency.interfaces;

namespace com.quavanex.pprnbpersistency.interfaces
{
	[JavaInterface]
	public interface PersistencyIF
	{
		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		string uploadDocument(CATSession iSession, string iName, DocumentDescription iDocument);

		bool isHttpProtocolForLoad();

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		string getURL(CATSession iSession, string iDocumentID);

		bool isStreamProtocolForLoad();

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		DocumentStreamerIF getDocumentStream(CATSession iSession, string iDocumentID);

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		void removeDocument(CATSession iSession, string iDocumentID);

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		DocumentDescription loadDocument(CATSession iSession, string iDocumentID);
	}
}
