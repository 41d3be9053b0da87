/*
 * Fills an HLX panel's settings from the upload records the panel sends, and keeps its nested
 * settings objects tied to the panel. HLXPanelInfo adds zone, enrollment, security and
 * communication objects to the shared base. Each Parse*Upload override reads one record starting
 * at a given offset and writes into one of those objects, decoding bit fields, nibble-flipped
 * bytes and multi-byte numbers. Model classes call SetZones from their constructors to size the
 * zone and PGM lists, so ZoneInfo and autoSettingsInfo stay null until then. OnIDChanged pushes
 * the panel's ID into each child that exists, and Clone gives the copy its own clones of the
 * children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// The KnownType attributes let DataContractSerializer read and write HLX20PanelInfo and
    /// HLX40PanelInfo objects wherever a member is declared as HLXPanelInfo.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(HLX20PanelInfo))]
    [KnownType(typeof(HLX40PanelInfo))]
    public class HLXPanelInfo: AbstractHlxPanelInfo
    {

        #region Members

        /// <summary>
        /// A list containing all the zone information of the system divided into indivitual zones
        /// </summary>
        [DataMember]
        public List<HlxZoneInfo> ZoneInfo { get; set; }

        /// <summary>
        /// An object containing all the enrollment settings of the system
        /// </summary>
        [DataMember]
        public HlxEnrollmentInfo enrollmentInfo { get; set; }

        /// <summary>
        /// An object containing all the security settings of the system
        /// </summary>
        [DataMember]
        public HlxGeneralSecurityInfo securityInfo { get; set; }

        /// <summary>
        /// An object containing all the communication settings of the system
        /// </summary>
        [DataMember]
        public HlxCommunicationInfo commInfo { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// ZoneInfo and autoSettingsInfo depend on the model: its constructor creates them
        /// through SetZones.
        /// </summary>
        public HLXPanelInfo()
        {
            // The Parse*Upload overrides and Clone use these three objects without null checks, so
            // they are created here, before any record is parsed.
            enrollmentInfo = new HlxEnrollmentInfo();
            securityInfo = new HlxGeneralSecurityInfo();
            commInfo = new HlxCommunicationInfo();
        }

        /// <summary>
        /// The model's number of zones, a default zone for each, and the automation settings of
        /// the panel's two PGM outputs (the two that the automation window edits), each with a
        /// trigger per zone.
        /// </summary>
        protected void SetZones<Zone>(int zones) where Zone : HlxZoneInfo, new()
        {
            // ZoneNumber has a protected setter in the base class, so this is the place the
            // model's zone count is stored.
            ZoneNumber = zones;
            // Each call builds a new list with one new Zone per slot, replacing any earlier list;
            // zones = 0 gives an empty list.
            ZoneInfo = Enumerable.Range(0, zones).Select(i => (HlxZoneInfo)new Zone()).ToList();
            autoSettingsInfo = new HlxAutomationSettingsInfo(zones);
            // The PGM entries are appended to the new settings object's PGM list, and each is
            // sized with the same zone count as the zones above.
            autoSettingsInfo.PGM.AddRange(Enumerable.Range(0, 2).Select(i => new HlxPGMInfo(zones)));
        }

        #endregion

        #region event handling

        /// <summary>
        /// The base override already updates autoSettingsInfo and messageInfo; this one handles the
        /// children that only this class owns.
        /// </summary>
        protected override void OnIDChanged()
        {
            // The base runs first, so both sets of children get the new ID in a single change.
            base.OnIDChanged();
            // ZoneInfo stays null until SetZones runs, and null entries in the list are skipped.
            if (ZoneInfo != null)
            {
                foreach (HlxZoneInfo zone in ZoneInfo.Where(z => z != null))
                    zone.PanelId = this.ID;
            }
            // Children other than the zones carry the panel ID in their ID property.
            if (enrollmentInfo != null)
                enrollmentInfo.ID = this.ID;
            // The autoArming list is walked without a null check, so it must exist whenever
            // securityInfo does.
            if (securityInfo != null)
            {
                securityInfo.ID = this.ID;
                // The auto-arming days are linked through PanelId too.
                securityInfo.autoArming.ForEach(day => day.PanelId = this.ID);
            }
            // A null commInfo is skipped, like the other children.
            if (commInfo != null)
                commInfo.ID = this.ID;
        }

        #endregion

        #region override methods for parsing upload records

        /// <summary>
        /// The record is laid out as APN at 0x00, user name at 0x10 and password at 0x20, each 16
        /// bytes read by FromByteArr, then the IP at 0x30 and two ports.
        /// </summary>
        public override void ParseGPRSSettingsUpload(byte[] data, int offset)
        {
            commInfo.GPRSSettings.tAPN = FromByteArr(data, offset + 0x00, 16);
            commInfo.GPRSSettings.tUserName = FromByteArr(data, offset + 0x10, 16);
            commInfo.GPRSSettings.tPassword = FromByteArr(data, offset + 0x20, 16);
            // The four IP bytes overwrite the existing GPRSSettings.wIp entries in place, so that
            // list must already hold at least four items.
            for (int i = 0; i < 4; i++)
            {
                commInfo.GPRSSettings.wIp[i] = data[offset + 0x30 + i];
            }
            // Ports are big-endian: for example, bytes 0x1F, 0x90 give 0x1F00 + 0x90 = 8080.
            commInfo.GPRSSettings.iServerPort = (data[offset + 0x34] << 8) + data[offset + 0x35];
            commInfo.GPRSSettings.iListenPort = (data[offset + 0x36] << 8) + data[offset + 0x37];
        }

        public override void ParseEnrollingUpload(byte[] data, int offset)
        {
            byte[] temp;
            // The first byte selects the page (0 to 3); any other value leaves the enrollment data
            // unchanged.
            switch (data[offset])
            {
                // Page 0: the 100 bytes after the selector are nibble-flipped, then read as 20
                // detector entries of 5 bytes, with the RFID in bytes 0 and 1 and the type in byte
                // 2.
                case 0://0x00
                    temp = new byte[(0x14) * 5];
                    for (int i = 0; i < temp.Length; i++)
                    {
                        temp[i] = FlipNibbels(data[offset + i + 1]);
                    }
                    for (int i = 0, j = 0; i < 20; i++, j += 5)
                    {
                        enrollmentInfo.Detectors[i].eDetectorType = (eDetectorType)temp[j + 0x02];
                        // The two flipped bytes form a big-endian ID: raw 0x21, 0x43 flip to 0x12,
                        // 0x34, which gives 0x1234 = 4660.
                        enrollmentInfo.Detectors[i].iRFID = (temp[j + 0x00] << 8) + temp[j + 0x01];
                        // An ID of 0xFFFF is stored as -1.
                        if (enrollmentInfo.Detectors[i].iRFID == 0xFFFF) enrollmentInfo.Detectors[i].iRFID = -1;
                    }
                    break;
                // Page 1 uses the same 5-byte entries for detectors 20 to 38, which is 19 entries.
                case 1://0x01
                    temp = new byte[(0x14) * 5];
                    for (int i = 0; i < temp.Length; i++)
                    {
                        temp[i] = FlipNibbels(data[offset + i + 1]);
                    }
                    for (int i = 20, j = 0; i < 20 + 19; i++, j += 5)
                    {
                        enrollmentInfo.Detectors[i].eDetectorType = (eDetectorType)temp[j + 0x02];
                        enrollmentInfo.Detectors[i].iRFID = (temp[j + 0x00] << 8) + temp[j + 0x01];
                        if (enrollmentInfo.Detectors[i].iRFID == 0xFFFF) enrollmentInfo.Detectors[i].iRFID = -1;
                    }
                    // The detector state comes from flipped bytes 96 and 97 of the page and is
                    // true only when both are zero.
                    enrollmentInfo.bDetectorState = (temp[(0x14) * 5 - 4] == 0) && (temp[(0x14) * 5 - 3] == 0);
                    break;
                // Page 2 holds four groups spaced 20 bytes apart: wire sirens at 0, keypads at 20,
                // repeaters at 40 and remote controls at 60, each entry 5 bytes with the RFID
                // first.
                case 2://0x02
                    temp = new byte[(0x08 + 0x08 + 0x04) * 5]; //100
                    for (int i = 0; i < temp.Length; i++)
                    {
                        temp[i] = FlipNibbels(data[offset + i + 1]);
                    }
                    // The loop counts come from the enrollment lists, while the start of each
                    // group within the page is fixed.
                    for (int i = 0, j = 0; i < enrollmentInfo.WireSirens.Count; i++, j += 5)
                    {
                        enrollmentInfo.WireSirens[i].iRFID = (temp[j + 0x00] << 8) + temp[j + 0x01];
                        if (enrollmentInfo.WireSirens[i].iRFID == 0xFFFF) enrollmentInfo.WireSirens[i].iRFID = -1;
                    }
                    for (int i = 0, j = 20; i < enrollmentInfo.RemoteKeypad.Count; i++, j += 5)
                    {
                        enrollmentInfo.RemoteKeypad[i].iRFID = (temp[j + 0x00] << 8) + temp[j + 0x01];
                        if (enrollmentInfo.RemoteKeypad[i].iRFID == 0xFFFF) enrollmentInfo.RemoteKeypad[i].iRFID = -1;
                    }
                    for (int i = 0, j = 40; i < enrollmentInfo.Repeaters.Count; i++, j += 5)
                    {
                        enrollmentInfo.Repeaters[i].iRFID = (temp[j + 0x00] << 8) + temp[j + 0x01];
                        if (enrollmentInfo.Repeaters[i].iRFID == 0xFFFF) enrollmentInfo.Repeaters[i].iRFID = -1;
                    }
                    for (int i = 0, j = 60; i < enrollmentInfo.RemoteControls.Count; i++, j += 5)
                    {
                        enrollmentInfo.RemoteControls[i].iRFID = (temp[j + 0x00] << 8) + temp[j + 0x01];
                        if (enrollmentInfo.RemoteControls[i].iRFID == 0xFFFF) enrollmentInfo.RemoteControls[i].iRFID = -1;
                    }
                    break;
                // Page 3 is read without nibble flipping, and remote-control button functions
                // start 41 bytes after the selector.
                case 3://0x03
                    // This replaces 0xFF with 0x01 in the caller's buffer itself, from offset+1 up
                    // to offset+79, before any field is read.
                    for (int i = offset + 1; i < offset + 80; i++)
                    {
                        if (data[i] == 0xFF) data[i] = 0x01;
                    }
                    // Each remote uses 5 consecutive bytes: panic, on, off, home, then status.
                    for (int i = 0, j = 1 + 40; i < enrollmentInfo.RemoteControls.Count; i++, j += 5)
                    {
                        enrollmentInfo.RemoteControls[i].ePanicButton = (eRemoteFunction)data[offset + j + 0];
                        enrollmentInfo.RemoteControls[i].eOnButton = (eRemoteFunction)data[offset + j + 1];
                        enrollmentInfo.RemoteControls[i].eOffButton = (eRemoteFunction)data[offset + j + 2];
                        enrollmentInfo.RemoteControls[i].eHomeButton = (eRemoteFunction)data[offset + j + 3];
                        enrollmentInfo.RemoteControls[i].eStatusButton = (eStatusFunction)data[offset + j + 4];
                    }
                    break;
            }
        }

        /// <summary>
        /// The first four 16-bit words are little-endian, each packing six 2-bit fields read from
        /// the low bits upward.
        /// </summary>
        public override void ParseGlobalCommunicationSettingsUpload(byte[] data, int offset)
        {
            int b = data[offset] + (data[offset + 1] << 8);
            // For example, b = 0x0006 gives eAlarms = 2 and eTroubles = 1, and the remaining four
            // fields are 0.
            commInfo.PrivateReporting.eAlarms = (eAlarmReporting)(b & 0x03); b >>= 2;
            commInfo.PrivateReporting.eTroubles = (eAlarmReporting)(b & 0x03); b >>= 2;
            commInfo.PrivateReporting.eAlerts = (eAlarmReporting)(b & 0x03); b >>= 2;
            commInfo.PrivateReporting.eBypass = (eAlarmReporting)(b & 0x03); b >>= 2;
            commInfo.PrivateReporting.eArmDisarm = (eAlarmReporting)(b & 0x03); b >>= 2;
            commInfo.PrivateReporting.eRestore = (eAlarmReporting)(b & 0x03);
            b = data[offset + 2] + (data[offset + 3] << 8);
            commInfo.PagerReporting.eAlarms = (eAlarmReporting)(b & 0x03); b >>= 2;
            commInfo.PagerReporting.eTroubles = (eAlarmReporting)(b & 0x03); b >>= 2;
            commInfo.PagerReporting.eAlerts = (eAlarmReporting)(b & 0x03); b >>= 2;
            commInfo.PagerReporting.eBypass = (eAlarmReporting)(b & 0x03); b >>= 2;
            commInfo.PagerReporting.eArmDisarm = (eAlarmReporting)(b & 0x03); b >>= 2;
            commInfo.PagerReporting.eRestore = (eAlarmReporting)(b & 0x03);
            b = data[offset + 4] + (data[offset + 5] << 8);
            // For the central stations each 2-bit field becomes a flag that is true when either
            // bit is set.
            commInfo.CentralStation.CSPrimary.bAlarms = ((b & 0x03) != 0); b >>= 2;
            commInfo.CentralStation.CSPrimary.bTroubles = ((b & 0x03) != 0); b >>= 2;
            commInfo.CentralStation.CSPrimary.bAlerts = ((b & 0x03) != 0); b >>= 2;
            commInfo.CentralStation.CSPrimary.bBypass = ((b & 0x03) != 0); b >>= 2;
            commInfo.CentralStation.CSPrimary.bArmDisarm = ((b & 0x03) != 0); b >>= 2;
            commInfo.CentralStation.CSPrimary.bRestore = ((b & 0x03) != 0);
            b = data[offset + 6] + (data[offset + 7] << 8);
            commInfo.CentralStation.CSSecondary.bAlarms = ((b & 0x03) != 0); b >>= 2;
            commInfo.CentralStation.CSSecondary.bTroubles = ((b & 0x03) != 0); b >>= 2;
            commInfo.CentralStation.CSSecondary.bAlerts = ((b & 0x03) != 0); b >>= 2;
            commInfo.CentralStation.CSSecondary.bBypass = ((b & 0x03) != 0); b >>= 2;
            commInfo.CentralStation.CSSecondary.bArmDisarm = ((b & 0x03) != 0); b >>= 2;
            commInfo.CentralStation.CSSecondary.bRestore = ((b & 0x03) != 0);

            commInfo.PrivateReporting.wDailingAttempts = data[offset + 8];
            commInfo.CentralStation.wDialingAttempts = data[offset + 9];
            commInfo.eVoiceTimeout = (eVoiceTimeout)data[offset + 0x0B];
            commInfo.bTwoWayVoice = (data[offset + 0x0C] != 0);
            commInfo.Miscellaneous.wNumberOfRings = data[offset + 0x0D];
            commInfo.eDialingMethod = (eHlxDialingMethod)data[offset + 0x0E];
            commInfo.CentralStation.eCSConnection = (eCSConnection)data[offset + 0x0F];
            commInfo.CentralStation.eProtocol = (eHlxCSProtocol)data[offset + 0x11];
            // Byte 0x12 is a bitmap: bit 0 sets full duplex, and bits 1 and 2 set call-wait cancel
            // for the primary and secondary stations.
            commInfo.CentralStation.bBitmapFullDuplex = ((data[offset + 0x12] & 0x01) != 0);
            commInfo.CentralStation.CSPrimary.bBitmapCallWaitCancel = ((data[offset + 0x12] & 0x02) != 0);
            commInfo.CentralStation.CSSecondary.bBitmapCallWaitCancel = ((data[offset + 0x12] & 0x04) != 0);
            commInfo.CentralStation.wACFailMinutes = data[offset + 0x13];
            commInfo.Miscellaneous.bFaxDefeat = data[offset + 0x14] != 0;
            commInfo.CentralStation.wDaysLineTest = data[offset + 0x15];
            // The hours come from byte 0x17 and the minutes from byte 0x16: for example, 30 at
            // 0x16 and 14 at 0x17 give 14:30.
            commInfo.CentralStation.dtLineTest = new TimeSpan(0, data[offset + 0x17], data[offset + 0x16], 0);
            commInfo.Miscellaneous.eCountryRegion = (eCountryRegion)data[offset + 0x1A];
            // Bits 0, 1 and 2 of byte 0x1B give the link types for private reporting, the primary
            // station and the secondary station.
            commInfo.PrivateReporting.eLinkType = (eLinkType)(data[offset + 0x1B] & 0x01);
            commInfo.CentralStation.CSPrimary.eLinkType = (eLinkType)((data[offset + 0x1B] >> 1) & 0x01);
            commInfo.CentralStation.CSSecondary.eLinkType = (eLinkType)((data[offset + 0x1B] >> 2) & 0x01);
        }

        public override bool ParsePanelInfoUpload(byte[] data, int offset)
        {
            // Bit 1 of the first byte selects the date format and bit 0 selects the time format.
            eDateFormat = (eDateFormat)((data[offset] >> 1) & 0x01);
            eTimeFormat = (eTimeFormat)((data[offset]) & 0x01);
            // The firmware string is "HLX", then the ddMMyy date built from FromBcd of bytes 3
            // (years after 2000), 2 (month) and 1 (day), then byte 4 as a character. If FromBcd
            // yields 5, 3 and 21, the result is "HLX210305" followed by that character. DateTime
            // throws when the month or day is out of range.
            tFWVersion = "HLX" + new DateTime(2000 + FromBcd(data[offset + 3]), FromBcd(data[offset + 2]), FromBcd(data[offset + 1])).ToString("ddMMyy") + ((char)data[offset + 4]).ToString();
            // The base Localization property returns the last character of tFWVersion, so it
            // matches the character stored here.
            securityInfo.Localization = (char)data[offset + 4];
            // For example, if FromBcd yields 90, fDBVersion is 9.0 and DbVersionDesc gives "V9.0".
            fDBVersion = FromBcd(data[offset + 5]) / 10.0;
            // Returns false when the low nibble of byte 6 is 0x01 but eHLXPanelType is not HLX20,
            // or when it is 0x00 but the type is not HLX40. Any other nibble value returns true,
            // so eHLXPanelType must be set before this call.
            return (((data[offset + 6] & 0x0F) != 0x01) || (this.eHLXPanelType == eHLXPanelType.HLX20)) && (((data[offset + 6] & 0x0F) != 0x00) || (eHLXPanelType == eHLXPanelType.HLX40));
        }

        /// <summary>
        /// Bytes 0 to 4 and byte 7 are bit maps, each flag taken from one bit (or two bits for the
        /// enums) at the shift shown.
        /// </summary>
        public override void ParseSecurityUpload(byte[] data, int offset)
        {
            securityInfo.ePanicButton = (ePanicButton)(data[offset + 0x00] & 0x03);
            securityInfo.sirens.eSirenMode = (eSirenMode)((data[offset + 0x00] >> 2) & 0x01);
            securityInfo.sirens.eSirenRelay = (eSirenRelay)((data[offset + 0x00] >> 3) & 0x01);
            securityInfo.sirens.bInternalSiren = ((data[offset + 0x00] >> 4) & 0x01) != 0;
            securityInfo.bPanelTamper = ((data[offset + 0x00] >> 5) & 0x01) != 0;
            securityInfo.bQuickArm = ((data[offset + 0x00] >> 6) & 0x01) != 0;
            securityInfo.eBacklightTime = (eBacklightTime)((data[offset + 0x00] >> 7) & 0x01);
            securityInfo.eBypassOption = (eBypassOption)(data[offset + 0x01] & 0x03);
            securityInfo.sirens.bWiredSiren = ((data[offset + 0x01] >> 2) & 0x01) != 0;
            securityInfo.bHideDisplay = ((data[offset + 0x01] >> 3) & 0x01) != 0;
            securityInfo.bKeyBeeps = ((data[offset + 0x01] >> 4) & 0x01) != 0;
            securityInfo.bInstantArm = ((data[offset + 0x01] >> 5) & 0x01) != 0;
            securityInfo.eTroubleBeeps = (eTroubleBeeps)(data[offset + 0x02] & 0x03);
            securityInfo.bStandardCPO1 = ((data[offset + 0x02] >> 7) & 0x01) != 0;
            securityInfo.ExtendedOption.bLowBattery = (data[offset + 0x03] & 0x01) != 0;
            securityInfo.ExtendedOption.bPowerFail = ((data[offset + 0x03] >> 1) & 0x01) != 0;
            securityInfo.ExtendedOption.bTamper = ((data[offset + 0x03] >> 2) & 0x01) != 0;
            securityInfo.ExtendedOption.bSupervision = ((data[offset + 0x03] >> 3) & 0x01) != 0;
            securityInfo.ExtendedOption.bDialerFail = ((data[offset + 0x03] >> 4) & 0x01) != 0;
            securityInfo.ExtendedOption.bLineFail = ((data[offset + 0x03] >> 5) & 0x01) != 0;
            securityInfo.ExtendedOption.bPanic = ((data[offset + 0x03] >> 6) & 0x01) != 0;
            securityInfo.ExtendedOption.bAccessMemory = ((data[offset + 0x03] >> 7) & 0x01) != 0;
            securityInfo.ExtendedOption.bAccessSystemStatus = ((data[offset + 0x04] >> 0) & 0x01) != 0;
            securityInfo.ExtendedOption.bAccessArmInstant = ((data[offset + 0x04] >> 1) & 0x01) != 0;
            securityInfo.ExtendedOption.bStandardCEN = ((data[offset + 0x04] >> 7) & 0x01) != 0;
            securityInfo.bAbortAnnunciation = (data[offset + 0x07] & 0x01) != 0;
            securityInfo.bCancelAnnunciation = ((data[offset + 0x07] >> 1) & 0x01) != 0;
            securityInfo.bFireVerification = ((data[offset + 0x07] >> 2) & 0x01) != 0;
            securityInfo.bSilentExitEntry = ((data[offset + 0x07] >> 3) & 0x01) != 0;
            securityInfo.bRestartExit = ((data[offset + 0x07] >> 4) & 0x01) != 0;
            securityInfo.bUnvacatedPremises = ((data[offset + 0x07] >> 5) & 0x01) != 0;
            securityInfo.bSQUAWKbuzzer = ((data[offset + 0x07] >> 6) & 0x01) != 0;
            securityInfo.bSQUAWKsiren = ((data[offset + 0x07] >> 7) & 0x01) != 0;
        }

        #endregion

        #region overrided methoods from BaseEntityInfo

        public override object Clone()
        {
            // The base Clone already copies AuthCode, wIp, autoSettingsInfo and messageInfo; this
            // override adds the children that only this class owns.
            HLXPanelInfo cloned = (HLXPanelInfo)base.Clone();

            // ZoneInfo is copied zone by zone, and the other settings objects are cloned.
            cloned.ZoneInfo = this.ZoneInfo == null ? null : this.ZoneInfo.Select(z => z == null ? null : (HlxZoneInfo)z.Clone()).ToList();
            // These three objects are cloned without null checks, so they must be set before Clone
            // is called.
            cloned.enrollmentInfo = (HlxEnrollmentInfo)this.enrollmentInfo.Clone();
            cloned.securityInfo = (HlxGeneralSecurityInfo)this.securityInfo.Clone();
            cloned.commInfo = (HlxCommunicationInfo)this.commInfo.Clone();

            return cloned;
        }
        #endregion
    }
}
