using System;
using System.Runtime.Serialization;

namespace Brarenix.Reporting.Data
{
    /// <summary>
    /// One row of the attendance report: a user's day, its first entry and last exit, and the
    /// day counters (1 when the day counts, or the totals on a summary row).
    /// </summary>
    [DataContract, Serializable]
    public class AttendanceReportDTO
    {
        [DataMember] public DateTime Date { get; set; }
        [DataMember] public string IdEmployee { get; set; }
        [DataMember] public string Day { get; set; }
        [DataMember] public string In { get; set; }
        [DataMember] public string Out { get; set; }
        [DataMember] public string Hours { get; set; }
        [DataMember] public string UserName { get; set; }
        [DataMember] public int LateDays { get; set; }
        [DataMember] public int EarlyLeave { get; set; }
        [DataMember] public int AutoArrival { get; set; }
        [DataMember] public int AutoExit { get; set; }
        [DataMember] public string Department { get; set; }
        [DataMember] public int WorkingDays { get; set; }
        [DataMember] public int AbsenceDays { get; set; }
        [DataMember] public string EmpNumCompany { get; set; }
        [DataMember] public string Comments { get; set; }
    }
}
