/*
 * Serializable daylight-saving record for networks. It holds a UTC offset, a daylight date, a
 * valid-from and valid-until window, custom and every-year switches, and start and stop points.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class NetworksDaylightInfo : BaseEntityInfo
    {
        [DataMember]
        public DateTime UtcOffset { get; set; }
        [DataMember]
        public bool bCustom { get; set; }
        [DataMember]
        public bool bEveryYear { get; set; }
        [DataMember]
        public DateTime dtDaylight { get; set; }
        [DataMember]
        public DateTime dtValidFrom { get; set; }
        [DataMember]
        public DateTime dtValidUntil { get; set; }
        /// <summary>
        /// Start and stop are each split into day, month and week numbers (shorts) rather than held
        /// as one date.
        /// </summary>
        [DataMember]
        public short iStartDay { get; set; }
        [DataMember]
        public short iStartMonth { get; set; }
        [DataMember]
        public short iStartWeek { get; set; }
        [DataMember]
        public short iStopDay { get; set; }
        [DataMember]
        public short iStopMonth { get; set; }
        [DataMember]
        public short iStopWeek { get; set; }
    }
}
