using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class AccReaderTZInfo : BaseEntityInfo
    {
        [DataMember]
        public int IdAccessGroup { get; set; }
        [DataMember]
        public int IdReader { get; set; }
        [DataMember]
        public int IdTimeZone { get; set; }
        [DataMember]
        public string tDescReader { get; set; }
    }
}
