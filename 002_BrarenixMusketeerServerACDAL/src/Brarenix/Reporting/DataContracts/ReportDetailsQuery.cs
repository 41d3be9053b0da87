using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Reporting.DataContracts
{
    /// <summary>
    /// Asks for the stored report schedules. With NextScheduledReports only the schedules whose
    /// next run time has come are returned.
    /// </summary>
    [DataContract, Serializable]
    public class ReportDetailsQuery : Query
    {
        [DataMember]
        public bool NextScheduledReports { get; set; }
    }

    [DataContract, Serializable]
    public class ReportDetailsQueryResult : QueryResult
    {
        public ReportDetailsQueryResult()
        {
            Reports = new List<ReportAutoInfo>();
        }

        [DataMember]
        public List<ReportAutoInfo> Reports { get; set; }
    }
}
