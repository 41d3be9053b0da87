/*
 * Carries one access-control panel event as a serializable data contract and turns its numeric
 * codes into display text. Raw values (event type, subtype, source, card data, timestamps) arrive
 * through the properties, and static helpers map the type, subtype and source codes to resource
 * strings or to other source numbering. Instance predicates classify the event by its type or
 * source byte, and FillFullName fills an empty name for camera sources from those helpers. Clone
 * deep-copies the nested entities, and a small holiday entity sits beside the event class.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Event record whose byte codes are not interpreted on assignment; each helper decodes them on
    /// demand, so the same iEventType, iEventSubType and iEventSource values drive the description
    /// text, the access predicates and the source-range predicates.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class EventPanelInfo : BaseEntityInfo
    {
        public const int EVENTS_LIMIT = 5000;

        /// <summary>
        /// Unix epoch as a DateTime of unspecified kind; the constructor does not use it and sets
        /// both timestamps to the inherited DEFAULT_DATE instead.
        /// </summary>
        public static readonly DateTime UNKNOWN_DATE = new DateTime(1970, 1, 1);

        /// <summary>
        /// Starts the name as an empty string, so the name getter always has a string to search and
        /// FillFullName treats the event as unnamed. The colour starts as fully opaque black and
        /// the alarm handler as zero.
        /// </summary>
        public EventPanelInfo()
        {
            eAlarmHandler = 0;
            tFullName = string.Empty;
            dtEventReal = DEFAULT_DATE;
            dtEventUpload = DEFAULT_DATE;
            cColor = Color.FromArgb(255, 0, 0, 0);
        }

        /// <summary>
        /// Display colour for the event, opaque black (alpha 255, RGB 0,0,0) unless a caller sets
        /// another.
        /// </summary>
        [DataMember]
        public Color cColor { get; set; }

        /// <summary>
        /// The getter does not always return what was stored. While CardInfo.HexValue is on and the
        /// stored text holds the card label followed by ": ", the text is rebuilt on every read
        /// from iSiteCode and iCardCode, so the digits in the stored text are ignored. Because the
        /// data contract reads this property, a serialized event carries the rebuilt form if the
        /// flag is on at that moment.
        /// </summary>
        [DataMember]
        public string tFullName
        {
            get
            {
                // Both conditions must hold. With the flag off, or with a name that lacks the card
                // label, such as a door or camera name, the stored text comes back unchanged.
                if (CardInfo.HexValue && _tFullName.Contains(Strings.strCard + ": "))
                {
                    // A comma in the stored text selects the two-part layout (site code, then card
                    // code); without one the card code is shown alone.
                    bool hasKeypad = _tFullName.Contains(",");
                    // int.MinValue marks a missing site code and is shown as 0. Any other negative
                    // value is formatted by ToString("X") as its 32-bit two's-complement hex.
                    int card = iSiteCode == int.MinValue ? 0 : iSiteCode;

                    // Example: with iSiteCode 26 and iCardCode 1234, a stored name with a comma
                    // becomes the label, then "1A, 0000000000004D2" (card hex padded to 15
                    // digits). Without a comma it becomes the label, then "4D2" padded to 20
                    // digits.
                    string tResult = Strings.strCard + ": " +
                        (hasKeypad ?
                            card.ToString("X") + ", " + iCardCode.ToString("X").PadLeft(15, '0') :
                            iCardCode.ToString("X").PadLeft(20, '0'));

                    return tResult;
                }

                return _tFullName;
            }
            set { _tFullName = value; }
        }
        /// <summary>
        /// Backing store for tFullName that holds the text exactly as set. Only the getter applies
        /// the hex rewrite.
        /// </summary>
        string _tFullName;

        /// <summary>
        /// Site part of the card credential, used only by the hex rewrite in tFullName, where
        /// int.MinValue means absent.
        /// </summary>
        [DataMember]
        public int iSiteCode { get; set; }

        /// <summary>
        /// Card number, written in upper-case hex by the tFullName getter and zero-padded to 15 or
        /// 20 digits.
        /// </summary>
        [DataMember]
        public ulong iCardCode { get; set; }

        [DataMember]
        public int IdOutput { get; set; }

        [DataMember]
        public int IdInput { get; set; }

        [DataMember]
        public int IdPanel { get; set; }

        [DataMember]
        public int IdNetwork { get; set; }

        [DataMember]
        public DateTime dtEventReal { get; set; }

        /// <summary>
        /// Primary event code: it selects the branch in SetEventDescription and is cast to
        /// eEventCategory by the access predicates.
        /// </summary>
        [DataMember]
        public byte iEventType { get; set; }

        [DataMember]
        public byte iEventSubType { get; set; }

        /// <summary>
        /// Where the event came from, as a numbered range. The Is…Event predicates, the slot
        /// helpers, EventSourceToLinkSource and FillFullName each read it as such.
        /// </summary>
        [DataMember]
        public byte iEventSource { get; set; }

        [DataMember]
        public int iEventNum { get; set; }

        [DataMember]
        public int IdEmpNum { get; set; }

        [DataMember]
        public int IdEmpSlot { get; set; }

        [DataMember]
        public int IdReader { get; set; }

        [DataMember]
        public int IdDoor { get; set; }

        [DataMember]
        public byte eAlarmHandler { get; set; }

        [DataMember]
        public bool bCameraPopup { get; set; }

        [DataMember]
        public DateTime dtEventUpload { get; set; }

        [DataMember]
        public int IdCardSlot { get; set; }

        [DataMember]
        public int CameraId { get; set; }

        [DataMember]
        public CameraSnapshotsInfo CameraSnapshot { get; set; }

        [DataMember]
        public ReaderInfo ReaderInfo { get; set; }

        [DataMember]
        public DoorInfo Door { get; set; }

        [DataMember]
        public int IdTerminal { get; set; }

        [DataMember]
        public DoorWarningInfo[] DoorWarnings { get; set; }

        [DataMember]
        public LinksPanelInfo LinksInfo { get; set; }

        [DataMember]
        public byte wCarParkingSubGroup { get; set; }

        /// <summary>
        /// Converts an event source number into the numbering used for links. Each band is shifted
        /// by a fixed amount, and a value outside every band is returned unchanged. Examples: 1
        /// becomes 113, 20 becomes 100, 70 becomes 38, 130 becomes 49, 85 becomes 21.
        /// </summary>
        public static byte EventSourceToLinkSource(byte bSource, byte iEventSubType)
        {
            // For subtypes 145 to 147 the source is passed through unconverted, before any band is
            // checked.
            if (iEventSubType >= 145 && iEventSubType <= 147) return bSource;

            byte eResult = bSource;

            // The bands do not overlap, so the order of the else-if chain does not change the
            // result. All results stay within 0 to 255, so the byte casts never wrap.
            if (bSource == 1) eResult = 113;
            else if ((bSource > 16) && (bSource < 27)) eResult = (byte)(bSource + 80);
            else if ((bSource > 32) && (bSource < 43)) eResult = (byte)(bSource + 32);
            else if ((bSource > 64) && (bSource < 80)) eResult = (byte)(bSource - 32);
            else if ((bSource > 128) && (bSource < 146)) eResult = (byte)(bSource - 81);
            else if ((bSource > 80) && (bSource < 96)) eResult = (byte)(bSource - 64);
            else if ((bSource > 160) && (bSource < 178))
            {
                // In the 161–177 band, 161 is lowered by one to 160 and the others by 17. For
                // example, 162 gives 145 and 177 gives 160.
                if (bSource == 161) eResult = (byte)(bSource - 1);
                else eResult = (byte)(bSource - 17);
            }

            return eResult;
        }

        /// <summary>
        /// Builds the text for an event from its type. Some types append a subtype reason after " -
        /// ", and types 49, 50, 81 and 82 replace their text when the source is 97–104. It is
        /// static, so callers pass the raw codes rather than an instance.
        /// </summary>
        public static string SetEventDescription(int ieventtype, int ieventsubtype, int ieventsource)
        {
            string tEventDescription = "";

            switch (ieventtype)
            {
                case 1:
                    tEventDescription = EventStrings.strRecording_started;
                    break;
                case 2:
                    tEventDescription = EventStrings.strRecording_stopped;
                    break;
                case 3:
                    tEventDescription = EventStrings.strRecording_snapshot;
                    break;
                case 4:
                    tEventDescription = EventStrings.strMotionDetection_started;
                    break;
                case 5:
                    tEventDescription = EventStrings.strMotionDetection_stopped;
                    break;
                case 6:
                    tEventDescription = EventStrings.strVehicle_Access_Granted;
                    break;
                case 7:
                    tEventDescription = EventStrings.strVehicle_Access_Denied;
                    // Only subtypes 1, 0xFD and 17 add a reason; any other subtype leaves the
                    // plain vehicle-denied text.
                    switch (ieventsubtype)
                    {
                        case 1:
                            tEventDescription += " - " + Strings.strMissingFromRecords;
                            break;
                        case 0xFD:
                            tEventDescription += " - " + Strings.strNotIn_theCorrectAccessGroup;
                            break;
                        case 17:
                            tEventDescription += " - " + EventStrings.str2_11;
                            break;
                    }
                    break;
                case 8:
                    tEventDescription = EventStrings.strTerminal_Recording_snapshot;
                    break;
                case 17:
                case 18:
                case 19:
                    tEventDescription = EventStrings.str1;
                    // Types 17, 18 and 19 share one base text. Subtypes 2–12 and 0xF1 append a
                    // reason, and subtype 1 or an unlisted one leaves the base text alone.
                    switch (ieventsubtype)
                    {
                        case 2:
                            tEventDescription += " - " + EventStrings.str1_02;
                            break;
                        case 3:
                            tEventDescription += " - " + EventStrings.str1_03;
                            break;
                        case 4:
                            tEventDescription += " - " + EventStrings.str1_04;
                            break;
                        case 5:
                            tEventDescription += " - " + EventStrings.str1_05;
                            break;
                        case 6:
                            tEventDescription += " - " + EventStrings.str1_06;
                            break;
                        case 7:
                            tEventDescription += " - " + EventStrings.str1_07;
                            break;
                        case 8:
                            tEventDescription += " - " + EventStrings.str1_08;
                            break;
                        case 9:
                            tEventDescription += " - " + EventStrings.str1_09;
                            break;
                        case 10:
                            tEventDescription += " - " + EventStrings.strThird_person_in_Card_Card_mode;
                            break;
                        case 11:
                            tEventDescription += " - " + EventStrings.strUser_Dual_authentication_mode + "-" + EventStrings.strFirst_credential;
                            break;
                        case 12:
                            tEventDescription += " - " + EventStrings.strUser_Dual_authentication_mode + "-" + EventStrings.strSecond_credential;
                            break;
                        case 0xF1:
                            tEventDescription += " - " + ErrorMessagesStrings.strPanel_Server_Enforce_Open;
                            break;
                    }
                    break;
                case 25:
                    tEventDescription = EventStrings.str19;
                    break;

                case 33:
                case 34:
                case 35:
                    // The separator is added before the subtype is checked, so an unlisted subtype
                    // leaves the text ending in " - ". The result is never empty, so the
                    // unknown-event fallback below does not apply to these types.
                    tEventDescription = EventStrings.str2 + " - ";
                    switch (ieventsubtype)
                    {
                        case 1:
                            tEventDescription += EventStrings.str2_01 + " (" + Strings.strPrimary + " " + Strings.strReader_type + ")";
                            break;
                        case 2:
                            tEventDescription += EventStrings.str2_02;
                            break;
                        case 3:
                            tEventDescription += EventStrings.str2_01 + " (" + Strings.strSecondary + " " + Strings.strReader_type + ")";
                            break;
                        case 17:
                            tEventDescription += EventStrings.str2_11;
                            break;
                        case 18:
                            tEventDescription += EventStrings.str2_12;
                            break;
                        case 19:
                            tEventDescription += EventStrings.str2_13;
                            break;
                        case 33:
                            tEventDescription += EventStrings.str2_21;
                            break;
                        case 34:
                            tEventDescription += EventStrings.str2_22;
                            break;
                        case 35:
                            tEventDescription += EventStrings.str2_23;
                            break;
                        case 38:
                            tEventDescription += EventStrings.str2_26;
                            break;
                        case 39:
                            tEventDescription += EventStrings.str2_27;
                            break;
                        case 40:
                            tEventDescription += EventStrings.str2_28;
                            break;
                        case 42:
                            tEventDescription += EventStrings.str2_2A;
                            break;
                        case 49:
                            tEventDescription += EventStrings.str2_31;
                            break;
                        case 50:
                            tEventDescription += EventStrings.str2_32;
                            break;
                        case 51:
                            tEventDescription += EventStrings.str2_33;
                            break;
                        case 52:
                            tEventDescription += EventStrings.str2_34;
                            break;
                        case 53:
                            tEventDescription += EventStrings.str2_35;
                            break;
                        case 54:
                        case 55:
                            tEventDescription += EventStrings.str2_36;
                            break;
                        case 56:
                        case 57:
                            tEventDescription += EventStrings.str2_38;
                            break;
                        // Subtype 58 reuses the same reason string as granted subtype 6. Likewise
                        // 54/55, 56/57 and 253/254 each share one string.
                        case 58:
                            tEventDescription += EventStrings.str1_06;
                            break;
                        case 59:
                            tEventDescription += EventStrings.str2_3B;
                            break;
                        case 60:
                            tEventDescription += EventStrings.strConfiguration_mode;
                            break;
                        case 65:
                            tEventDescription += EventStrings.strSession_timeout;
                            break;
                        case 66:
                            tEventDescription += EventStrings.strAll_sessions_are_busy;
                            break;
                        case 67:
                            tEventDescription += EventStrings.strDual_Authentication_Configuration_Error;
                            break;
                        case 128:
                            tEventDescription += EventStrings.str2_80;
                            break;
                        case 253:
                        case 0xFE:
                            tEventDescription += EventStrings.str2_FD;
                            break;
                        case 0xFF:
                            tEventDescription += EventStrings.str2_FF;
                            break;
                    }
                    break;

                case 49:
                    tEventDescription = EventStrings.str31;
                    // For sources 97 to 104 the base text is replaced entirely rather than
                    // extended. Any other source keeps str31.
                    switch (ieventsource)
                    {
                        case 97:
                        case 98:
                        case 99:
                        case 100:
                        case 101:
                        case 102:
                        case 103:
                        case 104:
                            tEventDescription = EventStrings.str31_61;
                            break;
                    }
                    break;

                case 50:
                    tEventDescription = EventStrings.str32;
                    switch (ieventsource)
                    {
                        case 97:
                        case 98:
                        case 99:
                        case 100:
                        case 101:
                        case 102:
                        case 103:
                        case 104:
                            tEventDescription = EventStrings.str32_61;
                            break;
                    }
                    break;

                case 51:
                    tEventDescription = EventStrings.str33;
                    break;
                case 52:
                    tEventDescription = EventStrings.str34;
                    break;
                case 53:
                    tEventDescription = EventStrings.str35;
                    break;
                case 54:
                    tEventDescription = EventStrings.str36;
                    break;
                case 55:
                    tEventDescription = EventStrings.str37;
                    break;
                case 56:
                    tEventDescription = EventStrings.str38;
                    break;
                case 58:
                    // ReaderMode returns empty for subtypes outside 1–8, so those subtypes leave a
                    // trailing " - " here and in types 67, 68, 83 and 84.
                    tEventDescription = EventStrings.str3A + " - " + ReaderMode(ieventsubtype);
                    break;
                case 60:
                    tEventDescription = EventStrings.str3C;
                    break;
                case 61:
                    tEventDescription = EventStrings.strDoor_Interlock_by_REX;
                    break;
                case 67:
                    tEventDescription = EventStrings.str43 + " - " + ReaderMode(ieventsubtype);
                    break;
                case 68:
                    tEventDescription = EventStrings.str44 + " - " + ReaderMode(ieventsubtype);
                    break;
                case 71:
                    tEventDescription = EventStrings.str47;
                    break;
                case 72:
                    tEventDescription = EventStrings.str48;
                    break;
                case 73:
                    tEventDescription = EventStrings.str49;
                    break;
                case 81:
                    {
                        tEventDescription = EventStrings.str51;

                        // Same source window (97–104) as types 49 and 50, written as a range test
                        // instead of a case list.
                        if ((ieventsource >= 97) && (ieventsource <= 104))
                        {
                            tEventDescription = EventStrings.str51_61;
                        }
                        break;
                    }
                case 82:
                    tEventDescription = EventStrings.str52;

                    if ((ieventsource >= 97) && (ieventsource <= 104))
                    {
                        tEventDescription = EventStrings.str52_61;
                    }
                    break;
                case 83:
                    tEventDescription = EventStrings.str53 + " - " + ReaderMode(ieventsubtype);
                    break;
                case 84:
                    tEventDescription = EventStrings.str54 + " - " + ReaderMode(ieventsubtype);
                    break;
                case 85:
                    tEventDescription = EventStrings.str55;
                    break;
                case 86:
                    tEventDescription = EventStrings.str56;
                    break;
                case 97:
                    // AlarmType never returns empty; subtype 3 or an unlisted subtype yields the
                    // unknown-event text after the separator.
                    tEventDescription = EventStrings.str61 + " - " + AlarmType(ieventsubtype);
                    break;
                case 113:
                case 114:
                case 115:
                    tEventDescription = EventStrings.strUser_Dual_authentication_mode + " - " + EventStrings.strInitiated;
                    break;
                case 99:
                    tEventDescription = EventStrings.str63;
                    break;
                case 129:
                    // PanelResetSubType includes its own " - " prefix and returns empty for
                    // unlisted subtypes, so the reset text never ends in a dangling separator.
                    tEventDescription = EventStrings.str81 + PanelResetSubType(ieventsubtype);
                    break;
                case 130:
                    tEventDescription = EventStrings.str82;
                    break;
                case 131:
                    tEventDescription = EventStrings.str83;
                    break;
                case 132:
                    tEventDescription = EventStrings.str84;
                    break;
                case 133:
                    tEventDescription = EventStrings.str85;
                    break;
                case 134:
                    tEventDescription = EventStrings.str86;
                    break;
                case 135:
                    tEventDescription = EventStrings.str87;
                    break;
                case 136:
                    tEventDescription = EventStrings.str88;
                    break;
                case 137:
                    tEventDescription = EventStrings.str89;
                    break;

                case 138:
                    tEventDescription = EventStrings.str8A;
                    break;
                case 139:
                    tEventDescription = EventStrings.str8B;
                    break;
                case 140:
                    tEventDescription = EventStrings.str8C;
                    break;
                case 141:
                    tEventDescription = EventStrings.str8D;
                    break;
                case 142:
                    tEventDescription = EventStrings.str8E;
                    break;
                case 143:
                    tEventDescription = EventStrings.str8F;
                    break;
                case 144:
                    tEventDescription = EventStrings.strConfiguration_mode;
                    break;
                case 145:
                case 146:
                case 147:
                    tEventDescription = EventStrings.str9;
                    break;
                case 160:  // SD Card
                    {
                        // Subtypes other than 1 and 2 leave the text empty, so the fallback below
                        // turns it into the unknown-event text.
                        if (ieventsubtype == 1)
                            tEventDescription = Strings.strSD_Card_does_NOT_exist;
                        else if (ieventsubtype == 2)
                            tEventDescription = Strings.strSD_Card_Failed;
                    } break;
                case 161:
                    tEventDescription = EventStrings.strA1;
                    break;
                case 162:
                    tEventDescription = EventStrings.strA2;
                    break;
                case 163:
                    tEventDescription = EventStrings.strA3;
                    break;
                case 164:
                    tEventDescription = EventStrings.strA4;
                    break;
                case 176:
                    tEventDescription = EventStrings.strB0;
                    break;
                case 177:
                    tEventDescription = EventStrings.strB1;
                    break;
                case 193:
                case 194:
                case 195:
                    tEventDescription = EventStrings.strConfiguration_mode;
                    break;

                case 0xc5:
                    tEventDescription = EventStrings.strCaseTamper;
                    break;
                case 198:
                    tEventDescription = EventStrings.strPanels_DB_is_empty;
                    break;
                case 204:
                    tEventDescription = EventStrings.strBattery_cannot_charging;
                    break;
                case 205:
                    tEventDescription = EventStrings.strBattery_charging;
                    break;
                case 206:
                    tEventDescription = EventStrings.strLow_voltage_of_the_power_management;
                    break;
                case 207:
                    tEventDescription = EventStrings.strVoltage_is_ok_of_the_power_management;
                    break;
            }

            // Catches an unlisted event type, a type whose branch set nothing (such as 160 with
            // another subtype), and a listed resource string that is itself empty.
            if (String.IsNullOrEmpty(tEventDescription))
            {
                tEventDescription = EventStrings.strUnknownEvent;
            }

            return tEventDescription;
        }

        /// <summary>
        /// Classifies by type range alone: 17–24 granted, 25 recorded, 33–47 denied, everything
        /// else unknown. Subtype and source are not considered.
        /// </summary>
        public static string GetAccessString(int ieventtype)
        {
            if ((ieventtype >= 17) && (ieventtype <= 24))
                return EventStrings.strAccessGranted;
            if (ieventtype == 25)
                return EventStrings.strAccessRecorded;
            if (ieventtype >= 33 && ieventtype <= 47)
                return EventStrings.strAccessDenied;

            return EventStrings.strUnknown;
        }

        /// <summary>
        /// Maps subtypes 1–8 to reader-mode text and returns empty for any other value. Callers
        /// append the result after " - " without checking it.
        /// </summary>
        private static string ReaderMode(int SubType)
        {
            switch (SubType)
            {
                case 1:
                    return EventStrings.str4_01;
                case 2:
                    return EventStrings.str4_02;
                case 3:
                    return EventStrings.str4_03;
                case 4:
                    return EventStrings.str4_04;
                case 5:
                    return EventStrings.str4_05;
                case 6:
                    return EventStrings.str4_06;
                case 7:
                    return EventStrings.str4_07;
                case 8:
                    return EventStrings.str4_08;
            }
            return string.Empty;
        }

        /// <summary>
        /// Text for camera-related sources. 97 through 100 all give one resource string, 101 and
        /// 102 give per-camera text, and 225 and 226 join a camera name and another resource string
        /// with a space. Any other value, including 103–111, gives an empty string, so FillFullName
        /// leaves those names empty.
        /// </summary>
        public static string CameraOutputDetails(byte Loc)
        {
            switch (Loc)
            {
                case 97:
                case 99:
                    return EventStrings.strCameraA_momentary_output_local;
                case 98:
                case 100:
                    return EventStrings.strCameraA_momentary_output_local;
                case 101:
                    return EventStrings.strCameraAmomentary;
                case 102:
                    return EventStrings.strCameraBmomentary;
                case 225:
                    return Strings.strCameraA + " " + Strings.strVallaFenRecording;
                case 226:
                    return Strings.strCameraB + " " + Strings.strVallaFenRecording;
            }
            return string.Empty;
        }

        /// <summary>
        /// Alarm subtype text. Subtype 3 breaks out of the switch and shares the unknown-event
        /// result with every unlisted subtype.
        /// </summary>
        private static string AlarmType(int SubType)
        {
            switch (SubType)
            {
                case 1:
                    return EventStrings.str6_01;
                case 2:
                    return EventStrings.str6_02;
                case 3:
                    break;
                case 4:
                    return EventStrings.str6_04;
                case 5:
                    return EventStrings.str6_05;
                case 13:
                    return EventStrings.str6_0D;
            }
            return EventStrings.strUnknownEvent;
        }

        /// <summary>
        /// True for the three card/PIN grants, the three denials and the three manual grants. So an
        /// event can be an access event while neither IsAccessGrantedEvent nor IsAccessDeniedEvent
        /// is true, namely for the manual grants.
        /// </summary>
        public bool IsAccessEvent()
        {
            switch ((eEventCategory)iEventType)
            {
                case eEventCategory.AccessGranted_Card:
                case eEventCategory.AccessGranted_Pin:
                case eEventCategory.AccessGranted_Card_Pin:

                case eEventCategory.AccessDenied_Unrecognized:
                case eEventCategory.AccessDenied_Anti_Passback:
                case eEventCategory.AccessDenied_InterlockMode:

                case eEventCategory.AccessGranted_Manual:
                case eEventCategory.AccessGranted_Manual_By_Input:
                case eEventCategory.AccessGranted_Manual_By_Reader:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Counts only card, PIN and card-plus-PIN grants; manual grants return false.
        /// </summary>
        public bool IsAccessGrantedEvent()
        {
            switch ((eEventCategory)iEventType)
            {
                case eEventCategory.AccessGranted_Card:
                case eEventCategory.AccessGranted_Pin:
                case eEventCategory.AccessGranted_Card_Pin:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// The three denial categories also listed in IsAccessEvent; any other category returns
        /// false.
        /// </summary>
        public bool IsAccessDeniedEvent()
        {
            switch ((eEventCategory)iEventType)
            {
                case eEventCategory.AccessDenied_Unrecognized:
                case eEventCategory.AccessDenied_Anti_Passback:
                case eEventCategory.AccessDenied_InterlockMode:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Source predicates test fixed ranges of iEventSource: 1 is the panel, 17–24 doors, 33–42
        /// readers; input, output, camera and recording ranges follow.
        /// </summary>
        public bool IsPanelEvent()
        {
            return iEventSource == 1;
        }

        public bool IsDoorEvent()
        {
            return (iEventSource >= 17) && (iEventSource <= 24);
        }

        public bool IsReaderEvent()
        {
            return (iEventSource >= 33) && (iEventSource <= 42);
        }

        /// <summary>
        /// Inputs occupy two separate bands, 65–79 and 129–145, which InputSlotByEventSource folds
        /// into one slot sequence.
        /// </summary>
        public bool IsInputEvent()
        {
            return (iEventSource >= 65 && iEventSource <= 79) || (iEventSource >= 129 && iEventSource <= 145);
        }

        // You must call this function only if IsInputEvent returns true
        public static byte InputSlotByEventSource(int iSource)
        {
            // Slots are numbered from 1: 65 gives slot 1 and 79 gives slot 15. The second band
            // continues at 16, so 129 gives 16 and 145 gives 32. A 0 result means the source was
            // in neither band.
            if (iSource >= 65 && iSource <= 79) return (byte)(iSource - 64);
            if (iSource >= 129 && iSource <= 145) return (byte)(iSource - 128 + 15);
            return 0;
        }

        public bool IsOutputEvent()
        {
            return (iEventSource >= 81 && iEventSource <= 95) || (iEventSource >= 161 && iEventSource <= 177);
        }

        // You must call this function only if IsOutputEvent returns true
        public static byte OutputSlotByEventSource(int iSource)
        {
            // Same folding as inputs: 81–95 give slots 1–15 and 161–177 give 16–32, with 0 for any
            // other source.
            if (iSource >= 81 && iSource <= 95) return (byte)(iSource - 80);
            if (iSource >= 161 && iSource <= 177) return (byte)(iSource - 160 + 15);
            return 0;
        }

        /// <summary>
        /// Sources 97–100; this overlaps the 97–104 window that SetEventDescription checks for
        /// types 49, 50, 81 and 82.
        /// </summary>
        public bool IsCameraOutputEvent()
        {
            return (iEventSource >= 97 && iEventSource <= 100);
        }

        /// <summary>
        /// Sources 101–102, the same values for which CameraOutputDetails returns per-camera text.
        /// </summary>
        public bool IsDvrRecordingEvent()
        {
            return (iEventSource >= 101 && iEventSource <= 102);
        }

        /// <summary>
        /// Fills the name only when it is empty, so a name set earlier is never overwritten.
        /// Calling it on a non-camera source does nothing.
        /// </summary>
        public void FillFullName()
        {
            // This reads the tFullName getter; the hex rewrite only applies to text that contains
            // the card label, so it cannot make an empty name look non-empty.
            if (string.IsNullOrEmpty(tFullName))
            {
                switch (iEventSource)
                {
                    case 97:
                    case 98:
                    case 99:
                    case 100:
                    case 101:
                    case 102:
                    case 103:
                    case 104:
                    case 105:
                    case 106:
                    case 107:
                    case 108:
                    case 109:
                    case 110:
                    case 111:
                        tFullName = CameraOutputDetails(iEventSource);
                        break;
                    // Sources 225 and 226 get a name only for event types 1 and 2; with any other
                    // type the name stays empty.
                    case 225:
                    case 226:
                        switch (iEventType)
                        {
                            case 1:
                            case 2:
                                tFullName = CameraOutputDetails(iEventSource);
                                break;
                        }
                        break;
                }
            }
        }

        #region reset

        /// <summary>
        /// Reset-cause text for event type 129, compared against the EventResetSubType values cast
        /// to int. Each result carries its own leading separator, and an unlisted cause returns
        /// empty so that str81 stands alone.
        /// </summary>
        private static string PanelResetSubType(int ieventsubtype)
        {
            switch (ieventsubtype)
            {
                case (int)EventResetSubType.PowerOn:
                    return " - " + EventStrings.strPower_on_reset;

                case (int)EventResetSubType.IWDG:
                    return " - " + EventStrings.strIndependent_watchdog_reset;

                case (int)EventResetSubType.PIN:
                    return " - " + EventStrings.strPIN_reset;

                case (int)EventResetSubType.LPWR:
                    return " - " + EventStrings.strLow_power_reset;

                case (int)EventResetSubType.WWDG:
                    return " - " + EventStrings.strWindow_watchdog_reset;

                case (int)EventResetSubType.Soft:
                    return " - " + EventStrings.strSoftware_reset;

                default:
                    return "";
            }
        }

        #endregion

        /// <summary>
        /// Starts from the base class copy, then replaces each non-null nested entity with the
        /// result of its own Clone. A null reference stays null in the copy.
        /// </summary>
        public override object Clone()
        {
            // The cast to EventPanelInfo holds because the base Clone is called on an
            // EventPanelInfo instance.
            EventPanelInfo eventPanelInfo = (EventPanelInfo)base.Clone();

            // Ext members
            if (CameraSnapshot != null) eventPanelInfo.CameraSnapshot = (CameraSnapshotsInfo)CameraSnapshot.Clone();
            if (ReaderInfo != null) eventPanelInfo.ReaderInfo = (ReaderInfo)ReaderInfo.Clone();
            if (Door != null) eventPanelInfo.Door = (DoorInfo)Door.Clone();
            if (LinksInfo != null) eventPanelInfo.LinksInfo = (LinksPanelInfo)LinksInfo.Clone();
            // Builds a new array with one element per original entry, cloning each entry. Null
            // entries stay null, and the array length is kept.
            if (DoorWarnings != null) eventPanelInfo.DoorWarnings = DoorWarnings.Select(ent => ent == null ? null : (DoorWarningInfo)ent.Clone()).ToArray();

            // Done
            return eventPanelInfo;
        }

        /// <summary>
        /// Only types 193–195 count. Types 144 and 33–35 with subtype 60 also map to
        /// configuration-mode text in SetEventDescription, but they return false here.
        /// </summary>
        public static bool IsConfigurationModeEvent(int iEventType)
        {
            switch (iEventType)
            {
                case 193:
                case 194:
                case 195:
                    return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Serializable holiday entry holding a date and the bEvery flag, both exposed as data members.
    /// </summary>
    [Serializable, DataContract]
    public sealed class HolidayInfo : BaseEntityInfo
    {
        public HolidayInfo()
        {
            // The default date is the inherited DEFAULT_DATE moved forward by four seconds rather
            // than DEFAULT_DATE itself.
            dtDate = DEFAULT_DATE.AddSeconds(4);
        }

        [DataMember]
        public DateTime dtDate { get; set; }

        [DataMember]
        public bool bEvery { get; set; }
    }
}
