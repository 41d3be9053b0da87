namespace Brarenix.Musketeer.Shared.SharedResources.Resources {
    public partial class Strings {
        
        public static string strFindPanelMsg {
            get {
                return ResourceManager.GetString("strFindPanelMsg", _resourceCulture);
            }
        }
        
        public static string strFindPanels {
            get {
                return ResourceManager.GetString("strFindPanels", _resourceCulture);
            }
        }
        
        public static string strFindPanelsComplete {
            get {
                return ResourceManager.GetString("strFindPanelsComplete", _resourceCulture);
            }
        }
        
        public static string StrFindPanelWrn {
            get {
                return ResourceManager.GetString("StrFindPanelWrn", _resourceCulture);
            }
        }
        
        public static string strFingerPrint {
            get {
                return ResourceManager.GetString("strFingerPrint", _resourceCulture);
            }
        }
        
        public static string strFingerprint_report {
            get {
                return ResourceManager.GetString("strFingerprint_report", _resourceCulture);
            }
        }
        
        public static string strFingerprints {
            get {
                return ResourceManager.GetString("strFingerprints", _resourceCulture);
            }
        }
        
        public static string strFingReport {
            get {
                return ResourceManager.GetString("strFingReport", _resourceCulture);
            }
        }
        
        public static string strFinish {
            get {
                return ResourceManager.GetString("strFinish", _resourceCulture);
            }
        }
        
        public static string strFinishAt {
            get {
                return ResourceManager.GetString("strFinishAt", _resourceCulture);
            }
        }
        
        public static string strFinland {
            get {
                return ResourceManager.GetString("strFinland", _resourceCulture);
            }
        }
        
        public static string strFinnish {
            get {
                return ResourceManager.GetString("strFinnish", _resourceCulture);
            }
        }
        
        public static string strFIRE {
            get {
                return ResourceManager.GetString("strFIRE", _resourceCulture);
            }
        }
        
        public static string strFire_Verification {
            get {
                return ResourceManager.GetString("strFire_Verification", _resourceCulture);
            }
        }
        
        public static string strFire24Hour {
            get {
                return ResourceManager.GetString("strFire24Hour", _resourceCulture);
            }
        }
        
        public static string strFireAlert {
            get {
                return ResourceManager.GetString("strFireAlert", _resourceCulture);
            }
        }
        
        public static string strFireInputAlarm {
            get {
                return ResourceManager.GetString("strFireInputAlarm", _resourceCulture);
            }
        }
        
        public static string strFireRestore {
            get {
                return ResourceManager.GetString("strFireRestore", _resourceCulture);
            }
        }
        
        public static string strFireSupervise {
            get {
                return ResourceManager.GetString("strFireSupervise", _resourceCulture);
            }
        }
        
        public static string strFireSuperviseRestore {
            get {
                return ResourceManager.GetString("strFireSuperviseRestore", _resourceCulture);
            }
        }
        
        public static string strFirmware {
            get {
                return ResourceManager.GetString("strFirmware", _resourceCulture);
            }
        }
        
        public static string strFirmware_update {
            get {
                return ResourceManager.GetString("strFirmware_update", _resourceCulture);
            }
        }
        
        public static string strFirmware_update_of {
            get {
                return ResourceManager.GetString("strFirmware_update_of", _resourceCulture);
            }
        }
        
        public static string strFirmware_version {
            get {
                return ResourceManager.GetString("strFirmware_version", _resourceCulture);
            }
        }
        
        public static string strFirmwareUpdatingInProgress {
            get {
                return ResourceManager.GetString("strFirmwareUpdatingInProgress", _resourceCulture);
            }
        }
        
        public static string strFirst {
            get {
                return ResourceManager.GetString("strFirst", _resourceCulture);
            }
        }
        
        public static string strFirst_arrival_to_last_exit {
            get {
                return ResourceManager.GetString("strFirst_arrival_to_last_exit", _resourceCulture);
            }
        }
        
        public static string strFirst_person_delay_on_automatic_unlock {
            get {
                return ResourceManager.GetString("strFirst_person_delay_on_automatic_unlock", _resourceCulture);
            }
        }
        
        public static string strFirstArrLastExit {
            get {
                return ResourceManager.GetString("strFirstArrLastExit", _resourceCulture);
            }
        }
        
        public static string strFirstName {
            get {
                return ResourceManager.GetString("strFirstName", _resourceCulture);
            }
        }
        
        public static string strFirstNameInvalid {
            get {
                return ResourceManager.GetString("strFirstNameInvalid", _resourceCulture);
            }
        }
        
        public static string strFollow {
            get {
                return ResourceManager.GetString("strFollow", _resourceCulture);
            }
        }
        
        public static string strFollowNegative {
            get {
                return ResourceManager.GetString("strFollowNegative", _resourceCulture);
            }
        }
        
        public static string strFont {
            get {
                return ResourceManager.GetString("strFont", _resourceCulture);
            }
        }
        
        public static string strFont_choice_problem {
            get {
                return ResourceManager.GetString("strFont_choice_problem", _resourceCulture);
            }
        }
        
        public static string strForce {
            get {
                return ResourceManager.GetString("strForce", _resourceCulture);
            }
        }
        
        public static string strForceArm {
            get {
                return ResourceManager.GetString("strForceArm", _resourceCulture);
            }
        }
        
        public static string strFourth {
            get {
                return ResourceManager.GetString("strFourth", _resourceCulture);
            }
        }
        
        public static string strFrance {
            get {
                return ResourceManager.GetString("strFrance", _resourceCulture);
            }
        }
        
        public static string strFrench {
            get {
                return ResourceManager.GetString("strFrench", _resourceCulture);
            }
        }
        
        public static string strFrenchSwitzerland {
            get {
                return ResourceManager.GetString("strFrenchSwitzerland", _resourceCulture);
            }
        }
        
        public static string strFri {
            get {
                return ResourceManager.GetString("strFri", _resourceCulture);
            }
        }
        
        public static string strFriday {
            get {
                return ResourceManager.GetString("strFriday", _resourceCulture);
            }
        }
        
        public static string strFrom {
            get {
                return ResourceManager.GetString("strFrom", _resourceCulture);
            }
        }
        
        public static string strFromReport {
            get {
                return ResourceManager.GetString("strFromReport", _resourceCulture);
            }
        }
        
        public static string strFRONTYARD {
            get {
                return ResourceManager.GetString("strFRONTYARD", _resourceCulture);
            }
        }
        
        public static string strFull_duplex {
            get {
                return ResourceManager.GetString("strFull_duplex", _resourceCulture);
            }
        }
        
        public static string strFullName {
            get {
                return ResourceManager.GetString("strFullName", _resourceCulture);
            }
        }
        
        public static string strFullUpload {
            get {
                return ResourceManager.GetString("strFullUpload", _resourceCulture);
            }
        }
        
        public static string strFullUploadInProgress {
            get {
                return ResourceManager.GetString("strFullUploadInProgress", _resourceCulture);
            }
        }
        
        public static string strFunction {
            get {
                return ResourceManager.GetString("strFunction", _resourceCulture);
            }
        }
        
        public static string strGARAGE {
            get {
                return ResourceManager.GetString("strGARAGE", _resourceCulture);
            }
        }
        
        public static string strGARAGEDOOR {
            get {
                return ResourceManager.GetString("strGARAGEDOOR", _resourceCulture);
            }
        }
        
        public static string strGATE {
            get {
                return ResourceManager.GetString("strGATE", _resourceCulture);
            }
        }
        
        public static string strGatewayAddress {
            get {
                return ResourceManager.GetString("strGatewayAddress", _resourceCulture);
            }
        }
        
        public static string strGeneral {
            get {
                return ResourceManager.GetString("strGeneral", _resourceCulture);
            }
        }
        
        public static string strGeneralFailure {
            get {
                return ResourceManager.GetString("strGeneralFailure", _resourceCulture);
            }
        }
        
        public static string strGeneralPurpose {
            get {
                return ResourceManager.GetString("strGeneralPurpose", _resourceCulture);
            }
        }
        
        public static string strGeneralSecuritySettings {
            get {
                return ResourceManager.GetString("strGeneralSecuritySettings", _resourceCulture);
            }
        }
        
        public static string strGerman {
            get {
                return ResourceManager.GetString("strGerman", _resourceCulture);
            }
        }
        
        public static string strGermany {
            get {
                return ResourceManager.GetString("strGermany", _resourceCulture);
            }
        }
        
        public static string strGlassBreak {
            get {
                return ResourceManager.GetString("strGlassBreak", _resourceCulture);
            }
        }
        
        public static string strGlobal {
            get {
                return ResourceManager.GetString("strGlobal", _resourceCulture);
            }
        }
        
        public static string strGlobalAntipassback {
            get {
                return ResourceManager.GetString("strGlobalAntipassback", _resourceCulture);
            }
        }
        
        public static string strGlobalArea {
            get {
                return ResourceManager.GetString("strGlobalArea", _resourceCulture);
            }
        }
        
        public static string strGPRSSettings {
            get {
                return ResourceManager.GetString("strGPRSSettings", _resourceCulture);
            }
        }
        
        public static string strGreece {
            get {
                return ResourceManager.GetString("strGreece", _resourceCulture);
            }
        }
        
        public static string strGreek {
            get {
                return ResourceManager.GetString("strGreek", _resourceCulture);
            }
        }
        
        public static string strGroup {
            get {
                return ResourceManager.GetString("strGroup", _resourceCulture);
            }
        }
        
        public static string strGroups {
            get {
                return ResourceManager.GetString("strGroups", _resourceCulture);
            }
        }
        
        public static string strGSM {
            get {
                return ResourceManager.GetString("strGSM", _resourceCulture);
            }
        }
        
        public static string strGUESTBATHROOM {
            get {
                return ResourceManager.GetString("strGUESTBATHROOM", _resourceCulture);
            }
        }
        
        public static string strGUESTROOM {
            get {
                return ResourceManager.GetString("strGUESTROOM", _resourceCulture);
            }
        }
        
        public static string strHalf_duplex {
            get {
                return ResourceManager.GetString("strHalf_duplex", _resourceCulture);
            }
        }
        
        public static string strHALL {
            get {
                return ResourceManager.GetString("strHALL", _resourceCulture);
            }
        }
        
        public static string strHandicap {
            get {
                return ResourceManager.GetString("strHandicap", _resourceCulture);
            }
        }
        
        public static string strHandicapped {
            get {
                return ResourceManager.GetString("strHandicapped", _resourceCulture);
            }
        }
        
        public static string strHard {
            get {
                return ResourceManager.GetString("strHard", _resourceCulture);
            }
        }
        
        public static string strHasErrors {
            get {
                return ResourceManager.GetString("strHasErrors", _resourceCulture);
            }
        }
        
        public static string strHASP_key {
            get {
                return ResourceManager.GetString("strHASP_key", _resourceCulture);
            }
        }
        
        public static string strHASP_key_index {
            get {
                return ResourceManager.GetString("strHASP_key_index", _resourceCulture);
            }
        }
        
        public static string strHASPInserted {
            get {
                return ResourceManager.GetString("strHASPInserted", _resourceCulture);
            }
        }
        
        public static string strHeatSmoke {
            get {
                return ResourceManager.GetString("strHeatSmoke", _resourceCulture);
            }
        }
        
        public static string strHebrew {
            get {
                return ResourceManager.GetString("strHebrew", _resourceCulture);
            }
        }
        
        public static string strHEX_file_selected_is_not_compatible_with_hardware {
            get {
                return ResourceManager.GetString("strHEX_file_selected_is_not_compatible_with_hardware", _resourceCulture);
            }
        }
        
        public static string strHH_MM {
            get {
                return ResourceManager.GetString("strHH_MM", _resourceCulture);
            }
        }
        
        public static string strHideDisplay {
            get {
                return ResourceManager.GetString("strHideDisplay", _resourceCulture);
            }
        }
        
        public static string strHierarchicView {
            get {
                return ResourceManager.GetString("strHierarchicView", _resourceCulture);
            }
        }
        
        public static string strHLX_panel_type {
            get {
                return ResourceManager.GetString("strHLX_panel_type", _resourceCulture);
            }
        }
        
        public static string strHLX20 {
            get {
                return ResourceManager.GetString("strHLX20", _resourceCulture);
            }
        }
        
        public static string strHLX40 {
            get {
                return ResourceManager.GetString("strHLX40", _resourceCulture);
            }
        }
        
        public static string strHlxPanel {
            get {
                return ResourceManager.GetString("strHlxPanel", _resourceCulture);
            }
        }
        
        public static string strHlxPanels {
            get {
                return ResourceManager.GetString("strHlxPanels", _resourceCulture);
            }
        }
        
        public static string strHLXType {
            get {
                return ResourceManager.GetString("strHLXType", _resourceCulture);
            }
        }
        
        public static string strHol {
            get {
                return ResourceManager.GetString("strHol", _resourceCulture);
            }
        }
        
        public static string strHoliday {
            get {
                return ResourceManager.GetString("strHoliday", _resourceCulture);
            }
        }
        
        public static string strHolidayIsNotPresent {
            get {
                return ResourceManager.GetString("strHolidayIsNotPresent", _resourceCulture);
            }
        }
        
        public static string strHolidays {
            get {
                return ResourceManager.GetString("strHolidays", _resourceCulture);
            }
        }
        
        public static string strHolidaysImported {
            get {
                return ResourceManager.GetString("strHolidaysImported", _resourceCulture);
            }
        }
        
        public static string strHolidayWin {
            get {
                return ResourceManager.GetString("strHolidayWin", _resourceCulture);
            }
        }
        
        public static string strHome {
            get {
                return ResourceManager.GetString("strHome", _resourceCulture);
            }
        }
        
        public static string strHomeButtonFunction {
            get {
                return ResourceManager.GetString("strHomeButtonFunction", _resourceCulture);
            }
        }
        
        public static string strHomePhone {
            get {
                return ResourceManager.GetString("strHomePhone", _resourceCulture);
            }
        }
        
        public static string strHongKong {
            get {
                return ResourceManager.GetString("strHongKong", _resourceCulture);
            }
        }
        
        public static string strHost {
            get {
                return ResourceManager.GetString("strHost", _resourceCulture);
            }
        }
        
        public static string strHostedDepartment {
            get {
                return ResourceManager.GetString("strHostedDepartment", _resourceCulture);
            }
        }
        
        public static string strHostedUser {
            get {
                return ResourceManager.GetString("strHostedUser", _resourceCulture);
            }
        }
        
        public static string strHours {
            get {
                return ResourceManager.GetString("strHours", _resourceCulture);
            }
        }
        
        public static string strHouse_name {
            get {
                return ResourceManager.GetString("strHouse_name", _resourceCulture);
            }
        }
        
        public static string strHungarian {
            get {
                return ResourceManager.GetString("strHungarian", _resourceCulture);
            }
        }
        
        public static string strHungary {
            get {
                return ResourceManager.GetString("strHungary", _resourceCulture);
            }
        }
        
        public static string strID {
            get {
                return ResourceManager.GetString("strID", _resourceCulture);
            }
        }
        
        public static string strIdle {
            get {
                return ResourceManager.GetString("strIdle", _resourceCulture);
            }
        }
        
        public static string strIf_Operation_mode_isPINonly {
            get {
                return ResourceManager.GetString("strIf_Operation_mode_isPINonly", _resourceCulture);
            }
        }
        
        public static string strIfSecuredCardPIN {
            get {
                return ResourceManager.GetString("strIfSecuredCardPIN", _resourceCulture);
            }
        }
        
        public static string strIgnore {
            get {
                return ResourceManager.GetString("strIgnore", _resourceCulture);
            }
        }
        
        public static string striIpEmpty {
            get {
                return ResourceManager.GetString("striIpEmpty", _resourceCulture);
            }
        }
        
        public static string strIllegalCode {
            get {
                return ResourceManager.GetString("strIllegalCode", _resourceCulture);
            }
        }
        
        public static string strIllegalDisarmingCode {
            get {
                return ResourceManager.GetString("strIllegalDisarmingCode", _resourceCulture);
            }
        }
        
        public static string strImageFiles {
            get {
                return ResourceManager.GetString("strImageFiles", _resourceCulture);
            }
        }
        
        public static string strImmediate {
            get {
                return ResourceManager.GetString("strImmediate", _resourceCulture);
            }
        }
        
        public static string strImmediateReports {
            get {
                return ResourceManager.GetString("strImmediateReports", _resourceCulture);
            }
        }
        
        public static string strImmunity {
            get {
                return ResourceManager.GetString("strImmunity", _resourceCulture);
            }
        }
        
        public static string strImport_earlier_database_fromAxTraxAS525ver425 {
            get {
                return ResourceManager.GetString("strImport_earlier_database_fromAxTraxAS525ver425", _resourceCulture);
            }
        }
        
        public static string strImportAccessEvents {
            get {
                return ResourceManager.GetString("strImportAccessEvents", _resourceCulture);
            }
        }
        
        public static string strImportComplete {
            get {
                return ResourceManager.GetString("strImportComplete", _resourceCulture);
            }
        }
        
        public static string strImportConfigurations {
            get {
                return ResourceManager.GetString("strImportConfigurations", _resourceCulture);
            }
        }
        
        public static string strImportConfigurationsEvents {
            get {
                return ResourceManager.GetString("strImportConfigurationsEvents", _resourceCulture);
            }
        }
        
        public static string strImportData {
            get {
                return ResourceManager.GetString("strImportData", _resourceCulture);
            }
        }
        
        public static string strImportDepartments {
            get {
                return ResourceManager.GetString("strImportDepartments", _resourceCulture);
            }
        }
        
        public static string strImportEarlierDBASEAxTraxNG {
            get {
                return ResourceManager.GetString("strImportEarlierDBASEAxTraxNG", _resourceCulture);
            }
        }
        
        public static string strImportEmployees {
            get {
                return ResourceManager.GetString("strImportEmployees", _resourceCulture);
            }
        }
        
        public static string strImportFailed {
            get {
                return ResourceManager.GetString("strImportFailed", _resourceCulture);
            }
        }
        
        public static string strImportFailedCorrectCol {
            get {
                return ResourceManager.GetString("strImportFailedCorrectCol", _resourceCulture);
            }
        }
        
        public static string strImporting_database_is_too_large {
            get {
                return ResourceManager.GetString("strImporting_database_is_too_large", _resourceCulture);
            }
        }
        
        public static string strImporting_the_Data_Base_will_erase_configurations_and_all_events {
            get {
                return ResourceManager.GetString("strImporting_the_Data_Base_will_erase_configurations_and_all_events", _resourceCulture);
            }
        }
        
        public static string strImportNetworks {
            get {
                return ResourceManager.GetString("strImportNetworks", _resourceCulture);
            }
        }
        
        public static string strImportPanels {
            get {
                return ResourceManager.GetString("strImportPanels", _resourceCulture);
            }
        }
        
        public static string strImportUserData_from_custom_file {
            get {
                return ResourceManager.GetString("strImportUserData_from_custom_file", _resourceCulture);
            }
        }
        
        public static string strImportUsersCanceled {
            get {
                return ResourceManager.GetString("strImportUsersCanceled", _resourceCulture);
            }
        }
        
        public static string strIn {
            get {
                return ResourceManager.GetString("strIn", _resourceCulture);
            }
        }
        
        public static string strInactive {
            get {
                return ResourceManager.GetString("strInactive", _resourceCulture);
            }
        }
        
        public static string strInches {
            get {
                return ResourceManager.GetString("strInches", _resourceCulture);
            }
        }
        
        public static string strIncompatablePanels {
            get {
                return ResourceManager.GetString("strIncompatablePanels", _resourceCulture);
            }
        }
        
        public static string strIncompleteBootloaderversion {
            get {
                return ResourceManager.GetString("strIncompleteBootloaderversion", _resourceCulture);
            }
        }
        
        public static string strIndia {
            get {
                return ResourceManager.GetString("strIndia", _resourceCulture);
            }
        }
        
        public static string String1 {
            get {
                return ResourceManager.GetString("String1", _resourceCulture);
            }
        }
        
        public static string String2 {
            get {
                return ResourceManager.GetString("String2", _resourceCulture);
            }
        }
        
        public static string String3 {
            get {
                return ResourceManager.GetString("String3", _resourceCulture);
            }
        }
        
        public static string String4 {
            get {
                return ResourceManager.GetString("String4", _resourceCulture);
            }
        }
        
        public static string String5 {
            get {
                return ResourceManager.GetString("String5", _resourceCulture);
            }
        }
        
        public static string String6 {
            get {
                return ResourceManager.GetString("String6", _resourceCulture);
            }
        }
        
        public static string String7 {
            get {
                return ResourceManager.GetString("String7", _resourceCulture);
            }
        }
        
        public static string String8 {
            get {
                return ResourceManager.GetString("String8", _resourceCulture);
            }
        }
        
        public static string strInitializationFailed {
            get {
                return ResourceManager.GetString("strInitializationFailed", _resourceCulture);
            }
        }
        
        public static string strInitializaton_failed {
            get {
                return ResourceManager.GetString("strInitializaton_failed", _resourceCulture);
            }
        }
        
        public static string strInitialized {
            get {
                return ResourceManager.GetString("strInitialized", _resourceCulture);
            }
        }
        
        public static string strInput {
            get {
                return ResourceManager.GetString("strInput", _resourceCulture);
            }
        }
        
        public static string strInput1 {
            get {
                return ResourceManager.GetString("strInput1", _resourceCulture);
            }
        }
        
        public static string strInput10 {
            get {
                return ResourceManager.GetString("strInput10", _resourceCulture);
            }
        }
        
        public static string strInput11 {
            get {
                return ResourceManager.GetString("strInput11", _resourceCulture);
            }
        }
        
        public static string strInput12 {
            get {
                return ResourceManager.GetString("strInput12", _resourceCulture);
            }
        }
        
        public static string strInput2 {
            get {
                return ResourceManager.GetString("strInput2", _resourceCulture);
            }
        }
        
        public static string strInput3 {
            get {
                return ResourceManager.GetString("strInput3", _resourceCulture);
            }
        }
        
        public static string strInput4 {
            get {
                return ResourceManager.GetString("strInput4", _resourceCulture);
            }
        }
        
        public static string strInput5 {
            get {
                return ResourceManager.GetString("strInput5", _resourceCulture);
            }
        }
        
        public static string strInput6 {
            get {
                return ResourceManager.GetString("strInput6", _resourceCulture);
            }
        }
        
        public static string strInput7 {
            get {
                return ResourceManager.GetString("strInput7", _resourceCulture);
            }
        }
        
        public static string strInput8 {
            get {
                return ResourceManager.GetString("strInput8", _resourceCulture);
            }
        }
        
        public static string strInput9 {
            get {
                return ResourceManager.GetString("strInput9", _resourceCulture);
            }
        }
        
        public static string strInputArm {
            get {
                return ResourceManager.GetString("strInputArm", _resourceCulture);
            }
        }
        
        public static string strInputDisarm {
            get {
                return ResourceManager.GetString("strInputDisarm", _resourceCulture);
            }
        }
        
        public static string strInputGroup {
            get {
                return ResourceManager.GetString("strInputGroup", _resourceCulture);
            }
        }
        
        public static string strInputGroupByTheNetwork {
            get {
                return ResourceManager.GetString("strInputGroupByTheNetwork", _resourceCulture);
            }
        }
        
        public static string strInputGroups {
            get {
                return ResourceManager.GetString("strInputGroups", _resourceCulture);
            }
        }
        
        public static string strInputManual {
            get {
                return ResourceManager.GetString("strInputManual", _resourceCulture);
            }
        }
        
        public static string strInputs {
            get {
                return ResourceManager.GetString("strInputs", _resourceCulture);
            }
        }
        
        public static string strInputTrouble {
            get {
                return ResourceManager.GetString("strInputTrouble", _resourceCulture);
            }
        }
        
        public static string strInsert {
            get {
                return ResourceManager.GetString("strInsert", _resourceCulture);
            }
        }
        
        public static string strInsert_the_board {
            get {
                return ResourceManager.GetString("strInsert_the_board", _resourceCulture);
            }
        }
        
        public static string strInsertAccessArea {
            get {
                return ResourceManager.GetString("strInsertAccessArea", _resourceCulture);
            }
        }
        
        public static string strInsertCardsByCPR25 {
            get {
                return ResourceManager.GetString("strInsertCardsByCPR25", _resourceCulture);
            }
        }
        
        public static string strInsertCardsManually {
            get {
                return ResourceManager.GetString("strInsertCardsManually", _resourceCulture);
            }
        }
        
        public static string strInsertUsersAndCards {
            get {
                return ResourceManager.GetString("strInsertUsersAndCards", _resourceCulture);
            }
        }
        
        public static string strInstallerCode {
            get {
                return ResourceManager.GetString("strInstallerCode", _resourceCulture);
            }
        }
        
        public static string strInstantArm {
            get {
                return ResourceManager.GetString("strInstantArm", _resourceCulture);
            }
        }
        
        public static string strInstantArmAway {
            get {
                return ResourceManager.GetString("strInstantArmAway", _resourceCulture);
            }
        }
        
        public static string strInstantArmHome {
            get {
                return ResourceManager.GetString("strInstantArmHome", _resourceCulture);
            }
        }
        
        public static string strInteractive {
            get {
                return ResourceManager.GetString("strInteractive", _resourceCulture);
            }
        }
        
        public static string strInteractiveReports {
            get {
                return ResourceManager.GetString("strInteractiveReports", _resourceCulture);
            }
        }
        
        public static string strInterior {
            get {
                return ResourceManager.GetString("strInterior", _resourceCulture);
            }
        }
        
        public static string strInteriorFollower {
            get {
                return ResourceManager.GetString("strInteriorFollower", _resourceCulture);
            }
        }
        
        public static string strInterlockDisabledDoorsMsg {
            get {
                return ResourceManager.GetString("strInterlockDisabledDoorsMsg", _resourceCulture);
            }
        }
        
        public static string strInterlockGroup {
            get {
                return ResourceManager.GetString("strInterlockGroup", _resourceCulture);
            }
        }
        
        public static string strInterlockGroups {
            get {
                return ResourceManager.GetString("strInterlockGroups", _resourceCulture);
            }
        }
        
        public static string strInternalSiren {
            get {
                return ResourceManager.GetString("strInternalSiren", _resourceCulture);
            }
        }
        
        public static string strIntrusion {
            get {
                return ResourceManager.GetString("strIntrusion", _resourceCulture);
            }
        }
        
        public static string strInvalid_Date_or_Time_of_the_event {
            get {
                return ResourceManager.GetString("strInvalid_Date_or_Time_of_the_event", _resourceCulture);
            }
        }
        
        public static string strInvalid_Event_Number_received {
            get {
                return ResourceManager.GetString("strInvalid_Event_Number_received", _resourceCulture);
            }
        }
        
        public static string strInvalid_seek_time {
            get {
                return ResourceManager.GetString("strInvalid_seek_time", _resourceCulture);
            }
        }
        
        public static string strInvalid_value {
            get {
                return ResourceManager.GetString("strInvalid_value", _resourceCulture);
            }
        }
        
        public static string strInvalidBootloader {
            get {
                return ResourceManager.GetString("strInvalidBootloader", _resourceCulture);
            }
        }
        
        public static string strInvalidData {
            get {
                return ResourceManager.GetString("strInvalidData", _resourceCulture);
            }
        }
        
        public static string strInvalidEmail {
            get {
                return ResourceManager.GetString("strInvalidEmail", _resourceCulture);
            }
        }
        
        public static string strInvalidEventSource_received {
            get {
                return ResourceManager.GetString("strInvalidEventSource_received", _resourceCulture);
            }
        }
        
        public static string strInvalidEventType_received {
            get {
                return ResourceManager.GetString("strInvalidEventType_received", _resourceCulture);
            }
        }
        
        public static string strInvalidExtentionType {
            get {
                return ResourceManager.GetString("strInvalidExtentionType", _resourceCulture);
            }
        }
        
        public static string strInvalidFirmware {
            get {
                return ResourceManager.GetString("strInvalidFirmware", _resourceCulture);
            }
        }
        
        public static string strInvalidHardwareType {
            get {
                return ResourceManager.GetString("strInvalidHardwareType", _resourceCulture);
            }
        }
        
        public static string strInvalidHardwareType_received {
            get {
                return ResourceManager.GetString("strInvalidHardwareType_received", _resourceCulture);
            }
        }
        
        public static string strInvalidKeyA {
            get {
                return ResourceManager.GetString("strInvalidKeyA", _resourceCulture);
            }
        }
        
        public static string strInvalidMode {
            get {
                return ResourceManager.GetString("strInvalidMode", _resourceCulture);
            }
        }
        
        public static string strInvalidName {
            get {
                return ResourceManager.GetString("strInvalidName", _resourceCulture);
            }
        }
        
        public static string strInvalidPasswordTryAgain {
            get {
                return ResourceManager.GetString("strInvalidPasswordTryAgain", _resourceCulture);
            }
        }
        
        public static string strInvalidRealTimeClock {
            get {
                return ResourceManager.GetString("strInvalidRealTimeClock", _resourceCulture);
            }
        }
        
        public static string strInvalidTypeRecognized {
            get {
                return ResourceManager.GetString("strInvalidTypeRecognized", _resourceCulture);
            }
        }
        
        public static string strInvalidUserData {
            get {
                return ResourceManager.GetString("strInvalidUserData", _resourceCulture);
            }
        }
        
        public static string strIPAddress {
            get {
                return ResourceManager.GetString("strIPAddress", _resourceCulture);
            }
        }
        
        public static string strIpCameras {
            get {
                return ResourceManager.GetString("strIpCameras", _resourceCulture);
            }
        }
        
        public static string stris_not_connected {
            get {
                return ResourceManager.GetString("stris_not_connected", _resourceCulture);
            }
        }
        
        public static string strIsNotEmpty {
            get {
                return ResourceManager.GetString("strIsNotEmpty", _resourceCulture);
            }
        }
        
        public static string strIsrael {
            get {
                return ResourceManager.GetString("strIsrael", _resourceCulture);
            }
        }
        
        public static string strIssueNumberGreater {
            get {
                return ResourceManager.GetString("strIssueNumberGreater", _resourceCulture);
            }
        }
        
        public static string strIssueNumberInvalid {
            get {
                return ResourceManager.GetString("strIssueNumberInvalid", _resourceCulture);
            }
        }
        
        public static string strIt_may_take_1_3_hours_Upload_current_events_will_interrupted {
            get {
                return ResourceManager.GetString("strIt_may_take_1_3_hours_Upload_current_events_will_interrupted", _resourceCulture);
            }
        }
        
        public static string strIt_may_take_few_minutes {
            get {
                return ResourceManager.GetString("strIt_may_take_few_minutes", _resourceCulture);
            }
        }
        
        public static string strItalian {
            get {
                return ResourceManager.GetString("strItalian", _resourceCulture);
            }
        }
        
        public static string strItaly {
            get {
                return ResourceManager.GetString("strItaly", _resourceCulture);
            }
        }
        
        public static string strJammingDetection {
            get {
                return ResourceManager.GetString("strJammingDetection", _resourceCulture);
            }
        }
        
        public static string strJanuary {
            get {
                return ResourceManager.GetString("strJanuary", _resourceCulture);
            }
        }
        
        public static string strJapan {
            get {
                return ResourceManager.GetString("strJapan", _resourceCulture);
            }
        }
        
        public static string strJapanese {
            get {
                return ResourceManager.GetString("strJapanese", _resourceCulture);
            }
        }
        
        public static string strJpegFiles {
            get {
                return ResourceManager.GetString("strJpegFiles", _resourceCulture);
            }
        }
        
        public static string strJuly {
            get {
                return ResourceManager.GetString("strJuly", _resourceCulture);
            }
        }
        
        public static string strJune {
            get {
                return ResourceManager.GetString("strJune", _resourceCulture);
            }
        }
        
        public static string strKeyBeeps {
            get {
                return ResourceManager.GetString("strKeyBeeps", _resourceCulture);
            }
        }
        
        public static string strKeypad {
            get {
                return ResourceManager.GetString("strKeypad", _resourceCulture);
            }
        }
        
        public static string strKeypad_type_is_None {
            get {
                return ResourceManager.GetString("strKeypad_type_is_None", _resourceCulture);
            }
        }
        
        public static string strKITCHEN {
            get {
                return ResourceManager.GetString("strKITCHEN", _resourceCulture);
            }
        }
        
        public static string strKorea {
            get {
                return ResourceManager.GetString("strKorea", _resourceCulture);
            }
        }
        
        public static string strKorean {
            get {
                return ResourceManager.GetString("strKorean", _resourceCulture);
            }
        }
        
        public static string strLanguage {
            get {
                return ResourceManager.GetString("strLanguage", _resourceCulture);
            }
        }
        
        public static string strLarge_or_corrupted_stream {
            get {
                return ResourceManager.GetString("strLarge_or_corrupted_stream", _resourceCulture);
            }
        }
        
        public static string strLast {
            get {
                return ResourceManager.GetString("strLast", _resourceCulture);
            }
        }
        
        public static string strLastAccess {
            get {
                return ResourceManager.GetString("strLastAccess", _resourceCulture);
            }
        }
    }
}
