/*
 * Serializable record of one panel event: the panel, event number, type, two timestamps and a
 * one-byte reporter code, plus three derived members computed from those values.
 * EventTypeDescription turns EventType into a resource string. EventReporterDescription turns the
 * reporter byte into a device or user label by numeric range. Color picks a display colour by
 * event type. The derived members are data members, so their computed values are written when the
 * object is serialized, but their private setters keep nothing and every read recomputes them. A
 * new event type with no case falls to the undefined-event text and to black.
 */
using System.Runtime.Serialization;
using System;
using System.Drawing;

using Resources = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings;
namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Add new Member to type eHlxEventType
    /// Add new case in Property EventTypeDescription
    /// Add the new description to all languages files
    /// Add new description to documents: Musketeer Communication
    /// Add new description to documents: Musketeer new SIA notification
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class HlxEventInfo:BaseEntityInfo
    {
        /// <summary>
        /// Constant exposed for callers; no member of this class reads it, so PanelId, EventNum and
        /// the other values are stored without any range check.
        /// </summary>
        public const int MAX_NUMBER_EVENTS = 250;
        [DataMember]
        public int PanelId { get; set; }
        [DataMember]
        public int EventNum { get; set; }
        [DataMember]
        public eHlxEventType EventType { get; set; }
        [DataMember]
        public DateTime EventDate { get; set; }
        [DataMember]
        public DateTime EventSaved { get; set; }
        /// <summary>
        /// Single-byte code of the device or user that raised the event; EventReporterDescription
        /// decodes its ranges, and the two swinger descriptions show it plus one.
        /// </summary>
        [DataMember]
        public Byte EventReporter { get; set; }
        /// <summary>
        /// Computed on every read by switching on EventType. Most types map one to one to a
        /// resource string, a few share a text or format the reporter number into it, and unknown
        /// values reach the default branch.
        /// </summary>
        [DataMember]
        public string EventTypeDescription
        {
            get
            {
                switch (EventType)
                {
                    case eHlxEventType.NotUsed:
                        return Resources.strNotUsed;
                    case eHlxEventType.Burglar:
                        return Resources.strBurglar;
                    case eHlxEventType.BurglarRestore:
                        return Resources.strBurglarRestore;
                    case eHlxEventType.Fire:
                        return Resources.strFIRE;
                    case eHlxEventType.FireRestore:
                        return Resources.strFireRestore;
                    case eHlxEventType.Supervised:
                        return Resources.strSupervised;
                    case eHlxEventType.SupervisedRestore:
                        return Resources.strSupervisedRestore;
                    case eHlxEventType.Tamper:
                        return Resources.strTamper;
                    case eHlxEventType.TamperRestore:
                        return Resources.strTamperRestore;
                    case eHlxEventType.LowBattery:
                        return Resources.strLowBattery;
                    case eHlxEventType.LowBatteryRestore:
                        return Resources.strLowBatteryRestore;
                    case eHlxEventType.Hour24:
                        return Resources.str24hours;
                    case eHlxEventType.Hour24Restore:
                        return Resources.str24HourRestore;
                    case eHlxEventType.Bypass:
                        return Resources.strBypass;
                    case eHlxEventType.BypassRestore:
                        return Resources.strBypassRestore;
                    case eHlxEventType.Silent:
                        return Resources.strSilent;
                    case eHlxEventType.SilentRestore:
                        return Resources.strSilentRestore;
                    case eHlxEventType.EmergencyFromRFPanic:
                        return Resources.strEmergencyFromRFPanic;
                    case eHlxEventType.EmergencyRestore:
                        return Resources.strEmergencyRestore;
                    case eHlxEventType.Duress:
                        return Resources.strDuress;
                    case eHlxEventType.Disarm:
                        return Resources.strDisarm;
                    case eHlxEventType.ArmAway:
                        return Resources.strArmAway;
                    case eHlxEventType.ArmHome:
                        return Resources.strArmHome;
                    case eHlxEventType.AlarmRestore:
                        return Resources.strAlarmRestore;
                    case eHlxEventType.QuickArmAway:
                        return Resources.strQuickArmAway;
                    case eHlxEventType.ForceArm:
                        return Resources.strForceArm;
                    case eHlxEventType.ZoneOpen:
                        return Resources.strZoneOpen;
                    case eHlxEventType.ZoneClose:
                        return Resources.strZoneClose;
                    case eHlxEventType.RFJam:
                        return Resources.strRFJam;
                    case eHlxEventType.RFJamRestore:
                        return Resources.strRFJamRestore;
                    case eHlxEventType.PanelLowBattery:
                        return Resources.strPanelLowBattery;
                    case eHlxEventType.PanelLowBatteryRestore:
                        return Resources.strPanelLowBatteryRestore;
                    case eHlxEventType.PanelACFailure:
                        return Resources.strPanelACFailure;
                    case eHlxEventType.PanelACRestore:
                        return Resources.strPanelACRestore;
                    case eHlxEventType.PanelTamper:
                        return Resources.strPanelTamper;
                    case eHlxEventType.PanelTamperRestore:
                        return Resources.strPanelTamperRestore;
                    case eHlxEventType.WireTamper:
                        return Resources.strWireTamper;
                    case eHlxEventType.WireTamperRestore:
                        return Resources.strWireTamperRestore;
                    case eHlxEventType.Panic:
                        return Resources.strPanic;
                    case eHlxEventType.PanicRestore:
                        return Resources.strPanicRestore;

                    case eHlxEventType.SilentPanic:
                        return Resources.strSilentPanic;
                    case eHlxEventType.SilentPanicRestore:
                        return Resources.strSilentPanicRestore;

                    case eHlxEventType.DialerCommunicateFailure:
                        return Resources.strDialerCommunicateFailure;
                    case eHlxEventType.AutomaticTest:
                        return Resources.strAutomaticTest;
                    case eHlxEventType.ManualTest:
                        return Resources.strManualTest;
                    case eHlxEventType.PanelProgramming:
                        return Resources.strPanelProgramming;
                    case eHlxEventType.RemoteProgramming:
                        return Resources.strRemoteProgramming;
                    case eHlxEventType.FireSupervise:
                        return Resources.strFireSupervise;
                    case eHlxEventType.FireSuperviseRestore:
                        return Resources.strFireSuperviseRestore;
                    // The resource name differs from the enum member here: AlarmCancelTime shows
                    // the alarm-cancelled text.
                    case eHlxEventType.AlarmCancelTime:
                        return Resources.strAlarmCancelled;
                    case eHlxEventType.TelephoneLineFail:
                        return Resources.strTelephoneLineFail;
                    // NoActivity1 and NoActivity produce the same text; only Color tells them
                    // apart, red for NoActivity and green for NoActivity1.
                    case eHlxEventType.NoActivity1:
                    case eHlxEventType.NoActivity:
                        return Resources.strNoActivity;
                    case eHlxEventType.DialerCommunicateRestore:
                        return Resources.strDialerCommunicateRestore;
                    case eHlxEventType.TelephoneLineRestore:
                        return Resources.strTelephoneLineRestore;
                    case eHlxEventType.WiredZoneShorted:
                        return Resources.strWiredZoneShorted;
                    case eHlxEventType.WiredZoneOK:
                        return Resources.strWiredZoneOK;
                    case eHlxEventType.UPDATETIME:
                        return Resources.strUPDATETIME;
                    case eHlxEventType.RealTimeClockUpdated:
                        return Resources.strRealTimeClockUpdated;
                    case eHlxEventType.AuxiliaryOverCurrent:
                        return Resources.strAuxiliaryOverCurrent;
                    case eHlxEventType.AuxiliaryOverCurrentRestore:
                        return Resources.strAuxiliaryOverCurrentRestore;
                    case eHlxEventType.BatteryMissing:
                        return Resources.strBatteryMissing;
                    case eHlxEventType.ExitProgram:
                        return Resources.strExitProgram;
                    case eHlxEventType.PanelShutdown:
                        return Resources.strPanelShutdown;
                    case eHlxEventType.QuickArmHome:
                        return Resources.strQuickArmHome;
                    case eHlxEventType.IllegalDisarmingCode:
                        return Resources.strIllegalDisarmingCode;
                    case eHlxEventType.UpgradeFirmware:
                        return Resources.strUpgradeFirmware;
                    case eHlxEventType.WrongCode:
                        return Resources.strWrongCode;
                    case eHlxEventType.AddUserCode:
                        return Resources.strAddUserCode;
                    case eHlxEventType.RemoveUserCode:
                        return Resources.strRemoveUserCode;
                    case eHlxEventType.AddZone:
                        return Resources.strAddZone;
                    case eHlxEventType.RemoveZone:
                        return Resources.strRemoveZone;
                    case eHlxEventType.AddKeypad:
                        return Resources.strAddKeypad;
                    case eHlxEventType.RemoveKeypad:
                        return Resources.strRemoveKeypad;
                    case eHlxEventType.AddSiren:
                        return Resources.strAddSiren;
                    case eHlxEventType.RemoveSiren:
                        return Resources.strRemoveSiren;
                    case eHlxEventType.AddRepeater:
                        return Resources.strAddRepeater;
                    case eHlxEventType.RemoveRepeater:
                        return Resources.strRemoveRepeater;
                    case eHlxEventType.AddRemoteControl:
                        return Resources.strAddRemoteControl;
                    case eHlxEventType.RemoveRemoteControl:
                        return Resources.strRemoveRemoteControl;
                    case eHlxEventType.InstantArmAway:
                        return Resources.strInstantArmAway;
                    case eHlxEventType.InstantArmHome:
                        return Resources.strInstantArmHome;
                    case eHlxEventType.RecentToClose:
                        return Resources.strRecentToClose;
                    case eHlxEventType.SwingerZoneShutdown:
                        // The format string receives the reporter byte plus one, turning the
                        // zero-based code into a one-based number, so reporter 0 shows as 1 and
                        // reporter 39 as 40. The byte is promoted to int before the addition, so
                        // 255 becomes 256 and does not wrap to 0.
                        return string.Format(Resources.strSwingerZoneShutdown, EventReporter + 1);
                    case eHlxEventType.SwingerZoneShutdownRestore:
                        // Same one-based reporter number as the shutdown case above, but with its
                        // own restore format string.
                        return string.Format(Resources.strSwinger_zone_shutdown_restore, EventReporter + 1);
                    case eHlxEventType.CrossZoneTrouble:
                        return Resources.strCross_zone_trouble;
                    case eHlxEventType.ExitError:
                        return Resources.strExit_error;
                    case eHlxEventType.EnterTestMode:
                        return Resources.strEnter_test_mode;
                    case eHlxEventType.ExitTestMode:
                        return Resources.strExit_test_mode;
                    case eHlxEventType.WalkZoneTested:
                        return Resources.strWalk_zone_tested;
                    // Any EventType without a case gives the undefined-event text followed
                    // directly by Enum.ToString, which is the member name, or the digits of the
                    // value when it has no named member; no separator is inserted between the two.
                    default:
                        return Resources.strUndefinedEvent + EventType.ToString();
                }
            }
            // This setter stores nothing: assigning to value only changes the local parameter. A
            // description that arrives in serialized data is therefore dropped, and the getter
            // rebuilds the text from EventType.
            private set { value = string.Empty; }
        }

        /// <summary>
        /// Maps the reporter byte to a label through contiguous ranges tested in ascending order,
        /// offsetting each range so that device and user numbers start at 1. Order = 0 places this
        /// member after all data members that have no explicit Order in the serialized output.
        /// </summary>
        [DataMember(Order = 0)]
        public string EventReporterDescription
        {
            get
            {
                // No lower bound is needed because a byte cannot be negative, so codes 0 to 39
                // become Zone 1 to Zone 40.
                if (EventReporter <= 39) return Resources.strZone + " " + (EventReporter + 1);
                // Each later range subtracts one less than its first code: 40 gives Siren 1 and 43
                // gives Siren 4.
                if ((EventReporter >= 40) && (EventReporter <= 43)) return Resources.strSiren + " " + (EventReporter - 39);
                // Example: reporter 45 fails the zone and siren tests and lands here as Keypad 2,
                // since 45 - 43 = 2.
                if ((EventReporter >= 44) && (EventReporter <= 47)) return Resources.strKeypad + " " + (EventReporter - 43);
                if ((EventReporter >= 48) && (EventReporter <= 51)) return Resources.strRepeater + " " + (EventReporter - 47);
                // Eight remote-control codes, 52 to 59, are shown as 1 to 8.
                if ((EventReporter >= 52) && (EventReporter <= 59)) return Resources.strRemoteControl + " " + (EventReporter - 51);
                if (EventReporter == 60) return Resources.strMasterUser;
                // Code 60 is the master user, so ordinary users start at 61: codes 61 to 81 give
                // User 1 to User 21.
                if ((EventReporter >= 61) && (EventReporter <= 81)) return Resources.strUser + " " + (EventReporter - 60);
                if (EventReporter == 82) return Resources.strRemotePC;
                if (EventReporter == 83) return Resources.strAuto;
                // Codes 84 to 87 have no branch of their own, so they pass this test and the next
                // one and reach the undefined-reporter text at the end.
                if (EventReporter == 88) return Resources.strPanel;
                // The upper bound 255 is the byte maximum, so every code from 89 up matches here.
                if ((EventReporter >= 89) && (EventReporter <= 255)) return Resources.strSystem;
                // Reached only by codes 84 to 87, which no range above covers. The text ends with
                // the raw code, for example the undefined-reporter text followed by " 85".
                return Resources.strUndefinedReporter + " " + EventReporter;

            }

            // Like the description setter above, this setter discards any incoming value; the
            // label is always rebuilt from EventReporter.
            private set { value = string.Empty; }
        }
        /// <summary>
        /// Display colour per EventType. Red marks alarm conditions, orange marks trouble, purple
        /// marks bypass, grey marks tests, programming and telephone-line failure, green marks
        /// restores, and everything not listed is black.
        /// </summary>
        [DataMember]
        public Color Color
        {
            get
            {
                switch (EventType)
                {
                    case eHlxEventType.Burglar:
                    case eHlxEventType.Fire:
                    case eHlxEventType.Tamper:
		    case eHlxEventType.Hour24:
                    case eHlxEventType.Silent:
                    case eHlxEventType.EmergencyFromRFPanic:
                    case eHlxEventType.Duress:
                    case eHlxEventType.ZoneOpen:
                    case eHlxEventType.PanelTamper:
                    case eHlxEventType.WireTamper:
                    case eHlxEventType.Panic:
                    case eHlxEventType.SilentPanic:
                    // NoActivity is red, while NoActivity1, which has the same description, is
                    // grouped with the restores as green.
                    case eHlxEventType.NoActivity:
                        return Color.Red;

                    case eHlxEventType.Supervised:
                    case eHlxEventType.LowBattery:
                    case eHlxEventType.RFJam:
                    case eHlxEventType.PanelLowBattery:
		    case eHlxEventType.PanelACFailure:
                    case eHlxEventType.DialerCommunicateFailure:
                    case eHlxEventType.FireSupervise:
			return Color.Orange;

                    case eHlxEventType.Bypass:
                        return Color.Purple;

                    case eHlxEventType.AutomaticTest:
                    case eHlxEventType.ManualTest:
                    case eHlxEventType.PanelProgramming:
                    case eHlxEventType.RemoteProgramming:
                    // TelephoneLineFail is grey rather than orange like the dialer failure, and
                    // its restore below is green.
                    case eHlxEventType.TelephoneLineFail:
                        return Color.Gray;

                    case eHlxEventType.BurglarRestore:
                    case eHlxEventType.FireRestore:
                    case eHlxEventType.SupervisedRestore:
                    case eHlxEventType.TamperRestore:
                    case eHlxEventType.LowBatteryRestore:
                    case eHlxEventType.Hour24Restore:
                    case eHlxEventType.BypassRestore:
                    case eHlxEventType.SilentRestore:
                    case eHlxEventType.EmergencyRestore:
                    case eHlxEventType.AlarmRestore:
                    case eHlxEventType.NoActivity1:
                    case eHlxEventType.ZoneClose:
                    case eHlxEventType.RFJamRestore:
                    case eHlxEventType.PanelLowBatteryRestore:
                    case eHlxEventType.PanelACRestore:
                    case eHlxEventType.PanelTamperRestore:
                    case eHlxEventType.WireTamperRestore:
                    case eHlxEventType.PanicRestore:
		    case eHlxEventType.SilentPanicRestore:
                    case eHlxEventType.FireSuperviseRestore:
                    // AlarmCancelTime is coloured green along with the restore events.
                    case eHlxEventType.AlarmCancelTime:
                    case eHlxEventType.DialerCommunicateRestore:
                    case eHlxEventType.TelephoneLineRestore:
                    // Only the over-current restore has a colour of its own. AuxiliaryOverCurrent
                    // has no case here and falls to black, as do the arm, disarm, user-code and
                    // device add/remove events.
                    case eHlxEventType.AuxiliaryOverCurrentRestore:
                        return Color.Green;

                    default:
                        return Color.Black;
                }
            }
            // Color is a struct, so this setter only overwrites its own parameter; deserialized
            // data never changes what the getter returns.
            private set { value = Color.Black; }
        }

        /// <summary>
        /// Plain stored flag; no member of this class reads or sets it.
        /// </summary>
        [DataMember]
        public bool SavedNow { get; set; }
    }
}
