/*
 * Serializable time attendance schedule that owns one payment entry per hour level and a list of
 * breaks, plus the shift type, card reading mode and an overnight flag. Clone deep-copies both
 * lists element by element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class TAScheduleInfo : BaseEntityInfo
    {
        public TAScheduleInfo()
            : base()
        {
            // Starts at today's local date at midnight, so the default depends on the day the
            // schedule is built.
            dtNotWorkAutoPay = DateTime.Now.Date;
            iNotWorkSchedule = 1;
            // Three payment entries in the order RegularHours, OverTime, ExtraTime, and two breaks
            // numbered 1 and 2; the private setters let callers edit these lists but not replace
            // them.
            arrPayments = new List<TAPaymentInfo> 
            { 
                new TAPaymentInfo(eTAHourLevel.RegularHours),
                new TAPaymentInfo(eTAHourLevel.OverTime),
                new TAPaymentInfo(eTAHourLevel.ExtraTime),
            };
            arrBreaks = new List<TABreakInfo>
            {
                new TABreakInfo(1),
                new TABreakInfo(2),
            };
        }

        [DataMember]
        public List<TAPaymentInfo> arrPayments { get; private set; }

        [DataMember]
        public List<TABreakInfo> arrBreaks { get; private set; }

        [DataMember]
        public eTAShiftType eShiftType { get; set; }

        [DataMember]
        public eTAReadCard eReadCard { get; set; }

        [DataMember]
        public bool bOverNight { get; set; }

        [DataMember]
        public DateTime dtNotWorkAutoPay { get; set; }

        [DataMember]
        public int iNotWorkSchedule { get; set; }

        public override object Clone()
        {
            TAScheduleInfo clone = (TAScheduleInfo)base.Clone();
            // Each non-null element is cloned and null elements stay null, so the new lists keep
            // the original count and order.
            clone.arrPayments = arrPayments.Select(ent => ent != null ? (TAPaymentInfo)ent.Clone() : null).ToList();
            clone.arrBreaks = arrBreaks.Select(ent => ent != null ? (TABreakInfo)ent.Clone() : null).ToList();
            return clone;
        }
    }
}
