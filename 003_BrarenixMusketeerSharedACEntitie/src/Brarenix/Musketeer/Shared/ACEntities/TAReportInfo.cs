/*
 * Holds a time-attendance report request. It gives the departments and users as id lists, the date
 * range dtFrom to dtTo, day and month counts, and the report type, sort order, date mode and view.
 * It also records the requesting operator and when the request was modified.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class TAReportInfo : BaseEntityInfo
    {
        public TAReportInfo()
        {
            // Both lists start empty rather than null. DataContractSerializer runs no constructor,
            // though, so a deserialized instance whose data lacks these members keeps them null.
            arrDepartments = new List<int>();
            arrUsers = new List<int>();
        }

        [DataMember]
        public int IdOperator { get; set; }
        [DataMember]
        public List<int> arrDepartments { get; set; }
        [DataMember]
        public List<int> arrUsers { get; set; }
        [DataMember]
        public DateTime dtFrom { get; set; }
        [DataMember]
        public DateTime dtModified { get; set; }
        [DataMember]
        public DateTime dtTo { get; set; }
        [DataMember]
        public eTAReportType eReportType { get; set; }
        [DataMember]
        public eTASortReport eSortReport { get; set; }
        [DataMember]
        public eTADates eTADates { get; set; }
        [DataMember]
        public eTAViewReport eViewReport { get; set; }
        [DataMember]
        public short iDays { get; set; }
        [DataMember]
        public short iMonths { get; set; }
    }
}
