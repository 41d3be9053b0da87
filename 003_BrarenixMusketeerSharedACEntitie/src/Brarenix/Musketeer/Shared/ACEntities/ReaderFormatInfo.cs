/*
 * Describes a card-reader format as a serializable record: its format rules and rule data,
 * facility and second-facility switches with their maxima, the highest card id and issue number,
 * the aux type, the byte count, and default and unchangeable flags.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class ReaderFormatInfo : BaseEntityInfo
    {
        /// <summary>
        /// Each ReaderFormatRuleInfo here names a format id and a rule number.
        /// </summary>
        [DataMember]
        public ReaderFormatRuleInfo[] Formats { get; set; }
        [DataMember]
        public ReaderRuleDataInfo[] Rules { get; set; }
        [DataMember]
        public bool bDefault { get; set; }
        [DataMember]
        public bool bFacilitySecond { get; set; }
        [DataMember]
        public bool bFasility { get; set; }
        [DataMember]
        public bool bUnchangeable { get; set; }
        [DataMember]
        public eAuxTypeReaderFormat eAuxType { get; set; }
        /// <summary>
        /// A ulong, so card ids beyond the int and uint ranges still fit.
        /// </summary>
        [DataMember]
        public ulong iMaxCardID { get; set; }
        [DataMember]
        public int iMaxFacilitySecond { get; set; }
        [DataMember]
        public int iMaxFasility { get; set; }
        [DataMember]
        public int iMaxIssueNumber { get; set; }
        [DataMember]
        public byte wNumberOfBytes { get; set; }
    }
}
