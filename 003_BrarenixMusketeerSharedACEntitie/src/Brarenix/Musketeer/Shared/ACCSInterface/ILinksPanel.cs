/*
 * Declares queries and edits on LinksPanelInfo. Links are read by source, by alarm event, by
 * panel, by id, or as the set returned by GetLinksManualOutputOpened. The contract also includes
 * two duplicate-alarm checks, a source-name lookup, a priority lookup, and insert, update and
 * delete.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by LinksPanelDB.
    /// </summary>
    public interface ILinksPanel
    {
        /// <summary>
        /// Differs from the next method by the extra iIdLink argument. The two bool checks
        /// otherwise take the same source, event and panel ints.
        /// </summary>
        bool IsAlarmDefineInCurrentLink(int iIdLink, int iSource, int iEvent, int iPanel);
        bool IsAlarmAlreadyDefine(int iSource, int iEvent, int iPanel);
        LinksPanelInfo[] GetLinksPanelBySource(int panelNum, byte wSource);
        LinksPanelInfo GetLinkPanelByAlarmEvent(EventPanelInfo alarm);
        string GetLinkSourceName(int idPanel, byte wSource, eLinkSorce eLinkType);
        LinksPanelInfo[] GetLinksPanelByPanel(int idPanel);
        LinksPanelInfo[] GetLinksManualOutputOpened();
        LinksPanelInfo GetLinksPanelById(int idLink);
        /// <summary>
        /// Returns a byte priority chosen by four inputs, one of them an eACType.
        /// </summary>
        byte GetPriority(int id, int panelNum, byte wSource, eACType actype);
        int InsertLinksPanel(LinksPanelInfo linksPanel);
        void UpdateLinksPanel(LinksPanelInfo linksPanel);
        /// <summary>
        /// Changes a single bool on a link by id, without sending the whole LinksPanelInfo.
        /// </summary>
        void UpdateLinkGlobalOutputManualClosed(int id, bool bGlobalOutputManualClosed);
        void DeleteLinksPanel(LinksPanelInfo link);
    }
}
