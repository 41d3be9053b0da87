/*
 * Serializable time attendance totals for one report and user, with each period held both as text
 * and as an integer. The default constructor starts every text field at "00:00" and leaves the
 * integers and ids at 0; the second constructor takes all values at once.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract, System.Serializable]
    public sealed class TATotalInfo : BaseEntityInfo
    {
        public TATotalInfo()
            : base()
        {
            tPeriodPay = "00:00";
            tPeriodLate = "00:00";
            tPeriodLeave = "00:00";
            tTotalRegHours = "00:00";
            tTotalOverTime = "00:00";
            tTotalExtraTime = "00:00";
            tTotalAverage = "00:00";
        }

        /// <summary>
        /// Stores each argument as given, with no parsing or checks, so the text and integer forms
        /// of a period agree only if the caller passes matching values; null strings stay null
        /// rather than becoming "00:00".
        /// </summary>
        public TATotalInfo(int _IdReport, int _IdUser, string _tPeriodPay, string _tPeriodLate,
            string _tPeriodLeave, string _tTotalRegHours, string _tTotalOverTime, string _tTotalExtraTime,
            int _iPeriodPay, int _iPeriodLate, int _iPeriodLeave, int _iPeriodLeaveDay, int _iPeriodMissingDay, string _tTotalAverage) 
        {
            IdReport = _IdReport;
            IdUser = _IdUser;
            tPeriodPay = _tPeriodPay;
            tPeriodLate = _tPeriodLate;
            tPeriodLeave = _tPeriodLeave;
            tTotalRegHours = _tTotalRegHours;
            tTotalOverTime = _tTotalOverTime;
            tTotalExtraTime = _tTotalExtraTime;
            iPeriodPay = _iPeriodPay;
            iPeriodLate = _iPeriodLate;
            iPeriodLeave = _iPeriodLeave;
            iPeriodLeaveDay = _iPeriodLeaveDay;
            iPeriodMissingDay = _iPeriodMissingDay;
            tTotalAverage = _tTotalAverage;
            
        }

        [DataMember]
        public int IdReport { get; set; }

        [DataMember]
        public int IdUser { get; set; }

        [DataMember]
        public string tPeriodPay { get; set; }

        [DataMember]
        public string tPeriodLate { get; set; }

        [DataMember]
        public string tPeriodLeave { get; set; }

        [DataMember]
        public string tTotalRegHours { get; set; }

        [DataMember]
        public string tTotalOverTime { get; set; }

        [DataMember]
        public string tTotalExtraTime { get; set; }

        [DataMember]
        public string tTotalAverage { get; set; }

        [DataMember]
        public int iPeriodPay { get; set; }

        [DataMember]
        public int iPeriodLate { get; set; }

        [DataMember]
        public int iPeriodLeave { get; set; }

        /// <summary>
        /// Together with iPeriodMissingDay, this is one of the two counts without a text
        /// counterpart; both start at 0 by default.
        /// </summary>
        [DataMember]
        public int iPeriodLeaveDay { get; set; }

        [DataMember]
        public int iPeriodMissingDay { get; set; }
    }
}
