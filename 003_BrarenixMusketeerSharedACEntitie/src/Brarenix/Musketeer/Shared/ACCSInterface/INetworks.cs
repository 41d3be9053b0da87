/*
 * Declares network storage as BaseNetworkInfo: listing, filtering by type, lookup by id,
 * uniqueness and free-slot queries, insert, update and delete. It also declares operations on a
 * NetworkInfo for finding panels and driving a modem.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by NetworksDB.
    /// </summary>
    public interface INetworks
    {
        BaseNetworkInfo[] GetNetworks();
        BaseNetworkInfo[] GetFullNetworks();
        /// <summary>
        /// The eAcType argument defaults to eAcNetType.All, so callers that give only wType get the
        /// result for that default.
        /// </summary>
        BaseNetworkInfo[] GetNetworksByType(eNetworkType wType, eAcNetType eAcType = eAcNetType.All);
        BaseNetworkInfo[] GetNetworksByTypeEnabled(eNetworkType wType);
        BaseNetworkInfo GetNetworkById(int idNet);
        bool IsNetworkAddressUnique(BaseNetworkInfo info);
        int GetFreeNetworkSecond();
        BaseNetworkInfo InsertNetwork(BaseNetworkInfo network);
        BaseNetworkInfo UpdateNetwork(BaseNetworkInfo network);
        /// <summary>
        /// Start and stop come as a pair on the same NetworkInfo, so a caller that starts a search
        /// has a matching call to end it.
        /// </summary>
        void StartFindPanel(NetworkInfo network);
        void StopFindPanel(NetworkInfo network);
        void DeleteNetwork(BaseNetworkInfo network);
        void ModemInitialization(NetworkInfo net);
        void ModemConnecting(NetworkInfo net);
        void ModemDisconnecting(NetworkInfo net);
    }
}
