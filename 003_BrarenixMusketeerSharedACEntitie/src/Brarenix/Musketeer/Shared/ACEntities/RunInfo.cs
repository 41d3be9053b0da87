/*
 * Holds run-wide settings and works out from the chosen language which cultures to use.
 * LanguageByWindowsDefinition maps the current Windows UI culture onto eLanguage, whose values
 * serve as LCIDs. Culture and NeitralCulture return a name that was set explicitly, or else derive
 * one from the culture built from iLanguage's LCID. Setting either property to null brings the
 * fallback back, so that property then follows iLanguage again.
 */
using System.Globalization;
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class RunInfo : BaseEntityInfo
    {
        /// <summary>
        /// The language of the Windows UI culture: the culture's LCID when the list names it,
        /// else its neutral culture's, else English.
        /// </summary>
        public static eLanguage LanguageByWindowsDefinition()
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            // An LCID equal to ByWindowsDefinition is skipped, so this method never returns the
            // very setting it resolves.
            if (Enum.IsDefined(typeof(eLanguage), culture.LCID) && culture.LCID != (int)eLanguage.ByWindowsDefinition)
                return (eLanguage)culture.LCID;
            // A specific culture is replaced by its parent: with en-GB (LCID 2057) and no matching
            // eLanguage value, neutral en (LCID 9) is tried next.
            CultureInfo neutral = culture.IsNeutralCulture ? culture : culture.Parent;
            if (neutral != null && Enum.IsDefined(typeof(eLanguage), neutral.LCID) && neutral.LCID != (int)eLanguage.ByWindowsDefinition)
                return (eLanguage)neutral.LCID;
            // Reached when neither the culture nor its neutral parent maps to a defined eLanguage
            // other than ByWindowsDefinition.
            return eLanguage.English;
        }

        /// <summary>
        /// Null means the value was not set, and the getters then derive it from iLanguage on every
        /// read.
        /// </summary>
        private string culture;
        private string neitralCulture;

        /// <summary>
        /// The culture of number and date formats: the one set, else iLanguage's (its LCID).
        /// </summary>
        [DataMember]
        public string Culture
        {
            // The fallback is computed at read time, so it reflects iLanguage as it is when the
            // property is read.
            get { return culture ?? LanguageCulture().Name; }
            set { culture = value; }
        }

        /// <summary>
        /// The culture of the texts: the one set, else the neutral culture of iLanguage's.
        /// </summary>
        [DataMember]
        public string NeitralCulture
        {
            get
            {
                if (neitralCulture != null)
                    return neitralCulture;
                CultureInfo c = LanguageCulture();
                // The parent of a specific culture is its neutral one, so de-DE gives de.
                return (c.IsNeutralCulture ? c : c.Parent).Name;
            }
            set { neitralCulture = value; }
        }

        private CultureInfo LanguageCulture()
        {
            try
            {
                // The enum value serves as the LCID, and an LCID the platform does not know makes
                // this constructor throw. CultureNotFoundException derives from ArgumentException,
                // so the catch below handles it.
                return new CultureInfo((int)iLanguage);
            }
            catch (ArgumentException)
            {
                // Lets both getters return a name instead of throwing when iLanguage holds no
                // usable LCID.
                return CultureInfo.InvariantCulture;
            }
        }
        [DataMember]
        public bool bExternalDatabase { get; set; }
        [DataMember]
        public bool bExternalPhotos { get; set; }
        [DataMember]
        public bool bHEXACardsPresentation { get; set; }
        [DataMember]
        public bool bHideForeignMessages { get; set; }
        [DataMember]
        public bool bPopupOnCommunicationLost { get; set; }
        [DataMember]
        public bool bSavePanelFailedMessages { get; set; }
        [DataMember]
        public bool bShowdownloadSucceed { get; set; }
        [DataMember]
        public bool bTimeKeeper { get; set; }
        [DataMember]
        public DateTime dtValidFromTime { get; set; }
        [DataMember]
        public DateTime dtValidUntilTime { get; set; }
        [DataMember]
        public eLanguage iLanguage { get; set; }
        [DataMember]
        public int iVersionDB { get; set; }
        [DataMember]
        public int iVersionServer { get; set; }
        [DataMember]
        public string tDBName { get; set; }
    }
}
