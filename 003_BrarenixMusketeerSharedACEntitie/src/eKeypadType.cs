/*
 * Keypad type codes 0 to 4. Inactive is 0, so an unset value means no active keypad; the other
 * codes name Wiegand formats.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eKeypadType
    {
        [EnumMember]
        Inactive = 0x00,
        [EnumMember]
        Wiegand6Brarenix = 0x01,
        [EnumMember]
        Wiegand6HID = 0x02,
        [EnumMember]
        Wiegand8Brust = 0x03,
        [EnumMember]
        Wiegand4Bits = 0x04
    }
}
