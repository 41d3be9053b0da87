/*
 * Declares panel storage and operations on BasePanelInfo. Panels can be listed, filtered by
 * network, user counter or enabled state, or looked up by id or hardware number. The contract also
 * covers free-slot queries and insert, update and delete. It further declares actions on a panel:
 * test, manual extension search, manual operation, firmware update and full upload.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by PanelsDB.
    /// </summary>
    public interface IPanels
    {
        BasePanelInfo[] GetPanels();
        BasePanelInfo[] GetPanelsWithUserCounter();
        BasePanelInfo[] GetPanelsWithUserCounterByAccessID(int id);
        bool GetIfPanelsWithUserCounter(int id);
        BasePanelInfo[] GetPanelsByNet(int idNet);
        BasePanelInfo[] GetFullPanelsByNet(int idNet);
        ACHLXLinkInfo[] GetACHLXLinksArrays(int panelId);
        BasePanelInfo GetFullPanel(int id);
        int GetPanelsNumByNet(int idNet);
        BasePanelInfo[] GetPanelsEnabledByNet(int idNet, bool bEnabled);
        BasePanelInfo GetPanelsById(int idPanel);
        int GetFreeHardwareSecond(int idNet);
        int GetFreeHardware(int idNet);
        BasePanelInfo GetPanelByHardware(int idNet, int idPanelHard);
        bool HasPanels();
        /// <summary>
        /// Insert and update carry the same extra data: two bool arrays, interlocks and antip, and
        /// a PanelFilterInfo array. Callers must supply all three along with the panel.
        /// </summary>
        BasePanelInfo InsertPanel(BasePanelInfo panel, bool[] interlocks, bool[] antip, PanelFilterInfo[] filters);
        /// <summary>
        /// Takes only the panel, with none of the extra arrays that InsertPanel requires.
        /// </summary>
        BasePanelInfo InsertBoardToPanel(BasePanelInfo panel);
        void TestPanel(BasePanelInfo panel);
        void ManualExtensionSearch(BasePanelInfo panel);
        /// <summary>
        /// Identifies the panel by int id, not by BasePanelInfo, and reports a bool.
        /// </summary>
        bool ManualOperaionPanel(int pnlid, ManualOperaionInfo manop);
        void UpdatePanel(BasePanelInfo panel, bool[] interlocks, bool[] antip, PanelFilterInfo[] filters);
        /// <summary>
        /// Besides the panel, passes a firmware string, an int array of extension ids and a version
        /// string.
        /// </summary>
        void FirmwareUpdatePanel(BasePanelInfo panel, string firmware, int[] extIds, string frmVer);
        void StartFullUpload(BasePanelInfo pnl);
        void DeletePanel(BasePanelInfo panel);
    }
}
