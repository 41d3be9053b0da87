/*
 * HLX language numbers: 0 to 6 run from English to French, and 11 to 13 are Russian, Hebrew and
 * Chinese; 7 to 10 have no member and fail Enum.IsDefined.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;


    [DataContract]
    [Serializable]
    public enum eHlxLanguage
    {
        /// <summary>
        /// English is 0, the default value, so an unset field reads as English.
        /// </summary>
        [EnumMember]

        English = 0,
        [EnumMember]
        Spanish = 1,
        [EnumMember]
        Portuguese = 2,
        [EnumMember]
        Greek = 3,
        [EnumMember]
        German = 4,
        [EnumMember]
        Italian = 5,
        [EnumMember]
        French = 6,

        //7-10 Unused
        [EnumMember]

        Russian = 11,
        [EnumMember]
        Hebrew = 12,
        [EnumMember]
        Chinese = 13
    }
}
