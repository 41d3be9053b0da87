/*
 * Holds one day of a time-attendance report preview for the user IdUser under report IdReport and
 * schedule IdSchedule. It gives the date, the weekday as both the number eDay and the text tDay,
 * the shift type, and whether the day was a leave or missing day. It also holds the day's
 * lateness, early leave and pay, its regular, overtime and extra totals, and comments.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class TAPreviewInfo : BaseEntityInfo
    {
        [DataMember]
        public int IdLeave { get; set; }
        [DataMember]
        public int IdOperator { get; set; }
        [DataMember]
        public int IdReport { get; set; }
        [DataMember]
        public int IdSchedule { get; set; }
        [DataMember]
        public int IdUser { get; set; }
        [DataMember]
        public bool bLeaveDay { get; set; }
        [DataMember]
        public bool bMissingDay { get; set; }
        [DataMember]
        public DateTime dtDatePreview { get; set; }
        /// <summary>
        /// Lateness, leave and pay each have a DateTime member (dtDayLate, dtDayLeave, dtDayPay)
        /// and int members (iDayLate, iLate and so on). The class keeps them apart, so setting one
        /// does not change another.
        /// </summary>
        [DataMember]
        public DateTime dtDayLate { get; set; }
        [DataMember]
        public DateTime dtDayLeave { get; set; }
        [DataMember]
        public DateTime dtDayPay { get; set; }
        [DataMember]
        public short eDay { get; set; }
        [DataMember]
        public eTAShiftType eShiftType { get; set; }
        [DataMember]
        public int iDayLate { get; set; }
        [DataMember]
        public int iDayLeave { get; set; }
        [DataMember]
        public int iDayPay { get; set; }
        [DataMember]
        public int iLate { get; set; }
        [DataMember]
        public int iLeave { get; set; }
        [DataMember]
        public int iLeavePay { get; set; }
        [DataMember]
        public int iPay { get; set; }
        [DataMember]
        public int iTotalExtraTime { get; set; }
        [DataMember]
        public int iTotalOverTime { get; set; }
        [DataMember]
        public int iTotalRegHours { get; set; }
        [DataMember]
        public string tComments { get; set; }
        [DataMember]
        public string tDay { get; set; }
    }
}
