/*
 * Declares storage of panels typed as AbstractHlxPanelInfo. It offers listing, a bool existence
 * check, lookup by int id, an address uniqueness check, insert, update and delete by id.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HlxPanelDB.
    /// </summary>
    public interface IHlxPanel
    {
        AbstractHlxPanelInfo[] GetHlxPanelInfos();
        bool GetIfHLXPanels();
        AbstractHlxPanelInfo GetHlxPanelInfo(int id);
        bool IsHLXAddressUnique(AbstractHlxPanelInfo info);
        AbstractHlxPanelInfo InsertHlxPanelInfo(AbstractHlxPanelInfo pnl);
        /// <summary>
        /// Unlike most update calls in these contracts, this one returns an AbstractHlxPanelInfo,
        /// so the caller receives a record back.
        /// </summary>
        AbstractHlxPanelInfo UpdateHlxPanelInfo(AbstractHlxPanelInfo pnl);
        void DeleteHlxPanelInfo(int id);
    }
}
