/*
 * Holds time-in and time-out settings with lateness and early leave. Late and leave are each
 * stored twice, as a DateTime (dtLate, dtLeave) and as an int (iLate, iLeave). bAutoIn and
 * bAutoOut are separate flags, and tComment is free text.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class TADetailsInfo : BaseEntityInfo
    {
        [DataMember]
        public bool bAutoIn { get; set; }
        [DataMember]
        public bool bAutoOut { get; set; }
        [DataMember]
        public DateTime dtLate { get; set; }
        [DataMember]
        public DateTime dtLeave { get; set; }
        [DataMember]
        public DateTime dtTimeIn { get; set; }
        [DataMember]
        public DateTime dtTimeOut { get; set; }
        [DataMember]
        public int iLate { get; set; }
        [DataMember]
        public int iLeave { get; set; }
        [DataMember]
        public string tComment { get; set; }
    }
}
