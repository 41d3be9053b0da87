/*
 * Serializable record pairing an interlink Source with a Destination, each with an enum naming its
 * kind, plus an alarm switch. Source may be a subtype such as HlxSourceInfo.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class InterlinkInfo : BaseEntityInfo
    {
        [DataMember]
        public InterlinkDestinationInfo Destination { get; set; }
        [DataMember]
        public InterlinkSourceInfo Source { get; set; }
        [DataMember]
        public bool bAlarm { get; set; }
        [DataMember]
        public eInterlinkDestination eDestinationType { get; set; }
        [DataMember]
        public eInterlinkSource eSourceType { get; set; }
    }
}
