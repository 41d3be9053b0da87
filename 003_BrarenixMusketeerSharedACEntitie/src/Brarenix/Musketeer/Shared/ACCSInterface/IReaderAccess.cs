/*
 * Declares ReaderAccessInfo storage keyed by PC name: lookup by name, lookup by reader and name,
 * insert, and update.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by ReaderAccessDB.
    /// </summary>
    public interface IReaderAccess
    {
        ReaderAccessInfo[] GetReaderAccessByPcName(String pcname);
        /// <summary>
        /// Needs both a reader int and a PC name string to pick one record.
        /// </summary>
        ReaderAccessInfo GetReaderAccessByReaderAndPcName(int rdr, string pcname);
        int InsertReaderAccess(ReaderAccessInfo ReaderAccess);
        void UpdateReaderAccess(ReaderAccessInfo racc);
    }
}
