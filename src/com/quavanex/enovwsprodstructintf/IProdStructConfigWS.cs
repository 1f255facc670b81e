/*
 * Declares the configuration side of the product-structure service: attaching objects to a
 * category or spec, creating categories, specs, config handlers and modifications, reading,
 * resolving and changing operations, and updating modification effectivity. Every method returns a
 * Status and is declared to throw CATServiceException. Objects are named by Identifier or sent as
 * Replica payloads. Results beyond the Status come back in a holder the caller supplies, either a
 * ReplicaHolder or an OperationStructureArrayHolder. Three methods take a ConfigExpression that
 * carries the expression string.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;

namespace com.quavanex.enovwsprodstructintf
{
    [Guid("1a907d14-9122-4ec3-8b05-5a52f26979c8")]
    [JavaInterface]
    public interface IProdStructConfigWS
    {
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status AttachObjToCatSpec(com.quavanex.pprgenericws.Identifier iCatOrSpec, com.quavanex.pprgenericws.Identifier[] iObjectIds);

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status CreateCategory(com.quavanex.catjsystem.catjsyreplica.Replica iObjects, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oObjects);

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status CreateConfigHandler(com.quavanex.pprgenericws.Identifier iPRCId, ConfigExpression iConfigExp, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oResult);

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status CreateModification(com.quavanex.pprgenericws.Identifier iPIObjectId, ConfigExpression iConfigExp, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oResult);

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status CreateSpec(com.quavanex.pprgenericws.Identifier iCategory, com.quavanex.catjsystem.catjsyreplica.Replica iSpecToBeCreated, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oObjects);

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status GetOperations(com.quavanex.pprgenericws.Identifier iObjectId, OperationStructureArrayHolder oOperations);

        /// <summary>
        /// The operation is named by a plain string, and the modification, the replaced object and
        /// its replacement are three separate Identifiers. No holder is passed, so the caller gets
        /// only the Status back.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status ModifyObjOnMod(string iOpNamed, com.quavanex.pprgenericws.Identifier iModID, com.quavanex.pprgenericws.Identifier iObjToBreplaced, com.quavanex.pprgenericws.Identifier iObjreplacing);

        /// <summary>
        /// Takes the same holder type that GetOperations fills, but here it is an input, so the
        /// caller sets its value before the call.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status ResolveOperations(com.quavanex.pprgenericws.Identifier iEnovMod, OperationStructureArrayHolder iOperation);

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        com.quavanex.pprgenericws.Status UpdateModEffectivity(com.quavanex.pprgenericws.Identifier iPIModId, ConfigExpression iConfigExp, com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oResult);
    }

}
