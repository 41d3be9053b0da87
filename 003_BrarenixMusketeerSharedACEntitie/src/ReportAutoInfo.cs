/*
 * Holds the schedule of one automatically produced report: the report's Guid, an interval count
 * and interval type, a produce time, and the last and next production times.
 */
using System.Runtime.Serialization;
using System;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract, Serializable()]
    public sealed class ReportAutoInfo : BaseEntityInfo
    {
        /// <summary>
        /// All three times start at the local DateTime.Now, and the interval type starts at None.
        /// </summary>
        public ReportAutoInfo()
        {
            wIntervalType = eReportAutoType.None;
            dtLastProduce = DateTime.Now;
            dtNextProduse = DateTime.Now;
            dtTimeProduse = DateTime.Now;
        }

        /// <summary>
        /// The interval type arrives as a byte and is cast without a range check, so any byte value
        /// is stored even if eReportAutoType has no member for it. dtNextProduse is not set here
        /// and keeps DateTime.MinValue.
        /// </summary>
        public ReportAutoInfo(Guid IdReport, byte wInterval, byte wIntervalType, DateTime dtLastProduce, DateTime dtTimeProduse)
        {
            this.IdReport = IdReport;
            this.wInterval = wInterval;
            this.dtLastProduce = dtLastProduce;
            this.dtTimeProduse = dtTimeProduse;
            this.wIntervalType = (eReportAutoType)wIntervalType;
        }

        #region Properties
        [DataMember]
        public DateTime dtTimeProduse { get; set; }
        [DataMember]
        public byte wInterval { get; set; }
        [DataMember]
        public eReportAutoType wIntervalType { get; set; }
        [DataMember]
        public Guid IdReport { get; set; }
        [DataMember]
        public DateTime dtNextProduse { get; set; }
        [DataMember]
        public DateTime dtLastProduce { get; set; }
        #endregion Properties
    }
}
