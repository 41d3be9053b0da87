using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxZone40Info : HlxZoneInfo
    {
        [DataMember]
        public eChimeType eChimeType { get; set; }
        [DataMember]
        public eZoneType eZoneType { get; set; }
        [DataMember]
        public byte wCrossTime { get; set; }
        [DataMember]
        public byte wCrossZone { get; set; }
        [DataMember]
        public byte wSwingerTrips { get; set; }
    }
}
