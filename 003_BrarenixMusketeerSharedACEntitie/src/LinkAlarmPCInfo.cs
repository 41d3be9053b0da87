/*
 * Alarm handling choices for one PC, tPCName, on the link IdLink: camera, sound and message flags.
 * AlarmInfo holds these as HandlersArray.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class LinkAlarmPCInfo : BaseEntityInfo
    {
        [DataMember]
        public bool bCamera { get; set; }
        [DataMember]
        public bool bSound { get; set; }
        [DataMember]
        public bool bMessge { get; set; }
        [DataMember]
        public int IdLink { get; set; }
        [DataMember]
        public string tPCName { get; set; }
    }
}
