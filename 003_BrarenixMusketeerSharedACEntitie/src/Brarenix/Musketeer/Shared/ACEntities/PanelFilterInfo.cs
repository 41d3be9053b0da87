using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class PanelFilterInfo : BaseEntityInfo
    {
        [DataMember]
        public byte BitFilter { get; set; }
        [DataMember]
        public byte ByteFilter { get; set; }
        [DataMember]
        public int IdPanel { get; set; }
    }
}
