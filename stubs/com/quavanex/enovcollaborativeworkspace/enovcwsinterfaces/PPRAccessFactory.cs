// Stand-in for the collaborative-workspace data behind PPRAccessFactory: workspace and document records read from the XML data file that setting ENOVCollaborativeWorkspace/DataFile names.
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;
using com.quavanex.enovfederationaccess.enovfedeutils;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces
{
    public class PPRAccessFactory
    {
        public const string SETTING_REPOSITORY = "ENOVCollaborativeWorkspace";
        public const string SETTING_DATAFILE = "DataFile";
        private static java.util.Hashtable _accesses = new java.util.Hashtable();

        public static PPRAccess getAccess()
        {
            return getAccess(CATSession.getCurrentSession());
        }

        public static PPRAccess getAccess(CATSession iSession)
        {
            string path = null;
            if (iSession != null)
            {
                try { path = new CATSetting(iSession.getEnv(), true).getString(SETTING_REPOSITORY, SETTING_DATAFILE, null); }
                catch (com.quavanex.catjsystem.catjsysetting.CATSettingException e) { path = null; }
            }
            if (path == null || StringImpl.length(StringImpl.trim(path)) == 0)
                throw new java.lang.RuntimeException("Setting " + SETTING_REPOSITORY + "/" + SETTING_DATAFILE + " names no workspace data file");
            // a relative path is taken from the install folder (CATInstallPath)
            string install = iSession.getEnv() == null ? null : iSession.getEnv().getValue("CATInstallPath", null);
            string full = System.IO.Path.GetFullPath(install == null ? path : System.IO.Path.Combine(install, path));
            lock (_accesses)
            {
                PPRAccess access = (PPRAccess)_accesses.get(full);
                if (access == null || access.isStale())
                {
                    access = new PPRAccess(full);
                    _accesses.put(full, access);
                }
                return access;
            }
        }
    }

    public class PPRAccess
    {
        public const string WORKSPACE = "Workspace";
        public const string DOCUMENT = "Document";
        public const string FATHER_KEY = "WorkspaceFather_ID";
        private string _path;
        private System.DateTime _stamp;
        private ENOVContainer _workspaces;
        private ENOVContainer _documents;

        public PPRAccess(string iPath)
        {
            _path = iPath;
            if (!System.IO.File.Exists(iPath)) throw new java.io.FileNotFoundException(iPath);
            _stamp = System.IO.File.GetLastWriteTimeUtc(iPath);
            System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
            xml.Load(iPath);
            // one ENOVMap per record element, its child elements as keys
            org.w3c.dom.Document doc = (org.w3c.dom.Document)org.w3c.dom.W3CDom.wrap(xml);
            _workspaces = new ENOVContainer(doc.getElementsByTagName(WORKSPACE));
            _documents = new ENOVContainer(doc.getElementsByTagName(DOCUMENT));
        }

        public virtual bool isStale()
        {
            return !System.IO.File.Exists(_path) || System.IO.File.GetLastWriteTimeUtc(_path) != _stamp;
        }

        public virtual string getArgs(ENOVMap iRecord, string iKey)
        {
            if (iRecord == null) return null;
            object value = iRecord.get(iKey);
            return value == null ? null : value.ToString();
        }

        public virtual ENOVMap getAllFromWorkspace(string iPortalUID)
        {
            ENOVContainer found = select(_workspaces, WORKSPACE + "_ID", toID(iPortalUID), null);
            return found.size() > 0 ? (ENOVMap)found.elementAt(0) : null;
        }

        public virtual ENOVContainer getAllFromDocument(string iPortalUID)
        {
            return select(_documents, DOCUMENT + "_ID", toID(iPortalUID), null);
        }

        public virtual string getContentFromDocument(string iPortalUID)
        {
            ENOVContainer found = getAllFromDocument(iPortalUID);
            return found.size() > 0 ? getArgs((ENOVMap)found.elementAt(0), "Document_BLOB") : null;
        }

        public virtual ENOVContainer getAllWSChild(string iWorkspaceID)
        {
            return select(_workspaces, FATHER_KEY, iWorkspaceID, null);
        }

        public virtual ENOVContainer getDocsFromWSID(string iWorkspaceID)
        {
            return select(_documents, FATHER_KEY, iWorkspaceID, null);
        }

        public virtual ENOVContainer getDocsFromWSIDWithCriteria(string iWorkspaceID, com.quavanex.PPRNBbase.query.PPRCriteria iCriteria)
        {
            return select(_documents, FATHER_KEY, iWorkspaceID, iCriteria);
        }

        // the records of the criteria's type (Workspace or Document) that meet its conditions
        public virtual ENOVContainer query(com.quavanex.PPRNBbase.query.PPRCriteria iCriteria)
        {
            string type = iCriteria.getTypeName();
            ENOVContainer records = StringImpl.equals(WORKSPACE, type) ? _workspaces : StringImpl.equals(DOCUMENT, type) ? _documents : new ENOVContainer();
            return select(records, null, null, iCriteria);
        }

        private ENOVContainer select(ENOVContainer iRecords, string iKey, string iValue, com.quavanex.PPRNBbase.query.PPRCriteria iCriteria)
        {
            ENOVContainer result = new ENOVContainer();
            for (int i = 0; i < iRecords.size(); i++)
            {
                ENOVMap record = (ENOVMap)iRecords.elementAt(i);
                string value = iKey == null ? null : getArgs(record, iKey);
                if (iKey != null && (value == null || !StringImpl.equals(value, iValue))) continue;
                if (iCriteria != null && !matches(record, iCriteria)) continue;
                result.addElement(record);
            }
            return result;
        }

        // each condition of the criteria, as an ENOVCondition: "=" exact, "like" with * or % for any text (case-sensitive)
        private bool matches(ENOVMap iRecord, com.quavanex.PPRNBbase.query.PPRCriteria iCriteria)
        {
            for (int i = 0; i < iCriteria.getNumConditions(); i++)
            {
                string[] c = iCriteria.getConditionAt(i);
                ENOVCondition condition = new ENOVCondition(c[0], c[1], c[2]);
                string value = getArgs(iRecord, condition.getName());
                if (value == null) return false;
                if (StringImpl.equals(condition.getCondition(), ENOVCondition.Equal) ? !StringImpl.equals(value, condition.getValue()) : !like(value, condition.getValue()))
                    return false;
            }
            return true;
        }

        private static bool like(string iValue, string iPattern)
        {
            string regex = System.Text.RegularExpressions.Regex.Escape(iPattern == null ? "" : iPattern).Replace("\\*", ".*").Replace("%", ".*");
            return System.Text.RegularExpressions.Regex.IsMatch(iValue, "^" + regex + "$", System.Text.RegularExpressions.RegexOptions.Singleline);
        }

        // a PortalUID string or a bare id: the record id it names
        private static string toID(string iPortalUID)
        {
            if (iPortalUID == null) return null;
            com.quavanex.PPRNBbase.uid.PortalUID uid = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(iPortalUID);
            return (uid != null && uid.getID() != null) ? uid.getID() : iPortalUID;
        }
    }
}
