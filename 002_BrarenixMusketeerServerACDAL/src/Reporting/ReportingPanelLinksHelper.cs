/*
 * Turns the numeric codes stored with panel links into display names for reports. Source and
 * destination names come from LinksPanelInfo and the shared LinksPanelDB instance. Each of the
 * four TypeName methods casts an int to its enum, falls back to None when the number is not a
 * defined member, and reads the label from a dictionary built on first use. The source-type table
 * is static and shared by all instances, while the destination, event and operation tables belong
 * to each helper instance.
 */
namespace Brarenix.Musketeer.Server.ACDAL.Reporting
{
    using System;
    using System.Collections.Generic;

    using Brarenix.Musketeer.Shared.ACEntities;
    using Brarenix.Musketeer.Shared.SharedResources.Resources;
    using Brarenix.Reporting.Data;

    public class ReportingPanelLinksHelper : IReportingPanelLinksHelper, IDisposable
    {
        /// <summary>
        /// LinksPanelInfo takes type, source number and source kind in that order, so Source moves
        /// ahead of SourceType; both ints are cast without a range check.
        /// </summary>
        public string GetLinkSourceName(int ACType, int SourceType, byte Source)
        {
            return LinksPanelInfo.GetLinkSourceName(
                (eACType) ACType,
                Source,
                (eLinkSorce) SourceType);
        }

        public string GetLinkDestinationName(int panelId, byte destinationId, int destinationType)
        {
            // Destination names depend on the panel, so they come from the shared LinksPanelDB
            // instance; destinationType is cast unchecked, unlike in LinkDestinationTypeName.
            return BaseDB<LinksPanelDB>.Instance.GetLinkDestinationName(panelId, destinationId, (eDeviceType) destinationType);
        }

        /// <summary>
        /// Each call builds a new table whose values are read from Strings at that moment; because
        /// it runs only through the Lazy below, the labels are fixed when the table is first used.
        /// </summary>
        private static Dictionary<eLinkSorce, string> LinkSorceTypeValuesFactory()
        {
            return new Dictionary<eLinkSorce, string>
            {
                [eLinkSorce.None] = Strings.strNone,
                [eLinkSorce.Output] = Strings.strOutput,
                [eLinkSorce.Input] = Strings.strInput,
                [eLinkSorce.Reader] = Strings.strReader,
                [eLinkSorce.Door] = Strings.strDoor,
                [eLinkSorce.Panel] = Strings.strPanel,
                [eLinkSorce.CarParking] = Strings.strCarParking,
                [eLinkSorce.Camera] = Strings.strCamera,
                [eLinkSorce.OutputGroup] = Strings.strOutputGroup,
                [eLinkSorce.InputGroup] = Strings.strInputGroup,
                [eLinkSorce.ReaderGroup] = Strings.strReaderGroup
            };
        }

        /// <summary>
        /// Static, so one table serves every instance for the life of the process; by default Lazy
        /// lets only one thread run the factory when several ask at once.
        /// </summary>
        private static readonly Lazy<Dictionary<eLinkSorce, string>> LinkSorceTypeProvider =
            new Lazy<Dictionary<eLinkSorce, string>>(LinkSorceTypeValuesFactory);

        public string LinkSorceTypeName(int sourceType)
        {
            var sourceValue = eLinkSorce.None;
            // A number that names no eLinkSorce member leaves sourceValue as None, so the lookup
            // returns the strNone label instead of failing.
            if (Enum.IsDefined(typeof(eLinkSorce), sourceType))
            {
                sourceValue = (eLinkSorce) sourceType;
            }

            // The indexer throws KeyNotFoundException for a defined member that has no factory
            // entry, so every member added to eLinkSorce needs one.
            return LinkSorceTypeProvider.Value[sourceValue];
        }

        private static Dictionary<eDeviceType, string> LinkDestinationTypeValuesFactory()
        {
            // Destination labels use plural forms such as strOutputs and strInputs where the
            // source table uses singular ones.
            return new Dictionary<eDeviceType, string>
            {
                [eDeviceType.None] = Strings.strNone,
                [eDeviceType.Outputs] = Strings.strOutputs,
                [eDeviceType.Inputs] = Strings.strInputs,
                [eDeviceType.Readers] = Strings.strReaders,
                [eDeviceType.Doors] = Strings.strDoors,
                [eDeviceType.Panel] = Strings.strPanel,
                [eDeviceType.Sounder] = Strings.strSounder,
                [eDeviceType.OutputGroup] = Strings.strOutputGroup,
                [eDeviceType.UserOutputGroup] = Strings.strUsersOutputGroup,
                [eDeviceType.InputGroup] = Strings.strInputGroup,
                [eDeviceType.LocalRecording] = Strings.strLocalRecording,
                [eDeviceType.DVRRecording] = Strings.strDVRRecording,
                [eDeviceType.PTZCameraPreset] = Strings.strPTZCameraPreset,
                [eDeviceType.BuzzerControl] = Strings.strBuzzer,
            };
        }

        /// <summary>
        /// Per instance, unlike the source table, so each new helper builds this table again on its
        /// first LinkDestinationTypeName call.
        /// </summary>
        private readonly Lazy<Dictionary<eDeviceType, string>> LinkDestinationTypeProvider =
            new Lazy<Dictionary<eDeviceType, string>>(LinkDestinationTypeValuesFactory);

        public string LinkDestinationTypeName(int destinationType)
        {
            var desValue = eDeviceType.None;
            // Example: a destinationType that matches no eDeviceType member skips the cast,
            // desValue stays None, and Strings.strNone is returned.
            if (Enum.IsDefined(typeof(eDeviceType), destinationType))
            {
                desValue = (eDeviceType) destinationType;
            }

            return LinkDestinationTypeProvider.Value[desValue];
        }

        /// <summary>
        /// Builds the DoorHeldOpenWarning label by joining strDoorHeldOpen and strWarningCondition
        /// with a space, and takes the two area-full states from EventStrings rather than Strings.
        /// </summary>
        private static Dictionary<eEventType, string> LinkEventTypeValuesFactory()
        {
            return new Dictionary<eEventType, string>
            {
                [eEventType.None] = Strings.strNone,
                [eEventType.OutOn] = Strings.strOutputActive,
                [eEventType.OutOff] = Strings.strOutputIdle,
                [eEventType.InputActive] = Strings.strInputArm,
                [eEventType.InputIdle] = Strings.strInputDisarm,
                [eEventType.InputTrouble] = Strings.strInputTrouble,
                [eEventType.AccessGranted] = Strings.strAccessGrantedAnyUser,
                [eEventType.AccessDenied] = Strings.strAccessDeniedAnyCode,
                [eEventType.BellButton] = Strings.strBellButton,
                [eEventType.ReaderTamper] = Strings.strReaderTamper,
                [eEventType.AccessDeniedSelectedUser] = Strings.strAccessDeniedSelectedUser,
                [eEventType.Handicap] = Strings.strHandicap,
                [eEventType.AccessGrantedSelectedUser] = Strings.strAccessGrantedSelectedUser,
                [eEventType.UserOutputGroup] = Strings.strUsersOutputGroup,
                [eEventType.TimedAntipassback] = Strings.strTimedAntipassback,
                [eEventType.DoorAntipassback] = Strings.strDoorAntipassback,
                [eEventType.GlobalAntipassback] = Strings.strGlobalAntipassback,
                [eEventType.SecureMode] = Strings.strSecureMode,
                [eEventType.DuressCode] = Strings.strDuressCode,
                [eEventType.CardAndCardMode] = Strings.strCardAndCardMode,
                [eEventType.DoorForcedOpen] = Strings.strDoorForcedOpen,
                [eEventType.DoorHeldOpenWarning] = Strings.strDoorHeldOpen + " " + Strings.strWarningCondition,
                [eEventType.DoorHeldOpen] = Strings.strDoorHeldOpen,
                [eEventType.EventsMemoryFull] = Strings.strMemoryFull,
                [eEventType.EventsMemoryLow] = Strings.strMemoryLowLevel,
                [eEventType.EventsMemoryNormal] = Strings.strNormal,
                [eEventType.ACPowerFail] = Strings.strACPowerFail,
                [eEventType.LowBattery] = Strings.strLowBattery,
                [eEventType.USBDiskInserted] =Strings.strUSBDiskInserted,
                [eEventType.USBDiskRemoved] = Strings.strUSBDiskRemoved,
                [eEventType.USBDiskNormalLevel] = Strings.strUSBDiskNormalLevel,
                [eEventType.USBDiskLowLevel] = Strings.strUSBDiskLowLevel,
                [eEventType.Timezone] = Strings.strTimeZone,
                [eEventType.EnterFullArea] = Strings.strEnter_to_Full_area_state,
                [eEventType.ExitFullArea] = Strings.strExit_from_Full_area_state,
                [eEventType.AccessDeniedFullArea] = Strings.strAccessDeniedFull_area,
                [eEventType.AreaIsFull] = EventStrings.strB0,
                [eEventType.AreaIsNotFull] = EventStrings.strB1
            };
        }

        /// <summary>
        /// Per instance, like the destination table, and built on each helper's first
        /// LinkEventTypeName call.
        /// </summary>
        private readonly Lazy<Dictionary<eEventType, string>> LinkEventTypeProvider =
            new Lazy<Dictionary<eEventType, string>>(LinkEventTypeValuesFactory);

        public string LinkEventTypeName(int eventType)
        {
            var eventValue = eEventType.None;
            if (Enum.IsDefined(typeof(eEventType), eventType))
            {
                eventValue = (eEventType) eventType;
            }

            return LinkEventTypeProvider.Value[eventValue];
        }

        /// <summary>
        /// Several operations share a label: ActiveBuzzer and Active both show strActive, and Arm
        /// and Disarm reuse the input texts, so a label alone may not identify its code.
        /// BeepTimerBuzzer and SounderNull are literal English text, so they read the same in every
        /// language.
        /// </summary>
        private static Dictionary<eOperationLink, string> LinkOperationTypeValuesFactory()
        {
            return new Dictionary<eOperationLink, string>
            {
                [eOperationLink.None] = Strings.strNone,
                [eOperationLink.ActiveBuzzer] = Strings.strActive,
                [eOperationLink.SlowBeepBuzzer] = Strings.strSlowBeep,
                [eOperationLink.ActiveTimerBuzzer] = Strings.strActiveTimer,
                [eOperationLink.BeepTimerBuzzer] = "Beep Timer",
                [eOperationLink.SpeedBeepBuzzer] = Strings.strSpeedBeep,
                [eOperationLink.Follow] = Strings.strFollow,
                [eOperationLink.FollowNegative] = Strings.strFollowNegative,
                [eOperationLink.Toggle] = Strings.strToggle,
                [eOperationLink.Timer] = Strings.strTimer,
                [eOperationLink.Active] = Strings.strActive,
                [eOperationLink.Idle] = Strings.strIdle,
                [eOperationLink.TimerIdle] = Strings.strTimerIdle,
                [eOperationLink.Arm] = Strings.strInputArm,
                [eOperationLink.Disarm] = Strings.strInputDisarm,
                [eOperationLink.ToggleArm] = Strings.strToggleArm,
                [eOperationLink.TimerArm] = Strings.strTimerArm,
                [eOperationLink.AutomaticOperation] = Strings.strAutomaticOperation,
                [eOperationLink.TimerDisArm] = Strings.strTimerDisArm,
                [eOperationLink.EnterSecureMode] = Strings.strEnterSecureMode,
                [eOperationLink.ExitSecureMode] = Strings.strExitSecureMode,
                [eOperationLink.EnterNoAccessMode] = Strings.strEnterNoAccessMode,
                [eOperationLink.ExitNoAccessMode] = Strings.strExitNoAccessMode,
                [eOperationLink.EnterCardCardMode] = Strings.strEnterCardandCard_mode,
                [eOperationLink.ExitCardCardMode] = Strings.strExitCardandCard_mode,
                [eOperationLink.DoorLock] = Strings.strLock,
                [eOperationLink.DoorUnlock] = Strings.strUnlock,
                [eOperationLink.SounderOn] = Strings.strSounderOn,
                [eOperationLink.SounderOff] = Strings.strSounderOff,
                [eOperationLink.SounderNull] = "Sounder Null",
                [eOperationLink.SounderTimer] = Strings.strSounderTimer,
                [eOperationLink.SendPreset] = Strings.strSendPreset,
            };
        }

        private readonly Lazy<Dictionary<eOperationLink, string>> LinkOperationTypeProvider =
            new Lazy<Dictionary<eOperationLink, string>>(LinkOperationTypeValuesFactory);

        public string LinkOperationTypeName(int operationType)
        {
            var opValue = eOperationLink.None;
            if (Enum.IsDefined(typeof(eOperationLink), operationType))
            {
                opValue = (eOperationLink) operationType;
            }
            // As in the other lookups, a defined member with no entry in the factory throws
            // KeyNotFoundException here.
            return LinkOperationTypeProvider.Value[opValue];
        }

        /// <summary>
        /// The helper holds only string tables, so there is nothing to release, and an instance
        /// keeps working after Dispose.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
