/*
 * Serializable siren settings: internal and wired siren switches, siren mode and relay, and
 * iSirenMinutes, a byte, so 0 to 255.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxSirensInfo : BaseEntityInfo
    {
        [DataMember]
        public bool bInternalSiren { get; set; }
        [DataMember]
        public bool bWiredSiren { get; set; }
        [DataMember]
        public eSirenMode eSirenMode { get; set; }
        [DataMember]
        public eSirenRelay eSirenRelay { get; set; }
        [DataMember]
        public byte iSirenMinutes { get; set; }
    }
}
