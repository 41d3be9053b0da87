using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HlxZoneDB.
    /// </summary>
    public interface IHlxZone
    {
        HlxZoneInfo[] GetHlxZoneInfosByPanelId(HlxZoneInfo hlxInfo, int id, int size);
        HlxZoneInfo GetHlxZoneInfo(int id);
        void UpdateHlxZoneInfo(HlxZoneInfo zone, int num);
        void UpdateHlxZoneInfos(HlxZoneInfo[] zone);
    }
}
