using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum ePanelStatus
    {
        /// <summary>
        /// Inactive is zero, so a panel whose status was never set reads as Inactive.
        /// </summary>
        [EnumMember]
        Inactive,

        [EnumMember]
        Connected,

        [EnumMember]
        NotResponding,

        [EnumMember]
        Initialize,

        [EnumMember]
        NetworkInactive,

        [EnumMember]
        InitializationFailed,

        /// <summary>
        /// New states should go after ProgramExtension so that the existing numbers stay the same.
        /// </summary>
        [EnumMember]
        DownloadFirmware,

        [EnumMember]
        NoFirmware,

        [EnumMember]
        FullUpload,

        [EnumMember]
        ProgramExtension,

        /// <summary>
        /// The states the server gives a panel itself: switched off or over the licence limit,
        /// on a network that is off, not yet downloaded, newly added, replaced by another unit,
        /// and changed (its peripherals, itself or its network) while its downloads wait.
        /// </summary>
        [EnumMember]
        Disabled,

        [EnumMember]
        UnAssigned,

        [EnumMember]
        UnDownloaded,

        [EnumMember]
        New,

        [EnumMember]
        Replaced,

        [EnumMember]
        PERIPHERAL_MODIFIED,

        [EnumMember]
        PANEL_MODIFIED,

        [EnumMember]
        NETWORK_MODIFIED,

        // Names the client uses: a panel switched off, one that lost communication.
        None = Inactive, Disconnected = NotResponding
    }
}
