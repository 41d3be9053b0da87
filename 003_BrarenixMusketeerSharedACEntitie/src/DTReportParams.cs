/*
 * Holds the input for one report. It names the report in DTReportsSP, holds two keyed parameter
 * collections, and turns the report kind into a stored procedure name. KnownType lists the extra
 * types that may be serialized inside the object-valued dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Drawing;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(DTPatrolingRoutine))]
    [KnownType(typeof(DTOperatorActions))]
    [KnownType(typeof(Color))]
    public class DTReportParams
    {
        public DTReportParams()
        {
            // Both dictionaries start empty rather than null, so callers can add parameters
            // straight away.
            ParamsCollectionSP = new Dictionary<string, object>();
            ReportParams = new Dictionary<string, object>();
        }

        [DataMember]
        public DTReportsSP DTReportsSP { get; set; }

        [DataMember]
        public Dictionary<string, object> ParamsCollectionSP { get; set; }

        [DataMember]
        public Dictionary<string, object> ReportParams { get; set; }

        /// <summary>
        /// Not a DataMember, so it isn't serialized; it is recomputed from DTReportsSP on every
        /// read.
        /// </summary>
        public string StoreProcedure
        {
            get 
            {
                switch (DTReportsSP)
                {
                    case DTReportsSP.Tracks:
                        return "spGetTracks";
                    case DTReportsSP.Plans:
                        return "spGetPatrolPlans";
                    case DTReportsSP.OperatorAction:
                        return "spGetDTOperatorActions";
                    case DTReportsSP.UploadedData:
                        return "spGetDTUploadedData";
                    case DTReportsSP.HistoryPatrols:
                        return "spGetDTHistoryPatrols";
                    case DTReportsSP.Mismatched:
                        return "spGetDTMismatched";
                    case DTReportsSP.EventHistory:
                        return "spGetDTEventHistory";
                    // Any report kind not listed here, such as an unset or unhandled value, gives
                    // an empty name rather than an exception.
                    default:
                        return string.Empty;
                }
            }
        }
    }      
}
