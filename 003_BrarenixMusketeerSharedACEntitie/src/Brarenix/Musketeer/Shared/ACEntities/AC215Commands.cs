/*
 * The panel commands and answers are 48 members numbered 1 through 48 with no gaps, each marked
 * EnumMember. The stored byte holds the number, while data contract serialization sends the member
 * name, so once stored rows or connected clients use a member, both its number and its name have
 * to stay fixed.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// The commands the server queues for a panel (tblDownload.eCommand, stored as a byte) and the
    /// messages a panel answers with.
    /// </summary>
    [DataContract, Serializable]
    public enum AC215Commands
    {
        /// <summary>
        /// No member has the value 0, so default(AC215Commands) names no command, and data contract
        /// serialization fails on a value that names no member.
        /// </summary>
        [EnumMember] AC_EctTzBlockDownload = 1,
        [EnumMember] CARD_DEFINITION_DOOR = 2,
        [EnumMember] CC215Code_Card = 3,
        [EnumMember] CC215Code_deleteCard = 4,
        [EnumMember] CmdEmptyCrd = 5,
        [EnumMember] CmdGetCrdNumber = 6,
        [EnumMember] CmdJSRetrieveLocalDB = 7,
        [EnumMember] CmdMassAsyncAdd825 = 8,
        [EnumMember] CmdMassAsyncDel825 = 9,
        [EnumMember] CmdMassUsrAsyncAdd825 = 10,
        [EnumMember] CmdMassUsrAsyncDel825 = 11,
        [EnumMember] CmdOpenConnection = 12,
        [EnumMember] CmdRequestFirmwareParameters = 13,
        [EnumMember] CommandInOut = 14,
        [EnumMember] Command_DownloadPanelReaders = 15,
        [EnumMember] DOWNLOAD_FLAG = 16,
        [EnumMember] DownloadHoliday = 17,
        [EnumMember] DownloadInputOutputGroup = 18,
        [EnumMember] EC_CMND_PNL215_ADDQRYRDR = 19,
        [EnumMember] LINKS_PANEL = 20,
        [EnumMember] LocalDataUpToDate = 21,
        [EnumMember] MassPanelAreas = 22,
        [EnumMember] MassPanelArmingUnits = 23,
        [EnumMember] MassPanelInputGroups = 24,
        [EnumMember] MassPanelUsers = 25,
        [EnumMember] PANEL_MONITOR_POLICY = 26,
        [EnumMember] PANEL_SET_EVENT_FILTER_210 = 27,
        [EnumMember] PanelIOSettings = 28,
        [EnumMember] REBOOT = 29,
        [EnumMember] SC_TS_REACT_LOGIC_INTRFACE = 30,
        [EnumMember] SET_DOORS_INTERLOCK_GROUPS = 31,
        [EnumMember] SetInputParams = 32,
        [EnumMember] UpgradeFirmwareComplete = 33,
        [EnumMember] ac215BoardDownload = 34,
        [EnumMember] ac215ChacksumCalculateBOOT = 35,
        [EnumMember] ac215ChacksumCalculateFLASH = 36,
        [EnumMember] ac215EnableDoorRelockByIb = 37,
        [EnumMember] ac215PopidomInit = 38,
        [EnumMember] ac215Store2MIFARE = 39,
        [EnumMember] cmd59Set880InputGroups = 40,
        [EnumMember] eCmdClearUserByNumber = 41,
        [EnumMember] eCmdPutUser = 42,
        [EnumMember] f_Msg_Device_GetPanelTime = 43,
        [EnumMember] f_Msg_Device_SetPanelTime = 44,
        [EnumMember] f_Msg_Networking_Status = 45,
        [EnumMember] f_Msg_Panel_Idle = 46,
        [EnumMember] s900_Req_ExtensionSearch = 47,
        /// <summary>
        /// Event ends the list at 48; a new member numbered 49 leaves the existing numbers
        /// unchanged, and any value above 255 would not fit the stored byte.
        /// </summary>
        [EnumMember] Event = 48,
    }
}
