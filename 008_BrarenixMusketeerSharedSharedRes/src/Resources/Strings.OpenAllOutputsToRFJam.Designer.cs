namespace Brarenix.Musketeer.Shared.SharedResources.Resources {
    public partial class Strings {
        
        public static string strOpen_all_Outputs_of_selected_Output_group {
            get {
                return ResourceManager.GetString("strOpen_all_Outputs_of_selected_Output_group", _resourceCulture);
            }
        }
        
        public static string strOpen_file_problem {
            get {
                return ResourceManager.GetString("strOpen_file_problem", _resourceCulture);
            }
        }
        
        public static string strOpenNewWindow {
            get {
                return ResourceManager.GetString("strOpenNewWindow", _resourceCulture);
            }
        }
        
        public static string strOperation {
            get {
                return ResourceManager.GetString("strOperation", _resourceCulture);
            }
        }
        
        public static string strOperator {
            get {
                return ResourceManager.GetString("strOperator", _resourceCulture);
            }
        }
        
        public static string strOperator_with_same_rights {
            get {
                return ResourceManager.GetString("strOperator_with_same_rights", _resourceCulture);
            }
        }
        
        public static string strOperators {
            get {
                return ResourceManager.GetString("strOperators", _resourceCulture);
            }
        }
        
        public static string strOperators_list {
            get {
                return ResourceManager.GetString("strOperators_list", _resourceCulture);
            }
        }
        
        public static string strOperators_report {
            get {
                return ResourceManager.GetString("strOperators_report", _resourceCulture);
            }
        }
        
        public static string strOperatorValidation {
            get {
                return ResourceManager.GetString("strOperatorValidation", _resourceCulture);
            }
        }
        
        public static string strOperList {
            get {
                return ResourceManager.GetString("strOperList", _resourceCulture);
            }
        }
        
        public static string strOperLogged {
            get {
                return ResourceManager.GetString("strOperLogged", _resourceCulture);
            }
        }
        
        public static string strOpReport {
            get {
                return ResourceManager.GetString("strOpReport", _resourceCulture);
            }
        }
        
        public static string strOther {
            get {
                return ResourceManager.GetString("strOther", _resourceCulture);
            }
        }
        
        public static string strOut {
            get {
                return ResourceManager.GetString("strOut", _resourceCulture);
            }
        }
        
        public static string strOutlookHolidayNotFound {
            get {
                return ResourceManager.GetString("strOutlookHolidayNotFound", _resourceCulture);
            }
        }
        
        public static string strOutlookHolidays {
            get {
                return ResourceManager.GetString("strOutlookHolidays", _resourceCulture);
            }
        }
        
        public static string strOutput {
            get {
                return ResourceManager.GetString("strOutput", _resourceCulture);
            }
        }
        
        public static string strOutput1 {
            get {
                return ResourceManager.GetString("strOutput1", _resourceCulture);
            }
        }
        
        public static string strOutput2 {
            get {
                return ResourceManager.GetString("strOutput2", _resourceCulture);
            }
        }
        
        public static string strOutput3 {
            get {
                return ResourceManager.GetString("strOutput3", _resourceCulture);
            }
        }
        
        public static string strOutput4 {
            get {
                return ResourceManager.GetString("strOutput4", _resourceCulture);
            }
        }
        
        public static string strOutput5 {
            get {
                return ResourceManager.GetString("strOutput5", _resourceCulture);
            }
        }
        
        public static string strOutput6 {
            get {
                return ResourceManager.GetString("strOutput6", _resourceCulture);
            }
        }
        
        public static string strOutput7 {
            get {
                return ResourceManager.GetString("strOutput7", _resourceCulture);
            }
        }
        
        public static string strOutput8 {
            get {
                return ResourceManager.GetString("strOutput8", _resourceCulture);
            }
        }
        
        public static string strOutputActive {
            get {
                return ResourceManager.GetString("strOutputActive", _resourceCulture);
            }
        }
        
        public static string strOutputGroup {
            get {
                return ResourceManager.GetString("strOutputGroup", _resourceCulture);
            }
        }
        
        public static string strOutputGroupByTheNetwork {
            get {
                return ResourceManager.GetString("strOutputGroupByTheNetwork", _resourceCulture);
            }
        }
        
        public static string strOutputGroups {
            get {
                return ResourceManager.GetString("strOutputGroups", _resourceCulture);
            }
        }
        
        public static string strOutputGroupSelectedByUser {
            get {
                return ResourceManager.GetString("strOutputGroupSelectedByUser", _resourceCulture);
            }
        }
        
        public static string strOutputIdle {
            get {
                return ResourceManager.GetString("strOutputIdle", _resourceCulture);
            }
        }
        
        public static string strOutputManual {
            get {
                return ResourceManager.GetString("strOutputManual", _resourceCulture);
            }
        }
        
        public static string strOutputs {
            get {
                return ResourceManager.GetString("strOutputs", _resourceCulture);
            }
        }
        
        public static string strPanel {
            get {
                return ResourceManager.GetString("strPanel", _resourceCulture);
            }
        }
        
        public static string strPanel_is_initializing_now {
            get {
                return ResourceManager.GetString("strPanel_is_initializing_now", _resourceCulture);
            }
        }
        
        public static string strPanel_type_is {
            get {
                return ResourceManager.GetString("strPanel_type_is", _resourceCulture);
            }
        }
        
        public static string strPanelACFailure {
            get {
                return ResourceManager.GetString("strPanelACFailure", _resourceCulture);
            }
        }
        
        public static string strPanelACRestore {
            get {
                return ResourceManager.GetString("strPanelACRestore", _resourceCulture);
            }
        }
        
        public static string StrPanelAddress {
            get {
                return ResourceManager.GetString("StrPanelAddress", _resourceCulture);
            }
        }
        
        public static string strPanelConnected {
            get {
                return ResourceManager.GetString("strPanelConnected", _resourceCulture);
            }
        }
        
        public static string strPanelDatabaseVersion {
            get {
                return ResourceManager.GetString("strPanelDatabaseVersion", _resourceCulture);
            }
        }
        
        public static string strPanelDisabled {
            get {
                return ResourceManager.GetString("strPanelDisabled", _resourceCulture);
            }
        }
        
        public static string strPanelEventFilter {
            get {
                return ResourceManager.GetString("strPanelEventFilter", _resourceCulture);
            }
        }
        
        public static string strPanelHDIDAlreadyExists {
            get {
                return ResourceManager.GetString("strPanelHDIDAlreadyExists", _resourceCulture);
            }
        }
        
        public static string strPanelInformation {
            get {
                return ResourceManager.GetString("strPanelInformation", _resourceCulture);
            }
        }
        
        public static string strPanelKeypadMute {
            get {
                return ResourceManager.GetString("strPanelKeypadMute", _resourceCulture);
            }
        }
        
        public static string strPanelKeypadPGMFunction {
            get {
                return ResourceManager.GetString("strPanelKeypadPGMFunction", _resourceCulture);
            }
        }
        
        public static string strPanelLowBattery {
            get {
                return ResourceManager.GetString("strPanelLowBattery", _resourceCulture);
            }
        }
        
        public static string strPanelLowBatteryRestore {
            get {
                return ResourceManager.GetString("strPanelLowBatteryRestore", _resourceCulture);
            }
        }
        
        public static string strPanelPhone {
            get {
                return ResourceManager.GetString("strPanelPhone", _resourceCulture);
            }
        }
        
        public static string strPanelPower {
            get {
                return ResourceManager.GetString("strPanelPower", _resourceCulture);
            }
        }
        
        public static string strPanelProgramming {
            get {
                return ResourceManager.GetString("strPanelProgramming", _resourceCulture);
            }
        }
        
        public static string strPanelProp {
            get {
                return ResourceManager.GetString("strPanelProp", _resourceCulture);
            }
        }
        
        public static string strPanels {
            get {
                return ResourceManager.GetString("strPanels", _resourceCulture);
            }
        }
        
        public static string strPanels_report {
            get {
                return ResourceManager.GetString("strPanels_report", _resourceCulture);
            }
        }
        
        public static string strPanelsDisabled {
            get {
                return ResourceManager.GetString("strPanelsDisabled", _resourceCulture);
            }
        }
        
        public static string strPanelSetting {
            get {
                return ResourceManager.GetString("strPanelSetting", _resourceCulture);
            }
        }
        
        public static string strPanelsEventsValidation {
            get {
                return ResourceManager.GetString("strPanelsEventsValidation", _resourceCulture);
            }
        }
        
        public static string strPanelsFalied {
            get {
                return ResourceManager.GetString("strPanelsFalied", _resourceCulture);
            }
        }
        
        public static string strPanelShutdown {
            get {
                return ResourceManager.GetString("strPanelShutdown", _resourceCulture);
            }
        }
        
        public static string strPanelsValidation {
            get {
                return ResourceManager.GetString("strPanelsValidation", _resourceCulture);
            }
        }
        
        public static string strPanelTamper {
            get {
                return ResourceManager.GetString("strPanelTamper", _resourceCulture);
            }
        }
        
        public static string strPanelTamperRestore {
            get {
                return ResourceManager.GetString("strPanelTamperRestore", _resourceCulture);
            }
        }
        
        public static string StrPanelType {
            get {
                return ResourceManager.GetString("StrPanelType", _resourceCulture);
            }
        }
        
        public static string strPanic {
            get {
                return ResourceManager.GetString("strPanic", _resourceCulture);
            }
        }
        
        public static string strPanicButton {
            get {
                return ResourceManager.GetString("strPanicButton", _resourceCulture);
            }
        }
        
        public static string strPanicButtonFunction {
            get {
                return ResourceManager.GetString("strPanicButtonFunction", _resourceCulture);
            }
        }
        
        public static string strPanicRestore {
            get {
                return ResourceManager.GetString("strPanicRestore", _resourceCulture);
            }
        }
        
        public static string strParaguay {
            get {
                return ResourceManager.GetString("strParaguay", _resourceCulture);
            }
        }
        
        public static string strPartition {
            get {
                return ResourceManager.GetString("strPartition", _resourceCulture);
            }
        }
        
        public static string strPartitionNumber {
            get {
                return ResourceManager.GetString("strPartitionNumber", _resourceCulture);
            }
        }
        
        public static string strPassword {
            get {
                return ResourceManager.GetString("strPassword", _resourceCulture);
            }
        }
        
        public static string strPause {
            get {
                return ResourceManager.GetString("strPause", _resourceCulture);
            }
        }
        
        public static string strPC {
            get {
                return ResourceManager.GetString("strPC", _resourceCulture);
            }
        }
        
        public static string strPCDateTime {
            get {
                return ResourceManager.GetString("strPCDateTime", _resourceCulture);
            }
        }
        
        public static string strPerComputer {
            get {
                return ResourceManager.GetString("strPerComputer", _resourceCulture);
            }
        }
        
        public static string strPerform_backup_at {
            get {
                return ResourceManager.GetString("strPerform_backup_at", _resourceCulture);
            }
        }
        
        public static string strPerform_backup_every {
            get {
                return ResourceManager.GetString("strPerform_backup_every", _resourceCulture);
            }
        }
        
        public static string strPerform_export_at {
            get {
                return ResourceManager.GetString("strPerform_export_at", _resourceCulture);
            }
        }
        
        public static string strPerform_export_every {
            get {
                return ResourceManager.GetString("strPerform_export_every", _resourceCulture);
            }
        }
        
        public static string strPerimeter {
            get {
                return ResourceManager.GetString("strPerimeter", _resourceCulture);
            }
        }
        
        public static string strPeriod {
            get {
                return ResourceManager.GetString("strPeriod", _resourceCulture);
            }
        }
        
        public static string strPeriodic {
            get {
                return ResourceManager.GetString("strPeriodic", _resourceCulture);
            }
        }
        
        public static string strPeriodicBackup {
            get {
                return ResourceManager.GetString("strPeriodicBackup", _resourceCulture);
            }
        }
        
        public static string strPeriodInvalid {
            get {
                return ResourceManager.GetString("strPeriodInvalid", _resourceCulture);
            }
        }
        
        public static string strPeriodProperties {
            get {
                return ResourceManager.GetString("strPeriodProperties", _resourceCulture);
            }
        }
        
        public static string strPeru {
            get {
                return ResourceManager.GetString("strPeru", _resourceCulture);
            }
        }
        
        public static string strPGM {
            get {
                return ResourceManager.GetString("strPGM", _resourceCulture);
            }
        }
        
        public static string strPhilippines {
            get {
                return ResourceManager.GetString("strPhilippines", _resourceCulture);
            }
        }
        
        public static string strPhoneNumber {
            get {
                return ResourceManager.GetString("strPhoneNumber", _resourceCulture);
            }
        }
        
        public static string strPhoneProcess {
            get {
                return ResourceManager.GetString("strPhoneProcess", _resourceCulture);
            }
        }
        
        public static string strPiezo {
            get {
                return ResourceManager.GetString("strPiezo", _resourceCulture);
            }
        }
        
        public static string strPINCode {
            get {
                return ResourceManager.GetString("strPINCode", _resourceCulture);
            }
        }
        
        public static string strPinCodeForUser {
            get {
                return ResourceManager.GetString("strPinCodeForUser", _resourceCulture);
            }
        }
        
        public static string strPinInUse {
            get {
                return ResourceManager.GetString("strPinInUse", _resourceCulture);
            }
        }
        
        public static string strPinOnly {
            get {
                return ResourceManager.GetString("strPinOnly", _resourceCulture);
            }
        }
        
        public static string strPIRCamera {
            get {
                return ResourceManager.GetString("strPIRCamera", _resourceCulture);
            }
        }
        
        public static string strPIRCameraPro {
            get {
                return ResourceManager.GetString("strPIRCameraPro", _resourceCulture);
            }
        }
        
        public static string strPlateContainsNoCharacter {
            get {
                return ResourceManager.GetString("strPlateContainsNoCharacter", _resourceCulture);
            }
        }
        
        public static string strPlay {
            get {
                return ResourceManager.GetString("strPlay", _resourceCulture);
            }
        }
        
        public static string strPlaybackRate {
            get {
                return ResourceManager.GetString("strPlaybackRate", _resourceCulture);
            }
        }
        
        public static string strPlayvoice {
            get {
                return ResourceManager.GetString("strPlayvoice", _resourceCulture);
            }
        }
        
        public static string strPlease_check_thatVallafen_server_is_connected {
            get {
                return ResourceManager.GetString("strPlease_check_thatVallafen_server_is_connected", _resourceCulture);
            }
        }
        
        public static string strPlease_setMotionDetection_settings_again {
            get {
                return ResourceManager.GetString("strPlease_setMotionDetection_settings_again", _resourceCulture);
            }
        }
        
        public static string strPlease_wait_two_minutes_for_the_AxTraxNG_Server_to_restart_before_using_the_AxTraxNG_Client {
            get {
                return ResourceManager.GetString("strPlease_wait_two_minutes_for_the_AxTraxNG_Server_to_restart_before_using_the_AxTraxNG_Client", _resourceCulture);
            }
        }
        
        public static string strPleaseEnterAValueBetween1and8 {
            get {
                return ResourceManager.GetString("strPleaseEnterAValueBetween1and8", _resourceCulture);
            }
        }
        
        public static string strPleaseFillInYourRequestsOrComments {
            get {
                return ResourceManager.GetString("strPleaseFillInYourRequestsOrComments", _resourceCulture);
            }
        }
        
        public static string strPleaseWait {
            get {
                return ResourceManager.GetString("strPleaseWait", _resourceCulture);
            }
        }
        
        public static string strPnlReport {
            get {
                return ResourceManager.GetString("strPnlReport", _resourceCulture);
            }
        }
        
        public static string strPoland {
            get {
                return ResourceManager.GetString("strPoland", _resourceCulture);
            }
        }
        
        public static string strPolish {
            get {
                return ResourceManager.GetString("strPolish", _resourceCulture);
            }
        }
        
        public static string strPop_up_error {
            get {
                return ResourceManager.GetString("strPop_up_error", _resourceCulture);
            }
        }
        
        public static string strPopupLiveVideoWindow {
            get {
                return ResourceManager.GetString("strPopupLiveVideoWindow", _resourceCulture);
            }
        }
        
        public static string strPort {
            get {
                return ResourceManager.GetString("strPort", _resourceCulture);
            }
        }
        
        public static string strPortBlocked {
            get {
                return ResourceManager.GetString("strPortBlocked", _resourceCulture);
            }
        }
        
        public static string strPortOpened {
            get {
                return ResourceManager.GetString("strPortOpened", _resourceCulture);
            }
        }
        
        public static string strPortugal {
            get {
                return ResourceManager.GetString("strPortugal", _resourceCulture);
            }
        }
        
        public static string strPortuguese {
            get {
                return ResourceManager.GetString("strPortuguese", _resourceCulture);
            }
        }
        
        public static string strPower_problem {
            get {
                return ResourceManager.GetString("strPower_problem", _resourceCulture);
            }
        }
        
        public static string strPowerFail {
            get {
                return ResourceManager.GetString("strPowerFail", _resourceCulture);
            }
        }
        
        public static string strPresTime {
            get {
                return ResourceManager.GetString("strPresTime", _resourceCulture);
            }
        }
        
        public static string strPreview {
            get {
                return ResourceManager.GetString("strPreview", _resourceCulture);
            }
        }
        
        public static string strPrevious_Installer_Code_wrong {
            get {
                return ResourceManager.GetString("strPrevious_Installer_Code_wrong", _resourceCulture);
            }
        }
        
        public static string strPrevious_password_wrong {
            get {
                return ResourceManager.GetString("strPrevious_password_wrong", _resourceCulture);
            }
        }
        
        public static string strPrimary {
            get {
                return ResourceManager.GetString("strPrimary", _resourceCulture);
            }
        }
        
        public static string strPrimaryOnly {
            get {
                return ResourceManager.GetString("strPrimaryOnly", _resourceCulture);
            }
        }
        
        public static string strPrimaryPort {
            get {
                return ResourceManager.GetString("strPrimaryPort", _resourceCulture);
            }
        }
        
        public static string strPrint {
            get {
                return ResourceManager.GetString("strPrint", _resourceCulture);
            }
        }
        
        public static string strPrint_date {
            get {
                return ResourceManager.GetString("strPrint_date", _resourceCulture);
            }
        }
        
        public static string strPrint_failure {
            get {
                return ResourceManager.GetString("strPrint_failure", _resourceCulture);
            }
        }
        
        public static string strPrint_Report {
            get {
                return ResourceManager.GetString("strPrint_Report", _resourceCulture);
            }
        }
        
        public static string strPrintCards {
            get {
                return ResourceManager.GetString("strPrintCards", _resourceCulture);
            }
        }
        
        public static string strPrintDate {
            get {
                return ResourceManager.GetString("strPrintDate", _resourceCulture);
            }
        }
        
        public static string strPrintedAt {
            get {
                return ResourceManager.GetString("strPrintedAt", _resourceCulture);
            }
        }
        
        public static string strPrinter_not_found {
            get {
                return ResourceManager.GetString("strPrinter_not_found", _resourceCulture);
            }
        }
        
        public static string strPrinter_properties_are_invalid {
            get {
                return ResourceManager.GetString("strPrinter_properties_are_invalid", _resourceCulture);
            }
        }
        
        public static string strPrinting {
            get {
                return ResourceManager.GetString("strPrinting", _resourceCulture);
            }
        }
        
        public static string strPrintList {
            get {
                return ResourceManager.GetString("strPrintList", _resourceCulture);
            }
        }
        
        public static string strPrivatePhone1Number {
            get {
                return ResourceManager.GetString("strPrivatePhone1Number", _resourceCulture);
            }
        }
        
        public static string strPrivatePhone2Number {
            get {
                return ResourceManager.GetString("strPrivatePhone2Number", _resourceCulture);
            }
        }
        
        public static string strPrivatePhone3Number {
            get {
                return ResourceManager.GetString("strPrivatePhone3Number", _resourceCulture);
            }
        }
        
        public static string strPrivateReporting {
            get {
                return ResourceManager.GetString("strPrivateReporting", _resourceCulture);
            }
        }
        
        public static string strProduce {
            get {
                return ResourceManager.GetString("strProduce", _resourceCulture);
            }
        }
        
        public static string strProduceReport {
            get {
                return ResourceManager.GetString("strProduceReport", _resourceCulture);
            }
        }
        
        public static string strProgram_Card {
            get {
                return ResourceManager.GetString("strProgram_Card", _resourceCulture);
            }
        }
        
        public static string strProgramExtension {
            get {
                return ResourceManager.GetString("strProgramExtension", _resourceCulture);
            }
        }
        
        public static string strProperties {
            get {
                return ResourceManager.GetString("strProperties", _resourceCulture);
            }
        }
        
        public static string strPSTN {
            get {
                return ResourceManager.GetString("strPSTN", _resourceCulture);
            }
        }
        
        public static string strPtz {
            get {
                return ResourceManager.GetString("strPtz", _resourceCulture);
            }
        }
        
        public static string strPTZCameraPreset {
            get {
                return ResourceManager.GetString("strPTZCameraPreset", _resourceCulture);
            }
        }
        
        public static string strPulse {
            get {
                return ResourceManager.GetString("strPulse", _resourceCulture);
            }
        }
        
        public static string strPulseTime {
            get {
                return ResourceManager.GetString("strPulseTime", _resourceCulture);
            }
        }
        
        public static string strQuick {
            get {
                return ResourceManager.GetString("strQuick", _resourceCulture);
            }
        }
        
        public static string strQuickArm {
            get {
                return ResourceManager.GetString("strQuickArm", _resourceCulture);
            }
        }
        
        public static string strQuickArmAway {
            get {
                return ResourceManager.GetString("strQuickArmAway", _resourceCulture);
            }
        }
        
        public static string strQuickArmHome {
            get {
                return ResourceManager.GetString("strQuickArmHome", _resourceCulture);
            }
        }
        
        public static string strRdrReport {
            get {
                return ResourceManager.GetString("strRdrReport", _resourceCulture);
            }
        }
        
        public static string strRead {
            get {
                return ResourceManager.GetString("strRead", _resourceCulture);
            }
        }
        
        public static string strReader {
            get {
                return ResourceManager.GetString("strReader", _resourceCulture);
            }
        }
        
        public static string strReader_type {
            get {
                return ResourceManager.GetString("strReader_type", _resourceCulture);
            }
        }
        
        public static string strReader1 {
            get {
                return ResourceManager.GetString("strReader1", _resourceCulture);
            }
        }
        
        public static string strReader2 {
            get {
                return ResourceManager.GetString("strReader2", _resourceCulture);
            }
        }
        
        public static string strReader3 {
            get {
                return ResourceManager.GetString("strReader3", _resourceCulture);
            }
        }
        
        public static string strReader4 {
            get {
                return ResourceManager.GetString("strReader4", _resourceCulture);
            }
        }
        
        public static string strReaderGroup {
            get {
                return ResourceManager.GetString("strReaderGroup", _resourceCulture);
            }
        }
        
        public static string strReaderManual {
            get {
                return ResourceManager.GetString("strReaderManual", _resourceCulture);
            }
        }
        
        public static string strReaders {
            get {
                return ResourceManager.GetString("strReaders", _resourceCulture);
            }
        }
        
        public static string strReaders_report {
            get {
                return ResourceManager.GetString("strReaders_report", _resourceCulture);
            }
        }
        
        public static string strReaders_voltage {
            get {
                return ResourceManager.GetString("strReaders_voltage", _resourceCulture);
            }
        }
        
        public static string strReaderSettings {
            get {
                return ResourceManager.GetString("strReaderSettings", _resourceCulture);
            }
        }
        
        public static string strReadersGroup {
            get {
                return ResourceManager.GetString("strReadersGroup", _resourceCulture);
            }
        }
        
        public static string strReadersList {
            get {
                return ResourceManager.GetString("strReadersList", _resourceCulture);
            }
        }
        
        public static string strReaderTamper {
            get {
                return ResourceManager.GetString("strReaderTamper", _resourceCulture);
            }
        }
        
        public static string strReaderValidation {
            get {
                return ResourceManager.GetString("strReaderValidation", _resourceCulture);
            }
        }
        
        public static string strReadOnlyTable {
            get {
                return ResourceManager.GetString("strReadOnlyTable", _resourceCulture);
            }
        }
        
        public static string strReadWrite {
            get {
                return ResourceManager.GetString("strReadWrite", _resourceCulture);
            }
        }
        
        public static string strReady {
            get {
                return ResourceManager.GetString("strReady", _resourceCulture);
            }
        }
        
        public static string strReadyWithAlarmMemory {
            get {
                return ResourceManager.GetString("strReadyWithAlarmMemory", _resourceCulture);
            }
        }
        
        public static string strReadyWithMessage {
            get {
                return ResourceManager.GetString("strReadyWithMessage", _resourceCulture);
            }
        }
        
        public static string strReadyWithTrouble {
            get {
                return ResourceManager.GetString("strReadyWithTrouble", _resourceCulture);
            }
        }
        
        public static string strRealTimeClockUpdated {
            get {
                return ResourceManager.GetString("strRealTimeClockUpdated", _resourceCulture);
            }
        }
        
        public static string strRecent_to_close_time {
            get {
                return ResourceManager.GetString("strRecent_to_close_time", _resourceCulture);
            }
        }
        
        public static string strRecentToClose {
            get {
                return ResourceManager.GetString("strRecentToClose", _resourceCulture);
            }
        }
        
        public static string strRecipients {
            get {
                return ResourceManager.GetString("strRecipients", _resourceCulture);
            }
        }
        
        public static string strRecord {
            get {
                return ResourceManager.GetString("strRecord", _resourceCulture);
            }
        }
        
        public static string strRecord_error {
            get {
                return ResourceManager.GetString("strRecord_error", _resourceCulture);
            }
        }
        
        public static string strRecording {
            get {
                return ResourceManager.GetString("strRecording", _resourceCulture);
            }
        }
        
        public static string strRecording_failed {
            get {
                return ResourceManager.GetString("strRecording_failed", _resourceCulture);
            }
        }
        
        public static string strRecording_start {
            get {
                return ResourceManager.GetString("strRecording_start", _resourceCulture);
            }
        }
        
        public static string strrecording_started {
            get {
                return ResourceManager.GetString("strrecording_started", _resourceCulture);
            }
        }
        
        public static string strRecording_stop {
            get {
                return ResourceManager.GetString("strRecording_stop", _resourceCulture);
            }
        }
        
        public static string strrecording_stopped {
            get {
                return ResourceManager.GetString("strrecording_stopped", _resourceCulture);
            }
        }
        
        public static string strRecordMotion_error {
            get {
                return ResourceManager.GetString("strRecordMotion_error", _resourceCulture);
            }
        }
        
        public static string strRecordMotionError {
            get {
                return ResourceManager.GetString("strRecordMotionError", _resourceCulture);
            }
        }
        
        public static string strRecords {
            get {
                return ResourceManager.GetString("strRecords", _resourceCulture);
            }
        }
        
        public static string strRecoveringCommunication {
            get {
                return ResourceManager.GetString("strRecoveringCommunication", _resourceCulture);
            }
        }
        
        public static string strRefresh {
            get {
                return ResourceManager.GetString("strRefresh", _resourceCulture);
            }
        }
        
        public static string strRegion {
            get {
                return ResourceManager.GetString("strRegion", _resourceCulture);
            }
        }
        
        public static string strRegisterSuccessfuly {
            get {
                return ResourceManager.GetString("strRegisterSuccessfuly", _resourceCulture);
            }
        }
        
        public static string strRegular {
            get {
                return ResourceManager.GetString("strRegular", _resourceCulture);
            }
        }
        
        public static string strReminder {
            get {
                return ResourceManager.GetString("strReminder", _resourceCulture);
            }
        }
        
        public static string strRemoteControl {
            get {
                return ResourceManager.GetString("strRemoteControl", _resourceCulture);
            }
        }
        
        public static string strRemoteControls {
            get {
                return ResourceManager.GetString("strRemoteControls", _resourceCulture);
            }
        }
        
        public static string strRemoteKeypads {
            get {
                return ResourceManager.GetString("strRemoteKeypads", _resourceCulture);
            }
        }
        
        public static string strRemotePC {
            get {
                return ResourceManager.GetString("strRemotePC", _resourceCulture);
            }
        }
        
        public static string strRemoteProgramming {
            get {
                return ResourceManager.GetString("strRemoteProgramming", _resourceCulture);
            }
        }
        
        public static string strRemove {
            get {
                return ResourceManager.GetString("strRemove", _resourceCulture);
            }
        }
        
        public static string strRemove_the_board {
            get {
                return ResourceManager.GetString("strRemove_the_board", _resourceCulture);
            }
        }
        
        public static string strRemoveCaption {
            get {
                return ResourceManager.GetString("strRemoveCaption", _resourceCulture);
            }
        }
        
        public static string strRemoved_camera {
            get {
                return ResourceManager.GetString("strRemoved_camera", _resourceCulture);
            }
        }
        
        public static string strRemoveKeypad {
            get {
                return ResourceManager.GetString("strRemoveKeypad", _resourceCulture);
            }
        }
        
        public static string strRemoveQuestion {
            get {
                return ResourceManager.GetString("strRemoveQuestion", _resourceCulture);
            }
        }
        
        public static string strRemoveRemoteControl {
            get {
                return ResourceManager.GetString("strRemoveRemoteControl", _resourceCulture);
            }
        }
        
        public static string strRemoveRepeater {
            get {
                return ResourceManager.GetString("strRemoveRepeater", _resourceCulture);
            }
        }
        
        public static string strRemoveSiren {
            get {
                return ResourceManager.GetString("strRemoveSiren", _resourceCulture);
            }
        }
        
        public static string strRemoveUserCode {
            get {
                return ResourceManager.GetString("strRemoveUserCode", _resourceCulture);
            }
        }
        
        public static string strRemoveZone {
            get {
                return ResourceManager.GetString("strRemoveZone", _resourceCulture);
            }
        }
        
        public static string strRepeater {
            get {
                return ResourceManager.GetString("strRepeater", _resourceCulture);
            }
        }
        
        public static string strRepeaters {
            get {
                return ResourceManager.GetString("strRepeaters", _resourceCulture);
            }
        }
        
        public static string strReplaceCurrentDatabaseWith {
            get {
                return ResourceManager.GetString("strReplaceCurrentDatabaseWith", _resourceCulture);
            }
        }
        
        public static string strReport {
            get {
                return ResourceManager.GetString("strReport", _resourceCulture);
            }
        }
        
        public static string strReport_in_System_Event_Log_only {
            get {
                return ResourceManager.GetString("strReport_in_System_Event_Log_only", _resourceCulture);
            }
        }
        
        public static string strReportingProtocol {
            get {
                return ResourceManager.GetString("strReportingProtocol", _resourceCulture);
            }
        }
        
        public static string strReports {
            get {
                return ResourceManager.GetString("strReports", _resourceCulture);
            }
        }
        
        public static string strReportsList {
            get {
                return ResourceManager.GetString("strReportsList", _resourceCulture);
            }
        }
        
        public static string strReportStyle {
            get {
                return ResourceManager.GetString("strReportStyle", _resourceCulture);
            }
        }
        
        public static string strReportType {
            get {
                return ResourceManager.GetString("strReportType", _resourceCulture);
            }
        }
        
        public static string strReportWizard {
            get {
                return ResourceManager.GetString("strReportWizard", _resourceCulture);
            }
        }
        
        public static string strRequestFromServer {
            get {
                return ResourceManager.GetString("strRequestFromServer", _resourceCulture);
            }
        }
        
        public static string strRequestStatus {
            get {
                return ResourceManager.GetString("strRequestStatus", _resourceCulture);
            }
        }
        
        public static string strResetPanelManual {
            get {
                return ResourceManager.GetString("strResetPanelManual", _resourceCulture);
            }
        }
        
        public static string strResolution {
            get {
                return ResourceManager.GetString("strResolution", _resourceCulture);
            }
        }
        
        public static string strResponding {
            get {
                return ResourceManager.GetString("strResponding", _resourceCulture);
            }
        }
        
        public static string strRestart_exit {
            get {
                return ResourceManager.GetString("strRestart_exit", _resourceCulture);
            }
        }
        
        public static string strRestartServer {
            get {
                return ResourceManager.GetString("strRestartServer", _resourceCulture);
            }
        }
        
        public static string strRestore {
            get {
                return ResourceManager.GetString("strRestore", _resourceCulture);
            }
        }
        
        public static string strRestoreFailed {
            get {
                return ResourceManager.GetString("strRestoreFailed", _resourceCulture);
            }
        }
        
        public static string strRestoreOldDB {
            get {
                return ResourceManager.GetString("strRestoreOldDB", _resourceCulture);
            }
        }
        
        public static string strReupload_all_events_from_panel_memory {
            get {
                return ResourceManager.GetString("strReupload_all_events_from_panel_memory", _resourceCulture);
            }
        }
        
        public static string strREX {
            get {
                return ResourceManager.GetString("strREX", _resourceCulture);
            }
        }
        
        public static string strRFID {
            get {
                return ResourceManager.GetString("strRFID", _resourceCulture);
            }
        }
        
        public static string strRFJam {
            get {
                return ResourceManager.GetString("strRFJam", _resourceCulture);
            }
        }
    }
}
