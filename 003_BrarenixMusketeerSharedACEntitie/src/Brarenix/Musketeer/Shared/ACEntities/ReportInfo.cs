/*
 * Holds one row of an attendance report as a flat serializable record. It carries the employee's
 * number and names, department and reader descriptions, in and out times with their total, the
 * weekday, and the counters of working, absence, late, early-leave and automatic arrival or exit
 * days. Most times are typed as strings (timeIn, timeOut, timeTotal, dtEventReal), and dtTime is
 * the only DateTime member.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class ReportInfo : BaseEntityInfo
    {
        [DataMember]
        public string EmpNumCompany { get; set; }
        /// <summary>
        /// Held as a string, unlike the int reader and department ids of entities such as
        /// SiteCodeInfo or TAReportFilterInfo.
        /// </summary>
        [DataMember]
        public string IdDepartment { get; set; }
        [DataMember]
        public string IdReader { get; set; }
        [DataMember]
        public bool bReaderOut { get; set; }
        [DataMember]
        public string comments { get; set; }
        /// <summary>
        /// A string despite its dt prefix; dtTime is the typed time of the row.
        /// </summary>
        [DataMember]
        public string dtEventReal { get; set; }
        [DataMember]
        public DateTime dtTime { get; set; }
        [DataMember]
        public int iAbsenceDays { get; set; }
        [DataMember]
        public int iAutoArrival { get; set; }
        [DataMember]
        public int iAutoExit { get; set; }
        [DataMember]
        public int iEarlyLeave { get; set; }
        /// <summary>
        /// Typed as a string despite its i prefix, so it compares as text, not as a number.
        /// </summary>
        [DataMember]
        public string iEmployeeNum { get; set; }
        [DataMember]
        public int iLateDays { get; set; }
        [DataMember]
        public int iWorkingDays { get; set; }
        [DataMember]
        public string tDescDepartment { get; set; }
        [DataMember]
        public string tDescReader { get; set; }
        [DataMember]
        public string tDescReaderIn { get; set; }
        [DataMember]
        public string tDescReaderOut { get; set; }
        [DataMember]
        public string tFirstName { get; set; }
        [DataMember]
        public string tFullName { get; set; }
        [DataMember]
        public string tLastName { get; set; }
        [DataMember]
        public string timeIn { get; set; }
        [DataMember]
        public string timeOut { get; set; }
        [DataMember]
        public string timeTotal { get; set; }
        [DataMember]
        public string weekday { get; set; }
    }
}
