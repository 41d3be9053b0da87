/*
 * Extends the zone record with camera, common, chime and zone-type settings and one membership
 * flag per partition. The constructor sizes the flag list, and Clone copies it.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxZone20Info : HlxZoneInfo
    {
        public const int PARTITIONS = 4;

        public HlxZone20Info()
        {
            // Four entries, all false, so a new zone belongs to no partition.
            bPartition = Enumerable.Repeat(false, PARTITIONS).ToList();
        }

        public override object Clone()
        {
            var obj = (HlxZone20Info)base.Clone();
            // Gives the clone its own flag list; a null list stays null.
            obj.bPartition = bPartition?.ToList();
            return obj;
        }

        [DataMember]
        public bool bCamera { get; set; }
        [DataMember]
        public bool bCommon { get; set; }
        [DataMember]
        public List<bool> bPartition { get; set; }
        [DataMember]
        public eChimeType eChimeType { get; set; }
        [DataMember]
        public eZoneType eZoneType { get; set; }
    }
}
