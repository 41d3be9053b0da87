/*
 * Data-contract record of one patrol read. It holds the integer ids of the expected patrol,
 * reader, tag, track and user, plus the read time stamp. DTPatrollingPlanInfo carries an array of
 * these records.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class DTPatrolDataInfo : BaseEntityInfo
    {
        [DataMember]
        public int IdDTExpectedPatrol { get; set; }
        [DataMember]
        public int IdDTReader { get; set; }
        [DataMember]
        public int IdDTTag { get; set; }
        [DataMember]
        public int IdDTTrack { get; set; }
        [DataMember]
        public int IdDTUser { get; set; }
        [DataMember]
        public DateTime dtReadTimeStamp { get; set; }
    }
}
