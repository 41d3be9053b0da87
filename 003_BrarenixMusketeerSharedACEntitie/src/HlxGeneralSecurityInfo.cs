/*
 * Holds a panel's general security settings as a data contract, with defaults set in the
 * constructor and nested objects for sirens, extended options, auto-arming days and delays. The
 * duress code is kept as an int, with -1 meaning none, and is edited and serialized through its
 * four-digit string form. Localization (a letter) and eLanguage depend on each other: changing
 * either one runs CheckLanguage, which forces the language into the set allowed for that letter.
 * GetLanguageList, GetLanguageByte and GetLanguageFromUpload use the same letter groups to offer
 * choices and to convert the language to and from a single number. FieldDescription turns property
 * names into display labels.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxGeneralSecurityInfo : BaseEntityInfo
    {
        #region Fields

        /// <summary>
        /// Backing field of eLanguage; the only write in this class goes through the property, so
        /// each new value is checked by CheckLanguage.
        /// </summary>
        private eHlxLanguage _eLanguage;
        /// <summary>
        /// Backing field of Localization; it holds '\0' until the constructor assigns 'E'.
        /// </summary>
        private char localization;

        #endregion Fields

        #region Properties

        [DataMember]
        public eSupervisionTime eSupervisionTime { get; set; }

        [DataMember]
        public eJammingDetection eJammingDetection { get; set; }

        [DataMember]
        public eNoActivityTimer eNoActivityTimer { get; set; }

        [DataMember]
        public eTroubleBeeps eTroubleBeeps { get; set; }

        [DataMember]
        public bool bStandardCPO1 { get; set; }

        [DataMember]
        public eBypassOption eBypassOption { get; set; }

        [DataMember]
        public bool bQuickArm { get; set; }

        [DataMember]
        public bool bPanelTamper { get; set; }

        [DataMember]
        public ePanicButton ePanicButton { get; set; }

        /// <summary>
        /// The numeric duress code, with -1 for none. The private setter means callers change it
        /// only through tDuressCode. With DataContractSerializer, Order 0 puts this member before
        /// tDuressCode, whose setter then overwrites it from the string.
        /// </summary>
        [DataMember(Order = 0)]
        public int iDuressCode { get; private set; }

        [DataMember(Order = 1)]
        public string tDuressCode
        {
            // Any negative value reads back as empty, so -1 shows as no code. For example, 1234
            // reads back as "1234".
            get { return iDuressCode < 0 ? "" : iDuressCode.ToString(CultureInfo.InvariantCulture).PadLeft(4, '0'); }

            set
            {
                // Blank or whitespace-only input clears the code to -1.
                if (String.IsNullOrEmpty(value.Trim()))
                    iDuressCode = -1;
                else
                {
                    // The literal "255255" is also taken as no code and stored as -1, so it never
                    // reaches the four-character check.
                    if (value.Equals("255255", StringComparison.InvariantCultureIgnoreCase))
                        iDuressCode = -1;
                    else
                    {
                        // Any other input must be exactly four characters long and parse as an
                        // int. For example, "0042" stores 42, which the getter pads back to
                        // "0042", while "42" throws ArgumentException and "12a4" throws
                        // FormatException.
                        if (value.Length != 4)
                            throw new ArgumentException(Strings.strInvalid_value + " (" + value + ")\n" + Strings.strThe_code_must_contain_exactly4decimal_digits);
                        int result;
                        if (!Int32.TryParse(value, out result))
                            throw new FormatException(Strings.strInvalid_value + " (" + value + ")");
                        iDuressCode = result;
                    }
                }
            }
        }

        [DataMember]
        public Byte iAlarmCancelMinutes { get; set; }

        [DataMember]
        public Byte iAlarmAbortSeconds { get; set; }

        [DataMember]
        public eBacklightTime eBacklightTime { get; set; }

        [DataMember]
        public bool bHideDisplay { get; set; }

        [DataMember]
        public bool bKeyBeeps { get; set; }

        [DataMember]
        public bool bInstantArm { get; set; }

        [DataMember]
        public Byte wRecentCloseTime { get; set; }

        [DataMember]
        public Byte wSwingerShutdownTime { get; set; }

        [DataMember]
        public bool bAbortAnnunciation { get; set; }

        [DataMember]
        public bool bCancelAnnunciation { get; set; }

        [DataMember]
        public bool bFireVerification { get; set; }


        [DataMember]
        public bool bSilentExitEntry { get; set; }

        [DataMember]
        public bool bRestartExit { get; set; }

        [DataMember]
        public bool bUnvacatedPremises { get; set; }

        [DataMember]
        public bool bSQUAWKbuzzer { get; set; }

        [DataMember]
        public bool bSQUAWKsiren { get; set; }

        [DataMember]
        public eHlxLanguage eLanguage
        {
            get { return _eLanguage; }
            set
            {
                _eLanguage = value;
                CheckLanguage();
            }
        }

        /// <summary>
        /// With Order 2, DataContractSerializer reads this member last, after eLanguage (which has
        /// no Order). The language already read is then checked against the stored letter.
        /// </summary>
        [DataMember(Order = 2)]
        public char Localization {
            get { return localization; }
            set {
                if(value == default(char)) return; // Default value is not allowed
                // CheckLanguage runs only when the letter actually changes. An unrecognized letter
                // such as 'X' is then reset to 'E' inside CheckLanguage, so reading Localization
                // back returns 'E'.
                var oldValue = localization;
                localization = value;
                if(oldValue != localization)
                    CheckLanguage();
            }
        }

        [DataMember]
        public HlxSirensInfo sirens { get; set; }

        [DataMember]
        public HlxExtendedOptionInfo ExtendedOption { get; set; }

        [DataMember]
        public List<HlxAutoArmingInfo> autoArming { get; set; }

        [DataMember]
        public HlxDelaysInfo delaysInfo { get; set; }

        /// <summary>
        /// Left at 0 by this constructor; HlxGeneralSecurity20Info sets it to 1.
        /// </summary>
        [DataMember]
        public int iPartitionNumber { get; set; }

        #endregion


        [DataMember]
        public bool bMedicalAlert { get; set; }

        [DataMember]
        public bool bFireAlert { get; set; }

        [DataMember]
        public bool bWireSounder { get; set; }

        /// <summary>
        /// Creates every nested object, so a new instance starts with non-null sirens,
        /// ExtendedOption, autoArming and delaysInfo.
        /// </summary>
        public HlxGeneralSecurityInfo()
        {
            sirens = new HlxSirensInfo();
            this.ExtendedOption = new HlxExtendedOptionInfo();
            // The panel's seven auto-arming days, Sunday first.
            autoArming = new List<HlxAutoArmingInfo>();
            for (int day = 0; day < 7; day++)
                autoArming.Add(new HlxAutoArmingInfo());
            delaysInfo = new HlxDelaysInfo();

            eSupervisionTime = eSupervisionTime.H24;

            eJammingDetection = eJammingDetection.Disabled;
            eNoActivityTimer = eNoActivityTimer.Disabled;
            eTroubleBeeps = eTroubleBeeps.Disabled;

            eBypassOption = eBypassOption.Off;
            bQuickArm = false;

            ePanicButton = ePanicButton.Audible;
            iDuressCode = -1;

            iAlarmCancelMinutes = 5;
            iAlarmAbortSeconds = 30;

            eBacklightTime = eBacklightTime.S15;
            bHideDisplay = false;
            bKeyBeeps = true;

            bStandardCPO1 = true;
            bInstantArm = true;

            // Localization is set before eLanguage, so when English is assigned, CheckLanguage
            // already sees 'E' and applies that letter's rules.
            Localization = 'E';
            eLanguage = eHlxLanguage.English;
            wRecentCloseTime = 2;
            wSwingerShutdownTime = 8;
            bAbortAnnunciation = true;
            bCancelAnnunciation = true;
            bFireVerification = false;

            bSilentExitEntry = false;
            bRestartExit = true;
            bUnvacatedPremises = true;
            bSQUAWKbuzzer = false;
            bSQUAWKsiren = true;
        }

        /// <summary>
        /// Forces eLanguage into the set allowed for the current letter. Each single-language
        /// letter pair allows English or its own language and replaces any other language with its
        /// own. 'N' allows English, Spanish or French and replaces any other with English. Any
        /// other letter, including 'E', is stored as 'E', and a language whose numeric value is
        /// above 6 becomes English; the uint cast makes negative values count as above 6 as well.
        /// </summary>
        private void CheckLanguage()
        {
            switch (Localization)
            {
                case 'I':
                case 'i':
                case 'T':
                // Assigning eLanguage calls CheckLanguage again, and that nested call stops
                // because the new value is allowed. For example, with 'I' and German set, German
                // is replaced by Italian, the nested call finds Italian allowed, and nothing
                // further changes.
                case 't': if (eLanguage != eHlxLanguage.English && eLanguage != eHlxLanguage.Italian)
                        eLanguage = eHlxLanguage.Italian;
                    break;

                case 'R':
                case 'r': if (eLanguage != eHlxLanguage.English && eLanguage != eHlxLanguage.Russian)
                        eLanguage = eHlxLanguage.Russian;
                    break;

                case 'H':
                case 'h': if (eLanguage != eHlxLanguage.English && eLanguage != eHlxLanguage.Hebrew)
                        eLanguage = eHlxLanguage.Hebrew;
                    break;

                case 'S':
                case 's': if (eLanguage != eHlxLanguage.English && eLanguage != eHlxLanguage.Spanish)
                        eLanguage = eHlxLanguage.Spanish;
                    break;

                case 'P':
                case 'p': if (eLanguage != eHlxLanguage.English && eLanguage != eHlxLanguage.Portuguese)
                        eLanguage = eHlxLanguage.Portuguese;
                    break;

                case 'K':
                case 'k': if (eLanguage != eHlxLanguage.English && eLanguage != eHlxLanguage.Greek)
                        eLanguage = eHlxLanguage.Greek;
                    break;

                case 'G':
                case 'g': if (eLanguage != eHlxLanguage.English && eLanguage != eHlxLanguage.German)
                        eLanguage = eHlxLanguage.German;
                    break;

                case 'C':
                case 'c': if (eLanguage != eHlxLanguage.English && eLanguage != eHlxLanguage.Chinese)
                        eLanguage = eHlxLanguage.Chinese;
                    break;

                case 'N':
                case 'n': if (eLanguage != eHlxLanguage.English && eLanguage != eHlxLanguage.Spanish && eLanguage != eHlxLanguage.French)
                        eLanguage = eHlxLanguage.English;
                    break;

                // The field is written directly here rather than through Localization, which skips
                // the setter's change check and a further CheckLanguage call.
                default: localization = 'E'; if ((uint)eLanguage > 6) eLanguage = eHlxLanguage.English;
                    break;
            }
        }

        /// <summary>
        /// Converts the language to a single byte. For the single-language letters the byte only
        /// chooses between two values: 0 for English and 1 for the local language. For 'N', 'E' or
        /// any other letter, the enum's numeric value is returned unchanged. GetLanguageFromUpload
        /// reverses this; with 'R', Russian gives 1, and 1 gives Russian back.
        /// </summary>
        public byte GetLanguageByte()
        {
            switch (Localization)
            {
                case 'I':
                case 'i':
                case 'T':
                case 't':
                case 'R':
                case 'r':
                case 'H':
                case 'h':
                case 'S':
                case 's':
                case 'P':
                case 'p':
                case 'K':
                case 'k':
                case 'G':
                case 'g':
                case 'C':
                case 'c':
                    return (eLanguage == eHlxLanguage.English) ? (byte)0 : (byte)1;
            }
            return (byte)eLanguage;
        }

        /// <summary>
        /// Returns the display label for a property name. Names not listed here, including
        /// tDuressCode, Localization and the nested objects, go to BaseEntityInfo. The duress code
        /// is labelled under iDuressCode, and ind is not used at this level.
        /// </summary>
        public override string FieldDescription(string field, int ind)
        {
            switch (field)
            {
                case "eSupervisionTime": return Strings.strSupervisionTime;
                case "eJammingDetection": return Strings.strJammingDetection;
                case "eNoActivityTimer": return Strings.strNoActivityTimer;
                case "eTroubleBeeps": return Strings.strTroubleBeeps;
                case "eBypassOption": return Strings.strBypassOption;
                case "bQuickArm": return Strings.strQuickArm;
                case "bPanelTamper": return Strings.strPanelTamper;
                case "ePanicButton": return Strings.strPanicButton;
                case "iDuressCode": return Strings.strDuressCode;
                case "iAlarmCancelMinutes": return Strings.strAlarmCancelTime;
                case "iAlarmAbortSeconds": return Strings.strAlarmAbortTime;
                case "eBacklightTime": return Strings.strBacklightTime;
                case "bHideDisplay": return Strings.strHideDisplay;
                case "bKeyBeeps": return Strings.strKeyBeeps;
                case "bInstantArm": return Strings.strInstantArm;
                case "eLanguage": return Strings.strLanguage;
                case "wRecentCloseTime": return Strings.strRecent_to_close_time;
                case "wSwingerShutdownTime": return Strings.strSwinger_shutdown_time;
                case "bAbortAnnunciation": return Strings.strAbort_annunciation;
                case "bCancelAnnunciation": return Strings.strCancel_annunciation;
                case "bFireVerification": return Strings.strFire_Verification;
                case "bSilentExitEntry": return Strings.strSilent_exit_entry;
                case "bStandardCPO1": return Strings.strStandardCPO1;
                case "bUnvacatedPremises": return Strings.strUnvacated_premises;
                case "bRestartExit": return Strings.strRestart_exit;
                case "bSQUAWKbuzzer": return Strings.strSQUAWKbuzzer;
                case "bSQUAWKsiren": return Strings.strSQUAWKsiren;
            }
            return base.FieldDescription(field, ind);
        }

        /// <summary>
        /// This returns the choices for an editing screen and matches the sets enforced by
        /// CheckLanguage. The default list serves 'E' and any other letter.
        /// </summary>
        public eHlxLanguage[] GetLanguageList()
        {
            switch (this.Localization)
            {
                case 'I':
                case 'i':
                case 'T':
                case 't':
                    return new[] { eHlxLanguage.English, eHlxLanguage.Italian };

                case 'R':
                case 'r':
                    return new[] { eHlxLanguage.English, eHlxLanguage.Russian };

                case 'H':
                case 'h':
                    return new[] { eHlxLanguage.English, eHlxLanguage.Hebrew };

                case 'S':
                case 's':
                    return new[] { eHlxLanguage.English, eHlxLanguage.Spanish };

                case 'P':
                case 'p':
                    return new[] { eHlxLanguage.English, eHlxLanguage.Portuguese };

                case 'K':
                case 'k':
                    return new[] { eHlxLanguage.English, eHlxLanguage.Greek };

                case 'G':
                case 'g':
                    return new[] { eHlxLanguage.English, eHlxLanguage.German };

                case 'C':
                case 'c':
                    return new[] { eHlxLanguage.English, eHlxLanguage.Chinese };

                case 'N':
                case 'n':
                    // 'N' is the only group with three choices, the same three that CheckLanguage
                    // keeps for that letter.
                    return new[] { eHlxLanguage.English, eHlxLanguage.Spanish, eHlxLanguage.French };

                default:
                    // This list leaves out Italian, Russian, Hebrew and Chinese, which appear only
                    // under their own letters.
                    return new[] { eHlxLanguage.English, eHlxLanguage.German, eHlxLanguage.Greek, eHlxLanguage.Portuguese, eHlxLanguage.Spanish, eHlxLanguage.French };
            }
        }

        /// <summary>
        /// Turns an uploaded language number back into eLanguage. For single-language letters, 0
        /// gives English and any other number gives the local language, so 5 under 'G' gives
        /// German. For other letters the number is cast to the enum without a range check;
        /// CheckLanguage runs only if the result is assigned to eLanguage.
        /// </summary>
        public eHlxLanguage GetLanguageFromUpload(int up)
        {
            switch (this.Localization)
            {
                case 'I':
                case 'i':
                case 'T':
                case 't':
                    return up == 0 ? eHlxLanguage.English : eHlxLanguage.Italian;

                case 'R':
                case 'r':
                    return up == 0 ? eHlxLanguage.English : eHlxLanguage.Russian;

                case 'H':
                case 'h':
                    return up == 0 ? eHlxLanguage.English : eHlxLanguage.Hebrew;

                case 'S':
                case 's':
                    return up == 0 ? eHlxLanguage.English : eHlxLanguage.Spanish;

                case 'P':
                case 'p':
                    return up == 0 ? eHlxLanguage.English : eHlxLanguage.Portuguese;

                case 'K':
                case 'k':
                    return up == 0 ? eHlxLanguage.English : eHlxLanguage.Greek;

                case 'G':
                case 'g':
                    return up == 0 ? eHlxLanguage.English : eHlxLanguage.German;

                case 'C':
                case 'c':
                    return up == 0 ? eHlxLanguage.English : eHlxLanguage.Chinese;

                default:
                    return (eHlxLanguage) up;
            }
        }
    }
}
