/*
 * Declares reading, inserting, updating and deleting HikVisionServerInfo records, plus a
 * uniqueness check that takes a whole record.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HikVisionServerDB.
    /// </summary>
    public interface IHikVisionServer
    {
        HikVisionServerInfo[] GetHikVisionServers();
        HikVisionServerInfo GetHikVisionServerById(int IdHikVisionServer);
        /// <summary>
        /// Kept apart from insert and update and returns a bool, so a caller can run the check
        /// before either of those calls.
        /// </summary>
        bool IsHikvisionAddressUnique(HikVisionServerInfo info);
        HikVisionServerInfo InsertHikVisionServer(HikVisionServerInfo HikVisionServer);
        void UpdateHikVisionServer(HikVisionServerInfo HikVisionServer);
        void DeleteHikVisionServer(int IdHikVisionServer);
    }
}
