/*
 * Declares ReaderFormatInfo storage: listing, lookup by id, insert returning an int, update, and
 * delete by id.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by ReaderFormatDB.
    /// </summary>
    public interface IReaderFormat
    {
        ReaderFormatInfo[] GetReaderFormats();
        ReaderFormatInfo GetReaderFormatByID(int id);
        /// <summary>
        /// Returns an int rather than the stored ReaderFormatInfo.
        /// </summary>
        int InsertReaderFormat(ReaderFormatInfo info);
        void UpdateReaderFormat(ReaderFormatInfo info);
        void DeleteReaderFormat(int idReaderFormat);
    }
}
