/*
 * Immediate report kinds None 0, RollCallReaders 1 and RollCallAreas 2; an unset field means None.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eReportTypeImmediate
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        RollCallReaders = 1,

        [EnumMember]
        RollCallAreas = 2
    }
}
