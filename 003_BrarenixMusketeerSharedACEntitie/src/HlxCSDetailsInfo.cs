/*
 * Describes the central station reporting settings for an HLX panel: link type, phone number,
 * timing, signal gain, account code and which event groups are reported. The account code is
 * stored as an int in iAccountCode. tAccountCode presents it as hexadecimal text and checks and
 * parses text written to it. IsValidAccountCode supplies the character check for that setter.
 * FieldDescription maps property names to localized labels and passes unknown names to the base.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Brarenix.Musketeer.Shared.ResourceCultures;
using SharedResources = Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Summary description for HlxCSDetailsInfo
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class HlxCSDetailsInfo : BaseEntityInfo
    {
        /// <summary>
        /// 65535 shows through tAccountCode as "FFFF", which meets the setter's length and
        /// character rules.
        /// </summary>
        public const int DEFAULT_ACCOUNT_CODE = 65535;

        #region Constructor
        public HlxCSDetailsInfo()
            : base()
        {
            // Alarms and troubles are reported by default; alerts, bypass, arm/disarm and restore
            // keep their false defaults.
            this.eLinkType = eLinkType.PSTN;
            this.tPhoneNumber = string.Empty;
            this.iAccountCode = HlxCSDetailsInfo.DEFAULT_ACCOUNT_CODE;
            this.bAlarms = true;
            this.bTroubles = true;
            this.iSignalGain = 700;
            this.iAcknowlegeTimeout = 30;
            this.bBitmapCallWaitCancel = false;
        }
        #endregion

        #region DataMember Properties
        [DataMember]
        public int PanelId { get; set; }

        [DataMember]
        public string tPhoneNumber { get; set; }

        [DataMember]
        public int iAcknowlegeTimeout { get; set; }

        [DataMember]
        public int iSignalGain { get; set; }

        [DataMember(Order = 0)]
        public string tAccountCode
        {
            get
            {
                // Uppercase hexadecimal without padding, for example 65535 gives "FFFF" and 4096
                // gives "1000".
                return this.iAccountCode.ToString("X");
            }

            set
            {
                // The blank test uses the trimmed text, but the length tests use the raw text, so
                // "  12  " passes both length checks and is then rejected by the character check.
                if (string.IsNullOrEmpty(value.Trim()) || value.Length < 4)
                {
                    throw new ArgumentException(SharedResources.Resources.Strings.strInvalid_value + " (" + value + ").\n" + SharedResources.Resources.Strings.strValue_cant_be_less_than + " 4.");
                }
                // Four to six characters are accepted, so the largest code that can be written is
                // six hex digits.
                if (value.Length > 6)
                {
                    throw new ArgumentException(SharedResources.Resources.Strings.strInvalid_value + " (" + value + ").\n" + SharedResources.Resources.Strings.strValue_length_cant_be_greater_than + " 6.");
                }
                if (!IsValidAccountCode(value))
                {
                    // Characters outside the accepted set give a FormatException, while length
                    // errors give an ArgumentException.
                    throw new FormatException(SharedResources.Resources.Strings.strInvalid_value + " (" + value + ").\n" + SharedResources.Resources.Strings.strValue_must_contain_only_hex_digits09BF + ".");
                }
                // Parsed as hexadecimal, for example "1BCD" becomes 7117, which the getter turns
                // back into "1BCD".
                this.iAccountCode = int.Parse(value, NumberStyles.HexNumber);
            }
        }

        /// <summary>
        /// This is the stored value; tAccountCode both reads it and writes it.
        /// </summary>
        [DataMember]
        public int iAccountCode { get; set; }


        [DataMember]
        public bool bAlarms { get; set; }

        [DataMember]
        public bool bTroubles { get; set; }

        [DataMember]
        public bool bAlerts { get; set; }

        [DataMember]
        public bool bBypass { get; set; }

        [DataMember]
        public bool bArmDisarm { get; set; }

        [DataMember]
        public bool bRestore { get; set; }

        [DataMember]
        public eLinkType eLinkType { get; set; }

        [DataMember]
        public bool bBitmapCallWaitCancel { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Accepts one or more characters from 0-9, b-f and B-F with nothing else; for example
        /// "12bc" passes and "12G0" fails. A new Regex is built on every call.
        /// </summary>
        public static bool IsValidAccountCode(string code)
        {
            // check for hexadecimal number
            Regex Rgx = new Regex("^[0-9b-fB-F]+$");
            return Rgx.IsMatch(code);
        }

        /// <summary>
        /// Both iAccountCode and the names of the event-group flags map to labels; any other name
        /// goes to the base.
        /// </summary>
        public override string FieldDescription(string field, int ind)
        {
            switch (field)
            {
                case "tPhoneNumber": return SharedResources.Resources.Strings.strPhoneNumber;
                case "iAcknowlegeTimeout": return SharedResources.Resources.Strings.strAcknowlegeTimeout;
                case "iSignalGain": return SharedResources.Resources.Strings.strAcknowlegeTimeout;
                case "iAccountCode": return SharedResources.Resources.Strings.strAccountCode;
                case "bAlarms": return SharedResources.Resources.Strings.strAlarms;
                case "bTroubles": return SharedResources.Resources.Strings.strTroubles;
                case "bAlerts": return SharedResources.Resources.Strings.strAlerts;
                case "bBypass": return SharedResources.Resources.Strings.strBypass;
                case "bArmDisarm": return SharedResources.Resources.Strings.strArmDisarm;
                case "bRestore": return SharedResources.Resources.Strings.strRestore;
                case "eLinkType": return SharedResources.Resources.Strings.strLink_typeCMSchannel;
                case "bBitmapCallWaitCancel": return SharedResources.Resources.Strings.strCallWaitCancel;
                default: return base.FieldDescription(field, ind);
            }
        }
        #endregion
    }
}
