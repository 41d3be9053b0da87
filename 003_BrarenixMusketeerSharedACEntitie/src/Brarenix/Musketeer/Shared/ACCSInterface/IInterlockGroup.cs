/*
 * Declares InterlockGroupInfo storage keyed by network id. It offers a per-network lookup, an
 * insert and an update that both return the record, and a delete.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by InterlockGroupDB.
    /// </summary>
    public interface IInterlockGroup
    {
        InterlockGroupInfo[] GetInterlockGroupsByNetworkID(int id);
        InterlockGroupInfo InsertInterlockGroup(InterlockGroupInfo readgrp);
        InterlockGroupInfo UpdtaInterlockGroup(InterlockGroupInfo readgrp);
        /// <summary>
        /// Takes the whole InterlockGroupInfo rather than an int id.
        /// </summary>
        void DeleteInterlockGroupsByID(InterlockGroupInfo grp);
    }
}
