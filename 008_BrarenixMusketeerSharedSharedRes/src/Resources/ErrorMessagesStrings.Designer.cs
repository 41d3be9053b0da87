namespace Brarenix.Musketeer.Shared.SharedResources.Resources {
    
    /// <summary>
    ///   A strongly-typed resource class.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    public class ErrorMessagesStrings {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;

        /// <summary>
        ///   A predefined culture for Engliesh to be used instead of localized resources
        /// </summary>
        private static readonly global::System.Globalization.CultureInfo _engCulture = new global::System.Globalization.CultureInfo(9);

        /// <summary>
        ///   Entries names list: Contains all the entries names in the ErrorMessagesStrings.resx for localization usage. Warning: The strings in this entries don't have localization in the structure.
        /// </summary>
        public class ResourceNames
        {
            /// <summary>
            ///   Looks up a localized string similar to Field {0} should be a number with maximum 2 digits..
            /// </summary>
            public const string erFieldSouldBe = "erFieldSouldBe";
            
            /// <summary>
            ///   Looks up a localized string similar to Field {0} should be a number with maximum 22 digits..
            /// </summary>
            public const string erFieldSouldBeDig = "erFieldSouldBeDig";
            
            /// <summary>
            ///   Looks up a localized string similar to value should be between {0} and {1}..
            /// </summary>
            public const string errBetween = "errBetween";
            
            /// <summary>
            ///   Looks up a localized string similar to value should be between {0} and {1} digits..
            /// </summary>
            public const string errBetweenDig = "errBetweenDig";
            
            /// <summary>
            ///   Looks up a localized string similar to A card with this code already exists in your system. You can either change the code or cancel..
            /// </summary>
            public const string errCardExist = "errCardExist";
            
            /// <summary>
            ///   Looks up a localized string similar to Duplicate field value in Scheme table  for field name: .
            /// </summary>
            public const string errDuplicateField = "errDuplicateField";
            
            /// <summary>
            ///   Looks up a localized string similar to Duplicate field value in Scheme table  for field name: .
            /// </summary>
            public const string errEnterNumberWith = "errEnterNumberWith";
            
            /// <summary>
            ///   Looks up a localized string similar to Error.
            /// </summary>
            public const string errGeneralError = "errGeneralError";
            
            /// <summary>
            ///   Looks up a localized string similar to Invaild data at line .
            /// </summary>
            public const string errInvaldData = "errInvaldData";
            
            /// <summary>
            ///   Looks up a localized string similar to Invalid card location. All children location settings are going to be reset..
            /// </summary>
            public const string errInvalidCardCode = "errInvalidCardCode";

            /// <summary>
            ///   Looks up a localized string similar to Invalid card parameters..
            /// </summary>
            public const string errInvalidCardParameters = "errInvalidCardParameters";
            
            /// <summary>
            ///   Looks up a localized string similar to There is no available Id..
            /// </summary>
            public const string errNoAvailableId = "errNoAvailableId";
            
            /// <summary>
            ///   Looks up a localized string similar to No column: .
            /// </summary>
            public const string errNoColumnHeader = "errNoColumnHeader";
            
            /// <summary>
            ///   Looks up a localized string similar to No Connection To Database Server.
            /// </summary>
            public const string errNoConnection = "errNoConnection";
            
            /// <summary>
            ///   Looks up a localized string similar to value should be numeric..
            /// </summary>
            public const string errNotNumeric = "errNotNumeric";
            
            /// <summary>
            ///   Looks up a localized string similar to Not valid email format.
            /// </summary>
            public const string errNotValidEmail = "errNotValidEmail";
            
            /// <summary>
            ///   Looks up a localized string similar to .
            /// </summary>
            public const string errNotValidIP = "errNotValidIP";
            
            /// <summary>
            ///   Looks up a localized string similar to Field {0} cannot be empty.
            /// </summary>
            public const string errNullField = "errNullField";
            
            /// <summary>
            ///   Looks up a localized string similar to First name and last name can&apos;t be empty.
            /// </summary>
            public const string errNullFIrstLastName = "errNullFIrstLastName";
            
            /// <summary>
            ///   Looks up a localized string similar to Record path cannot be empty.
            /// </summary>
            public const string errRecordPath = "errRecordPath";
            
            /// <summary>
            ///   Looks up a localized string similar to Server field cannot be empty.
            /// </summary>
            public const string errServerDefEmpty = "errServerDefEmpty";
            
            /// <summary>
            ///   Looks up a localized string similar to That card already assigned to a user.
            /// </summary>
            public const string errThatcardalreadyassignedtoauser = "errThatcardalreadyassignedtoauser";
            
            /// <summary>
            ///   Looks up a localized string similar to value cannot be 0.
            /// </summary>
            public const string errZeroValue = "errZeroValue";
            
            /// <summary>
            ///   Looks up a localized string similar to Card mode is not allowed on Dual Authentication set..
            /// </summary>
            public const string srtCardCard_mode_is_not_allowed_on_Dual_Authentication_set = "srtCardCard_mode_is_not_allowed_on_Dual_Authentication_set";
            
            /// <summary>
            ///   Looks up a localized string similar to pages.
            /// </summary>
            public const string stPages = "stPages";
            
            /// <summary>
            ///   Looks up a localized string similar to Already exists..
            /// </summary>
            public const string strAlreadyExist = "strAlreadyExist";
            
            /// <summary>
            ///   Looks up a localized string similar to Application must close. Please start the program again..
            /// </summary>
            public const string strApplicationMustClose = "strApplicationMustClose";
            
            /// <summary>
            ///   Looks up a localized string similar to Are you sure you want to continue?.
            /// </summary>
            public const string strAre_you_sure_you_want_to_continue = "strAre_you_sure_you_want_to_continue";
            
            /// <summary>
            ///   Looks up a localized string similar to Are you sure You want to restore clear Database?.
            /// </summary>
            public const string strAre_you_sure_you_want_to_restore_clear_Database = "strAre_you_sure_you_want_to_restore_clear_Database";
            
            /// <summary>
            ///   Looks up a localized string similar to Board not found. Do you want to remove the board?.
            /// </summary>
            public const string strBoard_not_found_Do_you_want_to_remove_the_board = "strBoard_not_found_Do_you_want_to_remove_the_board";
            
            /// <summary>
            ///   Looks up a localized string similar to cannot be deleted. It has panels assigned to it..
            /// </summary>
            public const string strcannot_be_deleted_It_has_panels_assigned_to_it = "strcannot_be_deleted_It_has_panels_assigned_to_it";
            
            /// <summary>
            ///   Looks up a localized string similar to Cant add more than 10 Dual Authentication Readers to one A&C 825 Network.
            /// </summary>
            public const string strCant_add_more_than10Dual_Authentication_Readers_to_one_AC_825Network = "strCant_add_more_than10Dual_Authentication_Readers_to_one_AC_825Network";
            
            /// <summary>
            ///   Looks up a localized string similar to Cant connect to SQL Server..
            /// </summary>
            public const string strCant_connect_to_SQL_Server = "strCant_connect_to_SQL_Server";
            
            /// <summary>
            ///   Looks up a localized string similar to Cant set destination as Enable to Dual Authentication..
            /// </summary>
            public const string strCant_set_destination_as_Enable_to_Dual_Authentication = "strCant_set_destination_as_Enable_to_Dual_Authentication";
            
            /// <summary>
            ///   Looks up a localized string similar to Cant be empty!!!.
            /// </summary>
            public const string strCantbeEmpty = "strCantbeEmpty";
            
            /// <summary>
            ///   Looks up a localized string similar to Cant delete ACC AREA .
            /// </summary>
            public const string strCantDeleteAccArea = "strCantDeleteAccArea";
            
            /// <summary>
            ///   Looks up a localized string similar to COM Port not available.
            /// </summary>
            public const string strCOM_Port_not_available = "strCOM_Port_not_available";
            
            /// <summary>
            ///   Looks up a localized string similar to Database exists but not available..
            /// </summary>
            public const string strDatabase_exists_but_not_available = "strDatabase_exists_but_not_available";
            
            /// <summary>
            ///   Looks up a localized string similar to Database disconnected.
            /// </summary>
            public const string strDatabaseDisconnected = "strDatabaseDisconnected";
            
            /// <summary>
            ///   Looks up a localized string similar to digits.
            /// </summary>
            public const string strDigits = "strDigits";
            
            /// <summary>
            ///   Looks up a localized string similar to MAC cannot be empty.
            /// </summary>
            public const string strDirectMACAddCanntEmpty = "strDirectMACAddCanntEmpty";
            
            /// <summary>
            ///   Looks up a localized string similar to Fields cannot be empty!!!.
            /// </summary>
            public const string StrEmptyFieldError = "StrEmptyFieldError";
            
            /// <summary>
            ///   Looks up a localized string similar to One reader has to be set as Enter and one as Exit. Setting more than one reader as Exit is not allowed..
            /// </summary>
            public const string strErrorOneEnterExitReader = "strErrorOneEnterExitReader";
            
            /// <summary>
            ///   Looks up a localized string similar to Failed to compress image..
            /// </summary>
            public const string strFail_To_Compress_Image = "strFail_To_Compress_Image";
            
            /// <summary>
            ///   Looks up a localized string similar to Fail to locate selected card.
            /// </summary>
            public const string strFail_to_locate_selected_card = "strFail_to_locate_selected_card";
            
            /// <summary>
            ///   Looks up a localized string similar to Fail to retrive Technology Type.
            /// </summary>
            public const string strFail_to_retrive_Technology_Type = "strFail_to_retrive_Technology_Type";
            
            /// <summary>
            ///   Looks up a localized string similar to Failure.
            /// </summary>
            public const string strFailure = "strFailure";
            
            /// <summary>
            ///   Looks up a localized string similar to Firmware update of panel {0} failed.
            /// </summary>
            public const string strFirmware_update_of__failed = "strFirmware_update_of__failed";
            
            /// <summary>
            ///   Looks up a localized string similar to Firmware has already been applied on panel {0}.
            /// </summary>
            public const string strFirmwareHasAlreadyBeenApplied = "strFirmwareHasAlreadyBeenApplied";
            
            /// <summary>
            ///   Looks up a localized string similar to First name should be at least {0} and at most {1} characters long. You have supplied {2}..
            /// </summary>
            public const string strFirstNameCharacters = "strFirstNameCharacters";
            
            /// <summary>
            ///   Looks up a localized string similar to Found {0}.
            /// </summary>
            public const string strFound = "strFound";
            
            /// <summary>
            ///   Looks up a localized string similar to From date must be less than the To date..
            /// </summary>
            public const string strFromDateMustBeLessThanToDate = "strFromDateMustBeLessThanToDate";
            
            /// <summary>
            ///   Looks up a localized string similar to Unable to find a default .hex file..
            /// </summary>
            public const string strHexFileNotFound = "strHexFileNotFound";
            
            /// <summary>
            ///   Looks up a localized string similar to number must be 99 or less.
            /// </summary>
            public const string strHours99Limit = "strHours99Limit";
            
            /// <summary>
            ///   Looks up a localized string similar to Import File Rows number exceeds current existing rows..
            /// </summary>
            public const string strImportRowsOverflow = "strImportRowsOverflow";
            
            /// <summary>
            ///   Looks up a localized string similar to Download process is in progress, please wait..
            /// </summary>
            public const string strInDownloadProcess = "strInDownloadProcess";
            
            /// <summary>
            ///   Looks up a localized string similar to is already used.
            /// </summary>
            public const string strIsAlreadyUsed = "strIsAlreadyUsed";
            
            /// <summary>
            ///   Looks up a localized string similar to Limit Dahua DVR cameras was exceeded.
            /// </summary>
            public const string strLimitDahuaDVRCameras_was_exceeded = "strLimitDahuaDVRCameras_was_exceeded";
            
            /// <summary>
            ///   Looks up a localized string similar to Limit Dahua DVR servers was exceeded.
            /// </summary>
            public const string strLimitDahuaDVRServers_was_exceeded = "strLimitDahuaDVRServers_was_exceeded";
            
            /// <summary>
            ///   Looks up a localized string similar to Selected image too large; please select a smaller one..
            /// </summary>
            public const string strLoadedImageTooLarge = "strLoadedImageTooLarge";
            
            /// <summary>
            ///   Looks up a localized string similar to Maximum length of first name is {0} and last name {1} characters..
            /// </summary>
            public const string strMaximumLengthOfCharacters = "strMaximumLengthOfCharacters";
            
            /// <summary>
            ///    :10 was not found at the end of the line..
            /// </summary>
            public const string strMissingEndLine = "strMissingEndLine";
            
            /// <summary>
            ///   Looks up a localized string similar to Must select at least one working day for PIN..
            /// </summary>
            public const string strMustSelectWorkingDay = "strMustSelectWorkingDay";
            
            /// <summary>
            ///   Looks up a localized string similar to Panel with Modem network type is not supported.
            /// </summary>
            public const string strNetwork_type_modem_not_supported = "strNetwork_type_modem_not_supported";
            
            /// <summary>
            ///   Looks up a localized string similar to No schema is available in the Database, Please open your schema or create a new one.
            /// </summary>
            public const string strNoSchemaIsAvilable = "strNoSchemaIsAvilable";
            
            /// <summary>
            ///   Looks up a localized string similar to not handled.
            /// </summary>
            public const string strnot_handled = "strnot_handled";
            
            /// <summary>
            ///   Looks up a localized string similar to Not Valid Sort.
            /// </summary>
            public const string strNotValidSort = "strNotValidSort";
            
            /// <summary>
            ///   Looks up a localized string similar to Panel has no valid Firmware version associated with it..
            /// </summary>
            public const string strNoValidFirmware = "strNoValidFirmware";
            
            /// <summary>
            ///   Looks up a localized string similar to Null reference exception - Close the application and load back the configuration..
            /// </summary>
            public const string strNullRef_CloseTheClient = "strNullRef_CloseTheClient";
            
            /// <summary>
            ///   Looks up a localized string similar to Only one schema is allowed while adding new panels<unused>.
            /// </summary>
            public const string strOnlyOneSchemaIsAllowed = "strOnlyOneSchemaIsAllowed";
            
            /// <summary>
            ///   Looks up a localized string similar to Open or create new schema before adding panels.
            /// </summary>
            public const string strOpenFileError = "strOpenFileError";
            
            /// <summary>
            ///   Looks up a localized string similar to Panel configuration does not match the database configuration.
            /// </summary>
            public const string strPanel_configuration_does_not_match_the_database_configuration = "strPanel_configuration_does_not_match_the_database_configuration";
            
            /// <summary>
            ///   Looks up a localized string similar to Panel configuration mismatch.
            /// </summary>
            public const string strPanel_configuration_mismatch = "strPanel_configuration_mismatch";
            
            /// <summary>
            ///   Looks up a localized string similar to Panel failed to grant access, access abort. Please check the user parameters for:  access privilege/access time/access counter..
            /// </summary>
            public const string strPanel_Failed_To_Grant_Access = "strPanel_Failed_To_Grant_Access";
            
            /// <summary>
            ///   Looks up a localized string similar to Panel is in Server Enforce Open state. Panel opened remotely..
            /// </summary>
            public const string strPanel_Server_Enforce_Open = "strPanel_Server_Enforce_Open";
            
            /// <summary>
            ///   Looks up a localized string similar to Please set the reader to support User Dual Authentication prior setting this destination.
            /// </summary>
            public const string strPlease_set_the_reader_to_support_User_Dual_Authentication_prior_setting_this_destination = "strPlease_set_the_reader_to_support_User_Dual_Authentication_prior_setting_this_destination";
            
            /// <summary>
            ///   Looks up a localized string similar to Panel Board has Firmware version which is no longer compatible with the communication dll in client<br />
            ///Please contact your local Brarenix representative for more details.
            /// </summary>
            public const string strProgrammedFirmwareNotCompatible = "strProgrammedFirmwareNotCompatible";
            
            /// <summary>
            ///   Looks up a localized string similar to Programming Failed.
            /// </summary>
            public const string strProgrammingFailed = "strProgrammingFailed";
            
            /// <summary>
            ///   Looks up a localized string similar to Programming Succeeded.
            /// </summary>
            public const string strProgrammingSucceeded = "strProgrammingSucceeded";
            
            /// <summary>
            ///   Looks up a localized string similar to Recording must be stopped before closing the form..
            /// </summary>
            public const string strRecording_must_be_stopped_before_closing_the_form = "strRecording_must_be_stopped_before_closing_the_form";
            
            /// <summary>
            ///   Looks up a localized string similar to SD Card.
            /// </summary>
            public const string strSD_Card = "strSD_Card";
            
            /// <summary>
            ///   Looks up a localized string similar to SD failure.
            /// </summary>
            public const string strSD_failure = "strSD_failure";
            
            /// <summary>
            ///   Looks up a localized string similar to should be numeric.
            /// </summary>
            public const string strShouldBeNumeric = "strShouldBeNumeric";
            
            /// <summary>
            ///   Looks up a localized string similar to System pass is not allowed, please choose a different directory (for example: root of C:\).
            /// </summary>
            public const string strSystem_pass_is_not_allowed_please_choose_a_different_directory = "strSystem_pass_is_not_allowed_please_choose_a_different_directory";
            
            /// <summary>
            ///   Looks up a localized string similar to System file is not found or corrupt!.
            /// </summary>
            public const string strSystemNotFound = "strSystemNotFound";
            
            /// <summary>
            ///   Looks up a localized string similar to Technology Type wasn&apos;t configure.
            /// </summary>
            public const string strTechnology_Type_wasnt_configure = "strTechnology_Type_wasnt_configure";
            
            /// <summary>
            ///   Looks up a localized string similar to temporarily impossible.
            /// </summary>
            public const string strtemporarily_impossible = "strtemporarily_impossible";
            
            /// <summary>
            ///   Looks up a localized string similar to The database has an invalid name or is from an invalid version..
            /// </summary>
            public const string strThe_database_has_an_invalid_name_or_is_from_an_invalid_version = "strThe_database_has_an_invalid_name_or_is_from_an_invalid_version";
            
            /// <summary>
            ///   Looks up a localized string similar to The requested report is too large..
            /// </summary>
            public const string strThe_requested_report_is_too_large = "strThe_requested_report_is_too_large";
            
            /// <summary>
            ///   Looks up a localized string similar to That card assigned to user.
            /// </summary>
            public const string strThecardassignedtouser = "strThecardassignedtouser";
            
            /// <summary>
            ///   Looks up a localized string similar to This connection is already used.
            /// </summary>
            public const string strThis_connection_is_already_used = "strThis_connection_is_already_used";
            
            /// <summary>
            ///   Looks up a localized string similar to This will result in losing readers, links, inputs, outputs and access groups configured for this board!.
            /// </summary>
            public const string strThis_will_result_in_losing_readers_links_inputs_outputs_and_access_groups_configured_for_this_board = "strThis_will_result_in_losing_readers_links_inputs_outputs_and_access_groups_configured_for_this_board";
            
            /// <summary>
            ///   Looks up a localized string similar to times.
            /// </summary>
            public const string strTimes = "strTimes";
            
            /// <summary>
            ///   Looks up a localized string similar to To date must be more than from date..
            /// </summary>
            public const string strToDateMustBeMoreThanFromDate = "strToDateMustBeMoreThanFromDate";
            
            /// <summary>
            ///   Looks up a localized string similar to Type is not handled.
            /// </summary>
            public const string strType_is_not_handled = "strType_is_not_handled";
            
            /// <summary>
            ///   Looks up a localized string similar to Unsupported type.
            /// </summary>
            public const string strUnsupported_type = "strUnsupported_type";
            
            /// <summary>
            ///   Looks up a localized string similar to Until date/time must be after From date/time. The format of your input was incorrect..
            /// </summary>
            public const string strUntil_date_time_must_be_after_From_date_time = "strUntil_date_time_must_be_after_From_date_time";
            
            /// <summary>
            ///   Looks up a localized string similar to You need to upgrade the panel before using all the adding features..
            /// </summary>
            public const string strUpgradePanelFirst = "strUpgradePanelFirst";
            
            /// <summary>
            ///   Looks up a localized string similar to Enhanced Feature of SmartOne Elevator is not supported by the panel: {0}. That feature of each reader has been reset to default setting..
            /// </summary>
            public const string strUserCounterFail = "strUserCounterFail";
            
            /// <summary>
            ///   Looks up a localized string similar to Succesfully Disabled Enhanced User Counter Limits..
            /// </summary>
            public const string strUserCounterSucc = "strUserCounterSucc";
            
            /// <summary>
            ///   Looks up a localized string similar to Wrong check sum at end the line. Found: 0x, should be: 0x.
            /// </summary>
            public const string strWrongCheckSumAtEndLine = "strWrongCheckSumAtEndLine";
            
            /// <summary>
            ///   Looks up a localized string similar to Wrong line format encountered:.
            /// </summary>
            public const string strWrongLine = "strWrongLine";
            
            /// <summary>
            ///   Looks up a localized string similar to You are about to remove a board from the database. This will result in losing readers, links, inputs, outputs and access groups configured for this board. If you are upgrading a board from IP100 to IP400 please go to the networking tab to refresh the networking configuration as well under Database&gt;&gt;networking tab&gt;&gt;refreshnetworking. Click yes to confirm or no to cancel..
            /// </summary>
            public const string strYou_are_about_to_remove_a_board_from_the_database = "strYou_are_about_to_remove_a_board_from_the_database";
            
            /// <summary>
            ///   Looks up a localized string similar to You cant check reader operation mode Desktop.
            /// </summary>
            public const string strYoucantcheckreaderoperationmodeDesktop = "strYoucantcheckreaderoperationmodeDesktop";
            
            /// <summary>
            ///   Looks up a localized string similar to You Cant Check Reader operation mode PIN only or Card or PIN.
            /// </summary>
            public const string strYouCantCheckReaderoperationmodePINonlyorCardorPIN = "strYouCantCheckReaderoperationmodePINonlyorCardorPIN";
            
            /// <summary>
            ///   Looks up a localized string similar to You Cant Check Reader operation modes Card only or Card or PIN.
            /// </summary>
            public const string strYouCantCheckReaderoperationmodesCardonlyorCardorPIN = "strYouCantCheckReaderoperationmodesCardonlyorCardorPIN";
            
            /// <summary>
            ///   Looks up a localized string similar to You Cant Check Reader Secured time zone difference from Never.
            /// </summary>
            public const string strYouCantCheckReaderSecuredtimezonedifferencefromNever = "strYouCantCheckReaderSecuredtimezonedifferencefromNever";
            
            /// <summary>
            ///   Looks up a localized string similar to You cant delete that card.
            /// </summary>
            public const string strYoucantdeletethatcard = "strYoucantdeletethatcard";
            
            /// <summary>
            ///   Looks up a localized string similar to You Must Add at least one facility code to the list.
            /// </summary>
            public const string strYouMustAddAtleastonefacilitycodetothelist = "strYouMustAddAtleastonefacilitycodetothelist";
            
            /// <summary>
            ///   Looks up a localized string similar to You Must Select Secured time zone from Never.
            /// </summary>
            public const string strYouMustSelectSecuredtimezoneNever = "strYouMustSelectSecuredtimezoneNever";
            
            /// <summary>
            ///   Looks up a localized string similar to You Select Check facility code only.
            /// </summary>
            public const string strYouSelectCheckfacilitycodeonly = "strYouSelectCheckfacilitycodeonly";
            
            /// <summary>
            ///   Looks up a localized string similar to You select Keypad Type as None.
            /// </summary>
            public const string strYouselectKeypadTypeAsNone = "strYouselectKeypadTypeAsNone";
            
            /// <summary>
            ///   Looks up a localized string similar to You Select Reader type as None.
            /// </summary>
            public const string strYouSelectReadertypeasNone = "strYouSelectReadertypeasNone";
        }
        
        /// <summary>
        ///   Returns the lock object used when creating the cached ResourceManager instance.
        /// </summary>
        public static object InternalSyncObject {
            get {
                if ((_internalSyncObject == null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((_resourceManager == null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if ((_resourceManager == null)) {
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brarenix.Musketeer.Shared.SharedResources.Resources.ErrorMessagesStrings", typeof(ErrorMessagesStrings).Assembly);
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, temp);
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Field {0} should be a number with maximum 2 digits..
        /// </summary>
        public static string erFieldSouldBe {
            get {
                return ResourceManager.GetString("erFieldSouldBe", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field {0} should be a number with maximum 22 digits..
        /// </summary>
        public static string erFieldSouldBeDig {
            get {
                return ResourceManager.GetString("erFieldSouldBeDig", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to value should be between {0} and {1}..
        /// </summary>
        public static string errBetween {
            get {
                return ResourceManager.GetString("errBetween", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to value should be between {0} and {1} digits..
        /// </summary>
        public static string errBetweenDig {
            get {
                return ResourceManager.GetString("errBetweenDig", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A card with this code already exists in your system. You can either change the code or cancel..
        /// </summary>
        public static string errCardExist {
            get {
                return ResourceManager.GetString("errCardExist", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate field value in Scheme table  for field name: .
        /// </summary>
        public static string errDuplicateField {
            get {
                return ResourceManager.GetString("errDuplicateField", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate field value in Scheme table  for field name: .
        /// </summary>
        public static string errEnterNumberWith {
            get {
                return ResourceManager.GetString("errEnterNumberWith", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string errGeneralError {
            get {
                return ResourceManager.GetString("errGeneralError", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invaild data at line .
        /// </summary>
        public static string errInvaldData {
            get {
                return ResourceManager.GetString("errInvaldData", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid card location. All children location settings are going to be reset..
        /// </summary>
        public static string errInvalidCardCode {
            get {
                return ResourceManager.GetString("errInvalidCardCode", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid card parameters..
        /// </summary>
        public static string errInvalidCardParameters {
            get {
                return ResourceManager.GetString("errInvalidCardParameters", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is no available Id..
        /// </summary>
        public static string errNoAvailableId {
            get {
                return ResourceManager.GetString("errNoAvailableId", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No column: .
        /// </summary>
        public static string errNoColumnHeader {
            get {
                return ResourceManager.GetString("errNoColumnHeader", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Connection To Database Server.
        /// </summary>
        public static string errNoConnection {
            get {
                return ResourceManager.GetString("errNoConnection", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to value should be numeric..
        /// </summary>
        public static string errNotNumeric {
            get {
                return ResourceManager.GetString("errNotNumeric", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not valid email format.
        /// </summary>
        public static string errNotValidEmail {
            get {
                return ResourceManager.GetString("errNotValidEmail", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        public static string errNotValidIP {
            get {
                return ResourceManager.GetString("errNotValidIP", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field {0} cannot be empty.
        /// </summary>
        public static string errNullField {
            get {
                return ResourceManager.GetString("errNullField", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First name and last name can&apos;t be empty.
        /// </summary>
        public static string errNullFIrstLastName {
            get {
                return ResourceManager.GetString("errNullFIrstLastName", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record path cannot be empty.
        /// </summary>
        public static string errRecordPath {
            get {
                return ResourceManager.GetString("errRecordPath", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server field cannot be empty.
        /// </summary>
        public static string errServerDefEmpty {
            get {
                return ResourceManager.GetString("errServerDefEmpty", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to That card already assigned to a user.
        /// </summary>
        public static string errThatcardalreadyassignedtoauser {
            get {
                return ResourceManager.GetString("errThatcardalreadyassignedtoauser", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to value cannot be 0.
        /// </summary>
        public static string errZeroValue {
            get {
                return ResourceManager.GetString("errZeroValue", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card mode is not allowed on Dual Authentication set..
        /// </summary>
        public static string srtCardCard_mode_is_not_allowed_on_Dual_Authentication_set {
            get {
                return ResourceManager.GetString("srtCardCard_mode_is_not_allowed_on_Dual_Authentication_set", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to pages.
        /// </summary>
        public static string stPages {
            get {
                return ResourceManager.GetString("stPages", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Already exists..
        /// </summary>
        public static string strAlreadyExist {
            get {
                return ResourceManager.GetString("strAlreadyExist", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application must close. Please start the program again..
        /// </summary>
        public static string strApplicationMustClose {
            get {
                return ResourceManager.GetString("strApplicationMustClose", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to continue?.
        /// </summary>
        public static string strAre_you_sure_you_want_to_continue {
            get {
                return ResourceManager.GetString("strAre_you_sure_you_want_to_continue", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure You want to restore clear Database?.
        /// </summary>
        public static string strAre_you_sure_you_want_to_restore_clear_Database {
            get {
                return ResourceManager.GetString("strAre_you_sure_you_want_to_restore_clear_Database", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Board not found. Do you want to remove the board?.
        /// </summary>
        public static string strBoard_not_found_Do_you_want_to_remove_the_board {
            get {
                return ResourceManager.GetString("strBoard_not_found_Do_you_want_to_remove_the_board", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to cannot be deleted. It has panels assigned to it..
        /// </summary>
        public static string strcannot_be_deleted_It_has_panels_assigned_to_it {
            get {
                return ResourceManager.GetString("strcannot_be_deleted_It_has_panels_assigned_to_it", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cant add more than 10 Dual Authentication Readers to one A&C 825 Network.
        /// </summary>
        public static string strCant_add_more_than10Dual_Authentication_Readers_to_one_AC_825Network {
            get {
                return ResourceManager.GetString("strCant_add_more_than10Dual_Authentication_Readers_to_one_AC_825Network", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cant connect to SQL Server..
        /// </summary>
        public static string strCant_connect_to_SQL_Server {
            get {
                return ResourceManager.GetString("strCant_connect_to_SQL_Server", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cant set destination as Enable to Dual Authentication..
        /// </summary>
        public static string strCant_set_destination_as_Enable_to_Dual_Authentication {
            get {
                return ResourceManager.GetString("strCant_set_destination_as_Enable_to_Dual_Authentication", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cant be empty!!!.
        /// </summary>
        public static string strCantbeEmpty {
            get {
                return ResourceManager.GetString("strCantbeEmpty", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cant delete ACC AREA .
        /// </summary>
        public static string strCantDeleteAccArea {
            get {
                return ResourceManager.GetString("strCantDeleteAccArea", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to COM Port not available.
        /// </summary>
        public static string strCOM_Port_not_available {
            get {
                return ResourceManager.GetString("strCOM_Port_not_available", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database exists but not available..
        /// </summary>
        public static string strDatabase_exists_but_not_available {
            get {
                return ResourceManager.GetString("strDatabase_exists_but_not_available", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database disconnected.
        /// </summary>
        public static string strDatabaseDisconnected {
            get {
                return ResourceManager.GetString("strDatabaseDisconnected", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to digits.
        /// </summary>
        public static string strDigits {
            get {
                return ResourceManager.GetString("strDigits", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MAC cannot be empty.
        /// </summary>
        public static string strDirectMACAddCanntEmpty {
            get {
                return ResourceManager.GetString("strDirectMACAddCanntEmpty", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fields cannot be empty!!!.
        /// </summary>
        public static string StrEmptyFieldError {
            get {
                return ResourceManager.GetString("StrEmptyFieldError", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One reader has to be set as Enter and one as Exit. Setting more than one reader as Exit is not allowed..
        /// </summary>
        public static string strErrorOneEnterExitReader {
            get {
                return ResourceManager.GetString("strErrorOneEnterExitReader", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to compress image..
        /// </summary>
        public static string strFail_To_Compress_Image {
            get {
                return ResourceManager.GetString("strFail_To_Compress_Image", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fail to locate selected card.
        /// </summary>
        public static string strFail_to_locate_selected_card {
            get {
                return ResourceManager.GetString("strFail_to_locate_selected_card", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fail to retrive Technology Type.
        /// </summary>
        public static string strFail_to_retrive_Technology_Type {
            get {
                return ResourceManager.GetString("strFail_to_retrive_Technology_Type", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failure.
        /// </summary>
        public static string strFailure {
            get {
                return ResourceManager.GetString("strFailure", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware update of panel {0} failed.
        /// </summary>
        public static string strFirmware_update_of__failed {
            get {
                return ResourceManager.GetString("strFirmware_update_of__failed", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware has already been applied on panel {0}.
        /// </summary>
        public static string strFirmwareHasAlreadyBeenApplied {
            get {
                return ResourceManager.GetString("strFirmwareHasAlreadyBeenApplied", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First name should be at least {0} and at most {1} characters long. You have supplied {2}..
        /// </summary>
        public static string strFirstNameCharacters {
            get {
                return ResourceManager.GetString("strFirstNameCharacters", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Found {0}.
        /// </summary>
        public static string strFound {
            get {
                return ResourceManager.GetString("strFound", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From date must be less than the To date..
        /// </summary>
        public static string strFromDateMustBeLessThanToDate {
            get {
                return ResourceManager.GetString("strFromDateMustBeLessThanToDate", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to find a default .hex file..
        /// </summary>
        public static string strHexFileNotFound {
            get {
                return ResourceManager.GetString("strHexFileNotFound", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to number must be 99 or less.
        /// </summary>
        public static string strHours99Limit {
            get {
                return ResourceManager.GetString("strHours99Limit", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import File Rows number exceeds current existing rows..
        /// </summary>
        public static string strImportRowsOverflow {
            get {
                return ResourceManager.GetString("strImportRowsOverflow", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download process is in progress, please wait..
        /// </summary>
        public static string strInDownloadProcess {
            get {
                return ResourceManager.GetString("strInDownloadProcess", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is already used.
        /// </summary>
        public static string strIsAlreadyUsed {
            get {
                return ResourceManager.GetString("strIsAlreadyUsed", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Limit Dahua DVR cameras was exceeded.
        /// </summary>
        public static string strLimitDahuaDVRCameras_was_exceeded {
            get {
                return ResourceManager.GetString("strLimitDahuaDVRCameras_was_exceeded", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Limit Dahua DVR servers was exceeded.
        /// </summary>
        public static string strLimitDahuaDVRServers_was_exceeded {
            get {
                return ResourceManager.GetString("strLimitDahuaDVRServers_was_exceeded", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected image too large; please select a smaller one..
        /// </summary>
        public static string strLoadedImageTooLarge {
            get {
                return ResourceManager.GetString("strLoadedImageTooLarge", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum length of first name is {0} and last name {1} characters..
        /// </summary>
        public static string strMaximumLengthOfCharacters {
            get {
                return ResourceManager.GetString("strMaximumLengthOfCharacters", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  :10 was not found at the end of the line..
        /// </summary>
        public static string strMissingEndLine {
            get {
                return ResourceManager.GetString("strMissingEndLine", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Must select at least one working day for PIN..
        /// </summary>
        public static string strMustSelectWorkingDay {
            get {
                return ResourceManager.GetString("strMustSelectWorkingDay", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel with Modem network type is not supported.
        /// </summary>
        public static string strNetwork_type_modem_not_supported {
            get {
                return ResourceManager.GetString("strNetwork_type_modem_not_supported", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No schema is available in the Database, Please open your schema or create a new one.
        /// </summary>
        public static string strNoSchemaIsAvilable {
            get {
                return ResourceManager.GetString("strNoSchemaIsAvilable", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to not handled.
        /// </summary>
        public static string strnot_handled {
            get {
                return ResourceManager.GetString("strnot_handled", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Valid Sort.
        /// </summary>
        public static string strNotValidSort {
            get {
                return ResourceManager.GetString("strNotValidSort", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel has no valid Firmware version associated with it..
        /// </summary>
        public static string strNoValidFirmware {
            get {
                return ResourceManager.GetString("strNoValidFirmware", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Null reference exception - Close the application and load back the configuration..
        /// </summary>
        public static string strNullRef_CloseTheClient {
            get {
                return ResourceManager.GetString("strNullRef_CloseTheClient", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only one schema is allowed while adding new panels<unused>.
        /// </summary>
        public static string strOnlyOneSchemaIsAllowed {
            get {
                return ResourceManager.GetString("strOnlyOneSchemaIsAllowed", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open or create new schema before adding panels.
        /// </summary>
        public static string strOpenFileError {
            get {
                return ResourceManager.GetString("strOpenFileError", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel configuration does not match the database configuration.
        /// </summary>
        public static string strPanel_configuration_does_not_match_the_database_configuration {
            get {
                return ResourceManager.GetString("strPanel_configuration_does_not_match_the_database_configuration", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel configuration mismatch.
        /// </summary>
        public static string strPanel_configuration_mismatch {
            get {
                return ResourceManager.GetString("strPanel_configuration_mismatch", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel failed to grant access, access abort. Please check the user parameters for:  access privilege/access time/access counter..
        /// </summary>
        public static string strPanel_Failed_To_Grant_Access {
            get {
                return ResourceManager.GetString("strPanel_Failed_To_Grant_Access", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel is in Server Enforce Open state. Panel opened remotely..
        /// </summary>
        public static string strPanel_Server_Enforce_Open {
            get {
                return ResourceManager.GetString("strPanel_Server_Enforce_Open", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please set the reader to support User Dual Authentication prior setting this destination.
        /// </summary>
        public static string strPlease_set_the_reader_to_support_User_Dual_Authentication_prior_setting_this_destination {
            get {
                return ResourceManager.GetString("strPlease_set_the_reader_to_support_User_Dual_Authentication_prior_setting_this_destination", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel Board has Firmware version which is no longer compatible with the communication dll in client<br />
        ///Please contact your local Brarenix representative for more details.
        /// </summary>
        public static string strProgrammedFirmwareNotCompatible {
            get {
                return ResourceManager.GetString("strProgrammedFirmwareNotCompatible", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Programming Failed.
        /// </summary>
        public static string strProgrammingFailed {
            get {
                return ResourceManager.GetString("strProgrammingFailed", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Programming Succeeded.
        /// </summary>
        public static string strProgrammingSucceeded {
            get {
                return ResourceManager.GetString("strProgrammingSucceeded", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recording must be stopped before closing the form..
        /// </summary>
        public static string strRecording_must_be_stopped_before_closing_the_form {
            get {
                return ResourceManager.GetString("strRecording_must_be_stopped_before_closing_the_form", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SD Card.
        /// </summary>
        public static string strSD_Card {
            get {
                return ResourceManager.GetString("strSD_Card", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SD failure.
        /// </summary>
        public static string strSD_failure {
            get {
                return ResourceManager.GetString("strSD_failure", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to should be numeric.
        /// </summary>
        public static string strShouldBeNumeric {
            get {
                return ResourceManager.GetString("strShouldBeNumeric", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System pass is not allowed, please choose a different directory (for example: root of C:\).
        /// </summary>
        public static string strSystem_pass_is_not_allowed_please_choose_a_different_directory {
            get {
                return ResourceManager.GetString("strSystem_pass_is_not_allowed_please_choose_a_different_directory", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System file is not found or corrupt!.
        /// </summary>
        public static string strSystemNotFound {
            get {
                return ResourceManager.GetString("strSystemNotFound", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Technology Type wasn&apos;t configure.
        /// </summary>
        public static string strTechnology_Type_wasnt_configure {
            get {
                return ResourceManager.GetString("strTechnology_Type_wasnt_configure", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to temporarily impossible.
        /// </summary>
        public static string strtemporarily_impossible {
            get {
                return ResourceManager.GetString("strtemporarily_impossible", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The database has an invalid name or is from an invalid version..
        /// </summary>
        public static string strThe_database_has_an_invalid_name_or_is_from_an_invalid_version {
            get {
                return ResourceManager.GetString("strThe_database_has_an_invalid_name_or_is_from_an_invalid_version", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The requested report is too large..
        /// </summary>
        public static string strThe_requested_report_is_too_large {
            get {
                return ResourceManager.GetString("strThe_requested_report_is_too_large", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to That card assigned to user.
        /// </summary>
        public static string strThecardassignedtouser {
            get {
                return ResourceManager.GetString("strThecardassignedtouser", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This connection is already used.
        /// </summary>
        public static string strThis_connection_is_already_used {
            get {
                return ResourceManager.GetString("strThis_connection_is_already_used", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This will result in losing readers, links, inputs, outputs and access groups configured for this board!.
        /// </summary>
        public static string strThis_will_result_in_losing_readers_links_inputs_outputs_and_access_groups_configured_for_this_board {
            get {
                return ResourceManager.GetString("strThis_will_result_in_losing_readers_links_inputs_outputs_and_access_groups_configured_for_this_board", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to times.
        /// </summary>
        public static string strTimes {
            get {
                return ResourceManager.GetString("strTimes", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To date must be more than from date..
        /// </summary>
        public static string strToDateMustBeMoreThanFromDate {
            get {
                return ResourceManager.GetString("strToDateMustBeMoreThanFromDate", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type is not handled.
        /// </summary>
        public static string strType_is_not_handled {
            get {
                return ResourceManager.GetString("strType_is_not_handled", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsupported type.
        /// </summary>
        public static string strUnsupported_type {
            get {
                return ResourceManager.GetString("strUnsupported_type", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Until date/time must be after From date/time. The format of your input was incorrect..
        /// </summary>
        public static string strUntil_date_time_must_be_after_From_date_time {
            get {
                return ResourceManager.GetString("strUntil_date_time_must_be_after_From_date_time", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You need to upgrade the panel before using all the adding features..
        /// </summary>
        public static string strUpgradePanelFirst {
            get {
                return ResourceManager.GetString("strUpgradePanelFirst", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enhanced Feature of SmartOne Elevator is not supported by the panel: {0}. That feature of each reader has been reset to default setting..
        /// </summary>
        public static string strUserCounterFail {
            get {
                return ResourceManager.GetString("strUserCounterFail", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Succesfully Disabled Enhanced User Counter Limits..
        /// </summary>
        public static string strUserCounterSucc {
            get {
                return ResourceManager.GetString("strUserCounterSucc", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong check sum at end the line. Found: 0x, should be: 0x.
        /// </summary>
        public static string strWrongCheckSumAtEndLine {
            get {
                return ResourceManager.GetString("strWrongCheckSumAtEndLine", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong line format encountered:.
        /// </summary>
        public static string strWrongLine {
            get {
                return ResourceManager.GetString("strWrongLine", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are about to remove a board from the database. This will result in losing readers, links, inputs, outputs and access groups configured for this board. If you are upgrading a board from IP100 to IP400 please go to the networking tab to refresh the networking configuration as well under Database&gt;&gt;networking tab&gt;&gt;refreshnetworking. Click yes to confirm or no to cancel..
        /// </summary>
        public static string strYou_are_about_to_remove_a_board_from_the_database {
            get {
                return ResourceManager.GetString("strYou_are_about_to_remove_a_board_from_the_database", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You cant check reader operation mode Desktop.
        /// </summary>
        public static string strYoucantcheckreaderoperationmodeDesktop {
            get {
                return ResourceManager.GetString("strYoucantcheckreaderoperationmodeDesktop", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You Cant Check Reader operation mode PIN only or Card or PIN.
        /// </summary>
        public static string strYouCantCheckReaderoperationmodePINonlyorCardorPIN {
            get {
                return ResourceManager.GetString("strYouCantCheckReaderoperationmodePINonlyorCardorPIN", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You Cant Check Reader operation modes Card only or Card or PIN.
        /// </summary>
        public static string strYouCantCheckReaderoperationmodesCardonlyorCardorPIN {
            get {
                return ResourceManager.GetString("strYouCantCheckReaderoperationmodesCardonlyorCardorPIN", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You Cant Check Reader Secured time zone difference from Never.
        /// </summary>
        public static string strYouCantCheckReaderSecuredtimezonedifferencefromNever {
            get {
                return ResourceManager.GetString("strYouCantCheckReaderSecuredtimezonedifferencefromNever", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You cant delete that card.
        /// </summary>
        public static string strYoucantdeletethatcard {
            get {
                return ResourceManager.GetString("strYoucantdeletethatcard", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You Must Add at least one facility code to the list.
        /// </summary>
        public static string strYouMustAddAtleastonefacilitycodetothelist {
            get {
                return ResourceManager.GetString("strYouMustAddAtleastonefacilitycodetothelist", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You Must Select Secured time zone from Never.
        /// </summary>
        public static string strYouMustSelectSecuredtimezoneNever {
            get {
                return ResourceManager.GetString("strYouMustSelectSecuredtimezoneNever", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You Select Check facility code only.
        /// </summary>
        public static string strYouSelectCheckfacilitycodeonly {
            get {
                return ResourceManager.GetString("strYouSelectCheckfacilitycodeonly", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You select Keypad Type as None.
        /// </summary>
        public static string strYouselectKeypadTypeAsNone {
            get {
                return ResourceManager.GetString("strYouselectKeypadTypeAsNone", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You Select Reader type as None.
        /// </summary>
        public static string strYouSelectReadertypeasNone {
            get {
                return ResourceManager.GetString("strYouSelectReadertypeasNone", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field {0} should be a number with maximum 2 digits..
        /// </summary>
        public static string erFieldSouldBeFormat(object arg0) {
            return string.Format(_resourceCulture, erFieldSouldBe, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field {0} should be a number with maximum 22 digits..
        /// </summary>
        public static string erFieldSouldBeDigFormat(object arg0) {
            return string.Format(_resourceCulture, erFieldSouldBeDig, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to value should be between {0} and {1}..
        /// </summary>
        public static string errBetweenFormat(object arg0, object arg1) {
            return string.Format(_resourceCulture, errBetween, arg0, arg1);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to value should be between {0} and {1} digits..
        /// </summary>
        public static string errBetweenDigFormat(object arg0, object arg1) {
            return string.Format(_resourceCulture, errBetweenDig, arg0, arg1);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to cannot be deleted. It has panels assigned to it..
        /// </summary>
        public static string strcannot_be_deleted_It_has_panels_assigned_to_itFormat(object arg0) {
            return string.Format(_resourceCulture, strcannot_be_deleted_It_has_panels_assigned_to_it, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware update of panel {0} failed.
        /// </summary>
        public static string strFirmware_update_of__failedFormat(object arg0) {
            return string.Format(_resourceCulture, strFirmware_update_of__failed, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware has already been applied on panel {0}.
        /// </summary>
        public static string strFirmwareHasAlreadyBeenAppliedFormat(object arg0) {
            return string.Format(_resourceCulture, strFirmwareHasAlreadyBeenApplied, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First name should be at least {0} and at most {1} characters long. You have supplied {2}..
        /// </summary>
        public static string strFirstNameCharactersFormat(object arg0, object arg1, object arg2) {
            return string.Format(_resourceCulture, strFirstNameCharacters, arg0, arg1, arg2);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum length of first name is {0} and last name {1} characters..
        /// </summary>
        public static string strMaximumLengthOfCharactersFormat(object arg0, object arg1) {
            return string.Format(_resourceCulture, strMaximumLengthOfCharacters, arg0, arg1);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type is not handled.
        /// </summary>
        public static string strType_is_not_handledFormat(object arg0) {
            return string.Format(_resourceCulture, strType_is_not_handled, arg0);
        }

        /// <summary>
        ///   Get the engilsh text for the parameter name if any exists, otherwise will return null.
        /// </summary>
        public static string GetEngByName(string name)
        {
            return ResourceManager.GetString(name, _engCulture);
        }
    }
}
