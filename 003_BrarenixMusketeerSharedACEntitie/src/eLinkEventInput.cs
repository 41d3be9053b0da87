/*
 * Input link events 0x21 to 0x23, plus Timezone at 0x81, the same code that eLinkEventOutput uses
 * for its Timezone.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eLinkEventInput
    {
        [EnumMember]
        InputActive = 0x21,
        [EnumMember]
        InputIdle = 0x22,
        [EnumMember]
        InputTrouble = 0x23,
        [EnumMember]
        Timezone = 0x81
    }
}
