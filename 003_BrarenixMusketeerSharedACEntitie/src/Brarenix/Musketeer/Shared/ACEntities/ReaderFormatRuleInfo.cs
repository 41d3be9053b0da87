/*
 * Serializable link from a reader format (iReaderFormatId) to one of its rules by rule number.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class ReaderFormatRuleInfo : BaseEntityInfo
    {
        [DataMember]
        public int iReaderFormatId { get; set; }
        [DataMember]
        public int iRuleNumber { get; set; }
    }
}
