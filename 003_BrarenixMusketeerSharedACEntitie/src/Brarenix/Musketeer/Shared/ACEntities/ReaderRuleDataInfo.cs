using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class ReaderRuleDataInfo : BaseEntityInfo
    {
        /// <summary>
        /// A rule is 64 characters wide, one bit each, so it takes 8 bytes (wByte1 to wByte8).
        /// </summary>
        public ReaderRuleDataInfo()
        {
            wByte = new byte[8];
        }

        [DataMember]
        public eRuleTypeRederFormat eRuleType { get; set; }
        [DataMember]
        public int iFormatRuleId { get; set; }
        [DataMember]
        public byte[] wByte { get; set; }
    }
}
