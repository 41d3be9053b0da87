namespace Brarenix.Musketeer.Server.ACDAL.Reporting
{
    using System;
    using System.Collections.Generic;

    using Brarenix.Musketeer.Shared.ACEntities;
    using Brarenix.Musketeer.Shared.SharedResources.Resources;
    using Brarenix.Reporting.Data;

    /// <summary>
    /// Turns numeric panel-link codes (source, destination, event, operation) into localized
    /// display names for reports. Dispose holds nothing to release, so disposing an instance has no
    /// effect.
    /// </summary>
    public class ReportingPanelLinksHelper : IReportingPanelLinksHelper, IDisposable
    {
        public string GetLinkSourceName(int ACType, int SourceType, byte Source)
        {
            // The int arguments are cast straight to the enums with no range check, so any
            // undefined code goes through to LinksPanelInfo unchanged.
            return LinksPanelInfo.GetLinkSourceName(
                (eACType) ACType,
                Source,
                (eLinkSorce) SourceType);
        }

        public string GetLinkDestinationName(int panelId, byte destinationId, int destinationType)
        {
            // The panel database does the name lookup; destinationType is cast to eDeviceType
            // without checking that it is defined.
            return BaseDB<LinksPanelDB>.Instance.GetLinkDestinationName(panelId, destinationId, (eDeviceType) destinationType);
        }

        /// <summary>
        /// Source types use the singular resource strings (Output, Input), while the destination
        /// table uses plural ones for the same kinds of device.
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
                [eLinkSorce.OutputGroup] = Strings.strOutputGroup,
                [eLinkSorce.InputGroup] = Strings.strInputGroup,
                [eLinkSorce.ReaderGroup] = Strings.strReaderGroup
            };
        }

        /// <summary>
        /// This provider is static, so the source table is built once per process on first use. The
        /// other three providers are instance fields and build their tables once per helper
        /// instance.
        /// </summary>
        private static readonly Lazy<Dictionary<eLinkSorce, string>> LinkSorceTypeProvider =
            new Lazy<Dictionary<eLinkSorce, string>>(LinkSorceTypeValuesFactory);

        public string LinkSorceTypeName(int sourceType)
        {
            // Any code that is not a defined eLinkSorce value falls back to None, so a bad code
            // reads as "None" instead of throwing.
            var sourceValue = eLinkSorce.None;
            if (Enum.IsDefined(typeof(eLinkSorce), sourceType))
            {
                sourceValue = (eLinkSorce) sourceType;
            }

            // The indexer throws KeyNotFoundException if a defined enum member has no entry in the
            // table, so every new eLinkSorce member needs a line in the factory.
            return LinkSorceTypeProvider.Value[sourceValue];
        }

        private static Dictionary<eDeviceType, string> LinkDestinationTypeValuesFactory()
        {
            return new Dictionary<eDeviceType, string>
            {
                [eDeviceType.None] = Strings.strNone,
                [eDeviceType.Output] = Strings.strOutputs,
                [eDeviceType.Input] = Strings.strInputs,
                [eDeviceType.Reader] = Strings.strReaders,
                [eDeviceType.Door] = Strings.strDoors,
                [eDeviceType.Panel] = Strings.strPanel,
                [eDeviceType.Sounder] = Strings.strSounder,
                [eDeviceType.OutputGroup] = Strings.strOutputGroup,
                [eDeviceType.UsersOutputGroup] = Strings.strUsersOutputGroup,
                [eDeviceType.InputGroup] = Strings.strInputGroup,
                [eDeviceType.LocalRecording] = Strings.strLocalRecording,
                [eDeviceType.DVRRecording] = Strings.strDVRRecording,
                [eDeviceType.CameraPTZPreset] = Strings.strPTZCameraPreset,
                [eDeviceType.Buzzer] = Strings.strBuzzer,
            };
        }

        /// <summary>
        /// Lazy with the default mode is thread-safe, so concurrent first calls still run the
        /// factory only once per instance.
        /// </summary>
        private readonly Lazy<Dictionary<eDeviceType, string>> LinkDestinationTypeProvider =
            new Lazy<Dictionary<eDeviceType, string>>(LinkDestinationTypeValuesFactory);

        public string LinkDestinationTypeName(int destinationType)
        {
            // Codes that are not defined map to None. A defined eDeviceType that is missing from
            // the table makes the indexer throw.
            var desValue = eDeviceType.None;
            if (Enum.IsDefined(typeof(eDeviceType), destinationType))
            {
                desValue = (eDeviceType) destinationType;
            }

            return LinkDestinationTypeProvider.Value[desValue];
        }

        /// <summary>
        /// Door_HeldOpen_WarningCondition joins two resource strings with a space. The alarm
        /// variant uses only the held-open text, so the two can be told apart in reports.
        /// </summary>
        private static Dictionary<eEventType, string> LinkEventTypeValuesFactory()
        {
            return new Dictionary<eEventType, string>
            {
                [eEventType.Output_None] = Strings.strNone,
                [eEventType.Output_Active] = Strings.strOutputActive,
                [eEventType.Output_Idle] = Strings.strOutputIdle,
                [eEventType.Input_Arm] = Strings.strInputArm,
                [eEventType.Input_Disarm] = Strings.strInputDisarm,
                [eEventType.Input_Trouble] = Strings.strInputTrouble,
                [eEventType.Reader_AccessGranted] = Strings.strAccessGrantedAnyUser,
                [eEventType.Reader_AccessDenied] = Strings.strAccessDeniedAnyCode,
                [eEventType.Reader_BellButton] = Strings.strBellButton,
                [eEventType.Reader_Tamper] = Strings.strReaderTamper,
                [eEventType.Reader_SelectedUsers_AccessDenied] = Strings.strAccessDeniedSelectedUser,
                [eEventType.Reader_Handicap] = Strings.strHandicap,
                [eEventType.Reader_SelectedUsers_AccessGranted] = Strings.strAccessGrantedSelectedUser,
                [eEventType.Reader_UsersGroup_AccessGranted] = Strings.strUsersOutputGroup,
                [eEventType.Reader_TimedAntipassback] = Strings.strTimedAntipassback,
                [eEventType.Reader_DoorAntipassback] = Strings.strDoorAntipassback,
                [eEventType.Reader_GlobalAntipassback] = Strings.strGlobalAntipassback,
                [eEventType.Reader_SecureMode] = Strings.strSecureMode,
                [eEventType.Reader_Duress_Code] = Strings.strDuressCode,
                [eEventType.Reader_CardAndCard_Mode] = Strings.strCardAndCardMode,
                [eEventType.Door_ForcedOpen] = Strings.strDoorForcedOpen,
                [eEventType.Door_HeldOpen_WarningCondition] = Strings.strDoorHeldOpen + " " + Strings.strWarningCondition,
                [eEventType.Door_HeldOpen_AlarmCondition] = Strings.strDoorHeldOpen,
                [eEventType.Panel_MemoryFull] = Strings.strMemoryFull,
                [eEventType.Panel_MemoryLowLevel] = Strings.strMemoryLowLevel,
                [eEventType.Panel_MemoryAtNormalLevel] = Strings.strNormal,
                [eEventType.Panel_ACFail] = Strings.strACPowerFail,
                [eEventType.Panel_LowBattery] = Strings.strLowBattery,
                [eEventType.Panel_USBDiskInserted] =Strings.strUSBDiskInserted,
                [eEventType.Panel_USBDiskRemoved] = Strings.strUSBDiskRemoved,
                [eEventType.Panel_USBDiskNormalLevel] = Strings.strUSBDiskNormalLevel,
                [eEventType.Panel_USBDiskLowLevel] = Strings.strUSBDiskLowLevel,
                [eEventType.Panel_TimeZone] = Strings.strTimeZone,
                [eEventType.Reader_Entry_Accepted] = Strings.strEnter_to_Full_area_state,
                [eEventType.Reader_Exit_Accepted] = Strings.strExit_from_Full_area_state,
                [eEventType.Reader_IllegalEntry_Accepted] = Strings.strAccessDeniedFull_area,
                [eEventType.Panel_ControlPanelMessage_Info] = EventStrings.strB0,
                [eEventType.Panel_ControlPanelMessage_Trouble] = EventStrings.strB1
            };
        }

        private readonly Lazy<Dictionary<eEventType, string>> LinkEventTypeProvider =
            new Lazy<Dictionary<eEventType, string>>(LinkEventTypeValuesFactory);

        public string LinkEventTypeName(int eventType)
        {
            // Output_None is the fallback, so an undefined event code shows the same "None" text
            // as a real Output_None event.
            var eventValue = eEventType.Output_None;
            if (Enum.IsDefined(typeof(eEventType), eventType))
            {
                eventValue = (eEventType) eventType;
            }

            // Every defined eEventType must have an entry here, otherwise the indexer throws for
            // that code.
            return LinkEventTypeProvider.Value[eventValue];
        }

        private static Dictionary<eOperationLink, string> LinkOperationTypeValuesFactory()
        {
            // Output_SpeedBeepTimer and Buzzer_Null use literal English text instead of resource
            // strings, so they stay untranslated in every language.
            return new Dictionary<eOperationLink, string>
            {
                [eOperationLink.Output_None] = Strings.strNone,
                [eOperationLink.Output_Active] = Strings.strActive,
                [eOperationLink.Output_SlowBeep] = Strings.strSlowBeep,
                [eOperationLink.Output_ActiveTimer] = Strings.strActiveTimer,
                [eOperationLink.Output_SpeedBeepTimer] = "Beep Timer",
                [eOperationLink.Output_SpeedBeep] = Strings.strSpeedBeep,
                [eOperationLink.Output_Follow] = Strings.strFollow,
                [eOperationLink.Output_FollowNegative] = Strings.strFollowNegative,
                [eOperationLink.Output_Toggle] = Strings.strToggle,
                [eOperationLink.Output_Timer] = Strings.strTimer,
                [eOperationLink.Input_Active] = Strings.strActive,
                [eOperationLink.Input_Idle] = Strings.strIdle,
                [eOperationLink.Input_TimerIdle] = Strings.strTimerIdle,
                [eOperationLink.Input_Arm] = Strings.strInputArm,
                [eOperationLink.Input_Disarm] = Strings.strInputDisarm,
                [eOperationLink.Input_Operation_ToggleArmDisarm] = Strings.strToggleArm,
                [eOperationLink.Input_Operation_TimerArm] = Strings.strTimerArm,
                [eOperationLink.Input_Operation_TimerAutomaticOp] = Strings.strAutomaticOperation,
                [eOperationLink.Input_Operation_TimerDisArm] = Strings.strTimerDisArm,
                [eOperationLink.Reader_Operation_SecureMode_Enter] = Strings.strEnterSecureMode,
                [eOperationLink.Reader_Operation_SecureMode_Exit] = Strings.strExitSecureMode,
                [eOperationLink.Reader_Operation_NoAccess_Enter] = Strings.strEnterNoAccessMode,
                [eOperationLink.Reader_Operation_NoAccess_Exit] = Strings.strExitNoAccessMode,
                [eOperationLink.Reader_Operation_CardAndCard_Enter] = Strings.strEnterCardandCard_mode,
                [eOperationLink.Reader_Operation_CardAndCard_Exit] = Strings.strExitCardandCard_mode,
                [eOperationLink.Door_Lock] = Strings.strLock,
                [eOperationLink.Door_Unlock] = Strings.strUnlock,
                [eOperationLink.Buzzer_On] = Strings.strSounderOn,
                [eOperationLink.Buzzer_Off] = Strings.strSounderOff,
                [eOperationLink.Buzzer_Null] = "Sounder Null",
                [eOperationLink.Buzzer_OnTimer] = Strings.strSounderTimer,
                [eOperationLink.CameraPTZPreset_Send] = Strings.strSendPreset,
            };
        }

        private readonly Lazy<Dictionary<eOperationLink, string>> LinkOperationTypeProvider =
            new Lazy<Dictionary<eOperationLink, string>>(LinkOperationTypeValuesFactory);

        public string LinkOperationTypeName(int operationType)
        {
            // Undefined operation codes fall back to Output_None and show as "None". A defined
            // member left out of the table throws on lookup.
            var opValue = eOperationLink.Output_None;
            if (Enum.IsDefined(typeof(eOperationLink), operationType))
            {
                opValue = (eOperationLink) operationType;
            }
            return LinkOperationTypeProvider.Value[opValue];
        }

        public void Dispose()
        {
        }
    }
}
