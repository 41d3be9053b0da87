using System.Globalization;
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class CardInfo : BaseEntityInfo
    {
        /// <summary>
        /// The card code as shown: hex when HexValue is on, else decimal.
        /// </summary>
        public string TranslateCardCode()
        {
            return HexValue ? iCardCode.ToString("X", CultureInfo.InvariantCulture) : iCardCode.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The site (facility) code, in the same base as TranslateCardCode.
        /// </summary>
        public string TranslateSiteCode()
        {
            return HexValue ? iSiteCode.ToString("X", CultureInfo.InvariantCulture) : iSiteCode.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Names the card after its codes: "site, code" when the format has a facility code, else
        /// the code alone.
        /// </summary>
        public void SetCardDesc(ReaderFormatInfo rf)
        {
            tDesc = (rf != null && rf.bFasility ? TranslateSiteCode() + ", " : "") + TranslateCardCode();
        }

        /// <summary>
        /// A physical (legacy) card goes back to the free cards when its user is deleted; other
        /// credentials are deleted with the user.
        /// </summary>
        public bool ShouldBeAvailableUponDelete()
        {
            return CredentialType == (int)eCredetialType.Legacy;
        }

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
        public ulong iCardCode { get; set; }
        [DataMember]
        public int iFacilityCodeSecond { get; set; }
        [DataMember]
        public int iIssueNumber { get; set; }
        [DataMember]
        public int iSiteCode { get; set; }
        [DataMember]
        public string tFullName { get; set; }

        /// <summary>
        /// The records of where the card was shown; empty, never null, once loaded.
        /// </summary>
        [DataMember]
        public CardShownInfo[] CardShown { get; set; }
    }
}
