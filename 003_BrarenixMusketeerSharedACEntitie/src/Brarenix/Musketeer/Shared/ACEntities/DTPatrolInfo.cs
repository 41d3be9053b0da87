/*
 * Data-contract patrol entity holding a DTPatrolingRoutine repeat value, an active flag, and
 * available-from, available-until and patrol dates. IdDTTrack holds a whole DTTrackInfo object
 * rather than an int, and IdDTPatrolRoutine holds the enum value itself.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class DTPatrolInfo : BaseEntityInfo
    {
        [DataMember]
        public DTPatrolingRoutine IdDTPatrolRoutine { get; set; }
        [DataMember]
        public DTTrackInfo IdDTTrack { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        [DataMember]
        public DateTime dtAvailableFrom { get; set; }
        [DataMember]
        public DateTime dtAvailableUntil { get; set; }
        [DataMember]
        public DateTime dtPatrolDate { get; set; }
    }
}
