/*
 * Link source codes for inputs 1 to 32, where each code is 0x20 plus the input number: Input1 is
 * 0x21 and Input32 is 0x40. The byte base type keeps every value in a single byte.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eLinkSorceInput : byte
    {
        /// <summary>
        /// The input number is the code minus 0x20. For example, Input10 is 0x2A, and 42 minus 32
        /// gives 10.
        /// </summary>
        [EnumMember]
        Input1 = 0x21,
        [EnumMember]
        Input2 = 0x22,
        [EnumMember]
        Input3 = 0x23,
        [EnumMember]
        Input4 = 0x24,
        [EnumMember]
        Input5 = 0x25,
        [EnumMember]
        Input6 = 0x26,
        [EnumMember]
        Input7 = 0x27,
        [EnumMember]
        Input8 = 0x28,
        [EnumMember]
        Input9 = 0x29,
        [EnumMember]
        Input10 = 0x2A,
        [EnumMember]
        Input11 = 0x2B,
        [EnumMember]
        Input12 = 0x2C,
        [EnumMember]
        Input13 = 0x2D,
        [EnumMember]
        Input14 = 0x2E,
        [EnumMember]
        Input15 = 0x2F,
        [EnumMember]
        Input16 = 0x30,
        [EnumMember]
        Input17 = 0x31,
        [EnumMember]
        Input18 = 0x32,
        [EnumMember]
        Input19 = 0x33,
        [EnumMember]
        Input20 = 0x34,
        [EnumMember]
        Input21 = 0x35,
        [EnumMember]
        Input22 = 0x36,
        [EnumMember]
        Input23 = 0x37,
        [EnumMember]
        Input24 = 0x38,
        [EnumMember]
        Input25 = 0x39,
        [EnumMember]
        Input26 = 0x3A,
        [EnumMember]
        Input27 = 0x3B,
        [EnumMember]
        Input28 = 0x3C,
        [EnumMember]
        Input29 = 0x3D,
        [EnumMember]
        Input30 = 0x3E,
        [EnumMember]
        Input31 = 0x3F,
        /// <summary>
        /// Input32 at 0x40 is the last input code. The codes in eLinkSorceReader start at 0x41, so
        /// the input range and the reader range do not overlap.
        /// </summary>
        [EnumMember]
        Input32 = 0x40
    }
}
