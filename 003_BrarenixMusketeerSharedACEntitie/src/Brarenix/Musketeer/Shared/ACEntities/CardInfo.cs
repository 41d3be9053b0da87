using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class CardInfo : BaseEntityInfo
    {
        /// <summary>
        /// Shows card codes in hex instead of decimal, for every card in the process.
        /// </summary>
        public static bool HexValue { get; set; }

        [DataMember]
        public int CredentialType { get; set; }
        [DataMember]
        public int IdCardSlot { get; set; }
        [DataMember]
        public int IdEmpNum { get; set; }
        [DataMember]
        public int IdUserSlot { get; set; }
        [DataMember]
        public DateTime dtLastUsed { get; set; }
        [DataMember]
        public DateTime dtSaved { get; set; }
        [DataMember]
        public byte eCardType { get; set; }
        [DataMember]
        public long iCardCode { get; set; }
        [DataMember]
        public int iFacilityCodeSecond { get; set; }
        [DataMember]
        public int iIssueNumber { get; set; }
        [DataMember]
        public int iSiteCode { get; set; }
        [DataMember]
        public string tFullName { get; set; }
    }
}
