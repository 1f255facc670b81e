// Stand-in for PPRNBbase viewer notifications: hookup messages asking the 2D/3D viewer widgets to open documents or report the ones they show.
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.notification
{
    // Notifications of one class are equal (CATNotification: class and name), so a listener registered with "new X()" receives every X sent.
    public class PPR3DVOpenDocsNotification : CATNotification
    {
        public const System.String OPEN_DOC = "OpenDoc";
        public const System.String ADD_DOC = "AddDoc";
        private System.String _commandID;
        private PortalUID[] _documents;

        public PPR3DVOpenDocsNotification() : base("PPR3DVOpenDocs") { }

        public PPR3DVOpenDocsNotification(System.String iCommandID, PortalUID[] iDocuments) : this()
        {
            _commandID = iCommandID;
            _documents = iDocuments;
        }

        public virtual System.String getCommandID() { return _commandID; }
        public virtual PortalUID[] getDocumentsID() { return _documents; }
    }

    public class PPR2DVOpenDocsNotification : CATNotification
    {
        private PortalUID[] _documents;

        public PPR2DVOpenDocsNotification() : base("PPR2DVOpenDocs") { }

        public PPR2DVOpenDocsNotification(PortalUID[] iDocuments) : this()
        {
            _documents = iDocuments;
        }

        public virtual PortalUID[] getDocumentsID() { return _documents; }
    }

    public class PPR3DVRequestDocsNotification : CATNotification
    {
        public PPR3DVRequestDocsNotification() : base("PPR3DVRequestDocs") { }
    }

    public class PPR3DVSendDocsNotification : CATNotification
    {
        private System.String[] _documents;

        public PPR3DVSendDocsNotification() : base("PPR3DVSendDocs") { }

        public virtual void setDocumentsID(System.String[] iDocuments) { _documents = iDocuments; }
        public virtual System.String[] getDocumentsID() { return _documents; }
    }
}
