/*
 * A status map with its image bytes that can nest. ChildMaps holds further maps of the same type,
 * and ParentMapID holds a parent's id as an int.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class StatusMapInfo : BaseEntityInfo
    {
        [DataMember]
        public StatusMapInfo[] ChildMaps { get; set; }
        [DataMember]
        public int ParentMapID { get; set; }
        [DataMember]
        public byte[] imgBytes { get; set; }
    }
}
