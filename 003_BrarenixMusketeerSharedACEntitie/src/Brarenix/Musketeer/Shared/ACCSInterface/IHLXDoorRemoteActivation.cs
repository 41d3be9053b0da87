/*
 * Declares the operations on HLXDoorRemoteActivationInfo records. Two lookups by an int id return
 * arrays. Records can be inserted one at a time or as a batch, and updated. They can be deleted by
 * three different int keys: door id, HLX id or record id.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HLXDoorRemoteActivationDB.
    /// </summary>
    public interface IHLXDoorRemoteActivation
    {
        HLXDoorRemoteActivationInfo[] GetHLXDoorRemoteActivationInfoByHLX(int id);
        HLXDoorRemoteActivationInfo[] GetHLXDoorRemoteActivationInfoLinkByDoor(int id);
        /// <summary>
        /// The single insert returns an HLXDoorRemoteActivationInfo, but the batch insert on the
        /// next line returns nothing, so only the single form gives the caller a record back.
        /// </summary>
        HLXDoorRemoteActivationInfo InsertHLXDoorRemoteActivationInfo(HLXDoorRemoteActivationInfo info);
        void InsertHLXDoorRemoteActivationInfos(HLXDoorRemoteActivationInfo[] infos);
        void UpdateHLXDoorRemoteActivationInfo(HLXDoorRemoteActivationInfo info);
        void DeleteHLXDoorRemoteActivationInfoDoorId(int id);
        void DeleteHLXDoorRemoteActivationInfoHLXId(int id);
        void DeleteHLXDoorRemoteActivationInfoById(int id);
    }
}
