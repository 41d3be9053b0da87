/*
 * Declares NetworksDaylightInfo storage: lookup, insert, update and delete by int.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by NetworksDaylightDB.
    /// </summary>
    public interface INetworksDaylight
    {
        NetworksDaylightInfo GetNetworksDaylightById(int id);
        /// <summary>
        /// Insert returns the record, unlike the int-returning inserts in several sibling
        /// contracts.
        /// </summary>
        NetworksDaylightInfo InsertNetworksDaylight(NetworksDaylightInfo networksDaylight);
        void UpdateNetworksDaylight(NetworksDaylightInfo networksDaylight);
        void DeleteNetworksDaylight(int networksDaylightNum);
    }
}
