using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class MessageInfo : BaseEntityInfo
    {
        [DataMember]
        public int IdOperator { get; set; }
        [DataMember]
        public int IdPanel { get; set; }
        [DataMember]
        public int IdUser { get; set; }
        [DataMember]
        public int bIndex { get; set; }
        [DataMember]
        public bool bSucceed { get; set; }
        [DataMember]
        public DateTime dtDate { get; set; }
        [DataMember]
        public string tDetails { get; set; }
        [DataMember]
        public string tDetailsEng { get; set; }
        [DataMember]
        public string tEvent { get; set; }
        [DataMember]
        public string tEventEng { get; set; }
        [DataMember]
        public string tLocation { get; set; }
        [DataMember]
        public string tOperator { get; set; }
    }
}
