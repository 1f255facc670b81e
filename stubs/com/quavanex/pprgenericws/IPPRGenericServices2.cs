// Stand-in for pprgenericws's generic PPR web-service contract (version 2), as WorkspaceWebServicesImpl implements it.
namespace com.quavanex.pprgenericws
{
    public interface IPPRGenericServices2
    {
        Status getUserInformation(UserNamePassword iUserIdentity, catjwsinfra.catjwsitype.ReplicaHolder oUserEnvironment);
        Status getPackagesDefinition(catjwsinfra.SessionToken iSessionId, PackageDefinitionArrayHolder oPackages);
        Status getClassesShortDefinition(catjwsinfra.SessionToken iSessionId, PackageIdentifier[] iPackages, ClassIdentifierArrayHolder oTypes);
        Status getClassDefinition(catjwsinfra.SessionToken iSessionId, ClassIdentifier iClassId, catjwsinfra.catjwsitype.ReplicaHolder oClassDefinition);
        Status getAttributesDefinition(catjwsinfra.SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, catjwsinfra.catjwsitype.ReplicaHolder oAttributes);
        Status getAttributesDefinitions(catjwsinfra.SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, catjwsinfra.catjwsitype.ReplicaHolder oAttributes);
        Status getAttributesDisplayDefinition(catjwsinfra.SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, catjwsinfra.catjwsitype.ReplicaHolder oAttributes, pprvisualdef.PPRDisplayDefinitionHolder oDisplayCharacteristics);
        Status getAttributesDisplayDefinitions(catjwsinfra.SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, catjwsinfra.catjwsitype.ReplicaHolder oAttributes, pprvisualdef.PPRDisplayDefinitionArrayHolder oDisplayCharacteristics);
        Status createObject(catjwsinfra.SessionToken iSessionId, catjsystem.catjsyreplica.Replica iData, IdentifierHolder oObjectIdentifier);
        Status deleteObject(catjwsinfra.SessionToken iSessionId, Identifier iObjectIdentifier);
        Status getObjects(catjwsinfra.SessionToken iSessionId, Identifier[] iIdentifiers, SelectClause iSelectClause, catjwsinfra.catjwsitype.ReplicaHolder oResults);
        Status queryObjectsCount(catjwsinfra.SessionToken iSessionId, SelectExpression iSelectExpression, catjwsinfra.catjwsitype.IntHolder oResultsCount);
        Status expandObjectCount(catjwsinfra.SessionToken iSessionId, Identifier iStartObjectIdentifier, string iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, catjwsinfra.catjwsitype.IntHolder oNumberOfEntities);
        Status expandObject(catjwsinfra.SessionToken iSessionId, Identifier iStartObjectIdentifier, string iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, catjwsinfra.catjwsitype.ReplicaHolder oResults);
        Status expandObjectsCount(catjwsinfra.SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, string iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, catjwsinfra.catjwsitype.IntHolder oNumberOfEntities);
        Status expandObjects(catjwsinfra.SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, string iRelationName, DirEnum iDirection, int iNumberOfLevels, SelectExpression iSelectExpression, catjwsinfra.catjwsitype.ReplicaHolder oResults);
    }
}
