/*
 * Report kinds with explicit values None 0 through TimeAttend 3, so an unset field means None.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eReportType
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        Employees = 1,

        [EnumMember]
        Events = 2,

        [EnumMember]
        TimeAttend = 3
    }
}
