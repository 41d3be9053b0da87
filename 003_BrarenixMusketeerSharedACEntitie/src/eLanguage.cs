/*
 * Language codes, listed out of numeric order. Each member carries its own code, some small, such
 * as English 0x9, and some larger, such as Hebrew 0x40D or ChineseTraditional 0x7C04.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eLanguage
    {
        /// <summary>
        /// ByWindowsDefinition is 0, the default value, so an unset language field reads as
        /// ByWindowsDefinition.
        /// </summary>
        [EnumMember]
        ByWindowsDefinition = 0x0,
        /// <summary>
        /// English 0x9, EnglishM 0x20 and EnglishUSA 0x409 are three distinct values, so a check
        /// for one of them misses the other two.
        /// </summary>
        [EnumMember]
        English = 0x9,
        [EnumMember]
        Hebrew = 0x40D,
        [EnumMember]
        Spanish = 0xA,
        [EnumMember]
        Russian = 0x19,
        [EnumMember]
        Portuguese = 0x16,
        [EnumMember]
        Swedish = 0x1D,
        [EnumMember]
        Italian = 0x10,
        [EnumMember]
        Dutch = 0x13,
        /// <summary>
        /// FrenchUnused 0xC, FrenchFrance 0x40C and FrenchSwitzerland 0x100c are separate members,
        /// and a comparison with one of them never matches the others.
        /// </summary>
        [EnumMember]
        FrenchUnused = 0xC,
        [EnumMember]
        FrenchFrance = 0x40C,
        [EnumMember]
        Turkish = 0x1F,
        [EnumMember]
        ChineseSimplified = 0x4,
        [EnumMember]
        ChineseTraditional = 0x7C04,
        [EnumMember]
        Japanese = 0x11,
        [EnumMember]
        Slovenian = 0x24,
        [EnumMember]
        Korean = 0x12,
        [EnumMember]
        Estonian = 0x25,
        [EnumMember]
        Serbian = 0x81A,
        [EnumMember]
        Czech = 0x5,
        [EnumMember]
        Finnish = 0xB,
        [EnumMember]
        Greek = 0x8,
        [EnumMember]
        EnglishM = 0x20,
        [EnumMember]
        Norwegian = 0x14,
        [EnumMember]
        Farsi = 0x29,
        [EnumMember]
        EnglishUSA = 0x409,
        [EnumMember]
        Polish = 0x415,
        [EnumMember]
        Hungarian = 0x40E,
        [EnumMember]
        Arabic = 0x401,
        [EnumMember]
        FrenchSwitzerland = 0x100c,
        [EnumMember]
        Bulgarian = 0x2,
    }
}
