/*
 * Declares the part side of the product-structure service: creating, updating, versioning and
 * deleting parts, adding and deleting children, cutting, moving, updating and replacing part
 * instances, and expanding a structure. Every method returns a Status and is declared to throw
 * CATServiceException. Objects are named by Identifier or passed as Replica payloads. Extra
 * results are written into a ReplicaHolder the caller supplies. Only UpdatePartInstance also takes
 * a SessionToken.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;

namespace com.quavanex.enovwsprodstructintf
{
    [Guid("967024d8-3451-4212-923a-f9c33ab90ba2")]
    [JavaInterface]
    public interface IProdStructWS
    {
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status AddChildPart(com.quavanex.pprgenericws.Identifier iParentId, com.quavanex.pprgenericws.Identifier[] iChildIds, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oResult);

        /// <summary>
        /// iConfigurable is a string, not a bool, so this signature does not limit its values.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status CreatePart(com.quavanex.catjsystem.catjsyreplica.Replica iObjects, string iConfigurable, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oObjects);

        /// <summary>
        /// Cut, delete and the whole-part delete below take Identifiers only and have no holder, so
        /// the Status is their only result.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status CutPartInstance(com.quavanex.pprgenericws.Identifier iPIParentId, com.quavanex.pprgenericws.Identifier[] iPIChildIds);

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status DeleteChildPart(com.quavanex.pprgenericws.Identifier iParentId, com.quavanex.pprgenericws.Identifier[] iChildIds);

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status DeletePart(com.quavanex.pprgenericws.Identifier[] iObjectIds);

        /// <summary>
        /// Starts from one Identifier and filters with a SelectExpression. iDepth is a plain int
        /// with no range stated in this signature. The expanded objects come back in oResult, not
        /// in the Status.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status ExpandProductStructure(com.quavanex.pprgenericws.Identifier iObjectId, com.quavanex.pprgenericws.SelectExpression iSelect, int iDepth, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oResult);

        /// <summary>
        /// Takes the instances as a single Replica and has no holder, so the caller learns the
        /// outcome only from the Status.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status MovePartInstance(com.quavanex.catjsystem.catjsyreplica.Replica iInstances);

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status ReplacePart(com.quavanex.pprgenericws.Identifier iPIToReplaceId, com.quavanex.pprgenericws.Identifier iPIReplacementId, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oReplica);

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status UpdatePart(com.quavanex.catjsystem.catjsyreplica.Replica iObjects, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oObjects);

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status UpdatePartInstance(com.quavanex.catjwsinfra.SessionToken iSessionToken, com.quavanex.catjsystem.catjsyreplica.Replica iObjects, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oObjects);

        /// <summary>
        /// iApplicabilityDate is a string, so this signature does not fix its format.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status VersionPart(com.quavanex.pprgenericws.Identifier[] iObjectIds, string iApplicabilityDate, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oObjects);
    }
}
