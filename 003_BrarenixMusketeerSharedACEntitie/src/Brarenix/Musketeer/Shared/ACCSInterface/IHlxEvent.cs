using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HlxEventDB.
    /// </summary>
    public interface IHlxEvent
    {
        HlxEventInfo[] GetHlxEvents();
        HlxEventInfo[] GetHlxEventsByDate(DateTime dtFrom, DateTime dtTo);
        HlxEventInfo[] GetHlxEventsByPanel(int pnlid);
    }
}
