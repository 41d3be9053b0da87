/*
 * Holds the payment settings of the time-attendance schedule IdSchedule for one eTAHourLevel. It
 * stores start and end times, minimum and maximum start and end, automatic in and out times,
 * needed minimum and working hours, and an hours value. Some bool members share a name with a
 * DateTime (bMinStart and dtMinStart, for example), but nothing in the class links them.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class TAPaymentInfo : BaseEntityInfo
    {
        /// <summary>
        /// Leaves eLevel at the enum's zero value.
        /// </summary>
        public TAPaymentInfo()
        {
        }

        /// <summary>
        /// A payment entry for one hour level (regular, overtime, extra).
        /// </summary>
        public TAPaymentInfo(eTAHourLevel level)
        {
            // Sets only the level; every DateTime keeps DateTime.MinValue and every flag stays
            // false until assigned.
            eLevel = level;
        }

        [DataMember]
        public int IdSchedule { get; set; }
        [DataMember]
        public bool bAutoIn { get; set; }
        [DataMember]
        public bool bAutoOut { get; set; }
        [DataMember]
        public bool bHours { get; set; }
        [DataMember]
        public bool bMaxStart { get; set; }
        [DataMember]
        public bool bMinEnd { get; set; }
        [DataMember]
        public bool bMinStart { get; set; }
        [DataMember]
        public DateTime dtAutoIn { get; set; }
        [DataMember]
        public DateTime dtAutoOut { get; set; }
        [DataMember]
        public DateTime dtEndTime { get; set; }
        [DataMember]
        public DateTime dtMaxStart { get; set; }
        [DataMember]
        public DateTime dtMinEnd { get; set; }
        [DataMember]
        public DateTime dtMinStart { get; set; }
        [DataMember]
        public DateTime dtNeedMinimum { get; set; }
        [DataMember]
        public DateTime dtStartTime { get; set; }
        [DataMember]
        public DateTime dtWorkingHours { get; set; }
        [DataMember]
        public eTAHourLevel eLevel { get; set; }
        [DataMember]
        public int iHoursValue { get; set; }
    }
}
