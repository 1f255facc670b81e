// Stand-in for CATJDialog's message services: an error shown to the user is kept by the window's document manager and printed.
using System;

namespace com.quavanex.catjdialog
{
    public class CATMessageServices
    {
        public static void displayError(CATDialog iDialog, int iSeverity, Exception iError)
        {
            CATDocumentManager.getDocumentManager(iDialog).errorBox(iError, null, iSeverity);
        }
    }
}
