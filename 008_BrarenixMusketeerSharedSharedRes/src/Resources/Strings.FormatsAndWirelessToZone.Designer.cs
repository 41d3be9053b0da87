namespace Brarenix.Musketeer.Shared.SharedResources.Resources {
    
    
    public partial class Strings {
        
        private static global::System.Globalization.CultureInfo _engCulture = new global::System.Globalization.CultureInfo(9);
        
        /// <summary>
        ///    ACC GRP Invalid on Line {0} field {1} - {2}
        /// </summary>
        public static string strAccGrpInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strAccGrpInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   Address Invalid on Line {0} field {1} - {2}
        /// </summary>
        public static string strAddressInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strAddressInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   {0} can't be empty
        /// </summary>
        public static string strAllCantBeEmptyFormat(object arg0) {
            return
                string.Format(_resourceCulture, strAllCantBeEmpty, arg0);
        }
        
        /// <summary>
        ///   Set up baud rate {0}
        /// </summary>
        public static string strBaud_rate_findFormat(object arg0) {
            return
                string.Format(_resourceCulture, strBaud_rate_find, arg0);
        }
        
        /// <summary>
        ///   Board found.
        ///Do you want to insert the board {0} to the system?\nAfter hitting "Yes" the relevant password needs to be provided
        /// </summary>
        public static string strBoard_found_Do_you_want_to_insert_the_boardFormat(object arg0) {
            return
                string.Format(_resourceCulture, strBoard_found_Do_you_want_to_insert_the_board, arg0);
        }
        
        /// <summary>
        ///   Board not found.\nDo you want to remove the board {0} from the system?\nAfter hitting "Yes" the relevant password needs to be provided
        /// </summary>
        public static string strBoard_not_found_Do_you_want_to_remove_the_boardFormat(object arg0) {
            return
                string.Format(_resourceCulture, strBoard_not_found_Do_you_want_to_remove_the_board, arg0);
        }
        
        /// <summary>
        ///   {0} needs to be 2 capital letters (I or O are forbidden)
        /// </summary>
        public static string strCardCardInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strCardCardInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   This card ({0}) is already in use
        /// </summary>
        public static string strCardInUseFormat(object arg0) {
            return
                string.Format(_resourceCulture, strCardInUse, arg0);
        }
        
        /// <summary>
        ///   Car Parking Invalid on Line {0} field {1} - {2}
        /// </summary>
        public static string strCarParkingInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strCarParkingInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   Car Parking Zone from {0} to {1} on Line {2} field {3} does not exist at DB
        /// </summary>
        public static string strCarParkingNotExistFormat(object arg0, object arg1, object arg2, object arg3) {
            return
                string.Format(_resourceCulture, strCarParkingNotExist, arg0, arg1, arg2, arg3);
        }
        
        /// <summary>
        ///   {0} needs to be 3 capital letters or digits
        /// </summary>
        public static string strCarRegInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strCarRegInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   DataSetTable {0}, Resource Name {1}
        /// </summary>
        public static string strClockAndDataRederMessgeFormat(object arg0, object arg1) {
            return
                string.Format(_resourceCulture, strClockAndDataRederMessge, arg0, arg1);
        }
        
        /// <summary>
        ///   Com Port {0} doesn\'t exist
        /// </summary>
        public static string strComPort_doesnt_existFormat(object arg0) {
            return
                string.Format(_resourceCulture, strComPort_doesnt_exist, arg0);
        }
        
        /// <summary>
        ///   Greater Current Credential number. {0} on Line {1} field {2} - {3}
        /// </summary>
        public static string strCurNumGreaterFormat(object arg0, object arg1, object arg2, object arg3) {
            return
                string.Format(_resourceCulture, strCurNumGreater, arg0, arg1, arg2, arg3);
        }
        
        /// <summary>
        ///   Current Credential number {0} on Line {1} field {2} - {3} is not valid
        /// </summary>
        public static string strCurNumInvalidFormat(object arg0, object arg1, object arg2, object arg3) {
            return
                string.Format(_resourceCulture, strCurNumInvalid, arg0, arg1, arg2, arg3);
        }
        
        /// <summary>
        ///   Database upgraded successfully from {0} to {1}.\nFor more details see the DB log file.
        /// </summary>
        public static string strDatabase_upgraded_successfully_fromFormat(object arg0, object arg1) {
            return
                string.Format(_resourceCulture, strDatabase_upgraded_successfully_from, arg0, arg1);
        }
        
        /// <summary>
        ///   Date From Invalid on Line {0} field {1} - {2}
        /// </summary>
        public static string strDateFromInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strDateFromInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   Value {0} is not valid
        /// </summary>
        public static string strDecimalNotValidFormat(object arg0) {
            return
                string.Format(_resourceCulture, strDecimalNotValid, arg0);
        }
        
        /// <summary>
        ///   Are you sure you want to delete the conversion table "{0}"?
        /// </summary>
        public static string strDeleteConversiontableMessageFormat(object arg0) {
            return
                string.Format(_resourceCulture, strDeleteConversiontableMessage, arg0);
        }
        
        /// <summary>
        ///   Department Invalid on Line {0} field {1} - {2}
        /// </summary>
        public static string strDepartmentInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strDepartmentInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   Download has been returned to download time {0} ms from {1} ms
        /// </summary>
        public static string strDownload_has_been_returned_to_downloadFormat(object arg0, object arg1) {
            return
                string.Format(_resourceCulture, strDownload_has_been_returned_to_download, arg0, arg1);
        }
        
        /// <summary>
        ///   Download has been returned to download, time {0} ms from {1} ms
        /// </summary>
        public static string strDownload_has_been_returned_to_download1Format(object arg0, object arg1) {
            return
                string.Format(_resourceCulture, strDownload_has_been_returned_to_download1, arg0, arg1);
        }
        
        /// <summary>
        ///   Earlier Database imported successfully from {0} to {1}.
        /// </summary>
        public static string strEarlier_Databas_imported_successfully_fromFormat(object arg0, object arg1) {
            return
                string.Format(_resourceCulture, strEarlier_Databas_imported_successfully_from, arg0, arg1);
        }
        
        /// <summary>
        ///   Email Invalid on Line {0} field {1} - {2}
        /// </summary>
        public static string strEmailInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strEmailInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   Greater Facility Code. {0} on Line {1} field {2} {3}
        /// </summary>
        public static string strFacilityGreaterFormat(object arg0, object arg1, object arg2, object arg3) {
            return
                string.Format(_resourceCulture, strFacilityGreater, arg0, arg1, arg2, arg3);
        }
        
        /// <summary>
        ///   Facility Code: {0} isn\'t valid. Please input value in the range from 1 to 65535
        /// </summary>
        public static string strFacilityInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strFacilityInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   Fax Invalid on Line {0} field {1} - {2}
        /// </summary>
        public static string strFaxInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strFaxInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   {0} can\'t be duplicate
        /// </summary>
        public static string strFieldCantBeDuplicateFormat(object arg0) {
            return
                string.Format(_resourceCulture, strFieldCantBeDuplicate, arg0);
        }
        
        /// <summary>
        ///   {0} can't be empty field
        /// </summary>
        public static string strFieldCantBeEmptyFormat(object arg0) {
            return
                string.Format(_resourceCulture, strFieldCantBeEmpty, arg0);
        }
        
        /// <summary>
        ///   First Name Invalid on Line {0} field {1} - {2}
        /// </summary>
        public static string strFirstNameInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strFirstNameInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   {0} is not empty
        /// </summary>
        public static string strIsNotEmptyFormat(object arg0) {
            return
                string.Format(_resourceCulture, strIsNotEmpty, arg0);
        }
        
        /// <summary>
        ///   Greater Issue Number. {0} on Line {1} field {2} - {3}
        /// </summary>
        public static string strIssueNumberGreaterFormat(object arg0, object arg1, object arg2, object arg3) {
            return
                string.Format(_resourceCulture, strIssueNumberGreater, arg0, arg1, arg2, arg3);
        }
        
        /// <summary>
        ///   Issue Number {0} on Line {1} field {2} - {3} is not valid
        /// </summary>
        public static string strIssueNumberInvalidFormat(object arg0, object arg1, object arg2, object arg3) {
            return
                string.Format(_resourceCulture, strIssueNumberInvalid, arg0, arg1, arg2, arg3);
        }
        
        /// <summary>
        ///   Last Name Invalid on Line {0} field {1} - {2}
        /// </summary>
        public static string strLastNameInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strLastNameInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   Main panel ({0}) isn't enabled!\nPanel must be online for this operation.
        /// </summary>
        public static string strMainPanelNotEnbale1Format(object arg0) {
            return
                string.Format(_resourceCulture, strMainPanelNotEnbale1, arg0);
        }
        
        /// <summary>
        ///   All selected elements will be deleted ({0}).
        ///Were you sure you want to delete these elements?
        /// </summary>
        public static string strMassDeleteFormat(object arg0) {
            return
                string.Format(_resourceCulture, strMassDelete, arg0);
        }
        
        /// <summary>
        ///   Middle Name Invalid on Line {0} field {1} - {2}
        /// </summary>
        public static string strMiddleNameInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strMiddleNameInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   Minor database script executed successfully from {0} to {1}.\nFor more details see the DB log file.
        /// </summary>
        public static string strMinor_database_script_executed_successfully_fromFormat(object arg0, object arg1) {
            return
                string.Format(_resourceCulture, strMinor_database_script_executed_successfully_from, arg0, arg1);
        }
        
        /// <summary>
        ///   Mobile Invalid on Line {0} field {1} - {2}
        /// </summary>
        public static string strMobileInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strMobileInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   Note Invalid on Line {0} field {1} - {2}
        /// </summary>
        public static string strNoteInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strNoteInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   A panel with HD ID {0} is already exist.
        ///Do you want to edit this panel?
        /// </summary>
        public static string strPanelHDIDAlreadyExistsFormat(object arg0) {
            return
                string.Format(_resourceCulture, strPanelHDIDAlreadyExists, arg0);
        }
        
        /// <summary>
        ///   {0} already exists for User {1}
        /// </summary>
        public static string strPinCodeForUserFormat(object arg0, object arg1) {
            return
                string.Format(_resourceCulture, strPinCodeForUser, arg0, arg1);
        }
        
        /// <summary>
        ///   This pin ({0}) is already in use
        /// </summary>
        public static string strPinInUseFormat(object arg0) {
            return
                string.Format(_resourceCulture, strPinInUse, arg0);
        }
        
        /// <summary>
        ///   Greater Site Code. {0} on Line {1} field {2} {3}
        /// </summary>
        public static string strSiteGreaterFormat(object arg0, object arg1, object arg2, object arg3) {
            return
                string.Format(_resourceCulture, strSiteGreater, arg0, arg1, arg2, arg3);
        }
        
        /// <summary>
        ///   Site Code: {0} isn\'t valid. Please input value in the range from 1 to 65535
        /// </summary>
        public static string strSiteInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strSiteInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   Size is too long for "{0}" ({1})
        /// </summary>
        public static string strSizeIsTooLongFormat(object arg0, object arg1) {
            return
                string.Format(_resourceCulture, strSizeIsTooLong, arg0, arg1);
        }
        
        /// <summary>
        ///   Swinger Zone Shutdown({0} Attempts).
        ///See Error Log Window for ErrorID= {0}.
        /// </summary>
        public static string strSwingerZoneShutdownFormat(object arg0) {
            return
                string.Format(_resourceCulture, strSwingerZoneShutdown, arg0);
        }
        
        /// <summary>
        ///   Telephone Invalid on Line {0} field {1} - {2}
        /// </summary>
        public static string strTelephoneInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strTelephoneInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   The Car Parking Area may include only Groups Number lower than {0}.
        /// </summary>
        public static string strThe_Car_Parking_Area_may_include_only_Groups_Number_lower_thanFormat(object arg0) {
            return
                string.Format(_resourceCulture, strThe_Car_Parking_Area_may_include_only_Groups_Number_lower_than, arg0);
        }
        
        /// <summary>
        ///   Title Invalid on Line {0} field {1} - {2}
        /// </summary>
        public static string strTitleInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strTitleInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   Until Date Invalid on Line {0} field {1} - {2}
        /// </summary>
        public static string strUntilDateInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strUntilDateInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   User Number Invalid on Line {0} field {1} - {2}
        /// </summary>
        public static string strUserNumInvalidFormat(object arg0, object arg1, object arg2) {
            return
                string.Format(_resourceCulture, strUserNumInvalid, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   All {0} selected will be deleted.\nWere you sure you want to delete these itens?
        /// </summary>
        public static string strWantToDeleteFormat(object arg0) {
            return
                string.Format(_resourceCulture, strWantToDelete, arg0);
        }
        
        /// <summary>
        ///   Wireless PIR(s)
        /// </summary>
        public static string strWirelessPIR {
            get {
                return ResourceManager.GetString("strWirelessPIR", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wireless Siren(s)
        /// </summary>
        public static string strWirelessSirens {
            get {
                return ResourceManager.GetString("strWirelessSirens", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wire Tamper
        /// </summary>
        public static string strWireTamper {
            get {
                return ResourceManager.GetString("strWireTamper", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wire Tamper Restore
        /// </summary>
        public static string strWireTamperRestore {
            get {
                return ResourceManager.GetString("strWireTamperRestore", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}-{1}, {2}
        /// </summary>
        public static string strWorkingDays {
            get {
                return ResourceManager.GetString("strWorkingDays", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0} : {1} - {2} : {3}
        /// </summary>
        public static string strWorkingHours {
            get {
                return ResourceManager.GetString("strWorkingHours", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Function operation failed. \n\r{0}
        /// </summary>
        public static string strWriteToFlashFail {
            get {
                return ResourceManager.GetString("strWriteToFlashFail", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wrong bootloader
        /// </summary>
        public static string strWrong_bootloader {
            get {
                return ResourceManager.GetString("strWrong_bootloader", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wrong value is {0}
        /// </summary>
        public static string strWrong_value_is {
            get {
                return ResourceManager.GetString("strWrong_value_is", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wrong code
        /// </summary>
        public static string strWrongCode {
            get {
                return ResourceManager.GetString("strWrongCode", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wrong controller configuration
        /// </summary>
        public static string strWrongConfiguration {
            get {
                return ResourceManager.GetString("strWrongConfiguration", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wrong controller database version
        /// </summary>
        public static string strWrongDataBase {
            get {
                return ResourceManager.GetString("strWrongDataBase", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wrong HikVision configuration
        /// </summary>
        public static string strWrongHikVisionConfiguration {
            get {
                return ResourceManager.GetString("strWrongHikVisionConfiguration", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wrong controller interlock setting
        /// </summary>
        public static string strWrongInterlockSetting {
            get {
                return ResourceManager.GetString("strWrongInterlockSetting", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wrong Key A
        /// </summary>
        public static string strWrongKeyA {
            get {
                return ResourceManager.GetString("strWrongKeyA", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wrong Key B
        /// </summary>
        public static string strWrongKeyB {
            get {
                return ResourceManager.GetString("strWrongKeyB", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wrong software license file name
        /// </summary>
        public static string strWrongLicenseFileName {
            get {
                return ResourceManager.GetString("strWrongLicenseFileName", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wrong server network address, press OK to close client
        /// </summary>
        public static string strWrongServerAddressPressOKToCloseClient {
            get {
                return ResourceManager.GetString("strWrongServerAddressPressOKToCloseClient", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wrong server version. Please update the Musketeer Client
        /// </summary>
        public static string strWrongServerVersion {
            get {
                return ResourceManager.GetString("strWrongServerVersion", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wrong vehicle year
        /// </summary>
        public static string strWrongVehicleYear {
            get {
                return ResourceManager.GetString("strWrongVehicleYear", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Yard Door
        /// </summary>
        public static string strYARDDOOR {
            get {
                return ResourceManager.GetString("strYARDDOOR", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   year(s)
        /// </summary>
        public static string strYears {
            get {
                return ResourceManager.GetString("strYears", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Yes
        /// </summary>
        public static string strYes {
            get {
                return ResourceManager.GetString("strYes", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   You must to turn off before the pressing of the "OK" and turn on after the pressing.
        /// </summary>
        public static string strYou_must_to_turn_off_before_the_pressing_of_theOKand_turn_on_after_the_pressing {
            get {
                return ResourceManager.GetString("strYou_must_to_turn_off_before_the_pressing_of_theOKand_turn_on_after_the_pressing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   You need to add photo to the User
        /// </summary>
        public static string strYou_need_to_add_photo_to_the_User {
            get {
                return ResourceManager.GetString("strYou_need_to_add_photo_to_the_User", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   You need to add photos to several Users
        /// </summary>
        public static string strYou_need_to_add_photos_to_several_Users {
            get {
                return ResourceManager.GetString("strYou_need_to_add_photos_to_several_Users", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   You can&apos;t check  Reader operation mode &apos;PIN only&apos;, select &apos;PIN or Card&apos;
        /// </summary>
        public static string strYouCantCheckReaderoperationmodePINonly_CardorPIN {
            get {
                return ResourceManager.GetString("strYouCantCheckReaderoperationmodePINonly_CardorPIN", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   You have to enter a file name.
        /// </summary>
        public static string strYouHaveToEnterFileName {
            get {
                return ResourceManager.GetString("strYouHaveToEnterFileName", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   You must to capture an image or stop the video reader.
        /// </summary>
        public static string strYouMustCaptrueImage {
            get {
                return ResourceManager.GetString("strYouMustCaptrueImage", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   You must to choose image or stop reader and disconnect video from settings.
        /// </summary>
        public static string strYouMustChoiseImage {
            get {
                return ResourceManager.GetString("strYouMustChoiseImage", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   You must save changes
        /// </summary>
        public static string strYouMustSaveChanges {
            get {
                return ResourceManager.GetString("strYouMustSaveChanges", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zone
        /// </summary>
        public static string strZone {
            get {
                return ResourceManager.GetString("strZone", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Close
        /// </summary>
        public static string strZoneClose {
            get {
                return ResourceManager.GetString("strZoneClose", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zone description
        /// </summary>
        public static string strZoneDescription {
            get {
                return ResourceManager.GetString("strZoneDescription", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Open
        /// </summary>
        public static string strZoneOpen {
            get {
                return ResourceManager.GetString("strZoneOpen", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zones
        /// </summary>
        public static string strZones {
            get {
                return ResourceManager.GetString("strZones", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zones Settings
        /// </summary>
        public static string strZonesSettings {
            get {
                return ResourceManager.GetString("strZonesSettings", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zone type
        /// </summary>
        public static string strZoneType {
            get {
                return ResourceManager.GetString("strZoneType", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Returns the strongly typed resource string
        /// </summary>
        public static string GetByName(string name) {
            return ResourceManager.GetString(name, _resourceCulture);
        }
        
        /// <summary>
        ///    Returns the strongly typed resource string - but always in "English"
        /// </summary>
        public static string GetEngByName(string name) {
            return ResourceManager.GetString(name, _engCulture);
        }
    }
}
