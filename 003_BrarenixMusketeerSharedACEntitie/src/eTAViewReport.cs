/*
 * Details 1, Daily 2 and Period 3 are each one higher than the same names in eViewReport.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eTAViewReport
    {
        [EnumMember]
        Details = 1,

        [EnumMember]
        Daily = 2,

        [EnumMember]
        Period = 3
    }
}
