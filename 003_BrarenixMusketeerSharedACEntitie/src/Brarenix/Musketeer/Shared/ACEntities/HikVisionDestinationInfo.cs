/*
 * InterlinkDestinationInfo that adds a video action, an integer camera id and a record period,
 * which is held as a DateTime rather than a TimeSpan.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HikVisionDestinationInfo : InterlinkDestinationInfo
    {
        [DataMember]
        public eVideoAction Action { get; set; }
        [DataMember]
        public DateTime dtRecordPeriod { get; set; }
        [DataMember]
        public int iCameraID { get; set; }
    }
}
