/*
 * Data-contract plan entity holding an array of DTPatrolDataInfo reads, integer reader, tag and
 * user ids, and two time stamps, dtTimeStamp and dtRealTimeStamp. IdDTTrack holds a DTTrackInfo
 * object, not an int.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class DTPatrollingPlanInfo : BaseEntityInfo
    {
        [DataMember]
        public DTPatrolDataInfo[] DTPatrolData { get; set; }
        [DataMember]
        public int IdDTReader { get; set; }
        [DataMember]
        public int IdDTTag { get; set; }
        [DataMember]
        public DTTrackInfo IdDTTrack { get; set; }
        [DataMember]
        public int IdDTUser { get; set; }
        [DataMember]
        public DateTime dtRealTimeStamp { get; set; }
        [DataMember]
        public DateTime dtTimeStamp { get; set; }
    }
}
