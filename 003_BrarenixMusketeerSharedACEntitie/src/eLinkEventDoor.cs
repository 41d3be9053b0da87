/*
 * Door link events: DoorForcedOpen is 0x61 and DoorHeldOpen is 0x63, and 0x62 has no member.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eLinkEventDoor
    {
        [EnumMember]
        DoorForcedOpen = 0x61,
        [EnumMember]
        DoorHeldOpen = 0x63,
    }
}
