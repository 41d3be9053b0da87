/*
 * Declares reads and writes of HLXACLinkVideoPopupInfo, reached through IACCSService. Each record
 * is looked up by link id, or by link id and PC name.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HLXACLinkVideoPopupDB.
    /// </summary>
    public interface IHLXACLinkVideoPopup
    {
        HLXACLinkVideoPopupInfo[] GetHLXACLinkVideoPopupInfoLinkId(int linkid);
        /// <summary>
        /// Keyed on link id and PC name, this returns one record, where the call above returns
        /// every record for the link.
        /// </summary>
        HLXACLinkVideoPopupInfo GetHLXACLinkVideoPopupInfoLinkIdPC(int linkid, string pc);
        HLXACLinkVideoPopupInfo InsertHLXACLinkVideoPopupInfo(HLXACLinkVideoPopupInfo info);
        void UpdateHLXACLinkVideoPopupInfo(HLXACLinkVideoPopupInfo info);
        void DeleteHLXACLinkVideoPopupInfoLinkId(int id);
        /// <summary>
        /// Deletes by id and PC name, where the call above deletes by id alone.
        /// </summary>
        void DeleteHLXACLinkVideoPopupInfoLinkIdPC(int id, string pc);
    }
}
