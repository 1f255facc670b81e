using gce = com.quavanex.enovwsconcengintf;
using cat = com.quavanex.catjwsinfra;
using pbr = com.quavanex.pprgenericws;

namespace com.quavanex.enovwsconcengintf
{
	#region IConcEngWS interface

    /// <summary>
	/// Java Interface : IConcEngWS
	/// IConcEngWS : Smart Server Service to manage objects locks
	/// </summary>
	[System.Runtime.InteropServices.Guid("d4ca37ba-94e8-4e29-b2c8-b4efc27082f6")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IConcEngWS
	{
        /// <summary>
        /// Java Method : GetLock
        /// This API retrieves the lock information on objects
        /// </summary>
        /// <param name="iSessionToken">
        /// Session token.
        /// </param><param name="iObjectIds">
        /// Identifiers of object.
        /// </param><param name="oLockInfos">
        /// Information about lock on object.
        /// </param><returns>
        /// Status
        /// </returns>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		pbr.Status GetLock(cat.SessionToken iSessionToken, pbr.Identifier[] iObjectIds, gce.ObjectLockInfoArrayHolder oLockInfos);

        /// <summary>
        /// Java Method : Lock
        /// This routine locks a set of business objects.
        /// </summary>
        /// <param name="iObjectIds">
        /// Identifiers of object.
        /// </param><returns>
        /// Status
        /// </returns>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		pbr.Status Lock(pbr.Identifier[] iObjectIds);

        /// <summary>
        /// Java Method : TransferOwnership
        /// This routine changes the owner of the existing lock on objects.
        /// </summary>
        /// <param name="iSessionToken">
        /// Session token.
        /// </param><param name="iObjOwners">
        /// Identifiers of object and the information on new owner.
        /// </param><param name="iSendEmail">
        /// Send email to the new owner.
        /// </param><returns>
        /// Status
        /// </returns>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		pbr.Status TransferOwnership(cat.SessionToken iSessionToken, gce.ObjectLockInfo[] iObjOwners, bool iSendEmail);

        /// <summary>
        /// Java Method : Unlock
        /// This routine unlocks locked business objects.
        /// </summary>
        /// <param name="iObjectIds">
        /// Identifiers of object.
        /// </param><returns>
        /// Status
        /// </returns>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		pbr.Status Unlock(pbr.Identifier[] iObjectIds);
	}

	#endregion
}
