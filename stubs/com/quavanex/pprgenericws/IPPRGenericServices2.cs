// Stand-in for pprgenericws's generic PPR web-service contract (version 2), as WorkspaceWebServicesImpl implements it.
namespace com.quavanex.pprgenericws
{
    public interface IPPRGenericServices2
    {
        Status getClassesShortDefinition(catjwsinfra.SessionToken iSessionId, PackageIdentifier[] iPackages, ClassIdentifierArrayHolder oTypes);
        Status getAttributesDefinition(catjwsinfra.SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, catjwsinfra.catjwsitype.ReplicaHolder oAttributes);
        Status getAttributesDefinitions(catjwsinfra.SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, catjwsinfra.catjwsitype.ReplicaHolder oAttributes);
        Status expandObjects(catjwsinfra.SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, string iRelationName, DirEnum iDirection, int iNumberOfLevels, SelectExpression iSelectExpression, catjwsinfra.catjwsitype.ReplicaHolder oResults);
    }
}
