namespace Brarenix.Musketeer.Shared.SharedResources.Resources
{
    public partial class Strings {

        public static string strBackupFolder {
            get {
                return ResourceManager.GetString("strBackupFolder", _resourceCulture);
            }
        }

        public static string strBackupNow {
            get {
                return ResourceManager.GetString("strBackupNow", _resourceCulture);
            }
        }

        public static string strBackupSavedAt {
            get {
                return ResourceManager.GetString("strBackupSavedAt", _resourceCulture);
            }
        }

        public static string strBACKYARD {
            get {
                return ResourceManager.GetString("strBACKYARD", _resourceCulture);
            }
        }

        public static string strBarcode {
            get {
                return ResourceManager.GetString("strBarcode", _resourceCulture);
            }
        }

        public static string strBarcode_problems {
            get {
                return ResourceManager.GetString("strBarcode_problems", _resourceCulture);
            }
        }

        public static string strBASEMENT {
            get {
                return ResourceManager.GetString("strBASEMENT", _resourceCulture);
            }
        }

        public static string strBATHROOM {
            get {
                return ResourceManager.GetString("strBATHROOM", _resourceCulture);
            }
        }

        public static string strBattery_not_charged {
            get {
                return ResourceManager.GetString("strBattery_not_charged", _resourceCulture);
            }
        }

        public static string strBattery_status {
            get {
                return ResourceManager.GetString("strBattery_status", _resourceCulture);
            }
        }

        public static string strBatteryMissing {
            get {
                return ResourceManager.GetString("strBatteryMissing", _resourceCulture);
            }
        }

        public static string strBaud_rate_find {
            get {
                return ResourceManager.GetString("strBaud_rate_find", _resourceCulture);
            }
        }

        public static string strBEDROOM {
            get {
                return ResourceManager.GetString("strBEDROOM", _resourceCulture);
            }
        }

        public static string strBeepTimer {
            get {
                return ResourceManager.GetString("strBeepTimer", _resourceCulture);
            }
        }

        public static string strBelgium {
            get {
                return ResourceManager.GetString("strBelgium", _resourceCulture);
            }
        }

        public static string strBell {
            get {
                return ResourceManager.GetString("strBell", _resourceCulture);
            }
        }

        public static string strBellButton {
            get {
                return ResourceManager.GetString("strBellButton", _resourceCulture);
            }
        }

        public static string strBigEndian {
            get {
                return ResourceManager.GetString("strBigEndian", _resourceCulture);
            }
        }

        public static string strBIN_file_selected_is_not_compatible_with_hardware {
            get {
                return ResourceManager.GetString("strBIN_file_selected_is_not_compatible_with_hardware", _resourceCulture);
            }
        }

        public static string strBio_Terminal_Report {
            get {
                return ResourceManager.GetString("strBio_Terminal_Report", _resourceCulture);
            }
        }

        public static string strBio_Terminals {
            get {
                return ResourceManager.GetString("strBio_Terminals", _resourceCulture);
            }
        }

        public static string strBiometrics {
            get {
                return ResourceManager.GetString("strBiometrics", _resourceCulture);
            }
        }

        public static string strBitmapFiles {
            get {
                return ResourceManager.GetString("strBitmapFiles", _resourceCulture);
            }
        }

        public static string strBlockNotEmpty {
            get {
                return ResourceManager.GetString("strBlockNotEmpty", _resourceCulture);
            }
        }

        public static string strBoard_found_Do_you_want_to_insert_the_board {
            get {
                return ResourceManager.GetString("strBoard_found_Do_you_want_to_insert_the_board", _resourceCulture);
            }
        }

        public static string strBoard_not_found_Do_you_want_to_remove_the_board {
            get {
                return ResourceManager.GetString("strBoard_not_found_Do_you_want_to_remove_the_board", _resourceCulture);
            }
        }

        public static string strBoth {
            get {
                return ResourceManager.GetString("strBoth", _resourceCulture);
            }
        }

        public static string strBothVoiceAlertandTextAlert {
            get {
                return ResourceManager.GetString("strBothVoiceAlertandTextAlert", _resourceCulture);
            }
        }

        public static string strBrazil {
            get {
                return ResourceManager.GetString("strBrazil", _resourceCulture);
            }
        }

        public static string strBtnAdd {
            get {
                return ResourceManager.GetString("strBtnAdd", _resourceCulture);
            }
        }

        public static string strBtnAddAll {
            get {
                return ResourceManager.GetString("strBtnAddAll", _resourceCulture);
            }
        }

        public static string strBtnRemove {
            get {
                return ResourceManager.GetString("strBtnRemove", _resourceCulture);
            }
        }

        public static string strBtnRemoveAll {
            get {
                return ResourceManager.GetString("strBtnRemoveAll", _resourceCulture);
            }
        }

        public static string strBulgaria {
            get {
                return ResourceManager.GetString("strBulgaria", _resourceCulture);
            }
        }

        public static string strBulgarian {
            get {
                return ResourceManager.GetString("strBulgarian", _resourceCulture);
            }
        }

        public static string strBurglar {
            get {
                return ResourceManager.GetString("strBurglar", _resourceCulture);
            }
        }

        public static string strBurglarRestore {
            get {
                return ResourceManager.GetString("strBurglarRestore", _resourceCulture);
            }
        }

        public static string strBuzzer {
            get {
                return ResourceManager.GetString("strBuzzer", _resourceCulture);
            }
        }

        public static string strBuzzerControl {
            get {
                return ResourceManager.GetString("strBuzzerControl", _resourceCulture);
            }
        }

        public static string strByDoorMonitor {
            get {
                return ResourceManager.GetString("strByDoorMonitor", _resourceCulture);
            }
        }

        public static string strByOutput {
            get {
                return ResourceManager.GetString("strByOutput", _resourceCulture);
            }
        }

        public static string strBypass {
            get {
                return ResourceManager.GetString("strBypass", _resourceCulture);
            }
        }

        public static string strBypassOption {
            get {
                return ResourceManager.GetString("strBypassOption", _resourceCulture);
            }
        }

        public static string strBypassRestore {
            get {
                return ResourceManager.GetString("strBypassRestore", _resourceCulture);
            }
        }

        public static string strBypassX {
            get {
                return ResourceManager.GetString("strBypassX", _resourceCulture);
            }
        }

        public static string strCall_via_GSM {
            get {
                return ResourceManager.GetString("strCall_via_GSM", _resourceCulture);
            }
        }

        public static string strCall_via_PSTN {
            get {
                return ResourceManager.GetString("strCall_via_PSTN", _resourceCulture);
            }
        }

        public static string strCallWaitCancel {
            get {
                return ResourceManager.GetString("strCallWaitCancel", _resourceCulture);
            }
        }

        public static string strCamera {
            get {
                return ResourceManager.GetString("strCamera", _resourceCulture);
            }
        }

        public static string strCamera_deleted {
            get {
                return ResourceManager.GetString("strCamera_deleted", _resourceCulture);
            }
        }

        public static string strCamera_error {
            get {
                return ResourceManager.GetString("strCamera_error", _resourceCulture);
            }
        }

        public static string strCameraA {
            get {
                return ResourceManager.GetString("strCameraA", _resourceCulture);
            }
        }

        public static string strCameraAC525 {
            get {
                return ResourceManager.GetString("strCameraAC525", _resourceCulture);
            }
        }

        public static string strCameraAdisconnected {
            get {
                return ResourceManager.GetString("strCameraAdisconnected", _resourceCulture);
            }
        }

        public static string strCameraAmomentary {
            get {
                return ResourceManager.GetString("strCameraAmomentary", _resourceCulture);
            }
        }

        public static string strCameraAmomentaryNoCommunication {
            get {
                return ResourceManager.GetString("strCameraAmomentaryNoCommunication", _resourceCulture);
            }
        }

        public static string strCameraAmomentaryRecording {
            get {
                return ResourceManager.GetString("strCameraAmomentaryRecording", _resourceCulture);
            }
        }

        public static string strCameraApreAlarmRecording {
            get {
                return ResourceManager.GetString("strCameraApreAlarmRecording", _resourceCulture);
            }
        }

        public static string strCameraApreeventNoCommunication {
            get {
                return ResourceManager.GetString("strCameraApreeventNoCommunication", _resourceCulture);
            }
        }

        public static string strCameraB {
            get {
                return ResourceManager.GetString("strCameraB", _resourceCulture);
            }
        }

        public static string strCameraBdisconnected {
            get {
                return ResourceManager.GetString("strCameraBdisconnected", _resourceCulture);
            }
        }

        public static string strCameraBmomentary {
            get {
                return ResourceManager.GetString("strCameraBmomentary", _resourceCulture);
            }
        }

        public static string strCameraBmomentaryNoCommunication {
            get {
                return ResourceManager.GetString("strCameraBmomentaryNoCommunication", _resourceCulture);
            }
        }

        public static string strCameraBmomentaryRecording {
            get {
                return ResourceManager.GetString("strCameraBmomentaryRecording", _resourceCulture);
            }
        }

        public static string strCameraBpreAlarmRecording {
            get {
                return ResourceManager.GetString("strCameraBpreAlarmRecording", _resourceCulture);
            }
        }

        public static string strCameraBpreeventNoCommunication {
            get {
                return ResourceManager.GetString("strCameraBpreeventNoCommunication", _resourceCulture);
            }
        }

        public static string strCameras {
            get {
                return ResourceManager.GetString("strCameras", _resourceCulture);
            }
        }

        public static string strCameras_list {
            get {
                return ResourceManager.GetString("strCameras_list", _resourceCulture);
            }
        }

        public static string strCameras_location {
            get {
                return ResourceManager.GetString("strCameras_location", _resourceCulture);
            }
        }

        public static string strCanada {
            get {
                return ResourceManager.GetString("strCanada", _resourceCulture);
            }
        }

        public static string strCancel {
            get {
                return ResourceManager.GetString("strCancel", _resourceCulture);
            }
        }

        public static string strCancel_annunciation {
            get {
                return ResourceManager.GetString("strCancel_annunciation", _resourceCulture);
            }
        }

        public static string strcant_be_longer_then_16_symbols {
            get {
                return ResourceManager.GetString("strcant_be_longer_then_16_symbols", _resourceCulture);
            }
        }

        public static string strcant_be_longer_then_30_symbols {
            get {
                return ResourceManager.GetString("strcant_be_longer_then_30_symbols", _resourceCulture);
            }
        }

        public static string strcant_be_longer_then_50_symbols {
            get {
                return ResourceManager.GetString("strcant_be_longer_then_50_symbols", _resourceCulture);
            }
        }

        public static string strCant_delete_this {
            get {
                return ResourceManager.GetString("strCant_delete_this", _resourceCulture);
            }
        }

        public static string strCant_delete_thisTimeZone {
            get {
                return ResourceManager.GetString("strCant_delete_thisTimeZone", _resourceCulture);
            }
        }

        public static string strCant_find_baud_rate {
            get {
                return ResourceManager.GetString("strCant_find_baud_rate", _resourceCulture);
            }
        }

        public static string strCant_findSnapshot {
            get {
                return ResourceManager.GetString("strCant_findSnapshot", _resourceCulture);
            }
        }

        public static string strCant_open_Microsoft_Outlook {
            get {
                return ResourceManager.GetString("strCant_open_Microsoft_Outlook", _resourceCulture);
            }
        }

        public static string strCantAddMoreThen {
            get {
                return ResourceManager.GetString("strCantAddMoreThen", _resourceCulture);
            }
        }

        public static string strCantBeEnpty {
            get {
                return ResourceManager.GetString("strCantBeEnpty", _resourceCulture);
            }
        }

        public static string strCantBeZero {
            get {
                return ResourceManager.GetString("strCantBeZero", _resourceCulture);
            }
        }

        public static string strCantConnectToDB {
            get {
                return ResourceManager.GetString("strCantConnectToDB", _resourceCulture);
            }
        }

        public static string strCantDeleteReport {
            get {
                return ResourceManager.GetString("strCantDeleteReport", _resourceCulture);
            }
        }

        public static string strCantdeletethisNetwork {
            get {
                return ResourceManager.GetString("strCantdeletethisNetwork", _resourceCulture);
            }
        }

        public static string strCantEditReport {
            get {
                return ResourceManager.GetString("strCantEditReport", _resourceCulture);
            }
        }

        public static string strCantOpenPort {
            get {
                return ResourceManager.GetString("strCantOpenPort", _resourceCulture);
            }
        }

        public static string strCantOpenRemoting {
            get {
                return ResourceManager.GetString("strCantOpenRemoting", _resourceCulture);
            }
        }

        public static string strCar {
            get {
                return ResourceManager.GetString("strCar", _resourceCulture);
            }
        }

        public static string strCard {
            get {
                return ResourceManager.GetString("strCard", _resourceCulture);
            }
        }

        public static string strCard_automation {
            get {
                return ResourceManager.GetString("strCard_automation", _resourceCulture);
            }
        }

        public static string strCard_unused_since {
            get {
                return ResourceManager.GetString("strCard_unused_since", _resourceCulture);
            }
        }

        public static string strCardAlreadyPurchased {
            get {
                return ResourceManager.GetString("strCardAlreadyPurchased", _resourceCulture);
            }
        }

        public static string strCardAndCard {
            get {
                return ResourceManager.GetString("strCardAndCard", _resourceCulture);
            }
        }

        public static string strCardAndCardGroup {
            get {
                return ResourceManager.GetString("strCardAndCardGroup", _resourceCulture);
            }
        }

        public static string strCardAndCardGroups {
            get {
                return ResourceManager.GetString("strCardAndCardGroups", _resourceCulture);
            }
        }

        public static string strCardAndCardMode {
            get {
                return ResourceManager.GetString("strCardAndCardMode", _resourceCulture);
            }
        }

        public static string strCardAndPin {
            get {
                return ResourceManager.GetString("strCardAndPin", _resourceCulture);
            }
        }

        public static string strCardAndPINMode {
            get {
                return ResourceManager.GetString("strCardAndPINMode", _resourceCulture);
            }
        }

        public static string strCardCardInvalid {
            get {
                return ResourceManager.GetString("strCardCardInvalid", _resourceCulture);
            }
        }

        public static string strCardDesign {
            get {
                return ResourceManager.GetString("strCardDesign", _resourceCulture);
            }
        }

        public static string strCardInUse {
            get {
                return ResourceManager.GetString("strCardInUse", _resourceCulture);
            }
        }

        public static string strCardNumber {
            get {
                return ResourceManager.GetString("strCardNumber", _resourceCulture);
            }
        }

        public static string strCardOnly {
            get {
                return ResourceManager.GetString("strCardOnly", _resourceCulture);
            }
        }

        public static string strCardOrPin {
            get {
                return ResourceManager.GetString("strCardOrPin", _resourceCulture);
            }
        }

        public static string strCards {
            get {
                return ResourceManager.GetString("strCards", _resourceCulture);
            }
        }

        public static string strCarParking {
            get {
                return ResourceManager.GetString("strCarParking", _resourceCulture);
            }
        }

        public static string strCarParkingGroup {
            get {
                return ResourceManager.GetString("strCarParkingGroup", _resourceCulture);
            }
        }

        public static string strCarParkingInvalid {
            get {
                return ResourceManager.GetString("strCarParkingInvalid", _resourceCulture);
            }
        }

        public static string strCarParkingNotExist {
            get {
                return ResourceManager.GetString("strCarParkingNotExist", _resourceCulture);
            }
        }

        public static string strCarReg {
            get {
                return ResourceManager.GetString("strCarReg", _resourceCulture);
            }
        }

        public static string strCarRegInvalid {
            get {
                return ResourceManager.GetString("strCarRegInvalid", _resourceCulture);
            }
        }

        public static string strCaseTamper {
            get {
                return ResourceManager.GetString("strCaseTamper", _resourceCulture);
            }
        }

        public static string strCenter {
            get {
                return ResourceManager.GetString("strCenter", _resourceCulture);
            }
        }

        public static string strCenter_align_text {
            get {
                return ResourceManager.GetString("strCenter_align_text", _resourceCulture);
            }
        }

        public static string strCentimeters {
            get {
                return ResourceManager.GetString("strCentimeters", _resourceCulture);
            }
        }

        public static string strCentralStation {
            get {
                return ResourceManager.GetString("strCentralStation", _resourceCulture);
            }
        }

        public static string strCentralStationCSSettings {
            get {
                return ResourceManager.GetString("strCentralStationCSSettings", _resourceCulture);
            }
        }

        public static string strChanel {
            get {
                return ResourceManager.GetString("strChanel", _resourceCulture);
            }
        }

        public static string strChange_default_printer {
            get {
                return ResourceManager.GetString("strChange_default_printer", _resourceCulture);
            }
        }

        public static string strChangeDBName {
            get {
                return ResourceManager.GetString("strChangeDBName", _resourceCulture);
            }
        }

        public static string strChanging_of_default_printer_was_failed {
            get {
                return ResourceManager.GetString("strChanging_of_default_printer_was_failed", _resourceCulture);
            }
        }

        public static string strCharacter {
            get {
                return ResourceManager.GetString("strCharacter", _resourceCulture);
            }
        }

        public static string strCheck {
            get {
                return ResourceManager.GetString("strCheck", _resourceCulture);
            }
        }

        public static string strCheck_networks {
            get {
                return ResourceManager.GetString("strCheck_networks", _resourceCulture);
            }
        }

        public static string strCheck_Status_maps {
            get {
                return ResourceManager.GetString("strCheck_Status_maps", _resourceCulture);
            }
        }

        public static string strChecsumError {
            get {
                return ResourceManager.GetString("strChecsumError", _resourceCulture);
            }
        }

        public static string strCHILDROOM {
            get {
                return ResourceManager.GetString("strCHILDROOM", _resourceCulture);
            }
        }

        public static string strChile {
            get {
                return ResourceManager.GetString("strChile", _resourceCulture);
            }
        }

        public static string strChime {
            get {
                return ResourceManager.GetString("strChime", _resourceCulture);
            }
        }

        public static string strChimeType {
            get {
                return ResourceManager.GetString("strChimeType", _resourceCulture);
            }
        }

        public static string strChimeType1 {
            get {
                return ResourceManager.GetString("strChimeType1", _resourceCulture);
            }
        }

        public static string strChimeType2 {
            get {
                return ResourceManager.GetString("strChimeType2", _resourceCulture);
            }
        }

        public static string strChimeType3 {
            get {
                return ResourceManager.GetString("strChimeType3", _resourceCulture);
            }
        }

        public static string strChina {
            get {
                return ResourceManager.GetString("strChina", _resourceCulture);
            }
        }

        public static string strChinese {
            get {
                return ResourceManager.GetString("strChinese", _resourceCulture);
            }
        }

        public static string strChineseSimplified {
            get {
                return ResourceManager.GetString("strChineseSimplified", _resourceCulture);
            }
        }

        public static string strChineseTraditional {
            get {
                return ResourceManager.GetString("strChineseTraditional", _resourceCulture);
            }
        }

        public static string strChoose_background_color {
            get {
                return ResourceManager.GetString("strChoose_background_color", _resourceCulture);
            }
        }

        public static string strChoose_barcode {
            get {
                return ResourceManager.GetString("strChoose_barcode", _resourceCulture);
            }
        }

        public static string strChoose_font {
            get {
                return ResourceManager.GetString("strChoose_font", _resourceCulture);
            }
        }

        public static string strClear {
            get {
                return ResourceManager.GetString("strClear", _resourceCulture);
            }
        }

        public static string strClearCurrentDB {
            get {
                return ResourceManager.GetString("strClearCurrentDB", _resourceCulture);
            }
        }

        public static string strClearList {
            get {
                return ResourceManager.GetString("strClearList", _resourceCulture);
            }
        }

        public static string strClient {
            get {
                return ResourceManager.GetString("strClient", _resourceCulture);
            }
        }

        public static string strClientsOnline {
            get {
                return ResourceManager.GetString("strClientsOnline", _resourceCulture);
            }
        }

        public static string strClockAndData {
            get {
                return ResourceManager.GetString("strClockAndData", _resourceCulture);
            }
        }

        public static string strClockandData6Digits {
            get {
                return ResourceManager.GetString("strClockandData6Digits", _resourceCulture);
            }
        }

        public static string strClockAndDataRederMessge {
            get {
                return ResourceManager.GetString("strClockAndDataRederMessge", _resourceCulture);
            }
        }

        public static string strClose {
            get {
                return ResourceManager.GetString("strClose", _resourceCulture);
            }
        }

        public static string strClosed {
            get {
                return ResourceManager.GetString("strClosed", _resourceCulture);
            }
        }

        public static string strCLOSET {
            get {
                return ResourceManager.GetString("strCLOSET", _resourceCulture);
            }
        }

        public static string strCmsProcess {
            get {
                return ResourceManager.GetString("strCmsProcess", _resourceCulture);
            }
        }

        public static string strCollapseAll {
            get {
                return ResourceManager.GetString("strCollapseAll", _resourceCulture);
            }
        }

        public static string strColombia {
            get {
                return ResourceManager.GetString("strColombia", _resourceCulture);
            }
        }

        public static string strCommandFailed {
            get {
                return ResourceManager.GetString("strCommandFailed", _resourceCulture);
            }
        }

        public static string strComments {
            get {
                return ResourceManager.GetString("strComments", _resourceCulture);
            }
        }

        public static string strCommon {
            get {
                return ResourceManager.GetString("strCommon", _resourceCulture);
            }
        }

        public static string strCommunication_was_established {
            get {
                return ResourceManager.GetString("strCommunication_was_established", _resourceCulture);
            }
        }

        public static string strCommunicationError {
            get {
                return ResourceManager.GetString("strCommunicationError", _resourceCulture);
            }
        }

        public static string strCommunicationEstablished {
            get {
                return ResourceManager.GetString("strCommunicationEstablished", _resourceCulture);
            }
        }

        public static string strCommunicationEstablishmentFailed {
            get {
                return ResourceManager.GetString("strCommunicationEstablishmentFailed", _resourceCulture);
            }
        }

        public static string strCommunicationProblems {
            get {
                return ResourceManager.GetString("strCommunicationProblems", _resourceCulture);
            }
        }

        public static string strCommunications {
            get {
                return ResourceManager.GetString("strCommunications", _resourceCulture);
            }
        }

        public static string strCommunicationType {
            get {
                return ResourceManager.GetString("strCommunicationType", _resourceCulture);
            }
        }

        public static string strCompany {
            get {
                return ResourceManager.GetString("strCompany", _resourceCulture);
            }
        }

        public static string strCompanyEmpty {
            get {
                return ResourceManager.GetString("strCompanyEmpty", _resourceCulture);
            }
        }

        public static string strCompatibleHexFiles {
            get {
                return ResourceManager.GetString("strCompatibleHexFiles", _resourceCulture);
            }
        }

        public static string strComplete {
            get {
                return ResourceManager.GetString("strComplete", _resourceCulture);
            }
        }

        public static string strCompletedSuccessfully {
            get {
                return ResourceManager.GetString("strCompletedSuccessfully", _resourceCulture);
            }
        }

        public static string strComPort_doesnt_exist {
            get {
                return ResourceManager.GetString("strComPort_doesnt_exist", _resourceCulture);
            }
        }

        public static string strConfigurations {
            get {
                return ResourceManager.GetString("strConfigurations", _resourceCulture);
            }
        }

        public static string strConfigured {
            get {
                return ResourceManager.GetString("strConfigured", _resourceCulture);
            }
        }

        public static string strConfirmation_and_new_Installer_Code_differ_reenter_new_code {
            get {
                return ResourceManager.GetString("strConfirmation_and_new_Installer_Code_differ_reenter_new_code", _resourceCulture);
            }
        }

        public static string strConfirmation_and_new_password_differ_reenter_new_password {
            get {
                return ResourceManager.GetString("strConfirmation_and_new_password_differ_reenter_new_password", _resourceCulture);
            }
        }

        public static string strConnect {
            get {
                return ResourceManager.GetString("strConnect", _resourceCulture);
            }
        }

        public static string strConnected {
            get {
                return ResourceManager.GetString("strConnected", _resourceCulture);
            }
        }

        public static string strConnecting {
            get {
                return ResourceManager.GetString("strConnecting", _resourceCulture);
            }
        }

        public static string strConnection {
            get {
                return ResourceManager.GetString("strConnection", _resourceCulture);
            }
        }

        public static string strConnection_error {
            get {
                return ResourceManager.GetString("strConnection_error", _resourceCulture);
            }
        }

        public static string strConnection_string_was_saved_successfully {
            get {
                return ResourceManager.GetString("strConnection_string_was_saved_successfully", _resourceCulture);
            }
        }

        public static string strConServerRestart {
            get {
                return ResourceManager.GetString("strConServerRestart", _resourceCulture);
            }
        }

        public static string strContactClosed {
            get {
                return ResourceManager.GetString("strContactClosed", _resourceCulture);
            }
        }

        public static string strContactID {
            get {
                return ResourceManager.GetString("strContactID", _resourceCulture);
            }
        }

        public static string strContactInfo {
            get {
                return ResourceManager.GetString("strContactInfo", _resourceCulture);
            }
        }

        public static string strContactOpen {
            get {
                return ResourceManager.GetString("strContactOpen", _resourceCulture);
            }
        }

        public static string strControl {
            get {
                return ResourceManager.GetString("strControl", _resourceCulture);
            }
        }

        public static string strConversionTables {
            get {
                return ResourceManager.GetString("strConversionTables", _resourceCulture);
            }
        }

        public static string strCorrupted_stream {
            get {
                return ResourceManager.GetString("strCorrupted_stream", _resourceCulture);
            }
        }

        public static string strCostaRica {
            get {
                return ResourceManager.GetString("strCostaRica", _resourceCulture);
            }
        }

        public static string strCountryRegionSetting {
            get {
                return ResourceManager.GetString("strCountryRegionSetting", _resourceCulture);
            }
        }

        public static string strCPR25Disconnect {
            get {
                return ResourceManager.GetString("strCPR25Disconnect", _resourceCulture);
            }
        }

        public static string strCreate {
            get {
                return ResourceManager.GetString("strCreate", _resourceCulture);
            }
        }

        public static string strCreating_Database {
            get {
                return ResourceManager.GetString("strCreating_Database", _resourceCulture);
            }
        }

        public static string strCreating_log_file_failed {
            get {
                return ResourceManager.GetString("strCreating_log_file_failed", _resourceCulture);
            }
        }

        public static string strCreating_repirt_failed {
            get {
                return ResourceManager.GetString("strCreating_repirt_failed", _resourceCulture);
            }
        }

        public static string strCroatia {
            get {
                return ResourceManager.GetString("strCroatia", _resourceCulture);
            }
        }

        public static string strCross_zone_trouble {
            get {
                return ResourceManager.GetString("strCross_zone_trouble", _resourceCulture);
            }
        }

        public static string strCrossTime {
            get {
                return ResourceManager.GetString("strCrossTime", _resourceCulture);
            }
        }

        public static string strCrossZone {
            get {
                return ResourceManager.GetString("strCrossZone", _resourceCulture);
            }
        }

        public static string strCS2WV {
            get {
                return ResourceManager.GetString("strCS2WV", _resourceCulture);
            }
        }

        public static string strCS2WVTimeout {
            get {
                return ResourceManager.GetString("strCS2WVTimeout", _resourceCulture);
            }
        }

        public static string strCSConnectionMethod {
            get {
                return ResourceManager.GetString("strCSConnectionMethod", _resourceCulture);
            }
        }

        public static string strCSPrivate2WVmode {
            get {
                return ResourceManager.GetString("strCSPrivate2WVmode", _resourceCulture);
            }
        }

        public static string strCurNumGreater {
            get {
                return ResourceManager.GetString("strCurNumGreater", _resourceCulture);
            }
        }

        public static string strCurNumInvalid {
            get {
                return ResourceManager.GetString("strCurNumInvalid", _resourceCulture);
            }
        }

        public static string strCurOperator {
            get {
                return ResourceManager.GetString("strCurOperator", _resourceCulture);
            }
        }

        public static string strCurrent_operator_has_Modify_rights_in {
            get {
                return ResourceManager.GetString("strCurrent_operator_has_Modify_rights_in", _resourceCulture);
            }
        }

        public static string strCurrent_version {
            get {
                return ResourceManager.GetString("strCurrent_version", _resourceCulture);
            }
        }

        public static string strCustom {
            get {
                return ResourceManager.GetString("strCustom", _resourceCulture);
            }
        }

        public static string strCUSTOM1 {
            get {
                return ResourceManager.GetString("strCUSTOM1", _resourceCulture);
            }
        }

        public static string strCUSTOM2 {
            get {
                return ResourceManager.GetString("strCUSTOM2", _resourceCulture);
            }
        }

        public static string strCUSTOM3 {
            get {
                return ResourceManager.GetString("strCUSTOM3", _resourceCulture);
            }
        }

        public static string strCUSTOM4 {
            get {
                return ResourceManager.GetString("strCUSTOM4", _resourceCulture);
            }
        }

        public static string strCUSTOM5 {
            get {
                return ResourceManager.GetString("strCUSTOM5", _resourceCulture);
            }
        }

        public static string strCustomDateTime {
            get {
                return ResourceManager.GetString("strCustomDateTime", _resourceCulture);
            }
        }

        public static string strCustomDescription {
            get {
                return ResourceManager.GetString("strCustomDescription", _resourceCulture);
            }
        }

        public static string strCustomer {
            get {
                return ResourceManager.GetString("strCustomer", _resourceCulture);
            }
        }

        public static string strCustomFormat {
            get {
                return ResourceManager.GetString("strCustomFormat", _resourceCulture);
            }
        }

        public static string strCustomZoneDescriptions {
            get {
                return ResourceManager.GetString("strCustomZoneDescriptions", _resourceCulture);
            }
        }

        public static string strCyprus {
            get {
                return ResourceManager.GetString("strCyprus", _resourceCulture);
            }
        }

        public static string strCzech {
            get {
                return ResourceManager.GetString("strCzech", _resourceCulture);
            }
        }

        public static string strDailerFail {
            get {
                return ResourceManager.GetString("strDailerFail", _resourceCulture);
            }
        }

        public static string strDaily {
            get {
                return ResourceManager.GetString("strDaily", _resourceCulture);
            }
        }

        public static string strDailyAverage {
            get {
                return ResourceManager.GetString("strDailyAverage", _resourceCulture);
            }
        }

        public static string strDatabase {
            get {
                return ResourceManager.GetString("strDatabase", _resourceCulture);
            }
        }

        public static string strDatabase_upgraded_successfully_from {
            get {
                return ResourceManager.GetString("strDatabase_upgraded_successfully_from", _resourceCulture);
            }
        }

        public static string strDataBaseAction {
            get {
                return ResourceManager.GetString("strDataBaseAction", _resourceCulture);
            }
        }

        public static string strDatabasePathCantBeEmpty {
            get {
                return ResourceManager.GetString("strDatabasePathCantBeEmpty", _resourceCulture);
            }
        }

        public static string strDatabasePathTooLong {
            get {
                return ResourceManager.GetString("strDatabasePathTooLong", _resourceCulture);
            }
        }

        public static string strDataCantBeEmpty {
            get {
                return ResourceManager.GetString("strDataCantBeEmpty", _resourceCulture);
            }
        }

        public static string strDataExported {
            get {
                return ResourceManager.GetString("strDataExported", _resourceCulture);
            }
        }

        public static string strDataWritten {
            get {
                return ResourceManager.GetString("strDataWritten", _resourceCulture);
            }
        }

        public static string strDate {
            get {
                return ResourceManager.GetString("strDate", _resourceCulture);
            }
        }

        public static string strDateFormat {
            get {
                return ResourceManager.GetString("strDateFormat", _resourceCulture);
            }
        }

        public static string strDateFromInvalid {
            get {
                return ResourceManager.GetString("strDateFromInvalid", _resourceCulture);
            }
        }

        public static string strDates {
            get {
                return ResourceManager.GetString("strDates", _resourceCulture);
            }
        }
    }
}
