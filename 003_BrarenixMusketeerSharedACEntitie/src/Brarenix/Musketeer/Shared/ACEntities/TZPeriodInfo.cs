/*
 * Holds one period of timezone IdTimezone on day eDay, from tStart to tEnd; both are DateTimes
 * despite their t prefix.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class TZPeriodInfo : BaseEntityInfo
    {
        [DataMember]
        public int IdTimezone { get; set; }
        [DataMember]
        public short eDay { get; set; }
        [DataMember]
        public DateTime tEnd { get; set; }
        [DataMember]
        public DateTime tStart { get; set; }
    }
}
