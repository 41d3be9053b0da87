using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class AbstractHlxCommunicationInfo : BaseEntityInfo
    {
        [DataMember]
        public HlxCentralStationInfo CentralStation { get; set; }
        [DataMember]
        public HlxGprsInfo GPRSSettings { get; set; }
        [DataMember]
        public HlxPrivateReportingInfo PagerReporting { get; set; }
        [DataMember]
        public HlxPrivateReportingInfo PrivateReporting { get; set; }
        [DataMember]
        public bool bTwoWayVoice { get; set; }
        [DataMember]
        public eHlxDialingMethod eDialingMethod { get; set; }
        [DataMember]
        public eVoiceTimeout eVoiceTimeout { get; set; }
        [DataMember]
        public string tPanelPhone { get; set; }
    }
}
