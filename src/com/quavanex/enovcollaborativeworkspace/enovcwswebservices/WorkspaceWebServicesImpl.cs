/*
 * Serves a generic web-service interface over a collaborative workspace store. It reports one
 * fixed package and three class identifiers, and it describes the attributes each class exposes
 * under a given mask as Replica class definitions and instances. It also reads workspace and
 * document records through PPRAccessFactory.getAccess() into Replica rows. Attribute requests
 * funnel into the static get_attributesDef, which getAttributesDefinitions also reuses for masks
 * other than CREATE_MASK and QUERY_MASK. The private helpers work on ENOVContainer lists of
 * ENOVMap records: getallSubWS fills the shared allSubWS field recursively, giveAllWsAuthorized
 * filters a list by owner or ACL, and the getallSubDoc variants gather the documents of a list of
 * workspaces. Several interface methods only return a status message and leave their output
 * holders unset.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwswebservices {
    using System;
    using com.ms.vjsharp.lang;
    using com.quavanex.pprgenericws;
    using com.quavanex.catjsystem.catjsyreplica;
    using com.quavanex.enovfederationaccess.enovfedeutils;
    using com.quavanex.catjsystem;
    using com.quavanex.pprgenericws.pprvisualdef;
    using com.quavanex.PPRNBbase.instance;
    using com.quavanex.PPRNBbase.uid;
    using com.quavanex.PPRNBbase.PPREPCImpl;
    using com.quavanex.PPRNBbase.query;
    using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
    using com.quavanex.catjsystem.catjsycoll;
    using com.quavanex.PPRNBbase.factories;
    using com.quavanex.catjsystem.catjsysso;
    using com.quavanex.catjsystem.catjsypo;
    using com.quavanex.catjwsinfra.catjwsitype;
    using com.quavanex.catjwsinfra;
    using com.quavanex.catjsystem.catjsymin;
    using com.quavanex.enovcollaborativeworkspace.enovcwsutils;
    using com.quavanex.catjsystem.catjsysexc;
    using com.quavanex.PPRNPEWSImpl;

    public partial class WorkspaceWebServicesImpl : com.quavanex.pprgenericws.IPPRGenericServices2 {
        private static CATTrace _trace;
        /// <summary>
        /// Token looked up by the name "Read Access" in the constructor; giveAllWsAuthorized passes
        /// it to CATACL.isAuthorized as one of the two rights that admit a workspace.
        /// </summary>
        private CATSecurityToken _readAccess;
        /// <summary>
        /// Token looked up by the name "Write Access" in the constructor; it is the other right
        /// checked by giveAllWsAuthorized, and either right is enough.
        /// </summary>
        private CATSecurityToken _writeAccess;
        /// <summary>
        /// User resolved from the session id inside giveAllWsAuthorized; it is reassigned for every
        /// workspace that loop visits, so it holds the last lookup made on this instance.
        /// </summary>
        private CATIUser sid;
        private CATSetting _settings;
        /// <summary>
        /// Receives every descendant workspace record found by getallSubWS. It is only assigned in
        /// the constructor, so repeated getallSubWS calls on one instance append to the same
        /// contents.
        /// </summary>
        public com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer allSubWS;
        /// <summary>
        /// Answers only with the status text "Not Implemented"; oUserEnvironment is never given a
        /// value, so callers must not read it after this call.
        /// </summary>
        public virtual com.quavanex.pprgenericws.Status getUserInformation(com.quavanex.pprgenericws.UserNamePassword iUserIdentity, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oUserEnvironment) /* throws(CATServiceException) */ 
        {
            return new com.quavanex.pprgenericws.Status("Not Implemented");
        }
        /// <summary>
        /// Publishes exactly one package, whatever the session. Its alias and its identifier name
        /// are both "default", and the identifier also carries the bytes of that string from
        /// StringImpl.getBytes.
        /// </summary>
        public virtual com.quavanex.pprgenericws.Status getPackagesDefinition(com.quavanex.catjwsinfra.SessionToken iSessionId, com.quavanex.pprgenericws.PackageDefinitionArrayHolder oPackages) /* throws(CATServiceException) */ 
        {
            string packageID = "default";
            PackageDefinition[] packages = new PackageDefinition[1];
            packages[0] = new com.quavanex.pprgenericws.PackageDefinition();
            packages[0].setAlias(packageID);
            packages[0].setIdentifier(new com.quavanex.pprgenericws.PackageIdentifier(packageID, StringImpl.getBytes(packageID)));
            // The holder receives the one-element array directly; the status text "Domains OK" is
            // returned in every case.
            oPackages.setValue(packages);
            return new com.quavanex.pprgenericws.Status("Domains OK");
        }
        /// <summary>
        /// Returns three class identifiers. Their display text comes from the session message
        /// catalog, section "Workspace", keys FolderType, DocumentType and SharedFolderType. Their
        /// byte tag is the fixed internal name Workspace, Document or SharedWorkspace. iPackages is
        /// not consulted, so every package is given the same three classes.
        /// </summary>
        public virtual com.quavanex.pprgenericws.Status getClassesShortDefinition(com.quavanex.catjwsinfra.SessionToken iSessionId, com.quavanex.pprgenericws.PackageIdentifier[] iPackages, com.quavanex.pprgenericws.ClassIdentifierArrayHolder oTypes) /* throws(CATServiceException) */ 
        {
            ClassIdentifier[] storage = new ClassIdentifier[3];
            // The catalog is taken from the current CATSession, so the labels follow that
            // session's messages and the call needs an active session.
            CATMessageCatalog catalog = CATSession.getCurrentSession().getMessageCatalog();
            storage[0] = new com.quavanex.pprgenericws.ClassIdentifier(catalog.get("Workspace", "FolderType"), StringImpl.getBytes("Workspace"));
            storage[1] = new com.quavanex.pprgenericws.ClassIdentifier(catalog.get("Workspace", "DocumentType"), StringImpl.getBytes("Document"));
            storage[2] = new com.quavanex.pprgenericws.ClassIdentifier(catalog.get("Workspace", "SharedFolderType"), StringImpl.getBytes("SharedWorkspace"));
            oTypes.setValue(storage);
            return new com.quavanex.pprgenericws.Status("ok");
        }
        /// <summary>
        /// Gives only a status text that points the caller to getClassesShortDefinition;
        /// oClassDefinition is left unset.
        /// </summary>
        public virtual com.quavanex.pprgenericws.Status getClassDefinition(com.quavanex.catjwsinfra.SessionToken iSessionId, com.quavanex.pprgenericws.ClassIdentifier iClassId, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oClassDefinition) /* throws(CATServiceException) */ 
        {
            return new com.quavanex.pprgenericws.Status("Not Implemented use getClassesShortDefinition(...)");
        }
        /// <summary>
        /// Builds a fresh Replica named "getAttributesDefinition" and passes get_attributesDef the
        /// class name and the class's package bytes as a string. iExtensions is ignored. The status
        /// is "ok" even when the class name matched nothing and the replica stays empty.
        /// </summary>
        public virtual com.quavanex.pprgenericws.Status getAttributesDefinition(com.quavanex.catjwsinfra.SessionToken iSessionId, com.quavanex.pprgenericws.ClassIdentifier iType, com.quavanex.pprgenericws.ClassIdentifier[] iExtensions, com.quavanex.pprgenericws.ModeClause iModeClause, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oAttributes) /* throws(CATServiceException) */ 
        {
            sbyte[] localID = iType.getpkID();
            // Null package bytes become a null package ID here, which get_attributesDef then
            // replaces with an empty prefix.
            string packageID = (localID != null) ? StringImpl.createString(localID) : null;
            com.quavanex.catjsystem.catjsyreplica.Replica oReplica = new com.quavanex.catjsystem.catjsyreplica.Replica("getAttributesDefinition");
            get_attributesDef(iType.getName(), packageID, iModeClause, oReplica);
            oAttributes.setValue(oReplica);
            return new com.quavanex.pprgenericws.Status("ok");
        }
        /// <summary>
        /// Adds to oReplica one class definition named packageID followed by classNameID; for
        /// example "default" plus "Workspace" gives "defaultWorkspace". For the masks READ, LIST
        /// and EZQUERY it also adds one instance per exposed attribute, each instance a row with
        /// the columns Name, Alias, Type and Operators. Class names other than Workspace,
        /// SharedWorkspace, AdminWorkspace, Document and Bookmark add nothing at all. Known names
        /// under any other mask add an empty class definition.
        /// </summary>
        public static void get_attributesDef(string classNameID, string packageID, com.quavanex.pprgenericws.ModeClause iModeClause, com.quavanex.catjsystem.catjsyreplica.Replica oReplica) {
            // A null mode clause leaves maskName null, which equals none of the mask names tested
            // below, so only the empty class definition results.
            string maskName = (iModeClause != null) ? iModeClause.getClause() : null;
            // An absent package becomes an empty prefix, so the class definition is then named by
            // the class name alone.
            if (packageID == null) packageID = "";
            if (StringImpl.equals(classNameID, "Workspace") || StringImpl.equals(classNameID, "SharedWorkspace") || StringImpl.equals(classNameID, "AdminWorkspace")) {
                ClassDef oClass = oReplica.createClassDef(new java.lang.StringBuffer().append(packageID).append(classNameID).ToString());
                // Columns and rows are built only for these three masks. Each row below sets all
                // four columns: the attribute name, a message-catalog label as Alias, an integer
                // type code and an empty operator string.
                if (StringImpl.equals("READ", maskName) || StringImpl.equals("LIST", maskName) || StringImpl.equals("EZQUERY", maskName)) {
                    CATMessageCatalog catalog = CATSession.getCurrentSession().getMessageCatalog();
                    AttributeDef attributeName = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Name", AttributeType.String);
                    AttributeDef attributeAlias = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Alias", AttributeType.String);
                    AttributeDef attributeType = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Type", AttributeType.Integer);
                    AttributeDef attributeOperators = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Operators", AttributeType.String);
                    oClass.getAttributes().add(attributeName);
                    oClass.getAttributes().add(attributeAlias);
                    oClass.getAttributes().add(attributeType);
                    oClass.getAttributes().add(attributeOperators);
                    // The name row WSName comes first and is present under all three masks.
                    Instance instance = oClass.createInstance();
                    instance.setValue(attributeName, "WSName");
                    instance.setValue(attributeAlias, catalog.get("Workspace", "Name"));
                    instance.setValue(attributeType, new java.lang.Integer(0));
                    instance.setValue(attributeOperators, "");
                    // Shared workspaces get an extra row that depends on the mask. EZQUERY adds
                    // WSOwner here, because the common block below skips EZQUERY; LIST adds
                    // WSAttached; READ adds nothing extra. Traced: SharedWorkspace under LIST
                    // yields WSName, WSAttached, WSOwner, WSCreationDate, and under EZQUERY yields
                    // WSName, WSOwner.
                    if (StringImpl.equals(classNameID, "SharedWorkspace")) {
                        if (StringImpl.equals("EZQUERY", maskName)) {
                            instance = oClass.createInstance();
                            instance.setValue(attributeName, "WSOwner");
                            instance.setValue(attributeAlias, catalog.get("Workspace", "Owner"));
                            instance.setValue(attributeType, new java.lang.Integer(11));
                            instance.setValue(attributeOperators, "");
                        }
                        else if (!StringImpl.equals("READ", maskName)) {
                            instance = oClass.createInstance();
                            instance.setValue(attributeName, "WSAttached");
                            instance.setValue(attributeAlias, catalog.get("Workspace", "Attached"));
                            instance.setValue(attributeType, new java.lang.Integer(3));
                            instance.setValue(attributeOperators, "");
                        }
                    }
                    // Owner and creation-date rows are added under READ and LIST only. So
                    // Workspace and AdminWorkspace under EZQUERY expose just WSName, and under
                    // LIST expose WSName, WSOwner, WSCreationDate.
                    if (!StringImpl.equals("EZQUERY", maskName)) {
                        instance = oClass.createInstance();
                        instance.setValue(attributeName, "WSOwner");
                        instance.setValue(attributeAlias, catalog.get("Workspace", "Owner"));
                        instance.setValue(attributeType, new java.lang.Integer(11));
                        instance.setValue(attributeOperators, "");
                        instance = oClass.createInstance();
                        instance.setValue(attributeName, "WSCreationDate");
                        instance.setValue(attributeAlias, catalog.get("Workspace", "CreateDate"));
                        instance.setValue(attributeType, new java.lang.Integer(10));
                        instance.setValue(attributeOperators, "");
                    }
                }
            }
            else if (StringImpl.equals(classNameID, "Document")) {
                // Document classes follow the same pattern, with labels taken from the catalog
                // keys that start with Doc_.
                ClassDef oClass = oReplica.createClassDef(new java.lang.StringBuffer().append(packageID).append(classNameID).ToString());
                if (StringImpl.equals("READ", maskName) || StringImpl.equals("LIST", maskName) || StringImpl.equals("EZQUERY", maskName)) {
                    CATMessageCatalog catalog = CATSession.getCurrentSession().getMessageCatalog();
                    AttributeDef attributeName = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Name", AttributeType.String);
                    AttributeDef attributeAlias = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Alias", AttributeType.String);
                    AttributeDef attributeType = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Type", AttributeType.Integer);
                    AttributeDef attributeOperators = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Operators", AttributeType.String);
                    oClass.getAttributes().add(attributeName);
                    oClass.getAttributes().add(attributeAlias);
                    oClass.getAttributes().add(attributeType);
                    oClass.getAttributes().add(attributeOperators);
                    // DOCName is the only row under EZQUERY; READ and LIST add DOCCreationDate,
                    // DOCOwner and DOCSize after it, giving four rows.
                    Instance instance = oClass.createInstance();
                    instance.setValue(attributeName, "DOCName");
                    instance.setValue(attributeAlias, catalog.get("Workspace", "Doc_Name"));
                    instance.setValue(attributeType, new java.lang.Integer(0));
                    instance.setValue(attributeOperators, "");
                    if (!StringImpl.equals("EZQUERY", maskName)) {
                        instance = oClass.createInstance();
                        instance.setValue(attributeName, "DOCCreationDate");
                        instance.setValue(attributeAlias, catalog.get("Workspace", "Doc_Date"));
                        instance.setValue(attributeType, new java.lang.Integer(10));
                        instance.setValue(attributeOperators, "");
                        instance = oClass.createInstance();
                        instance.setValue(attributeName, "DOCOwner");
                        instance.setValue(attributeAlias, catalog.get("Workspace", "Doc_Owner"));
                        instance.setValue(attributeType, new java.lang.Integer(0));
                        instance.setValue(attributeOperators, "");
                        instance = oClass.createInstance();
                        instance.setValue(attributeName, "DOCSize");
                        instance.setValue(attributeAlias, catalog.get("Workspace", "Doc_Size"));
                        instance.setValue(attributeType, new java.lang.Integer(4));
                        instance.setValue(attributeOperators, "");
                    }
                }
            }
            else if (StringImpl.equals(classNameID, "Bookmark")) {
                // Bookmark rows have no Alias column and read nothing from the message catalog, so
                // their definitions carry only Name, Type and Operators.
                ClassDef oClass = oReplica.createClassDef(new java.lang.StringBuffer().append(packageID).append(classNameID).ToString());
                if (StringImpl.equals("READ", maskName) || StringImpl.equals("LIST", maskName) || StringImpl.equals("EZQUERY", maskName)) {
                    AttributeDef attributeName = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Name", AttributeType.String);
                    AttributeDef attributeType = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Type", AttributeType.Integer);
                    AttributeDef attributeOperators = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Operators", AttributeType.String);
                    oClass.getAttributes().add(attributeName);
                    oClass.getAttributes().add(attributeType);
                    oClass.getAttributes().add(attributeOperators);
                    // BKName is the sole row under EZQUERY; READ and LIST also add BKCreationDate
                    // and BKOwner.
                    Instance instance = oClass.createInstance();
                    instance.setValue(attributeName, "BKName");
                    instance.setValue(attributeType, new java.lang.Integer(0));
                    instance.setValue(attributeOperators, "");
                    if (!StringImpl.equals("EZQUERY", maskName)) {
                        instance = oClass.createInstance();
                        instance.setValue(attributeName, "BKCreationDate");
                        instance.setValue(attributeType, new java.lang.Integer(10));
                        instance.setValue(attributeOperators, "");
                        instance = oClass.createInstance();
                        instance.setValue(attributeName, "BKOwner");
                        instance.setValue(attributeType, new java.lang.Integer(0));
                        instance.setValue(attributeOperators, "");
                    }
                }
            }
        }

        /// <summary>
        /// Collects definitions for several classes into one Replica named
        /// "getAttributesDefinitions". Under CREATE_MASK, Workspace and Document (also reached by
        /// Briefcase) each get a single instance that maps every attribute to a short upper-case
        /// tag. Under QUERY_MASK, Document gets only WorkspaceFather_ID. Other non-null clauses go
        /// to get_attributesDef, and a null clause adds nothing for that entry.
        /// </summary>
        public virtual com.quavanex.pprgenericws.Status getAttributesDefinitions(com.quavanex.catjwsinfra.SessionToken iSessionId, com.quavanex.pprgenericws.ClassAndExtensions[] iTypes, com.quavanex.pprgenericws.ModeClause iModeClause, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oAttributes) /* throws(CATServiceException) */ 
        {
            com.quavanex.catjsystem.catjsyreplica.Replica oReplica = new com.quavanex.catjsystem.catjsyreplica.Replica("getAttributesDefinitions");
            // The replica is placed in the holder before the loop. If a later entry throws, the
            // holder already holds the definitions added for the earlier entries.
            oAttributes.setValue(oReplica);
            for (int indexType = 0; indexType < iTypes.Length; indexType++) {
                com.quavanex.pprgenericws.ClassAndExtensions type = iTypes[indexType];
                string classNameID = type.getClassId().getName();
                // Only the class name is compared here; the package bytes matter only in the
                // get_attributesDef branch, where they prefix the class definition name.
                if (StringImpl.equals(classNameID, "Workspace")) {
                    if (iModeClause.getClause() != null) {
                        // Created under the fixed name "Workspace" whatever the package, as soon
                        // as the clause is non-null; in the CREATE_MASK case it receives six
                        // attributes and exactly one instance.
                        com.quavanex.catjsystem.catjsyreplica.ClassDef oClass = oReplica.createClassDef("Workspace");
                        if (StringImpl.equals(iModeClause.getClause(), "CREATE_MASK")) {
                            com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeName = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Workspace_Name", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                            com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeID = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Workspace_ID", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                            com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeOwnerID = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Workspace_OwnerID", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                            com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeACL = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Workspace_ACL", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                            com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeDate = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Workspace_CreateDate", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                            com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeRoot = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Workspace_ROOT", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                            oClass.getAttributes().add(attributeName);
                            oClass.getAttributes().add(attributeID);
                            oClass.getAttributes().add(attributeOwnerID);
                            oClass.getAttributes().add(attributeACL);
                            oClass.getAttributes().add(attributeDate);
                            oClass.getAttributes().add(attributeRoot);
                            // These attribute names are the same keys that
                            // dataSet_ForGetObjectFull reads from a workspace record, so the
                            // create mask and the read-back use one vocabulary.
                            com.quavanex.catjsystem.catjsyreplica.Instance instance = oClass.createInstance();
                            instance.setValue(attributeName, "WNAME");
                            instance.setValue(attributeID, "WID");
                            instance.setValue(attributeOwnerID, "WOWNERID");
                            instance.setValue(attributeACL, "ACL");
                            instance.setValue(attributeDate, "WCREATEDATE");
                            instance.setValue(attributeRoot, "ROOT");
                        }
                        else {
                            // For masks other than CREATE_MASK the rows come from
                            // get_attributesDef, which adds its own class definition named by
                            // package prefix plus class name.
                            sbyte[] localID = iTypes[indexType].getClassId().getpkID();
                            string packageID = (localID != null) ? StringImpl.createString(localID) : null;
                            get_attributesDef(iTypes[indexType].getClassId().getName(), packageID, iModeClause, oReplica);
                        }
                    }
                }
                else if (StringImpl.equals(classNameID, "Document") || StringImpl.equals(classNameID, "Briefcase")) {
                    if (iModeClause.getClause() != null) {
                        com.quavanex.catjsystem.catjsyreplica.ClassDef oClass = oReplica.createClassDef("Document");
                        if (StringImpl.equals(iModeClause.getClause(), "CREATE_MASK")) {
                            com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeID = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Document_ID", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                            com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeName = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Document_Name", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                            com.quavanex.catjsystem.catjsyreplica.AttributeDef attributePath = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Document_Path", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                            com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeCheck = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Document_Check", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                            com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeBLOB = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Document_BLOB", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                            com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeCreateDate = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Document_CreateDate", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                            com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeMimetype = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Document_Mimetype", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                            oClass.getAttributes().add(attributeID);
                            oClass.getAttributes().add(attributeName);
                            oClass.getAttributes().add(attributePath);
                            oClass.getAttributes().add(attributeCheck);
                            oClass.getAttributes().add(attributeBLOB);
                            oClass.getAttributes().add(attributeCreateDate);
                            oClass.getAttributes().add(attributeMimetype);
                            // The seven attribute names match the keys that expandObjects reads
                            // from document records, each paired here with a tag such as DID or
                            // DNAME.
                            com.quavanex.catjsystem.catjsyreplica.Instance instance = oClass.createInstance();
                            instance.setValue(attributeID, "DID");
                            instance.setValue(attributeName, "DNAME");
                            instance.setValue(attributePath, "DPATH");
                            instance.setValue(attributeCheck, "DCHECK");
                            instance.setValue(attributeBLOB, "DBLOB");
                            instance.setValue(attributeCreateDate, "DCREATEDATE");
                            instance.setValue(attributeMimetype, "MIMETYPE");
                        }
                        else if (StringImpl.equals(iModeClause.getClause(), "QUERY_MASK")) {
                            // QUERY_MASK declares a single attribute linking a document to its
                            // parent workspace, tagged WFID.
                            com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeWorkspaceFather = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("WorkspaceFather_ID", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                            oClass.getAttributes().add(attributeWorkspaceFather);
                            com.quavanex.catjsystem.catjsyreplica.Instance instance = oClass.createInstance();
                            instance.setValue(attributeWorkspaceFather, "WFID");
                        }
                        else {
                            // The real class name is passed on, so a Briefcase entry reaching
                            // get_attributesDef matches none of its class names and adds nothing
                            // there.
                            sbyte[] localID = iTypes[indexType].getClassId().getpkID();
                            string packageID = (localID != null) ? StringImpl.createString(localID) : null;
                            get_attributesDef(iTypes[indexType].getClassId().getName(), packageID, iModeClause, oReplica);
                        }
                    }
                }
                else {
                    // Any class name other than Workspace, Document or Briefcase ends the whole
                    // request with error code 1110; entries handled before it stay in the replica.
                    string msg = " invalid ClassId Name in parameter iTypes";
                    throw new com.quavanex.catjwsinfra.CATServiceException(1110, msg);
                }
            }
            return new com.quavanex.pprgenericws.Status("ok");
        }

        /// <summary>
        /// Returns only "Not Implemented"; neither oAttributes nor oDisplayCharacteristics receives
        /// a value.
        /// </summary>
        public virtual com.quavanex.pprgenericws.Status getAttributesDisplayDefinition(com.quavanex.catjwsinfra.SessionToken iSessionId, com.quavanex.pprgenericws.ClassIdentifier iType, com.quavanex.pprgenericws.ClassIdentifier[] iExtensions, com.quavanex.pprgenericws.ModeClause iModeClause, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oAttributes, com.quavanex.pprgenericws.pprvisualdef.PPRDisplayDefinitionHolder oDisplayCharacteristics) /* throws(CATServiceException) */ 
        {
            return new com.quavanex.pprgenericws.Status("Not Implemented");
        }
        /// <summary>
        /// Same as the single-class variant: a status text only, and both holders stay unset.
        /// </summary>
        public virtual com.quavanex.pprgenericws.Status getAttributesDisplayDefinitions(com.quavanex.catjwsinfra.SessionToken iSessionId, com.quavanex.pprgenericws.ClassAndExtensions[] iTypes, com.quavanex.pprgenericws.ModeClause iModeClause, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oAttributes, com.quavanex.pprgenericws.pprvisualdef.PPRDisplayDefinitionArrayHolder oDisplayCharacteristics) /* throws(CATServiceException) */ 
        {
            return new com.quavanex.pprgenericws.Status("Not Implemented");
        }

        /// <summary>
        /// Returns only a status that points to createObjects; oObjectIdentifier is left unset.
        /// </summary>
        public virtual com.quavanex.pprgenericws.Status createObject(com.quavanex.catjwsinfra.SessionToken iSessionId, com.quavanex.catjsystem.catjsyreplica.Replica iData, com.quavanex.pprgenericws.IdentifierHolder oObjectIdentifier) /* throws(CATServiceException) */ 
        {
            return new com.quavanex.pprgenericws.Status("Not Implemented, use createObjects(...)");
        }
        /// <summary>
        /// Returns only a status that points to deleteObjects; no object is removed here.
        /// </summary>
        public virtual com.quavanex.pprgenericws.Status deleteObject(com.quavanex.catjwsinfra.SessionToken iSessionId, com.quavanex.pprgenericws.Identifier iObjectIdentifier) /* throws(CATServiceException) */ 
        {
            return new com.quavanex.pprgenericws.Status("Not Implemented uses deleteObjects(...)");
        }
        /// <summary>
        /// Fills replicaHolder with a new Replica named "GetObject" holding one class definition
        /// named after PuIDinBase.getType(), then picks a loader by the prefix of
        /// PuIDinBase.getID(). Returns true only when a workspace or document record was found and
        /// turned into an instance. IDs starting with root, Reference or Bookmark, and any other
        /// prefix, leave the class definition empty and return false.
        /// </summary>
        public static bool dataSet_ForGetObjectFull(com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder replicaHolder, com.quavanex.PPRNBbase.uid.PortalUID PuIDinBase) {
            bool _check = false;
            com.quavanex.catjsystem.catjsyreplica.Replica replica = new com.quavanex.catjsystem.catjsyreplica.Replica("GetObject");
            // The holder receives the replica before any lookup, so even a false result leaves the
            // caller with an empty replica rather than no value.
            replicaHolder.setValue(replica);
            com.quavanex.catjsystem.catjsyreplica.ClassDef classDefinition = replica.createClassDef(PuIDinBase.getType());
            // Prefixes are tested in this order, and the first match wins: root, Workspace,
            // Document, Reference, Bookmark.
            if (StringImpl.startsWith(PuIDinBase.getID(), "root")) {
            }
            else if (StringImpl.startsWith(PuIDinBase.getID(), "Workspace")) {
                // The full PortalUID text, not just its ID part, is the key for the workspace
                // lookup; a null record set makes the method return false.
                com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap attributeSET = PPRAccessFactory.getAccess().getAllFromWorkspace(PuIDinBase.ToString());
                if (attributeSET != null) {
                    // Values are read by key through getArgs on the accessor, using the same names
                    // as the CREATE_MASK attributes of getAttributesDefinitions.
                    string name = PPRAccessFactory.getAccess().getArgs(attributeSET,"Workspace_Name");
                    string owner = PPRAccessFactory.getAccess().getArgs(attributeSET,"Workspace_OwnerID");
                    string date = PPRAccessFactory.getAccess().getArgs(attributeSET,"Workspace_CreateDate");
                    string id = PPRAccessFactory.getAccess().getArgs(attributeSET,"Workspace_ID");
                    string acl = PPRAccessFactory.getAccess().getArgs(attributeSET,"Workspace_ACL");
                    string root = PPRAccessFactory.getAccess().getArgs(attributeSET,"Workspace_ROOT");
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeName = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Workspace_Name", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    // The creation date is declared as a Date attribute here, whereas
                    // expandObjects exposes dates as strings.
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeDate = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Workspace_CreateDate", com.quavanex.catjsystem.catjsyreplica.AttributeType.Date);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeOwnerID = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Workspace_OwnerID", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeACL = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Workspace_ACL", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeRoot = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Workspace_ROOT", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeId = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Workspace_ID", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    classDefinition.getAttributes().add(attributeName);
                    classDefinition.getAttributes().add(attributeDate);
                    classDefinition.getAttributes().add(attributeOwnerID);
                    classDefinition.getAttributes().add(attributeACL);
                    classDefinition.getAttributes().add(attributeRoot);
                    classDefinition.getAttributes().add(attributeId);
                    com.quavanex.catjsystem.catjsyreplica.Instance instanceSet = classDefinition.createInstance();
                    // Stored dates are parsed as year-month-day text; text that does not fit
                    // raises ParseException, which is caught below.
                    java.text.SimpleDateFormat dateFormat = new java.text.SimpleDateFormat("yyyy-MM-dd");
                    // The stored name is not copied as is: PortalUIDTreeUtils.calculateName
                    // derives the exposed name from it, using the current session.
                    instanceSet.setValue(attributeName, PortalUIDTreeUtils.calculateName(CATSession.getCurrentSession(),name));
                    try {
                        instanceSet.setValue(attributeDate, dateFormat.parse(date));
                    }
                    catch (java.text.ParseException e) {
                        // An unparsable date becomes an empty string in the Date attribute, so the
                        // instance is still built and the method still returns true.
                        instanceSet.setValue(attributeDate, "");
                    }
                    instanceSet.setValue(attributeOwnerID, owner);
                    instanceSet.setValue(attributeACL, acl);
                    instanceSet.setValue(attributeRoot, root);
                    instanceSet.setValue(attributeId, id);
                    _check = true;
                }
                else _check = false;
            }
            else if (StringImpl.startsWith(PuIDinBase.getID(), "Document")) {
                // Two lookups use the same PortalUID text: one fetches the document's attribute
                // records, the other its content as Base64 text.
                com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer attributeSET = PPRAccessFactory.getAccess().getAllFromDocument(PuIDinBase.ToString());
                string content = PPRAccessFactory.getAccess().getContentFromDocument(PuIDinBase.ToString());
                // Only the first record of the returned container is used; any further records are
                // ignored.
                com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap dataSET = (ENOVMap)attributeSET.elementAt(0);
                if (dataSET != null) {
                    string name = PPRAccessFactory.getAccess().getArgs(dataSET, "Document_Name");
                    string check = PPRAccessFactory.getAccess().getArgs(dataSET, "Document_Check");
                    string date = PPRAccessFactory.getAccess().getArgs(dataSET, "Document_CreateDate");
                    string type = PPRAccessFactory.getAccess().getArgs(dataSET, "Document_Mimetype");
                    string id = PPRAccessFactory.getAccess().getArgs(dataSET, "Document_ID");
                    sbyte[] bytes = null;
                    // Content is decoded from Base64 into raw bytes for the Binary BLOB attribute;
                    // when no content comes back, the attribute is set to null.
                    if (content != null)
                        bytes = CATBase64Utils.decode(content);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeName = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Document_Name", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    // Unlike the string BLOB column in expandObjects, this attribute is typed
                    // Binary and holds the decoded bytes.
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeBlob = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Document_BLOB", com.quavanex.catjsystem.catjsyreplica.AttributeType.Binary);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeCheck = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Document_Check", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeDate = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Document_CreateDate", com.quavanex.catjsystem.catjsyreplica.AttributeType.Date);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeMimetype = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Document_Mimetype", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeId = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Document_ID", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    classDefinition.getAttributes().add(attributeName);
                    classDefinition.getAttributes().add(attributeBlob);
                    classDefinition.getAttributes().add(attributeCheck);
                    classDefinition.getAttributes().add(attributeDate);
                    classDefinition.getAttributes().add(attributeMimetype);
                    classDefinition.getAttributes().add(attributeId);
                    com.quavanex.catjsystem.catjsyreplica.Instance instanceSet = classDefinition.createInstance();
                    instanceSet.setValue(attributeName, name);
                    instanceSet.setValue(attributeBlob, bytes);
                    instanceSet.setValue(attributeCheck, check);
                    java.text.SimpleDateFormat dateFormat = new java.text.SimpleDateFormat("yyyy-MM-dd");
                    try {
                        instanceSet.setValue(attributeDate, dateFormat.parse(date));
                    }
                    catch (java.text.ParseException e) {
                        instanceSet.setValue(attributeDate, "");
                    }
                    instanceSet.setValue(attributeMimetype, type);
                    instanceSet.setValue(attributeId, id);

                    // Reached only with a non-null first record, so a missing document record
                    // leaves the result false.
                    _check=true;
                }
            }
            else if (StringImpl.startsWith(PuIDinBase.getID(), "Reference")) {
            }
            else if (StringImpl.startsWith(PuIDinBase.getID(), "Bookmark")) {
            }
            return _check;
        }
        /// <summary>
        /// Returns only "Not Implemented"; oResults is left unset whatever identifiers are passed.
        /// </summary>
        public virtual com.quavanex.pprgenericws.Status getObjects(com.quavanex.catjwsinfra.SessionToken iSessionId, com.quavanex.pprgenericws.Identifier[] iIdentifiers, com.quavanex.pprgenericws.SelectClause iSelectClause, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oResults) /* throws(CATServiceException) */ 
        {
            return new com.quavanex.pprgenericws.Status("Not Implemented");
        }

        public virtual com.quavanex.pprgenericws.Status queryObjectsCount(com.quavanex.catjwsinfra.SessionToken iSessionId, com.quavanex.pprgenericws.SelectExpression iSelectExpression, com.quavanex.catjwsinfra.catjwsitype.IntHolder oResultsCount) /* throws(CATServiceException) */ 
        {
            // Reports -1 instead of a real count under an OK status, so the call succeeds while
            // telling the caller that no count was computed.
            oResultsCount.setValue(-1);
            return new com.quavanex.pprgenericws.Status("OK");
        }
        
        /// <summary>
        /// Returns only "Not Implemented"; oNumberOfEntities keeps whatever the caller put in it.
        /// </summary>
        public virtual com.quavanex.pprgenericws.Status expandObjectCount(com.quavanex.catjwsinfra.SessionToken iSessionId, com.quavanex.pprgenericws.Identifier iStartObjectIdentifier, string iRelationName, com.quavanex.pprgenericws.DirEnum iDirection, com.quavanex.pprgenericws.SelectExpression iSelectExpression, int iNumberOfLevels, com.quavanex.catjwsinfra.catjwsitype.IntHolder oNumberOfEntities) /* throws(CATServiceException) */ 
        {
            return new com.quavanex.pprgenericws.Status("Not Implemented");
        }
        /// <summary>
        /// Returns only "Not Implemented"; callers with several start objects are served by
        /// expandObjects.
        /// </summary>
        public virtual com.quavanex.pprgenericws.Status expandObject(com.quavanex.catjwsinfra.SessionToken iSessionId, com.quavanex.pprgenericws.Identifier iStartObjectIdentifier, string iRelationName, com.quavanex.pprgenericws.DirEnum iDirection, com.quavanex.pprgenericws.SelectExpression iSelectExpression, int iNumberOfLevels, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oResults) /* throws(CATServiceException) */ 
        {
            return new com.quavanex.pprgenericws.Status("Not Implemented");
        }
        /// <summary>
        /// Returns only "Not Implemented"; the count holder is left unset.
        /// </summary>
        public virtual com.quavanex.pprgenericws.Status expandObjectsCount(com.quavanex.catjwsinfra.SessionToken iSessionId, com.quavanex.pprgenericws.Identifier[] iStartObjectIdentifiers, string iRelationName, com.quavanex.pprgenericws.DirEnum iDirection, com.quavanex.pprgenericws.SelectExpression iSelectExpression, int iNumberOfLevels, com.quavanex.catjwsinfra.catjwsitype.IntHolder oNumberOfEntities) /* throws(CATServiceException) */ 
        {
            return new com.quavanex.pprgenericws.Status("Not Implemented");
        }
        /// <summary>
        /// Lists the direct child workspaces and the documents of each start workspace in one
        /// Replica named "expandObjects", with a "Workspace" and a "Document" class. iRelationName,
        /// iDirection, iNumberOfLevels and iSelectExpression do not affect the result, so only one
        /// level below each start object is returned. Rows from all start identifiers are appended
        /// to the same two classes.
        /// </summary>
        public virtual com.quavanex.pprgenericws.Status expandObjects(com.quavanex.catjwsinfra.SessionToken iSessionId, com.quavanex.pprgenericws.Identifier[] iStartObjectIdentifiers, string iRelationName, com.quavanex.pprgenericws.DirEnum iDirection, int iNumberOfLevels, com.quavanex.pprgenericws.SelectExpression iSelectExpression, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oResults) /* throws(CATServiceException) */ 
        {
            com.quavanex.catjsystem.catjsyreplica.Replica oReplica = new com.quavanex.catjsystem.catjsyreplica.Replica("expandObjects");
            oResults.setValue(oReplica);
            // Both class definitions are created up front, so an expansion with no children
            // returns two empty classes.
            com.quavanex.catjsystem.catjsyreplica.ClassDef classWS = oReplica.createClassDef("Workspace");
            com.quavanex.catjsystem.catjsyreplica.ClassDef classDoc = oReplica.createClassDef("Document");
        
            int index = 0;
            while (index < iStartObjectIdentifiers.Length) {
                // Each identifier's bytes are turned back into the workspace ID string that keys
                // both lookups.
                string WorkspaceID = StringImpl.createString(iStartObjectIdentifiers[index].getIdentifier());
                com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer allData = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getAllWSChild(WorkspaceID);
                com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer allDoc = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getDocsFromWSID(WorkspaceID);
                for (int j = 0; j < allData.size(); j++) {
                    com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap dataSET = (com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap)allData.elementAt(j);
                    // The Workspace_ROOT value that dataSet_ForGetObjectFull exposes is not read
                    // here; child rows carry five values only.
                    string id = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getArgs(dataSET, "Workspace_ID");
                    string name = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getArgs(dataSET,"Workspace_Name");
                    string owner = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getArgs(dataSET,"Workspace_OwnerID");
                    string date = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getArgs(dataSET,"Workspace_CreateDate");
                    string acl = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getArgs(dataSET,"Workspace_ACL");
        
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeName = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Name", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeDate = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("CreateDate", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeOwner = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Owner", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeId = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("WID", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeAcl = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("ACL", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    // Columns are declared only while the class is still empty, so the first child
                    // row fixes Name, CreateDate, Owner, WID and ACL once for the whole replica.
                    if (classWS.getAttributes().size() == 0) {
                        classWS.getAttributes().add(attributeName);
                        classWS.getAttributes().add(attributeDate);
                        classWS.getAttributes().add(attributeOwner);
                        classWS.getAttributes().add(attributeId);
                        classWS.getAttributes().add(attributeAcl);
                    }
        
                    com.quavanex.catjsystem.catjsyreplica.Instance instanceSET = classWS.createInstance();
                    instanceSET.setValue(attributeName, name);
                    // Dates pass through as the stored strings, without parsing.
                    instanceSET.setValue(attributeDate, date);
                    instanceSET.setValue(attributeOwner, owner);
                    instanceSET.setValue(attributeId, id);
                    instanceSET.setValue(attributeAcl, acl);
                }
                for (int j = 0; j < allDoc.size(); j++) {
                    com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap dataSET = (com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap)allDoc.elementAt(j);
                    string path = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getArgs(dataSET,"Document_Path");
                    string name = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getArgs(dataSET,"Document_Name");
                    string id = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getArgs(dataSET,"Document_ID");
                    string check = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getArgs(dataSET,"Document_Check");
                    // The BLOB is copied as the stored string, not decoded into bytes the way
                    // dataSet_ForGetObjectFull decodes document content.
                    string blob = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getArgs(dataSET,"Document_BLOB");
                    string date = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getArgs(dataSET,"Document_CreateDate");
                    // The creator is read under the key Document_CreateUID and exposed as
                    // DCREATEUID, a column the GetObject document rows do not have.
                    string create = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getArgs(dataSET,"Document_CreateUID");
                    string mime = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getArgs(dataSET,"Document_Mimetype");
                    
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeName = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Name", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributePath = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("Path", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeId = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("DID", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeCheck = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("DCHECK", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeBlob = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("DBLOB", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeCreateDate = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("DCREATEDATE", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeCreateUID = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("DCREATEUID", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    com.quavanex.catjsystem.catjsyreplica.AttributeDef attributeMimetype = new com.quavanex.catjsystem.catjsyreplica.AttributeDef("DMIMETYPE", com.quavanex.catjsystem.catjsyreplica.AttributeType.String);
                    // As with workspaces, the first document row declares the eight columns once
                    // for all later rows.
                    if (classDoc.getAttributes().size() == 0) {
                        classDoc.getAttributes().add(attributeName);
                        classDoc.getAttributes().add(attributePath);
                        classDoc.getAttributes().add(attributeId);
                        classDoc.getAttributes().add(attributeCheck);
                        classDoc.getAttributes().add(attributeBlob);
                        classDoc.getAttributes().add(attributeCreateDate);
                        classDoc.getAttributes().add(attributeCreateUID);
                        classDoc.getAttributes().add(attributeMimetype);
                    }
                    
                    com.quavanex.catjsystem.catjsyreplica.Instance instanceSET = classDoc.createInstance();
                    instanceSET.setValue(attributeName, name);
                    instanceSET.setValue(attributePath, path);
                    instanceSET.setValue(attributeId, id);
                    instanceSET.setValue(attributeCheck, check);
                    instanceSET.setValue(attributeBlob, blob);
                    instanceSET.setValue(attributeCreateDate, date);
                    instanceSET.setValue(attributeCreateUID, create);
                    instanceSET.setValue(attributeMimetype, mime);
                }
                // Returns as soon as the last identifier is handled; with two identifiers, for
                // example, the test succeeds after the second pass. The loop falls through only
                // when the array is empty.
                if (++index == iStartObjectIdentifiers.Length) return new com.quavanex.pprgenericws.Status("Ok");
            }
            // Reached only for an empty identifier array, which is reported as error 1110.
            string errMsg = "iStartObjectIdentifiers is missing";
            throw new com.quavanex.catjwsinfra.CATServiceException(1110, errMsg);
        }

        /// <summary>
        /// Extracts the mask name by finding the first &lt;MaskName&gt; and &lt;/MaskName&gt; tags
        /// and trimming the text between them. For " &lt;MaskName&gt; LIST &lt;/MaskName&gt; " the
        /// start tag is at index 1, the text begins 10 characters later at index 11, and the
        /// trimmed result is "LIST". Returns null when the start tag is absent, or when the end tag
        /// is absent (index -1) or lies before the start tag.
        /// </summary>
        public static string getMaskFromSelectExpression(com.quavanex.pprgenericws.SelectClause exp) {
            string select = exp.getValue();
            int indexDebut = StringImpl.indexOf(select, "<MaskName>");
            int indexFin = StringImpl.indexOf(select, "</MaskName>");
            if (indexDebut < 0) return null;
            if (indexFin < indexDebut) return null;
            return StringImpl.trim(StringImpl.substring(select, indexDebut + StringImpl.length("<MaskName>"), indexFin));
        }

        /// <summary>
        /// Walks the workspace tree depth-first below WIDFather, appending each child record to
        /// allSubWS before descending into it, so a parent always comes before its own descendants.
        /// For children B and C of the start, with D under B, the order is B, D, C. Each record's
        /// Workspace_Child_ID keys the next level, and a null child container ends that branch.
        /// </summary>
        private void getallSubWS(string WIDFather) {
            com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer allRecurse = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getAllWSChild(WIDFather);
            if (allRecurse != null) {
                for (int i = 0; i < allRecurse.size(); i++) {
                    allSubWS.addElement(allRecurse.elementAt(i));
                    com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap Workspace = (com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap)allRecurse.elementAt(i);
                    getallSubWS(com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getArgs(Workspace,"Workspace_Child_ID"));
                }
            }
        }
        /// <summary>
        /// Gathers the documents of every workspace in allWS into one new container, in workspace
        /// order, each lookup keyed by the record's Workspace_Child_ID; a null allWS gives an empty
        /// container.
        /// </summary>
        private com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer getallSubDoc(com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer allWS) {
            com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer allDocInWSandRecurse = new com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer();
            if (allWS != null) {
                for (int i = 0; i < allWS.size(); i++) {
                    com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap Workspace = (com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap)allWS.elementAt(i);
                    com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer allDoc = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getDocsFromWSID(com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getArgs(Workspace, "Workspace_Child_ID"));
                    for (int j = 0; j < allDoc.size(); j++) {
                        allDocInWSandRecurse.addElement(allDoc.elementAt(j));
                    }
                }
            }
            return allDocInWSandRecurse;
        }
        /// <summary>
        /// Gathers documents the same way as getallSubDoc but passes criteria to each lookup and
        /// skips workspaces whose lookup returns null. The key is read through the session-bound
        /// accessor from getAccess(CATSession.getCurrentSession()).
        /// </summary>
        private com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer getallSubDocWithCriteria(com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer allWS, com.quavanex.PPRNBbase.query.PPRCriteria criteria) {
            com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer allDocInWSandRecurse = new com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer();
            if (allWS != null) {
                for (int i = 0; i < allWS.size(); i++) {
                    com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap Workspace = (com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap)allWS.elementAt(i);
                    com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer allDoc = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getDocsFromWSIDWithCriteria(com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess(CATSession.getCurrentSession()).getArgs(Workspace, "Workspace_Child_ID"), criteria);
                    if (allDoc != null) {
                        for (int j = 0; j < allDoc.size(); j++) {
                            allDocInWSandRecurse.addElement(allDoc.elementAt(j));
                        }
                    }
                }
            }
            return allDocInWSandRecurse;
        }

        /// <summary>
        /// Keeps the workspace records the session user may see. A record is kept when its stored
        /// owner ID equals the session id string, or when its ACL grants the user Write Access or
        /// Read Access. Null entries are skipped, and the result is a new container in input order.
        /// The parameter allSubWS hides the field of the same name.
        /// </summary>
        private com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer giveAllWsAuthorized(com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer allSubWS, com.quavanex.catjwsinfra.SessionToken iSessionId) {
            com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer allWSWhereIsAuth = new com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer();
            for (int index = 0; index < allSubWS.size(); index++) {
                com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap workspace = (com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap)allSubWS.elementAt(index);
                if (workspace != null) {
                    string ownerTemp = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getArgs(workspace, "Workspace_OwnerID");
                    // The ACL is parsed for every record, even one whose owner already matches,
                    // because the owner test comes after it.
                    CATACL wsACL = getAcl(workspace);
                    // The session id string itself is the value compared with the stored owner ID.
                    string ownerId = iSessionId.getSessionId();

                    // The user is looked up from the session id on each pass and kept in the sid
                    // field, then cast to CATSecurityID for both ACL checks.
                    sid = CATSession.getCurrentSession().getPO().getUserFromLogin(iSessionId.getSessionId());
                    if (StringImpl.equals(ownerTemp, ownerId) || wsACL.isAuthorized((CATSecurityID)sid, _writeAccess) || wsACL.isAuthorized((CATSecurityID)sid, _readAccess)) {
                        allWSWhereIsAuth.addElement(workspace);
                    }
                }
            }
            return allWSWhereIsAuth;
        }
        /// <summary>
        /// Builds a new CATACL on each call from the record's Workspace_ACL string.
        /// </summary>
        private CATACL getAcl(com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap workspace) {
            return new CATACL(com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.PPRAccessFactory.getAccess().getArgs(workspace, "Workspace_ACL"));
        }
        /// <summary>
        /// Looks up the two access tokens by name, which giveAllWsAuthorized relies on, and starts
        /// allSubWS as an empty container.
        /// </summary>
        public WorkspaceWebServicesImpl() {
            _readAccess = CATSecurityToken.get("Read Access");
            _writeAccess = CATSecurityToken.get("Write Access");
            sid = null;
            allSubWS = new com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer();
        }
        /// <summary>
        /// Calls ObjectImpl.clone and discards its result, then returns the shallow copy from
        /// base.MemberwiseClone, so a copy shares the allSubWS container and the token objects with
        /// the original.
        /// </summary>
        public virtual object MemberwiseClone() /* throws(CloneNotSupportedException) */ {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        /// <summary>
        /// Delegates to ObjectImpl.jloToString for the text form.
        /// </summary>
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
