using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class ReaderRuleDataInfo : BaseEntityInfo
    {
        [DataMember]
        public eRuleTypeRederFormat eRuleType { get; set; }
        [DataMember]
        public int iFormatRuleId { get; set; }
        [DataMember]
        public byte[] wByte { get; set; }
    }
}
