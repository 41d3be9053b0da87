#pragma warning disable 1591

namespace Brarenix.Musketeer.Shared.SharedResources.Resources {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Strings {
        
        public static string strLastDay {
            get {
                return ResourceManager.GetString("strLastDay", _resourceCulture);
            }
        }
        
        public static string strLastKnownPosition {
            get {
                return ResourceManager.GetString("strLastKnownPosition", _resourceCulture);
            }
        }
        
        public static string strLastKnownPositionReport {
            get {
                return ResourceManager.GetString("strLastKnownPositionReport", _resourceCulture);
            }
        }
        
        public static string strLastMonth {
            get {
                return ResourceManager.GetString("strLastMonth", _resourceCulture);
            }
        }
        
        public static string strLastName {
            get {
                return ResourceManager.GetString("strLastName", _resourceCulture);
            }
        }
        
        public static string strLastNameInvalid {
            get {
                return ResourceManager.GetString("strLastNameInvalid", _resourceCulture);
            }
        }
        
        public static string strLastWeek {
            get {
                return ResourceManager.GetString("strLastWeek", _resourceCulture);
            }
        }
        
        public static string strLastYear {
            get {
                return ResourceManager.GetString("strLastYear", _resourceCulture);
            }
        }
        
        public static string strLateArrival {
            get {
                return ResourceManager.GetString("strLateArrival", _resourceCulture);
            }
        }
        
        public static string strLatinAmerica {
            get {
                return ResourceManager.GetString("strLatinAmerica", _resourceCulture);
            }
        }
        
        public static string strLatvia {
            get {
                return ResourceManager.GetString("strLatvia", _resourceCulture);
            }
        }
        
        public static string strLAUNDRYROOM {
            get {
                return ResourceManager.GetString("strLAUNDRYROOM", _resourceCulture);
            }
        }
        
        public static string strLayouts {
            get {
                return ResourceManager.GetString("strLayouts", _resourceCulture);
            }
        }
        
        public static string strLeavingTime {
            get {
                return ResourceManager.GetString("strLeavingTime", _resourceCulture);
            }
        }
        
        public static string strLeft_align_text {
            get {
                return ResourceManager.GetString("strLeft_align_text", _resourceCulture);
            }
        }
        
        public static string strLeftAlign {
            get {
                return ResourceManager.GetString("strLeftAlign", _resourceCulture);
            }
        }
        
        public static string strLIBRARY {
            get {
                return ResourceManager.GetString("strLIBRARY", _resourceCulture);
            }
        }
        
        public static string strLicense {
            get {
                return ResourceManager.GetString("strLicense", _resourceCulture);
            }
        }
        
        public static string strLicenseKeyNotInserted {
            get {
                return ResourceManager.GetString("strLicenseKeyNotInserted", _resourceCulture);
            }
        }
        
        public static string strLicenseReader {
            get {
                return ResourceManager.GetString("strLicenseReader", _resourceCulture);
            }
        }
        
        public static string strLimit_panel_components_was_exceeded {
            get {
                return ResourceManager.GetString("strLimit_panel_components_was_exceeded", _resourceCulture);
            }
        }
        
        public static string strLimitACPanelLinks_was_exceeded {
            get {
                return ResourceManager.GetString("strLimitACPanelLinks_was_exceeded", _resourceCulture);
            }
        }
        
        public static string strLimitDahauDVRCameras_was_exceeded {
            get {
                return ResourceManager.GetString("strLimitDahauDVRCameras_was_exceeded", _resourceCulture);
            }
        }
        
        public static string strLimitDahauDVRServers_was_exceeded {
            get {
                return ResourceManager.GetString("strLimitDahauDVRServers_was_exceeded", _resourceCulture);
            }
        }
        
        public static string strLimited {
            get {
                return ResourceManager.GetString("strLimited", _resourceCulture);
            }
        }
        
        public static string strLimitHikVisionDVRCameras_was_exceeded {
            get {
                return ResourceManager.GetString("strLimitHikVisionDVRCameras_was_exceeded", _resourceCulture);
            }
        }
        
        public static string strLimitHikVisionDVRServers_was_exceeded {
            get {
                return ResourceManager.GetString("strLimitHikVisionDVRServers_was_exceeded", _resourceCulture);
            }
        }
        
        public static string strLimitPanelEventsPeriod {
            get {
                return ResourceManager.GetString("strLimitPanelEventsPeriod", _resourceCulture);
            }
        }
        
        public static string strLimitReached {
            get {
                return ResourceManager.GetString("strLimitReached", _resourceCulture);
            }
        }
        
        public static string strLimitUsers_was_exceeded {
            get {
                return ResourceManager.GetString("strLimitUsers_was_exceeded", _resourceCulture);
            }
        }
        
        public static string strLineFail {
            get {
                return ResourceManager.GetString("strLineFail", _resourceCulture);
            }
        }
        
        public static string strLineTestsTime {
            get {
                return ResourceManager.GetString("strLineTestsTime", _resourceCulture);
            }
        }
        
        public static string strLink_type_private_phone {
            get {
                return ResourceManager.GetString("strLink_type_private_phone", _resourceCulture);
            }
        }
        
        public static string strLink_typeCMSchannel {
            get {
                return ResourceManager.GetString("strLink_typeCMSchannel", _resourceCulture);
            }
        }
        
        public static string strLinkReport {
            get {
                return ResourceManager.GetString("strLinkReport", _resourceCulture);
            }
        }
        
        public static string strLinks {
            get {
                return ResourceManager.GetString("strLinks", _resourceCulture);
            }
        }
        
        public static string strList {
            get {
                return ResourceManager.GetString("strList", _resourceCulture);
            }
        }
        
        public static string strListen_port {
            get {
                return ResourceManager.GetString("strListen_port", _resourceCulture);
            }
        }
        
        public static string strListIsEmpty {
            get {
                return ResourceManager.GetString("strListIsEmpty", _resourceCulture);
            }
        }
        
        public static string strLittleEndian {
            get {
                return ResourceManager.GetString("strLittleEndian", _resourceCulture);
            }
        }
        
        public static string strLiveSystemView {
            get {
                return ResourceManager.GetString("strLiveSystemView", _resourceCulture);
            }
        }
        
        public static string strLIVINGROOM {
            get {
                return ResourceManager.GetString("strLIVINGROOM", _resourceCulture);
            }
        }
        
        public static string strLnksToTheSameSource {
            get {
                return ResourceManager.GetString("strLnksToTheSameSource", _resourceCulture);
            }
        }
        
        public static string strLocal {
            get {
                return ResourceManager.GetString("strLocal", _resourceCulture);
            }
        }
        
        public static string strLocal_recording {
            get {
                return ResourceManager.GetString("strLocal_recording", _resourceCulture);
            }
        }
        
        public static string strLocalRecording {
            get {
                return ResourceManager.GetString("strLocalRecording", _resourceCulture);
            }
        }
        
        public static string strLocation {
            get {
                return ResourceManager.GetString("strLocation", _resourceCulture);
            }
        }
        
        public static string strLock {
            get {
                return ResourceManager.GetString("strLock", _resourceCulture);
            }
        }
        
        public static string strLoggedOperators {
            get {
                return ResourceManager.GetString("strLoggedOperators", _resourceCulture);
            }
        }
        
        public static string strLogin {
            get {
                return ResourceManager.GetString("strLogin", _resourceCulture);
            }
        }
        
        public static string strLogin_failed {
            get {
                return ResourceManager.GetString("strLogin_failed", _resourceCulture);
            }
        }
        
        public static string strLogoff {
            get {
                return ResourceManager.GetString("strLogoff", _resourceCulture);
            }
        }
        
        public static string strLogon {
            get {
                return ResourceManager.GetString("strLogon", _resourceCulture);
            }
        }
        
        public static string strLogout {
            get {
                return ResourceManager.GetString("strLogout", _resourceCulture);
            }
        }
        
        public static string strLogSavingFailed {
            get {
                return ResourceManager.GetString("strLogSavingFailed", _resourceCulture);
            }
        }
        
        public static string strLogSent {
            get {
                return ResourceManager.GetString("strLogSent", _resourceCulture);
            }
        }
        
        public static string strLogSeverity {
            get {
                return ResourceManager.GetString("strLogSeverity", _resourceCulture);
            }
        }
        
        public static string strLogSeverityChangedSuccessfully {
            get {
                return ResourceManager.GetString("strLogSeverityChangedSuccessfully", _resourceCulture);
            }
        }
        
        public static string strLogSeverityConfiguration {
            get {
                return ResourceManager.GetString("strLogSeverityConfiguration", _resourceCulture);
            }
        }
        
        public static string strLowBattery {
            get {
                return ResourceManager.GetString("strLowBattery", _resourceCulture);
            }
        }
        
        public static string strLowBatteryB {
            get {
                return ResourceManager.GetString("strLowBatteryB", _resourceCulture);
            }
        }
        
        public static string strLowBatteryRestore {
            get {
                return ResourceManager.GetString("strLowBatteryRestore", _resourceCulture);
            }
        }
        
        public static string strLOWERBATHROOM {
            get {
                return ResourceManager.GetString("strLOWERBATHROOM", _resourceCulture);
            }
        }
        
        public static string strLPRCamera {
            get {
                return ResourceManager.GetString("strLPRCamera", _resourceCulture);
            }
        }
        
        public static string strLPRMaster {
            get {
                return ResourceManager.GetString("strLPRMaster", _resourceCulture);
            }
        }
        
        public static string strMAINENTRANCE {
            get {
                return ResourceManager.GetString("strMAINENTRANCE", _resourceCulture);
            }
        }
        
        public static string strMainPanelNotEnbale1 {
            get {
                return ResourceManager.GetString("strMainPanelNotEnbale1", _resourceCulture);
            }
        }
        
        public static string strMainPanelNotEnbale2 {
            get {
                return ResourceManager.GetString("strMainPanelNotEnbale2", _resourceCulture);
            }
        }
        
        public static string strMalaysia {
            get {
                return ResourceManager.GetString("strMalaysia", _resourceCulture);
            }
        }
        
        public static string strManual {
            get {
                return ResourceManager.GetString("strManual", _resourceCulture);
            }
        }
        
        public static string strManual_snapshot {
            get {
                return ResourceManager.GetString("strManual_snapshot", _resourceCulture);
            }
        }
        
        public static string strManualActive {
            get {
                return ResourceManager.GetString("strManualActive", _resourceCulture);
            }
        }
        
        public static string strManualDefault {
            get {
                return ResourceManager.GetString("strManualDefault", _resourceCulture);
            }
        }
        
        public static string strManualForce {
            get {
                return ResourceManager.GetString("strManualForce", _resourceCulture);
            }
        }
        
        public static string strManualOperation {
            get {
                return ResourceManager.GetString("strManualOperation", _resourceCulture);
            }
        }
        
        public static string strManualOperationSucc {
            get {
                return ResourceManager.GetString("strManualOperationSucc", _resourceCulture);
            }
        }
        
        public static string strManualTest {
            get {
                return ResourceManager.GetString("strManualTest", _resourceCulture);
            }
        }
        
        public static string strManufacturer {
            get {
                return ResourceManager.GetString("strManufacturer", _resourceCulture);
            }
        }
        
        public static string strMarch {
            get {
                return ResourceManager.GetString("strMarch", _resourceCulture);
            }
        }
        
        public static string strMassDelete {
            get {
                return ResourceManager.GetString("strMassDelete", _resourceCulture);
            }
        }
        
        public static string strMaster {
            get {
                return ResourceManager.GetString("strMaster", _resourceCulture);
            }
        }
        
        public static string strMASTERBATHROOM {
            get {
                return ResourceManager.GetString("strMASTERBATHROOM", _resourceCulture);
            }
        }
        
        public static string strMASTERBEDROOM {
            get {
                return ResourceManager.GetString("strMASTERBEDROOM", _resourceCulture);
            }
        }
        
        public static string strMasterUser {
            get {
                return ResourceManager.GetString("strMasterUser", _resourceCulture);
            }
        }
        
        public static string strMax_File_Size {
            get {
                return ResourceManager.GetString("strMax_File_Size", _resourceCulture);
            }
        }
        
        public static string strMaximum {
            get {
                return ResourceManager.GetString("strMaximum", _resourceCulture);
            }
        }
        
        public static string strMay {
            get {
                return ResourceManager.GetString("strMay", _resourceCulture);
            }
        }
        
        public static string strMCU_Type {
            get {
                return ResourceManager.GetString("strMCU_Type", _resourceCulture);
            }
        }
        
        public static string strMdip32OnBoard {
            get {
                return ResourceManager.GetString("strMdip32OnBoard", _resourceCulture);
            }
        }
        
        public static string strMdn32 {
            get {
                return ResourceManager.GetString("strMdn32", _resourceCulture);
            }
        }
        
        public static string strmeans_no_backup {
            get {
                return ResourceManager.GetString("strmeans_no_backup", _resourceCulture);
            }
        }
        
        public static string strmeans_no_export {
            get {
                return ResourceManager.GetString("strmeans_no_export", _resourceCulture);
            }
        }
        
        public static string strMedicalAlert {
            get {
                return ResourceManager.GetString("strMedicalAlert", _resourceCulture);
            }
        }
        
        public static string strMemoryFull {
            get {
                return ResourceManager.GetString("strMemoryFull", _resourceCulture);
            }
        }
        
        public static string strMemoryLowLevel {
            get {
                return ResourceManager.GetString("strMemoryLowLevel", _resourceCulture);
            }
        }
        
        public static string strMemoryNormalLevel {
            get {
                return ResourceManager.GetString("strMemoryNormalLevel", _resourceCulture);
            }
        }
        
        public static string strMessageFolderNotCreate {
            get {
                return ResourceManager.GetString("strMessageFolderNotCreate", _resourceCulture);
            }
        }
        
        public static string strMessages {
            get {
                return ResourceManager.GetString("strMessages", _resourceCulture);
            }
        }
        
        public static string strMexico {
            get {
                return ResourceManager.GetString("strMexico", _resourceCulture);
            }
        }
        
        public static string strMicrosoftBrowseHolidayFile {
            get {
                return ResourceManager.GetString("strMicrosoftBrowseHolidayFile", _resourceCulture);
            }
        }
        
        public static string strMiddleNameInvalid {
            get {
                return ResourceManager.GetString("strMiddleNameInvalid", _resourceCulture);
            }
        }
        
        public static string strMinimumRecordingTimeIs4seconds {
            get {
                return ResourceManager.GetString("strMinimumRecordingTimeIs4seconds", _resourceCulture);
            }
        }
        
        public static string strMinor_database_script_executed_successfully_from {
            get {
                return ResourceManager.GetString("strMinor_database_script_executed_successfully_from", _resourceCulture);
            }
        }
        
        public static string strMinor_upgrade_Database_failed {
            get {
                return ResourceManager.GetString("strMinor_upgrade_Database_failed", _resourceCulture);
            }
        }
        
        public static string strMinSec {
            get {
                return ResourceManager.GetString("strMinSec", _resourceCulture);
            }
        }
        
        public static string strMinutes {
            get {
                return ResourceManager.GetString("strMinutes", _resourceCulture);
            }
        }
        
        public static string strMiscellaneousCommunicationSettings {
            get {
                return ResourceManager.GetString("strMiscellaneousCommunicationSettings", _resourceCulture);
            }
        }
        
        public static string strMismatch_between_template_and_user_definitionCheck_that_your_Card_Number_is_defined {
            get {
                return ResourceManager.GetString("strMismatch_between_template_and_user_definitionCheck_that_your_Card_Number_is_defined", _resourceCulture);
            }
        }
        
        public static string strMismatchError {
            get {
                return ResourceManager.GetString("strMismatchError", _resourceCulture);
            }
        }
        
        public static string strMissingFromRecords {
            get {
                return ResourceManager.GetString("strMissingFromRecords", _resourceCulture);
            }
        }
        
        public static string strMM_DD_YY {
            get {
                return ResourceManager.GetString("strMM_DD_YY", _resourceCulture);
            }
        }
        
        public static string strMobile {
            get {
                return ResourceManager.GetString("strMobile", _resourceCulture);
            }
        }
        
        public static string strMobileInvalid {
            get {
                return ResourceManager.GetString("strMobileInvalid", _resourceCulture);
            }
        }
        
        public static string strModem {
            get {
                return ResourceManager.GetString("strModem", _resourceCulture);
            }
        }
        
        public static string strModemConnected {
            get {
                return ResourceManager.GetString("strModemConnected", _resourceCulture);
            }
        }
        
        public static string strModemConnecting {
            get {
                return ResourceManager.GetString("strModemConnecting", _resourceCulture);
            }
        }
        
        public static string strModemDisconnected {
            get {
                return ResourceManager.GetString("strModemDisconnected", _resourceCulture);
            }
        }
        
        public static string strModemDisconnecting {
            get {
                return ResourceManager.GetString("strModemDisconnecting", _resourceCulture);
            }
        }
        
        public static string strModemInitializing {
            get {
                return ResourceManager.GetString("strModemInitializing", _resourceCulture);
            }
        }
        
        public static string strModemStatus {
            get {
                return ResourceManager.GetString("strModemStatus", _resourceCulture);
            }
        }
        
        public static string strModify {
            get {
                return ResourceManager.GetString("strModify", _resourceCulture);
            }
        }
        
        public static string strModule {
            get {
                return ResourceManager.GetString("strModule", _resourceCulture);
            }
        }
        
        public static string strModules {
            get {
                return ResourceManager.GetString("strModules", _resourceCulture);
            }
        }
        
        public static string strMon {
            get {
                return ResourceManager.GetString("strMon", _resourceCulture);
            }
        }
        
        public static string strMonday {
            get {
                return ResourceManager.GetString("strMonday", _resourceCulture);
            }
        }
        
        public static string strMonitor {
            get {
                return ResourceManager.GetString("strMonitor", _resourceCulture);
            }
        }
        
        public static string strMonths {
            get {
                return ResourceManager.GetString("strMonths", _resourceCulture);
            }
        }
        
        public static string strMotion_detected {
            get {
                return ResourceManager.GetString("strMotion_detected", _resourceCulture);
            }
        }
        
        public static string strMotionDetection_settings_failed {
            get {
                return ResourceManager.GetString("strMotionDetection_settings_failed", _resourceCulture);
            }
        }
        
        public static string strMotionDetection_settings_inVallaFen_were_changed {
            get {
                return ResourceManager.GetString("strMotionDetection_settings_inVallaFen_were_changed", _resourceCulture);
            }
        }
        
        public static string strMust_be_at_least_one_printer {
            get {
                return ResourceManager.GetString("strMust_be_at_least_one_printer", _resourceCulture);
            }
        }
        
        public static string strMust_use_template_for_printing {
            get {
                return ResourceManager.GetString("strMust_use_template_for_printing", _resourceCulture);
            }
        }
        
        public static string strMuster {
            get {
                return ResourceManager.GetString("strMuster", _resourceCulture);
            }
        }
        
        public static string strMusterReport {
            get {
                return ResourceManager.GetString("strMusterReport", _resourceCulture);
            }
        }
        
        public static string strMustSelectedOutAndIn {
            get {
                return ResourceManager.GetString("strMustSelectedOutAndIn", _resourceCulture);
            }
        }
        
        public static string strN_C {
            get {
                return ResourceManager.GetString("strN_C", _resourceCulture);
            }
        }
        
        public static string strN_O {
            get {
                return ResourceManager.GetString("strN_O", _resourceCulture);
            }
        }
        
        public static string strName {
            get {
                return ResourceManager.GetString("strName", _resourceCulture);
            }
        }
        
        public static string strNameCantbeEqual {
            get {
                return ResourceManager.GetString("strNameCantbeEqual", _resourceCulture);
            }
        }
        
        public static string strNameNotEmpty {
            get {
                return ResourceManager.GetString("strNameNotEmpty", _resourceCulture);
            }
        }
        
        public static string strNetherlands {
            get {
                return ResourceManager.GetString("strNetherlands", _resourceCulture);
            }
        }
        
        public static string strNetwork {
            get {
                return ResourceManager.GetString("strNetwork", _resourceCulture);
            }
        }
        
        public static string strNetwork_speeds_supported_are_9600bit_per_second {
            get {
                return ResourceManager.GetString("strNetwork_speeds_supported_are_9600bit_per_second", _resourceCulture);
            }
        }
        
        public static string strNetworkDisabled {
            get {
                return ResourceManager.GetString("strNetworkDisabled", _resourceCulture);
            }
        }
        
        public static string strNetworkInactive {
            get {
                return ResourceManager.GetString("strNetworkInactive", _resourceCulture);
            }
        }
        
        public static string strNetworkisntconnected {
            get {
                return ResourceManager.GetString("strNetworkisntconnected", _resourceCulture);
            }
        }
        
        public static string strNetworkProblem {
            get {
                return ResourceManager.GetString("strNetworkProblem", _resourceCulture);
            }
        }
        
        public static string strNetworks {
            get {
                return ResourceManager.GetString("strNetworks", _resourceCulture);
            }
        }
        
        public static string strNever {
            get {
                return ResourceManager.GetString("strNever", _resourceCulture);
            }
        }
        
        public static string strNew {
            get {
                return ResourceManager.GetString("strNew", _resourceCulture);
            }
        }
        
        public static string strNew_Installer_Code_equals_current {
            get {
                return ResourceManager.GetString("strNew_Installer_Code_equals_current", _resourceCulture);
            }
        }
        
        public static string strNew_password_equals_current {
            get {
                return ResourceManager.GetString("strNew_password_equals_current", _resourceCulture);
            }
        }
        
        public static string strNewUser {
            get {
                return ResourceManager.GetString("strNewUser", _resourceCulture);
            }
        }
        
        public static string strNewZealand {
            get {
                return ResourceManager.GetString("strNewZealand", _resourceCulture);
            }
        }
        
        public static string strNext {
            get {
                return ResourceManager.GetString("strNext", _resourceCulture);
            }
        }
        
        public static string strNo {
            get {
                return ResourceManager.GetString("strNo", _resourceCulture);
            }
        }
        
        public static string strNo_backup_permissions {
            get {
                return ResourceManager.GetString("strNo_backup_permissions", _resourceCulture);
            }
        }
        
        public static string strNo_data_available {
            get {
                return ResourceManager.GetString("strNo_data_available", _resourceCulture);
            }
        }
        
        public static string strNo_differences_found_between {
            get {
                return ResourceManager.GetString("strNo_differences_found_between", _resourceCulture);
            }
        }
        
        public static string strNo_record_found {
            get {
                return ResourceManager.GetString("strNo_record_found", _resourceCulture);
            }
        }
        
        public static string strNo_user_found {
            get {
                return ResourceManager.GetString("strNo_user_found", _resourceCulture);
            }
        }
        
        public static string strNo_Video_devices_found {
            get {
                return ResourceManager.GetString("strNo_Video_devices_found", _resourceCulture);
            }
        }
        
        public static string strNoAC {
            get {
                return ResourceManager.GetString("strNoAC", _resourceCulture);
            }
        }
        
        public static string strNoACC {
            get {
                return ResourceManager.GetString("strNoACC", _resourceCulture);
            }
        }
        
        public static string strNoAccess {
            get {
                return ResourceManager.GetString("strNoAccess", _resourceCulture);
            }
        }
        
        public static string strNoActivity {
            get {
                return ResourceManager.GetString("strNoActivity", _resourceCulture);
            }
        }
        
        public static string strNoActivityChecks {
            get {
                return ResourceManager.GetString("strNoActivityChecks", _resourceCulture);
            }
        }
        
        public static string strNoActivityTimer {
            get {
                return ResourceManager.GetString("strNoActivityTimer", _resourceCulture);
            }
        }
        
        public static string strNoCard {
            get {
                return ResourceManager.GetString("strNoCard", _resourceCulture);
            }
        }
        
        public static string strNoCarParking {
            get {
                return ResourceManager.GetString("strNoCarParking", _resourceCulture);
            }
        }
        
        public static string strNoChime {
            get {
                return ResourceManager.GetString("strNoChime", _resourceCulture);
            }
        }
        
        public static string strNoDb {
            get {
                return ResourceManager.GetString("strNoDb", _resourceCulture);
            }
        }
        
        public static string strNoFirmware {
            get {
                return ResourceManager.GetString("strNoFirmware", _resourceCulture);
            }
        }
        
        public static string strNoLimit {
            get {
                return ResourceManager.GetString("strNoLimit", _resourceCulture);
            }
        }
        
        public static string strNone {
            get {
                return ResourceManager.GetString("strNone", _resourceCulture);
            }
        }
        
        public static string strNoneInputsGroups {
            get {
                return ResourceManager.GetString("strNoneInputsGroups", _resourceCulture);
            }
        }
        
        public static string strNoneOutputGroups {
            get {
                return ResourceManager.GetString("strNoneOutputGroups", _resourceCulture);
            }
        }
        
        public static string strNoNetworks {
            get {
                return ResourceManager.GetString("strNoNetworks", _resourceCulture);
            }
        }
        
        public static string strNoRecord {
            get {
                return ResourceManager.GetString("strNoRecord", _resourceCulture);
            }
        }
        
        public static string strNoRecordFound {
            get {
                return ResourceManager.GetString("strNoRecordFound", _resourceCulture);
            }
        }
        
        public static string strNormal {
            get {
                return ResourceManager.GetString("strNormal", _resourceCulture);
            }
        }
        
        public static string strNormallyClose {
            get {
                return ResourceManager.GetString("strNormallyClose", _resourceCulture);
            }
        }
        
        public static string strNormallyClose1Resistor {
            get {
                return ResourceManager.GetString("strNormallyClose1Resistor", _resourceCulture);
            }
        }
        
        public static string strNormallyClose2Resistors {
            get {
                return ResourceManager.GetString("strNormallyClose2Resistors", _resourceCulture);
            }
        }
        
        public static string strNormallyOpen {
            get {
                return ResourceManager.GetString("strNormallyOpen", _resourceCulture);
            }
        }
        
        public static string strNormallyOpen1Resistor {
            get {
                return ResourceManager.GetString("strNormallyOpen1Resistor", _resourceCulture);
            }
        }
        
        public static string strNormallyOpen2Resistors {
            get {
                return ResourceManager.GetString("strNormallyOpen2Resistors", _resourceCulture);
            }
        }
        
        public static string strNorthAmerica {
            get {
                return ResourceManager.GetString("strNorthAmerica", _resourceCulture);
            }
        }
        
        public static string strNorway {
            get {
                return ResourceManager.GetString("strNorway", _resourceCulture);
            }
        }
        
        public static string strNot_hosted_Visitors {
            get {
                return ResourceManager.GetString("strNot_hosted_Visitors", _resourceCulture);
            }
        }
        
        public static string strNot_responding_users {
            get {
                return ResourceManager.GetString("strNot_responding_users", _resourceCulture);
            }
        }
        
        public static string strNotConfigured {
            get {
                return ResourceManager.GetString("strNotConfigured", _resourceCulture);
            }
        }
        
        public static string strNoteInvalid {
            get {
                return ResourceManager.GetString("strNoteInvalid", _resourceCulture);
            }
        }
        
        public static string strNotHostedVisitors {
            get {
                return ResourceManager.GetString("strNotHostedVisitors", _resourceCulture);
            }
        }
        
        public static string strNotHostVis {
            get {
                return ResourceManager.GetString("strNotHostVis", _resourceCulture);
            }
        }
        
        public static string strNotHostViss {
            get {
                return ResourceManager.GetString("strNotHostViss", _resourceCulture);
            }
        }
        
        public static string strNotify_by_Email {
            get {
                return ResourceManager.GetString("strNotify_by_Email", _resourceCulture);
            }
        }
        
        public static string strNotImplemented {
            get {
                return ResourceManager.GetString("strNotImplemented", _resourceCulture);
            }
        }
        
        public static string strNotIn_theCorrectAccessGroup {
            get {
                return ResourceManager.GetString("strNotIn_theCorrectAccessGroup", _resourceCulture);
            }
        }
        
        public static string strNotReady {
            get {
                return ResourceManager.GetString("strNotReady", _resourceCulture);
            }
        }
        
        public static string strNotReadyWithAlarmMemory {
            get {
                return ResourceManager.GetString("strNotReadyWithAlarmMemory", _resourceCulture);
            }
        }
        
        public static string strNotReadyWithMessage {
            get {
                return ResourceManager.GetString("strNotReadyWithMessage", _resourceCulture);
            }
        }
        
        public static string strNotReadyWithTrouble {
            get {
                return ResourceManager.GetString("strNotReadyWithTrouble", _resourceCulture);
            }
        }
        
        public static string strNotResponding {
            get {
                return ResourceManager.GetString("strNotResponding", _resourceCulture);
            }
        }
        
        public static string strNotRespUsrs {
            get {
                return ResourceManager.GetString("strNotRespUsrs", _resourceCulture);
            }
        }
        
        public static string strNotUsed {
            get {
                return ResourceManager.GetString("strNotUsed", _resourceCulture);
            }
        }
        
        public static string strNovalidfirmwaregotoUpdatefirmware {
            get {
                return ResourceManager.GetString("strNovalidfirmwaregotoUpdatefirmware", _resourceCulture);
            }
        }
        
        public static string strNovember {
            get {
                return ResourceManager.GetString("strNovember", _resourceCulture);
            }
        }
        
        public static string strNumber {
            get {
                return ResourceManager.GetString("strNumber", _resourceCulture);
            }
        }
        
        public static string strNumber_ofRings {
            get {
                return ResourceManager.GetString("strNumber_ofRings", _resourceCulture);
            }
        }
        
        public static string strNumberOfBits {
            get {
                return ResourceManager.GetString("strNumberOfBits", _resourceCulture);
            }
        }
        
        public static string strNumOfBitsNotValid {
            get {
                return ResourceManager.GetString("strNumOfBitsNotValid", _resourceCulture);
            }
        }
        
        public static string strOctober {
            get {
                return ResourceManager.GetString("strOctober", _resourceCulture);
            }
        }
        
        public static string strOff {
            get {
                return ResourceManager.GetString("strOff", _resourceCulture);
            }
        }
        
        public static string strOffButtonFunction {
            get {
                return ResourceManager.GetString("strOffButtonFunction", _resourceCulture);
            }
        }
        
        public static string strOffForce {
            get {
                return ResourceManager.GetString("strOffForce", _resourceCulture);
            }
        }
        
        public static string strOFFICE {
            get {
                return ResourceManager.GetString("strOFFICE", _resourceCulture);
            }
        }
        
        public static string strOffline {
            get {
                return ResourceManager.GetString("strOffline", _resourceCulture);
            }
        }
        
        public static string strOK {
            get {
                return ResourceManager.GetString("strOK", _resourceCulture);
            }
        }
        
        public static string strOld_version {
            get {
                return ResourceManager.GetString("strOld_version", _resourceCulture);
            }
        }
        
        public static string strOldBootloaderWarn {
            get {
                return ResourceManager.GetString("strOldBootloaderWarn", _resourceCulture);
            }
        }
        
        public static string strOldFirmware {
            get {
                return ResourceManager.GetString("strOldFirmware", _resourceCulture);
            }
        }
        
        public static string strOn {
            get {
                return ResourceManager.GetString("strOn", _resourceCulture);
            }
        }
        
        public static string strOnButtonFunction {
            get {
                return ResourceManager.GetString("strOnButtonFunction", _resourceCulture);
            }
        }
        
        public static string strOnceAmonth {
            get {
                return ResourceManager.GetString("strOnceAmonth", _resourceCulture);
            }
        }
        
        public static string strOnceAweek {
            get {
                return ResourceManager.GetString("strOnceAweek", _resourceCulture);
            }
        }
        
        public static string strOnceAYear {
            get {
                return ResourceManager.GetString("strOnceAYear", _resourceCulture);
            }
        }
        
        public static string strOnceInTwoWeeks {
            get {
                return ResourceManager.GetString("strOnceInTwoWeeks", _resourceCulture);
            }
        }
        
        public static string strOnDoorMonitorClosed {
            get {
                return ResourceManager.GetString("strOnDoorMonitorClosed", _resourceCulture);
            }
        }
        
        public static string strOnDoorMonitorOpen {
            get {
                return ResourceManager.GetString("strOnDoorMonitorOpen", _resourceCulture);
            }
        }
        
        public static string strOnlineConsole {
            get {
                return ResourceManager.GetString("strOnlineConsole", _resourceCulture);
            }
        }
        
        public static string strOnlineService {
            get {
                return ResourceManager.GetString("strOnlineService", _resourceCulture);
            }
        }
        
        public static string strOnly_once_a_day {
            get {
                return ResourceManager.GetString("strOnly_once_a_day", _resourceCulture);
            }
        }
        
        public static string strOnly_presence_time {
            get {
                return ResourceManager.GetString("strOnly_presence_time", _resourceCulture);
            }
        }
        
        public static string strOnlyOnce {
            get {
                return ResourceManager.GetString("strOnlyOnce", _resourceCulture);
            }
        }
        
        public static string strOnO {
            get {
                return ResourceManager.GetString("strOnO", _resourceCulture);
            }
        }
        
        public static string strOpen {
            get {
                return ResourceManager.GetString("strOpen", _resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
