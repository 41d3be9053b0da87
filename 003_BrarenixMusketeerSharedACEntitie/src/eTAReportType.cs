/*
 * Report kinds numbered TimeAttend 1 through Absence 5; 0 has no member, so an unset field matches
 * none of them.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eTAReportType
    {
        [EnumMember]
        TimeAttend = 1,

        [EnumMember]
        Leaves = 2,

        [EnumMember]
        System = 3,

        [EnumMember]
        Exception = 4,

        [EnumMember]
        Absence = 5
    }
}
