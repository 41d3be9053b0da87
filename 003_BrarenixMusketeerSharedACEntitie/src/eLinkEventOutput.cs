/*
 * Output link events OutOn 0x11 and OutOff 0x12, plus Timezone at 0x81, which is shared with
 * eLinkEventInput.Timezone.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eLinkEventOutput
    {
        [EnumMember]
        OutOn = 0x11,
        [EnumMember]
        OutOff = 0x12,
        [EnumMember]
        Timezone = 0x81
    }
}
