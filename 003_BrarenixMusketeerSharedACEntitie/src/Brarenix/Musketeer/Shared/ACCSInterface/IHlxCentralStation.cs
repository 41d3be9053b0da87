using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HlxCentralStationDB.
    /// </summary>
    public interface IHlxCentralStation
    {
        HlxCentralStationInfo GetHlxCentralStationInfo(int id);
        void UpdateHlxCentralStationInfo(HlxCentralStationInfo info);
    }
}
