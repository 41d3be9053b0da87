/*
 * Declares the panel model list and the HLX ADC types. eACType numbers models explicitly from 0 to
 * 36 with Unknown at 255. Value 13 goes only to Axtrax400, which, unlike every other member, has
 * no EnumMember.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eACType
    {
        [EnumMember]
        AC215 = 0,
        [EnumMember]
        AC215_SPV = 1,
        [EnumMember]
        AC225 = 2,
        [EnumMember]
        AC225_MDIO84 = 3,
        [EnumMember]
        AC225_MDD02 = 4,
        [EnumMember]
        AC525 = 5,
        [EnumMember]
        AC525_MDIO84 = 6,
        [EnumMember]
        AC525_MDD02 = 7,
        [EnumMember]
        AC425 = 8,
        [EnumMember]
        AC425_MDIO84 = 9,
        [EnumMember]
        AC425_MDD04 = 10,
        [EnumMember]
        AC215_PRO = 11,
        [EnumMember]
        AC215B = 12,
        [EnumMember]
        AC225B = 14,
        [EnumMember]
        AC225B_MDIO84 = 15,
        [EnumMember]
        AC225B_MDD02 = 16,
        [EnumMember]
        AC425B = 17,
        [EnumMember]
        AC425B_MDIO84 = 18,
        [EnumMember]
        AC425B_MDD04 = 19,
        /// <summary>
        /// AC825 (20) is followed by its D805, R805, S805 and P805 variants at 21 to 24, and the
        /// Ext825 variants at 25 to 28 use the same suffix order.
        /// </summary>
        [EnumMember]
        AC825 = 20,
        [EnumMember]
        AC825_D805 = 21,
        [EnumMember]
        AC825_R805 = 22,
        [EnumMember]
        AC825_S805 = 23,
        [EnumMember]
        AC825_P805 = 24,
        [EnumMember]
        Ext825_D805 = 25,
        [EnumMember]
        Ext825_R805 = 26,
        [EnumMember]
        Ext825_S805 = 27,
        [EnumMember]
        Ext825_P805 = 28,
        [EnumMember]
        AC825_ETH = 29,
        [EnumMember]
        AC25B = 30,
        [EnumMember]
        AC325B = 31,
        [EnumMember]
        AC5B = 32,
        [EnumMember]
        AC165B = 33,
        [EnumMember]
        AC215IP = 34,
        [EnumMember]
        AC225IP = 35,
        [EnumMember]
        AC225IP_LITE = 36,
        /// <summary>
        /// Unknown is 255, far above the highest model (36), so new models can take 37 onward
        /// without meeting it.
        /// </summary>
        [EnumMember]
        Unknown = 255,
        // The older controller that shares the AC215's bootloader check (the number the list skips).
        Axtrax400 = 13,
    }
    
    /// <summary>
    /// HLX32 is 0 and HLX08 is 1, so an unset field reads as HLX32.
    /// </summary>
    [DataContract]
    public enum eHlxADCType
    {
        [EnumMember]
        HLX32 = 0
        , [EnumMember]
        HLX08 = 1
    }
}
