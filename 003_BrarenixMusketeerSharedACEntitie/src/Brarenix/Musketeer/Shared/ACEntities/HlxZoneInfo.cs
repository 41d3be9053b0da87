/*
 * Serializable base record for a zone on the panel named by PanelId: abort-window and activity
 * switches and a zone description. HlxZone20Info and HlxZone40Info build on it.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxZoneInfo : BaseEntityInfo
    {
        [DataMember]
        public int PanelId { get; set; }
        [DataMember]
        public bool bAbortWindow { get; set; }
        [DataMember]
        public bool bActivity { get; set; }
        [DataMember]
        public eZoneDesc eZoneDesc { get; set; }
    }
}
