using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Resources = Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class AbstractHlxPanelInfo : BaseEntityInfo
    {
        public const int DEFAULT_BAUDRATE = 9600;
        public static readonly int[] BAUDRATES = { 2400, 4800, 9600, 19200, 38400, 57600, 115200 };       //'int32' list of the supported baud rates list

        #region Members

        /// <summary>
        /// An integer set by the user in the project Management window represents the active panel in the system
        /// </summary>
        [DataMember]
        public int SiteId { get; set; }

        /// <summary>
        /// An integer referring to the zone the system corresponds to (MPT-II only)
        /// </summary>
        [DataMember]
        public virtual int ZoneNumber { get; protected set; }

        /// <summary>
        /// A boolean idicating a valid configuration file (MPT-II only)
        /// </summary>
        [DataMember]
        public virtual bool IsVersionValid { get; protected set; }

        /// <summary>
        /// A text string with the name of the owner of the system (HLX only)
        /// </summary>
        [DataMember]
        public string tOwnerName { get; set; }

        /// <summary>
        /// A text string with the phone number of the owner of the system (HLX only)
        /// </summary>
        [DataMember]
        public string tOwnerPhone { get; set; }

        /// <summary>
        /// A text string with the mobile phone number of the owner of the system (HLX only)
        /// </summary>
        [DataMember]
        public string tOwnerMobile { get; set; }

        /// <summary>
        /// A text string with the address of the owner of the system (HLX only)
        /// </summary>
        [DataMember]
        public string tOwnerAddress { get; set; }

        /// <summary>
        /// A text string indicating the version of the firmware of the system
        /// </summary>
        [DataMember]
        public string tFWVersion { get; set; }

        /// <summary>
        /// A Double variable indicating the version of the database of the system (HLX only)
        /// </summary>
        [DataMember]
        public double fDBVersion { get; set; }

        /// <summary>
        /// An enum identifying the type of the system. The options are HLX20 and HLX40
        /// </summary>
        [DataMember]
        public eHLXPanelType eHLXPanelType { get; set; }

        /// <summary>
        /// An enum identifying the date format used by the system (HLX only). The options are DD_MM_YY and MM_DD_YY
        /// </summary>
        [DataMember]
        public eDateFormat eDateFormat { get; set; }

        /// <summary>
        /// An enum identifying the time format used by the system (HLX only). The options are HH_MM and HH_MM_SS
        /// </summary>
        [DataMember]
        public eTimeFormat eTimeFormat { get; set; }

        /// <summary>
        /// A text string (HexaDecimal string) indicating the installer code
        /// </summary>
        [DataMember]
        public string tInstallerCode { get; set; }


        /// <summary>
        /// A text string (HexaDecimal string) indicating the old inatalle code, will be used only for offline mode
        /// </summary>
        [DataMember]
        public string tInstallerCodeOld { get; set; }
        
        /// <summary>
        /// A string show version in format V9.0
        /// </summary>
        /// <remarks>We cannot simply use ToString() override because of backward compatiblity</remarks>
        [DataMember(Order = 0)]
        public string DbVersionDesc { get { return "V" + fDBVersion.ToString("0.0"); } private set { value = string.Empty; } }

        /// <summary>
        /// A letter representing the language of the system 
        /// </summary>
        [DataMember(Order = 1)]
        public char Localization
        {
            // Returns (char)0 when no firmware version has been parsed yet; otherwise the last
            // character of the version string, which ParsePanelInfoUpload fills from the panel's
            // language byte.
            get { return tFWVersion.Length > 0 ? tFWVersion[tFWVersion.Length - 1] : (char)0; }
            // The setter discards its input, so deserialization cannot change the value; it is
            // always derived from tFWVersion.
            private set { value = char.MaxValue; }
        }

        /// <summary>
        /// An object containing all Automation settings of the system
        /// </summary>
        [DataMember]
        public HlxAutomationSettingsInfo autoSettingsInfo { get; set; }


        /// <summary>
        /// An object containing all Message settings of the system
        /// </summary>
        [DataMember]
        public HlxMessageInfo messageInfo { get; set; }

        /// <summary>
        /// An enum indicating the type of data interface used to communicate with the system
        /// </summary>
        [DataMember]
        public eHlxNetworkType wType { get; set; }

        /// <summary>
        /// A list of bytes showing the panel's IP address
        /// </summary>
        [DataMember]
        public List<byte> wIp { get; set; }

        /// <summary>
        /// A variable of type 'int32' containing the port number assigned to a panel's communication settings
        /// </summary>
        [DataMember]
        public int iPort { get; set; }

        /// <summary>
        /// A variable of type 'int32' containing the communication speed of the system. It must be one of the options declared in the "BAUDRATES" array. 
        /// If the set value is not a member of the "BAUDRATES", it will not be set.
        /// </summary>
        [DataMember]
        public int iSpeed 
        {
            get { return _iSpeed; }
            set 
            {
             // Values outside BAUDRATES are silently ignored and the previous speed is kept, so a
             // bad value never throws.
             if(BAUDRATES.Contains(value))
                _iSpeed = value;
            }
        }
        /// <summary>
        /// The speed starts at DEFAULT_BAUDRATE, so a deserialized object that omits iSpeed still
        /// holds a listed rate.
        /// </summary>
        private int _iSpeed = DEFAULT_BAUDRATE;

        [DataMember]
        public bool bPooling { get; set; }

        [DataMember(Order = 2)]
        public List<byte> AuthCode { get; private set; }

        [DataMember(Order = 3)]
        public string strAuthCode 
        {
            get { 
                // Each byte is written low nibble first, so the default bytes 0x21, 0x43 read back
                // as "1234".
                return ArrToHexStringFlipNibbles(AuthCode.ToArray(), 0, AuthCode.Count); 
            }
            set
            {
                int iValue;
                // Only exactly four hex digits are accepted; any other input leaves AuthCode
                // unchanged without an error.
                if ((value.Length == 4) && int.TryParse(value, System.Globalization.NumberStyles.HexNumber, null, out iValue))
                {
                    // Each byte is stored nibble-swapped to mirror the getter, so "1234" becomes
                    // 0x21 and 0x43.
                    AuthCode[0] = FlipNibbels((byte)((iValue & 0xFF00)>>8));
                    AuthCode[1] = FlipNibbels((byte)(iValue & 0xFF));
                }
            }
        }

        #endregion

        #region Constructor

        public AbstractHlxPanelInfo():base()
        {
            bEnabled = true;
            SiteId = 1;
            wIp = new List<byte>(4);
            messageInfo = new HlxMessageInfo();
            // The list must always hold two bytes, because the strAuthCode setter writes indexes 0
            // and 1 without checking the length.
            AuthCode = new List<byte>(new byte[] { 0x21, 0x43 });
            eDateFormat = eDateFormat.DD_MM_YY;
            eTimeFormat = eTimeFormat.HH_MM;
            fDBVersion = 0;
            tFWVersion = "";
            tInstallerCode = "8888";
            tInstallerCodeOld = "8888";
            tOwnerAddress = System.String.Empty;
            tOwnerMobile = System.String.Empty;
            tOwnerName = System.String.Empty;
            tOwnerPhone = System.String.Empty;
            bPooling = true;            

            eHLXPanelType = eHLXPanelType.HLX40;
        }

        #endregion

        #region abstract methood parsing upload records
        /// <summary>
        /// Swaps the two halves of a byte, for example 0x21 becomes 0x12. Applying it twice gives
        /// back the original byte.
        /// </summary>
        public static byte FlipNibbels(byte b) { return (byte)((b >> 4) | (b << 4)); }

        public virtual void ParseZoneInformationUpload(byte[] data, int offset) { }

        public virtual void ParseGPRSSettingsUpload(byte[] data, int offset) { }

        public virtual void ParseEnrollingUpload(byte[] data, int offset) { }

        public virtual void ParseGlobalCommunicationSettingsUpload(byte[] data, int offset) { }

        public virtual bool ParsePanelInfoUpload(byte[] data, int offset) { return false; }

        public virtual void ParseSecurityUpload(byte[] data, int offset) { }

        public virtual void ParseCommunicationsUpload(byte[] data, int offset) { }

        public virtual HlxSystemStatusInfo ParseSystemStatusUpload(byte[] data, int offset) { return null; }

        /// <summary>
        /// The layout is one flag byte followed by 16-byte text slots: the house name at offset+1,
        /// then custom description i at offset+1+16*(i+1). The number of slots read follows
        /// CustomDescription.Count.
        /// </summary>
        public void ParseMessageUpload(byte[] data, int offset)
        {
            messageInfo.bPanelKeypadMute = ((data[offset] & 0x01) != 0);
            messageInfo.bVoiceMute = ((data[offset] & 0x02) != 0);
            messageInfo.HouseName = FromByteArr(data, offset + 0x01, 16);
            for (int i = 0; i < messageInfo.CustomDescription.Count; i++)
            {
                // With i=0 the slot starts at offset+17, and with i=1 it starts at offset+33.
                messageInfo.CustomDescription[i] = FromByteArr(data, offset + ((i + 1) << 4) + 0x01, 16);
            }
        }

        /// <summary>
        /// The first byte selects the output index and the fixed fields follow it. Remote-control
        /// triggers start at offset+10 and zone triggers at offset+18, with their lengths set by
        /// the list counts. autoSettingsInfo is never created in this class, so it must be assigned
        /// before this is called.
        /// </summary>
        public void ParseAutomationConfigurationUpload(byte[] data, int offset)
        {
            // The index is not range-checked; a value outside the PGM list throws.
            int pIdx = data[offset];
            autoSettingsInfo.PGM[pIdx].iPulseTime = data[offset + 1];
            autoSettingsInfo.PGM[pIdx].eArmAway = (ePGMArm)data[offset + 2];
            autoSettingsInfo.PGM[pIdx].eArmHome = (ePGMArm)data[offset + 3];
            autoSettingsInfo.PGM[pIdx].eDisarm = (ePGMArm)data[offset + 4];
            autoSettingsInfo.PGM[pIdx].bAlarm = data[offset + 5] != 0;
            autoSettingsInfo.PGM[pIdx].ePanic = (ePGMAction)data[offset + 6];
            autoSettingsInfo.PGM[pIdx].eTrouble = (ePGMAction)data[offset + 7];
            autoSettingsInfo.PGM[pIdx].bAcLoss = data[offset + 8] != 0;
            autoSettingsInfo.PGM[pIdx].wExitEntryAnnunciation = data[offset + 9];
            for (int i = 0; i < autoSettingsInfo.PGM[pIdx].eRemoteControl.Count; i++)
            {
                autoSettingsInfo.PGM[pIdx].eRemoteControl[i] = (ePGMTrigger)data[offset + 10 + i];
            }
            for (int i = 0; i < autoSettingsInfo.PGM[pIdx].eZone.Count; i++)
            {
                autoSettingsInfo.PGM[pIdx].eZone[i] = (ePGMTrigger)data[offset + 18 + i];
            }
        }

        public void ParseAutomationKeyOptionUpload(byte[] data, int offset)
        {
            autoSettingsInfo.bPanelKeypadPGM = (data[offset] == 1);
        }

        public void ParseInstallerCodeUpload(byte[] data, int offset)
        {
            // The two nibble-swapped bytes give four hex digits, for example 0x88, 0x88 gives
            // "8888".
            tInstallerCode = ArrToHexStringFlipNibbles(data, offset, 2);
        }

        public string IPAddress()
        {
            // Assumes wIp holds at least four bytes. The constructor only reserves capacity, so a
            // fresh instance throws here until the list is filled.
            return wIp[0].ToString() + "." +
                    wIp[1].ToString() + "." +
                    wIp[2].ToString() + "." +
                    wIp[3].ToString();
        }

        public string HlxAcknowledgeResponse(eHlxAcknowledgeResponse eha)
        {
            switch (eha)
            {
                case eHlxAcknowledgeResponse.CompletedSuccessfully:
                    return Resources.Strings.strCompletedSuccessfully;
                case eHlxAcknowledgeResponse.AuthCodeFailed:
                    return Resources.Strings.strAuthCodeFailed;
                case eHlxAcknowledgeResponse.InvalidData:
                    return Resources.Strings.strInvalidData;
                case eHlxAcknowledgeResponse.InvalidMode:
                    return Resources.Strings.strInvalidMode;
                case eHlxAcknowledgeResponse.ArmMode:
                    return Resources.Strings.strArmMode;
                case eHlxAcknowledgeResponse.CmsProcess:
                    return Resources.Strings.strCmsProcess;
                case eHlxAcknowledgeResponse.PhoneProcess:
                    return Resources.Strings.strPhoneProcess;
                case eHlxAcknowledgeResponse.UserProgramMode:
                    return Resources.Strings.strUserProgramMode;
                case eHlxAcknowledgeResponse.NoAC:
                    return Resources.Strings.strNoAC;
                case eHlxAcknowledgeResponse.LowBattery:
                    return Resources.Strings.strLowBattery;
                case eHlxAcknowledgeResponse.WriteToFlashFail:
                    return Resources.Strings.strWriteToFlashFail;
                case eHlxAcknowledgeResponse.IllegalCode:
                    return Resources.Strings.strIllegalCode;
                case eHlxAcknowledgeResponse.ChecsumError:
                    return Resources.Strings.strChecsumError;
                case eHlxAcknowledgeResponse.GeneralFailure:
                    return Resources.Strings.strGeneralFailure;
                // Any value without its own text falls back to the general-failure message.
                default:
                    return Resources.Strings.strGeneralFailure;
            }
        }

        #endregion

        #region overrided methoods from BaseEntityInfo

        public override object Clone()
        {
            AbstractHlxPanelInfo cloned = (AbstractHlxPanelInfo)base.Clone();

            // AuthCode and wIp are copied into new lists, so changing a byte in one object does not
            // change the other.
            cloned.AuthCode = new List<byte>(AuthCode);
            cloned.autoSettingsInfo = (HlxAutomationSettingsInfo)this.autoSettingsInfo.Clone();
            cloned.messageInfo = (HlxMessageInfo)this.messageInfo.Clone();
            cloned.wIp = this.wIp == null ? null : new List<byte>(this.wIp);

            return cloned;
        }

        public override string FieldDescription(string field, int ind)
        {
            switch (field)
            {
                case "eDateFormat":
                    return Resources.Strings.strDateFormat;
                case "eTimeFormat":
                    return Resources.Strings.strTimeFormat;
                case "eHLXPanelType":
                    return Resources.Strings.strHLX_panel_type;
                case "tFWVersion":
                    return Resources.Strings.strFirmware_version;
                case "fDBVersion":
                    return Resources.Strings.strPanelDatabaseVersion;
                case "bWithCP01":
                    return "CP-01";
                case "tInstallerCode":
                    return Resources.Strings.strInstallerCode;
                default:
                    return base.FieldDescription(field, ind);
            }
        }//FieldDescription

        public override string CategoryDescription(string field)
        {
            switch (field)
            {
                case "eDateFormat":
                case "eTimeFormat":
                case "eHLXPanelType":
                case "tFWVersion":
                case "fDBVersion":
                case "bWithCP01":
                case "tInstallerCode":
                    return Resources.Strings.strPanelInformation;
                default:
                    return base.CategoryDescription(field);
            }
        }//CategoryDescription

        #endregion

        #region protected methods needed to access in derived classes
        /// <summary>
        /// Reads at most length bytes. A 0x00 byte ends the text early, 0xFF bytes are skipped as
        /// padding, and trailing spaces are trimmed. Each byte maps directly to one char.
        /// </summary>
        protected static string FromByteArr(byte[] data, int offset, int length)
        {
            StringBuilder sb = new StringBuilder(length);
            for (int i = 0; i < length; i++)
            {
                if (data[offset + i] == 0x00) break;
                if (data[offset + i] == 0xFF) continue;
                sb.Append((char)data[offset + i]);
            }

            return sb.ToString().TrimEnd(' ');
        }

        /// <summary>
        /// Writes two hex digits per byte, low nibble first, so 0x21 gives "12" and the output is
        /// twice length characters long.
        /// </summary>
        protected static string ArrToHexStringFlipNibbles(byte[] data, int start, int length)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = start; i < start + length; i++)
            {
                sb.Append((data[i] & 0x0F).ToString("X"));
                sb.Append(((data[i] & 0xF0) >> 4).ToString("X"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Converts a nibble-coded dial string. F is padding and is removed, D becomes a comma, A
        /// becomes '*' and C becomes '#'. For example "12DAF" becomes "12,*".
        /// </summary>
        protected static string DecodeNBString(string ins)
        {
            return ins.Replace("F", "").Replace("D", ",").Replace("A", "*").Replace("C", "#");
        }

        protected static string DecodeNBString(byte[] data, int start, int length)
        {
            return DecodeNBString(ArrToHexStringFlipNibbles(data, start, length));
        }

        #endregion

        #region event handling

        /// <summary>
        /// Passes the new ID down to child objects that already exist; null children are skipped.
        /// </summary>
        protected override void OnIDChanged()
        {
            base.OnIDChanged();
            if (autoSettingsInfo != null)
                autoSettingsInfo.ID = this.ID;
            if (messageInfo != null)
                 messageInfo.ID = this.ID;
        }
        #endregion
    }
}
