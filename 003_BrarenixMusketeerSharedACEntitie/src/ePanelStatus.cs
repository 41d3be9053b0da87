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
        ProgramExtension
    }
}
