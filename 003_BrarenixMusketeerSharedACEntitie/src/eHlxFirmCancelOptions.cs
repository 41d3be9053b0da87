/*
 * Firmware cancel requests are coded 1 to 3. No member is 0, so the default value of this enum has
 * no name.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eHlxFirmCancelOptions
    {
        [EnumMember]
        CancelUpgradesFW = 0x01,
        [EnumMember]
        CancelDownloadVoice = 0x02,
        [EnumMember]
        CancelSoundVoice = 0x03
    }
}
