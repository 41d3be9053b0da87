/*
 * Declares reads and writes of GlobalApInfo, reached through IACCSService.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by GlobalApDB.
    /// </summary>
    public interface IGlobalAp
    {
        GlobalApInfo[] GetGlobalAp();
        GlobalApInfo GetGlobalApByID(int IdGlobalAntip);
        /// <summary>
        /// Returns AccAreaInfo records, not GlobalApInfo.
        /// </summary>
        AccAreaInfo[] GetAvailbleAccessArea();
        int InsertGlobalAp(GlobalApInfo Antip);
        void UpdateGlobalAp(GlobalApInfo Antip);
        void DeleteGlobalAp(int AntipID);
    }
}
