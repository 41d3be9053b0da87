/*
 * Details 0, Daily 1 and Period 2, so casting eTAViewReport.Daily (2) to this type gives Period.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eViewReport
    {
        [EnumMember]
        Details = 0,

        [EnumMember]
        Daily = 1,

        [EnumMember]
        Period = 2
    }
}
