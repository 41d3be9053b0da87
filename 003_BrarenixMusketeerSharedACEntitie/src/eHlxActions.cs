/*
 * Eight action codes numbered 0 to 7 by position. Only the first has an explicit value, so
 * AccountInformationOnly is 7, and inserting a member shifts every value after it.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eHlxActions
    {
        [EnumMember]
        AccountInformation = 0x00,
        [EnumMember]
        Zones,
        [EnumMember]
        Enrollment,
        [EnumMember]
        Security,
        [EnumMember]
        Communications,
        [EnumMember]
        Automation,
        [EnumMember]
        Messages,
        [EnumMember]
        AccountInformationOnly,
    }
}
