using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Brarenix.Reporting.DataContracts;

namespace Brarenix.Reporting.Data.Queries
{
    /// <summary>
    /// Week days, one bit each from Sunday (1) to Saturday (64).
    /// </summary>
    [Flags]
    public enum WorkDays
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64
    }

    /// <summary>
    /// Detail rows, one summary row per user, or one row per day with the set work hours.
    /// </summary>
    public enum AttendanceReportType
    {
        Detailed = 0,
        Summary = 1,
        Once = 2
    }

    /// <summary>The date range a report covers.</summary>
    [DataContract, Serializable]
    public class DateSettings
    {
        [DataMember] public DateTime FromDate { get; set; }
        [DataMember] public DateTime ToDate { get; set; }
    }

    /// <summary>
    /// The attendance report of the given users, from their events at the given readers.
    /// </summary>
    [DataContract, Serializable]
    public class AttendanceReportQuery : Query
    {
        public AttendanceReportQuery()
        {
            Users = new List<int>();
            Readers = new List<int>();
            DateSettings = new DateSettings();
        }

        [DataMember] public IEnumerable<int> Users { get; set; }
        [DataMember] public IEnumerable<int> Readers { get; set; }
        [DataMember] public DateSettings DateSettings { get; set; }
        [DataMember] public WorkDays WorkDays { get; set; }
        [DataMember] public AttendanceReportType ReportType { get; set; }
        [DataMember] public bool AutoArrival { get; set; }
        [DataMember] public bool AutoExit { get; set; }
        [DataMember] public DateTime DateWorkStart { get; set; }
        [DataMember] public DateTime DateWorkEnd { get; set; }
    }

    [DataContract, Serializable]
    public class AttendanceReportQueryResult : QueryResult
    {
        public AttendanceReportQueryResult()
        {
            Rows = new List<AttendanceReportDTO>();
        }

        [DataMember] public IList<AttendanceReportDTO> Rows { get; set; }
    }
}
