namespace Brarenix.Musketeer.Shared.SharedResources.Resources
{
	public partial class Strings
	{
		public static string strTheTestPanelProcessFailed
		{
			get
			{
				return ResourceManager.GetString("strTheTestPanelProcessFailed", _resourceCulture);
			}
		}
		
		public static string strTheTimeZone_assigned_to_Configuration
		{
			get
			{
				return ResourceManager.GetString("strTheTimeZone_assigned_to_Configuration", _resourceCulture);
			}
		}
		
		public static string strThird
		{
			get
			{
				return ResourceManager.GetString("strThird", _resourceCulture);
			}
		}
		
		public static string strThu
		{
			get
			{
				return ResourceManager.GetString("strThu", _resourceCulture);
			}
		}
		
		public static string strThursday
		{
			get
			{
				return ResourceManager.GetString("strThursday", _resourceCulture);
			}
		}
		
		public static string strTime
		{
			get
			{
				return ResourceManager.GetString("strTime", _resourceCulture);
			}
		}
		
		public static string strTimedAntipassback
		{
			get
			{
				return ResourceManager.GetString("strTimedAntipassback", _resourceCulture);
			}
		}
		
		public static string strTimeFormat
		{
			get
			{
				return ResourceManager.GetString("strTimeFormat", _resourceCulture);
			}
		}
		
		public static string strTimelapseRecording_failed
		{
			get
			{
				return ResourceManager.GetString("strTimelapseRecording_failed", _resourceCulture);
			}
		}
		
		public static string strTimeOut
		{
			get
			{
				return ResourceManager.GetString("strTimeOut", _resourceCulture);
			}
		}
		
		public static string strTimeoutSeconds
		{
			get
			{
				return ResourceManager.GetString("strTimeoutSeconds", _resourceCulture);
			}
		}
		
		public static string strTimer
		{
			get
			{
				return ResourceManager.GetString("strTimer", _resourceCulture);
			}
		}
		
		public static string strTimerActive
		{
			get
			{
				return ResourceManager.GetString("strTimerActive", _resourceCulture);
			}
		}
		
		public static string strTimerArm
		{
			get
			{
				return ResourceManager.GetString("strTimerArm", _resourceCulture);
			}
		}
		
		public static string strTimerDisArm
		{
			get
			{
				return ResourceManager.GetString("strTimerDisArm", _resourceCulture);
			}
		}
		
		public static string strTimerIdle
		{
			get
			{
				return ResourceManager.GetString("strTimerIdle", _resourceCulture);
			}
		}
		
		public static string strTimeZone
		{
			get
			{
				return ResourceManager.GetString("strTimeZone", _resourceCulture);
			}
		}
		
		public static string strTiming
		{
			get
			{
				return ResourceManager.GetString("strTiming", _resourceCulture);
			}
		}
		
		public static string strTitle
		{
			get
			{
				return ResourceManager.GetString("strTitle", _resourceCulture);
			}
		}
		
		public static string strTitleInvalid
		{
			get
			{
				return ResourceManager.GetString("strTitleInvalid", _resourceCulture);
			}
		}
		
		public static string strTKError
		{
			get
			{
				return ResourceManager.GetString("strTKError", _resourceCulture);
			}
		}
		
		public static string strTKNotExist
		{
			get
			{
				return ResourceManager.GetString("strTKNotExist", _resourceCulture);
			}
		}
		
		public static string strTKNotValid
		{
			get
			{
				return ResourceManager.GetString("strTKNotValid", _resourceCulture);
			}
		}
		
		public static string strTKRunning
		{
			get
			{
				return ResourceManager.GetString("strTKRunning", _resourceCulture);
			}
		}
		
		public static string strTKStopped
		{
			get
			{
				return ResourceManager.GetString("strTKStopped", _resourceCulture);
			}
		}
		
		public static string strTo
		{
			get
			{
				return ResourceManager.GetString("strTo", _resourceCulture);
			}
		}
		
		public static string strToDate
		{
			get
			{
				return ResourceManager.GetString("strToDate", _resourceCulture);
			}
		}
		
		public static string strToday
		{
			get
			{
				return ResourceManager.GetString("strToday", _resourceCulture);
			}
		}
		
		public static string strToggle
		{
			get
			{
				return ResourceManager.GetString("strToggle", _resourceCulture);
			}
		}
		
		public static string strToggleArm
		{
			get
			{
				return ResourceManager.GetString("strToggleArm", _resourceCulture);
			}
		}
		
		public static string strTogglePGM1State
		{
			get
			{
				return ResourceManager.GetString("strTogglePGM1State", _resourceCulture);
			}
		}
		
		public static string strTogglePGM2State
		{
			get
			{
				return ResourceManager.GetString("strTogglePGM2State", _resourceCulture);
			}
		}
		
		public static string strToReport
		{
			get
			{
				return ResourceManager.GetString("strToReport", _resourceCulture);
			}
		}
		
		public static string strTotalFail
		{
			get
			{
				return ResourceManager.GetString("strTotalFail", _resourceCulture);
			}
		}
		
		public static string strTotalHours
		{
			get
			{
				return ResourceManager.GetString("strTotalHours", _resourceCulture);
			}
		}
		
		public static string strTransparent
		{
			get
			{
				return ResourceManager.GetString("strTransparent", _resourceCulture);
			}
		}
		
		public static string strTrouble
		{
			get
			{
				return ResourceManager.GetString("strTrouble", _resourceCulture);
			}
		}
		
		public static string strTroubleBeeps
		{
			get
			{
				return ResourceManager.GetString("strTroubleBeeps", _resourceCulture);
			}
		}
		
		public static string strTroubles
		{
			get
			{
				return ResourceManager.GetString("strTroubles", _resourceCulture);
			}
		}
		
		public static string strTrue
		{
			get
			{
				return ResourceManager.GetString("strTrue", _resourceCulture);
			}
		}
		
		public static string strTry_again
		{
			get
			{
				return ResourceManager.GetString("strTry_again", _resourceCulture);
			}
		}
		
		public static string strTryToRecoverCommunicationBetweenClientAndServer
		{
			get
			{
				return ResourceManager.GetString("strTryToRecoverCommunicationBetweenClientAndServer", _resourceCulture);
			}
		}
		
		public static string strTue
		{
			get
			{
				return ResourceManager.GetString("strTue", _resourceCulture);
			}
		}
		
		public static string strTuesday
		{
			get
			{
				return ResourceManager.GetString("strTuesday", _resourceCulture);
			}
		}
		
		public static string strTurkish
		{
			get
			{
				return ResourceManager.GetString("strTurkish", _resourceCulture);
			}
		}
		
		public static string strTurky
		{
			get
			{
				return ResourceManager.GetString("strTurky", _resourceCulture);
			}
		}
		
		public static string strTwoWayVoice2WVSetup
		{
			get
			{
				return ResourceManager.GetString("strTwoWayVoice2WVSetup", _resourceCulture);
			}
		}
		
		public static string strTxtFiles
		{
			get
			{
				return ResourceManager.GetString("strTxtFiles", _resourceCulture);
			}
		}
		
		public static string strType
		{
			get
			{
				return ResourceManager.GetString("strType", _resourceCulture);
			}
		}
		
		public static string strUkraina
		{
			get
			{
				return ResourceManager.GetString("strUkraina", _resourceCulture);
			}
		}
		
		public static string strULEnable
		{
			get
			{
				return ResourceManager.GetString("strULEnable", _resourceCulture);
			}
		}
		
		public static string strUnauthorized
		{
			get
			{
				return ResourceManager.GetString("strUnauthorized", _resourceCulture);
			}
		}
		
		public static string strUndefinedEvent
		{
			get
			{
				return ResourceManager.GetString("strUndefinedEvent", _resourceCulture);
			}
		}
		
		public static string strUndefinedReporter
		{
			get
			{
				return ResourceManager.GetString("strUndefinedReporter", _resourceCulture);
			}
		}
		
		public static string strUnitedKingdom
		{
			get
			{
				return ResourceManager.GetString("strUnitedKingdom", _resourceCulture);
			}
		}
		
		public static string strUnitedStates
		{
			get
			{
				return ResourceManager.GetString("strUnitedStates", _resourceCulture);
			}
		}
		
		public static string strUnknown
		{
			get
			{
				return ResourceManager.GetString("strUnknown", _resourceCulture);
			}
		}
		
		public static string strUnknownVallaFenServer
		{
			get
			{
				return ResourceManager.GetString("strUnknownVallaFenServer", _resourceCulture);
			}
		}
		
		public static string strUnlimited
		{
			get
			{
				return ResourceManager.GetString("strUnlimited", _resourceCulture);
			}
		}
		
		public static string strUnlock
		{
			get
			{
				return ResourceManager.GetString("strUnlock", _resourceCulture);
			}
		}
		
		public static string strUntil
		{
			get
			{
				return ResourceManager.GetString("strUntil", _resourceCulture);
			}
		}
		
		public static string strUntil_date_time_must_be_after_From_date_time
		{
			get
			{
				return ResourceManager.GetString("strUntil_date_time_must_be_after_From_date_time", _resourceCulture);
			}
		}
		
		public static string strUntilDateInvalid
		{
			get
			{
				return ResourceManager.GetString("strUntilDateInvalid", _resourceCulture);
			}
		}
		
		public static string strUnused_card
		{
			get
			{
				return ResourceManager.GetString("strUnused_card", _resourceCulture);
			}
		}
		
		public static string strUnvacated_premises
		{
			get
			{
				return ResourceManager.GetString("strUnvacated_premises", _resourceCulture);
			}
		}
		
		public static string strUpdate
		{
			get
			{
				return ResourceManager.GetString("strUpdate", _resourceCulture);
			}
		}
		
		public static string strUpdated_failed
		{
			get
			{
				return ResourceManager.GetString("strUpdated_failed", _resourceCulture);
			}
		}
		
		public static string strUpdateDigitalWallet
		{
			get
			{
				return ResourceManager.GetString("strUpdateDigitalWallet", _resourceCulture);
			}
		}
		
		public static string strUpdatedOK
		{
			get
			{
				return ResourceManager.GetString("strUpdatedOK", _resourceCulture);
			}
		}
		
		public static string strUpdateEventWallet
		{
			get
			{
				return ResourceManager.GetString("strUpdateEventWallet", _resourceCulture);
			}
		}
		
		public static string strUpdatePatrolPlan
		{
			get
			{
				return ResourceManager.GetString("strUpdatePatrolPlan", _resourceCulture);
			}
		}
		
		public static string strUpdateReader
		{
			get
			{
				return ResourceManager.GetString("strUpdateReader", _resourceCulture);
			}
		}
		
		public static string strUpdateTag
		{
			get
			{
				return ResourceManager.GetString("strUpdateTag", _resourceCulture);
			}
		}
		
		public static string strUPDATETIME
		{
			get
			{
				return ResourceManager.GetString("strUPDATETIME", _resourceCulture);
			}
		}
		
		public static string strUpdateTrack
		{
			get
			{
				return ResourceManager.GetString("strUpdateTrack", _resourceCulture);
			}
		}
		
		public static string strUpdateUser
		{
			get
			{
				return ResourceManager.GetString("strUpdateUser", _resourceCulture);
			}
		}
		
		public static string strUpgrade
		{
			get
			{
				return ResourceManager.GetString("strUpgrade", _resourceCulture);
			}
		}
		
		public static string strUpgradeFirmware
		{
			get
			{
				return ResourceManager.GetString("strUpgradeFirmware", _resourceCulture);
			}
		}
		
		public static string strUpload
		{
			get
			{
				return ResourceManager.GetString("strUpload", _resourceCulture);
			}
		}
		
		public static string strUploadConfiguration
		{
			get
			{
				return ResourceManager.GetString("strUploadConfiguration", _resourceCulture);
			}
		}
		
		public static string strUploadEvents
		{
			get
			{
				return ResourceManager.GetString("strUploadEvents", _resourceCulture);
			}
		}
		
		public static string strUploadEventsWarn
		{
			get
			{
				return ResourceManager.GetString("strUploadEventsWarn", _resourceCulture);
			}
		}
		
		public static string strUploadFrom
		{
			get
			{
				return ResourceManager.GetString("strUploadFrom", _resourceCulture);
			}
		}
		
		public static string strUPPERBATHROOM
		{
			get
			{
				return ResourceManager.GetString("strUPPERBATHROOM", _resourceCulture);
			}
		}
		
		public static string strUPSTAIR
		{
			get
			{
				return ResourceManager.GetString("strUPSTAIR", _resourceCulture);
			}
		}
		
		public static string strUruguay
		{
			get
			{
				return ResourceManager.GetString("strUruguay", _resourceCulture);
			}
		}
		
		public static string strUSBDiskInserted
		{
			get
			{
				return ResourceManager.GetString("strUSBDiskInserted", _resourceCulture);
			}
		}
		
		public static string strUSBDiskLowLevel
		{
			get
			{
				return ResourceManager.GetString("strUSBDiskLowLevel", _resourceCulture);
			}
		}
		
		public static string strUSBDiskNormalLevel
		{
			get
			{
				return ResourceManager.GetString("strUSBDiskNormalLevel", _resourceCulture);
			}
		}
		
		public static string strUSBDiskRemoved
		{
			get
			{
				return ResourceManager.GetString("strUSBDiskRemoved", _resourceCulture);
			}
		}
		
		public static string strUser
		{
			get
			{
				return ResourceManager.GetString("strUser", _resourceCulture);
			}
		}
		
		public static string strUser_access_rights
		{
			get
			{
				return ResourceManager.GetString("strUser_access_rights", _resourceCulture);
			}
		}
		
		public static string strUser_details_report
		{
			get
			{
				return ResourceManager.GetString("strUser_details_report", _resourceCulture);
			}
		}
		
		public static string strUser_name
		{
			get
			{
				return ResourceManager.GetString("strUser_name", _resourceCulture);
			}
		}
		
		public static string strUser_special_fields
		{
			get
			{
				return ResourceManager.GetString("strUser_special_fields", _resourceCulture);
			}
		}
		
		public static string strUserBelongs
		{
			get
			{
				return ResourceManager.GetString("strUserBelongs", _resourceCulture);
			}
		}
		
		public static string strUserCounter
		{
			get
			{
				return ResourceManager.GetString("strUserCounter", _resourceCulture);
			}
		}
		
		public static string strUserCredentials
		{
			get
			{
				return ResourceManager.GetString("strUserCredentials", _resourceCulture);
			}
		}
		
		public static string strUserDetails
		{
			get
			{
				return ResourceManager.GetString("strUserDetails", _resourceCulture);
			}
		}
		
		public static string strUserDoesntHave
		{
			get
			{
				return ResourceManager.GetString("strUserDoesntHave", _resourceCulture);
			}
		}
		
		public static string strUserFilter
		{
			get
			{
				return ResourceManager.GetString("strUserFilter", _resourceCulture);
			}
		}
		
		public static string strUserHasAccess
		{
			get
			{
				return ResourceManager.GetString("strUserHasAccess", _resourceCulture);
			}
		}
		
		public static string strUserIdentification
		{
			get
			{
				return ResourceManager.GetString("strUserIdentification", _resourceCulture);
			}
		}
		
		public static string strUserIDUnknownInDatabase
		{
			get
			{
				return ResourceManager.GetString("strUserIDUnknownInDatabase", _resourceCulture);
			}
		}
		
		public static string strUsernameEmpty
		{
			get
			{
				return ResourceManager.GetString("strUsernameEmpty", _resourceCulture);
			}
		}
		
		public static string strUserNum
		{
			get
			{
				return ResourceManager.GetString("strUserNum", _resourceCulture);
			}
		}
		
		public static string strUserNumInvalid
		{
			get
			{
				return ResourceManager.GetString("strUserNumInvalid", _resourceCulture);
			}
		}
		
		public static string strUserProgramMode
		{
			get
			{
				return ResourceManager.GetString("strUserProgramMode", _resourceCulture);
			}
		}
		
		public static string strUsers
		{
			get
			{
				return ResourceManager.GetString("strUsers", _resourceCulture);
			}
		}
		
		public static string strUsers_and_Cards
		{
			get
			{
				return ResourceManager.GetString("strUsers_and_Cards", _resourceCulture);
			}
		}
		
		public static string strUsers_by_Access_Group
		{
			get
			{
				return ResourceManager.GetString("strUsers_by_Access_Group", _resourceCulture);
			}
		}
		
		public static string strUsers_by_Department
		{
			get
			{
				return ResourceManager.GetString("strUsers_by_Department", _resourceCulture);
			}
		}
		
		public static string strUsersImported
		{
			get
			{
				return ResourceManager.GetString("strUsersImported", _resourceCulture);
			}
		}
		
		public static string strUsersList
		{
			get
			{
				return ResourceManager.GetString("strUsersList", _resourceCulture);
			}
		}
		
		public static string strUserSlotUnknownInDatabase
		{
			get
			{
				return ResourceManager.GetString("strUserSlotUnknownInDatabase", _resourceCulture);
			}
		}
		
		public static string strUsersOutputGroup
		{
			get
			{
				return ResourceManager.GetString("strUsersOutputGroup", _resourceCulture);
			}
		}
		
		public static string strUserValidation
		{
			get
			{
				return ResourceManager.GetString("strUserValidation", _resourceCulture);
			}
		}
		
		public static string strUsrAccRights
		{
			get
			{
				return ResourceManager.GetString("strUsrAccRights", _resourceCulture);
			}
		}
		
		public static string strUsrDetReport
		{
			get
			{
				return ResourceManager.GetString("strUsrDetReport", _resourceCulture);
			}
		}
		
		public static string strValidDateFrom
		{
			get
			{
				return ResourceManager.GetString("strValidDateFrom", _resourceCulture);
			}
		}
		
		public static string strValidSeparators
		{
			get
			{
				return ResourceManager.GetString("strValidSeparators", _resourceCulture);
			}
		}
		
		public static string strValue_cant_be_less_than
		{
			get
			{
				return ResourceManager.GetString("strValue_cant_be_less_than", _resourceCulture);
			}
		}
		
		public static string strValue_length_cant_be_greater_than
		{
			get
			{
				return ResourceManager.GetString("strValue_length_cant_be_greater_than", _resourceCulture);
			}
		}
		
		public static string strValue_must_contain_only_hex_digits09AF
		{
			get
			{
				return ResourceManager.GetString("strValue_must_contain_only_hex_digits09AF", _resourceCulture);
			}
		}
		
		public static string strValue_must_contain_only_hex_digits09BF
		{
			get
			{
				return ResourceManager.GetString("strValue_must_contain_only_hex_digits09BF", _resourceCulture);
			}
		}
		
		public static string strValueBinary
		{
			get
			{
				return ResourceManager.GetString("strValueBinary", _resourceCulture);
			}
		}
		
		public static string strValueDecimal
		{
			get
			{
				return ResourceManager.GetString("strValueDecimal", _resourceCulture);
			}
		}
		
		public static string strVehicle
		{
			get
			{
				return ResourceManager.GetString("strVehicle", _resourceCulture);
			}
		}
		
		public static string strVehicleAccessGroup
		{
			get
			{
				return ResourceManager.GetString("strVehicleAccessGroup", _resourceCulture);
			}
		}
		
		public static string strVehicleAccessGroups
		{
			get
			{
				return ResourceManager.GetString("strVehicleAccessGroups", _resourceCulture);
			}
		}
		
		public static string strVEHICLEDOOR
		{
			get
			{
				return ResourceManager.GetString("strVEHICLEDOOR", _resourceCulture);
			}
		}
		
		public static string strVehicleManufactor
		{
			get
			{
				return ResourceManager.GetString("strVehicleManufactor", _resourceCulture);
			}
		}
		
		public static string strVehiclePlate
		{
			get
			{
				return ResourceManager.GetString("strVehiclePlate", _resourceCulture);
			}
		}
		
		public static string strVehiclePlateShouldBeDifferentFromExistingVehiclePlates
		{
			get
			{
				return ResourceManager.GetString("strVehiclePlateShouldBeDifferentFromExistingVehiclePlates", _resourceCulture);
			}
		}
		
		public static string strVehicles
		{
			get
			{
				return ResourceManager.GetString("strVehicles", _resourceCulture);
			}
		}
		
		public static string strVehicleType
		{
			get
			{
				return ResourceManager.GetString("strVehicleType", _resourceCulture);
			}
		}
		
		public static string strVehicleType_assigned_to_Configuration
		{
			get
			{
				return ResourceManager.GetString("strVehicleType_assigned_to_Configuration", _resourceCulture);
			}
		}
		
		public static string strVehicleTypes
		{
			get
			{
				return ResourceManager.GetString("strVehicleTypes", _resourceCulture);
			}
		}
		
		public static string strVenezuela
		{
			get
			{
				return ResourceManager.GetString("strVenezuela", _resourceCulture);
			}
		}
		
		public static string strVersion
		{
			get
			{
				return ResourceManager.GetString("strVersion", _resourceCulture);
			}
		}
		
		public static string strVexp_status
		{
			get
			{
				return ResourceManager.GetString("strVexp_status", _resourceCulture);
			}
		}
		
		public static string strVideoIntegration
		{
			get
			{
				return ResourceManager.GetString("strVideoIntegration", _resourceCulture);
			}
		}
		
		public static string strVideoOptions
		{
			get
			{
				return ResourceManager.GetString("strVideoOptions", _resourceCulture);
			}
		}
		
		public static string strViewLastHourAccess
		{
			get
			{
				return ResourceManager.GetString("strViewLastHourAccess", _resourceCulture);
			}
		}
		
		public static string strViewPeriodicalAccess
		{
			get
			{
				return ResourceManager.GetString("strViewPeriodicalAccess", _resourceCulture);
			}
		}
		
		public static string strViewServerState
		{
			get
			{
				return ResourceManager.GetString("strViewServerState", _resourceCulture);
			}
		}
		
		public static string strVINstatus
		{
			get
			{
				return ResourceManager.GetString("strVINstatus", _resourceCulture);
			}
		}
		
		public static string strVisByDep
		{
			get
			{
				return ResourceManager.GetString("strVisByDep", _resourceCulture);
			}
		}
		
		public static string strVisByUsr
		{
			get
			{
				return ResourceManager.GetString("strVisByUsr", _resourceCulture);
			}
		}
		
		public static string strVisDetReport
		{
			get
			{
				return ResourceManager.GetString("strVisDetReport", _resourceCulture);
			}
		}
		
		public static string strVisitor
		{
			get
			{
				return ResourceManager.GetString("strVisitor", _resourceCulture);
			}
		}
		
		public static string strVisitor_by_Department
		{
			get
			{
				return ResourceManager.GetString("strVisitor_by_Department", _resourceCulture);
			}
		}
		
		public static string strVisitor_by_User
		{
			get
			{
				return ResourceManager.GetString("strVisitor_by_User", _resourceCulture);
			}
		}
		
		public static string strVisitor_details_report
		{
			get
			{
				return ResourceManager.GetString("strVisitor_details_report", _resourceCulture);
			}
		}
		
		public static string strVisitor_number
		{
			get
			{
				return ResourceManager.GetString("strVisitor_number", _resourceCulture);
			}
		}
		
		public static string strVisitorByDepartment
		{
			get
			{
				return ResourceManager.GetString("strVisitorByDepartment", _resourceCulture);
			}
		}
		
		public static string strVisitorByUser
		{
			get
			{
				return ResourceManager.GetString("strVisitorByUser", _resourceCulture);
			}
		}
		
		public static string strVisitorDetails
		{
			get
			{
				return ResourceManager.GetString("strVisitorDetails", _resourceCulture);
			}
		}
		
		public static string strVisitorNum
		{
			get
			{
				return ResourceManager.GetString("strVisitorNum", _resourceCulture);
			}
		}
		
		public static string strVisitors
		{
			get
			{
				return ResourceManager.GetString("strVisitors", _resourceCulture);
			}
		}
		
		public static string strVisitors_by_department_report
		{
			get
			{
				return ResourceManager.GetString("strVisitors_by_department_report", _resourceCulture);
			}
		}
		
		public static string strVisitors_by_user
		{
			get
			{
				return ResourceManager.GetString("strVisitors_by_user", _resourceCulture);
			}
		}
		
		public static string strVisitors_report
		{
			get
			{
				return ResourceManager.GetString("strVisitors_report", _resourceCulture);
			}
		}
		
		public static string strVisitorsList
		{
			get
			{
				return ResourceManager.GetString("strVisitorsList", _resourceCulture);
			}
		}
		
		public static string strVisitorValidation
		{
			get
			{
				return ResourceManager.GetString("strVisitorValidation", _resourceCulture);
			}
		}
		
		public static string strVisReport
		{
			get
			{
				return ResourceManager.GetString("strVisReport", _resourceCulture);
			}
		}
		
		public static string strVissByDep
		{
			get
			{
				return ResourceManager.GetString("strVissByDep", _resourceCulture);
			}
		}
		
		public static string strVissByUsr
		{
			get
			{
				return ResourceManager.GetString("strVissByUsr", _resourceCulture);
			}
		}
		
		public static string strVissReport
		{
			get
			{
				return ResourceManager.GetString("strVissReport", _resourceCulture);
			}
		}
		
		public static string strVallaFen_recording
		{
			get
			{
				return ResourceManager.GetString("strVallaFen_recording", _resourceCulture);
			}
		}
		
		public static string strVallafen_recording_startedAre_you_sure_you_want_to_close_the_screen
		{
			get
			{
				return ResourceManager.GetString("strVallafen_recording_startedAre_you_sure_you_want_to_close_the_screen", _resourceCulture);
			}
		}
		
		public static string strVallaFenRecording
		{
			get
			{
				return ResourceManager.GetString("strVallaFenRecording", _resourceCulture);
			}
		}
		
		public static string strVallaFenServer
		{
			get
			{
				return ResourceManager.GetString("strVallaFenServer", _resourceCulture);
			}
		}
		
		public static string strVallaFenServerError
		{
			get
			{
				return ResourceManager.GetString("strVallaFenServerError", _resourceCulture);
			}
		}
		
		public static string strVoiceAlert
		{
			get
			{
				return ResourceManager.GetString("strVoiceAlert", _resourceCulture);
			}
		}
		
		public static string strVoiceMute
		{
			get
			{
				return ResourceManager.GetString("strVoiceMute", _resourceCulture);
			}
		}
		
		public static string strVOUTstatus
		{
			get
			{
				return ResourceManager.GetString("strVOUTstatus", _resourceCulture);
			}
		}
		
		public static string strWait
		{
			get
			{
				return ResourceManager.GetString("strWait", _resourceCulture);
			}
		}
		
		public static string strWalk_zone_tested
		{
			get
			{
				return ResourceManager.GetString("strWalk_zone_tested", _resourceCulture);
			}
		}
		
		public static string strWALKWAY
		{
			get
			{
				return ResourceManager.GetString("strWALKWAY", _resourceCulture);
			}
		}
		
		public static string strWantStopSearch
		{
			get
			{
				return ResourceManager.GetString("strWantStopSearch", _resourceCulture);
			}
		}
		
		public static string strWantToDelete
		{
			get
			{
				return ResourceManager.GetString("strWantToDelete", _resourceCulture);
			}
		}
		
		public static string strWantToDeleteTheReport
		{
			get
			{
				return ResourceManager.GetString("strWantToDeleteTheReport", _resourceCulture);
			}
		}
		
		public static string strWAREHOUSE
		{
			get
			{
				return ResourceManager.GetString("strWAREHOUSE", _resourceCulture);
			}
		}
		
		public static string strWarning
		{
			get
			{
				return ResourceManager.GetString("strWarning", _resourceCulture);
			}
		}
		
		public static string strWarning_Old_bootloader_version_detectedIt_is
		{
			get
			{
				return ResourceManager.GetString("strWarning_Old_bootloader_version_detectedIt_is", _resourceCulture);
			}
		}
		
		public static string strWarningCondition
		{
			get
			{
				return ResourceManager.GetString("strWarningCondition", _resourceCulture);
			}
		}
		
		public static string strWatchdog
		{
			get
			{
				return ResourceManager.GetString("strWatchdog", _resourceCulture);
			}
		}
		
		public static string strWaveAudioFile
		{
			get
			{
				return ResourceManager.GetString("strWaveAudioFile", _resourceCulture);
			}
		}
		
		public static string strWed
		{
			get
			{
				return ResourceManager.GetString("strWed", _resourceCulture);
			}
		}
		
		public static string strWednesday
		{
			get
			{
				return ResourceManager.GetString("strWednesday", _resourceCulture);
			}
		}
		
		public static string strWeeks
		{
			get
			{
				return ResourceManager.GetString("strWeeks", _resourceCulture);
			}
		}
		
		public static string strWhatReport
		{
			get
			{
				return ResourceManager.GetString("strWhatReport", _resourceCulture);
			}
		}
		
		public static string strWhich_events_would_you_like_in_your_report
		{
			get
			{
				return ResourceManager.GetString("strWhich_events_would_you_like_in_your_report", _resourceCulture);
			}
		}
		
		public static string strWhich_Operators_would_you_like_in_your_report
		{
			get
			{
				return ResourceManager.GetString("strWhich_Operators_would_you_like_in_your_report", _resourceCulture);
			}
		}
		
		public static string strWhich_User
		{
			get
			{
				return ResourceManager.GetString("strWhich_User", _resourceCulture);
			}
		}
		
		public static string strWhichDepartments
		{
			get
			{
				return ResourceManager.GetString("strWhichDepartments", _resourceCulture);
			}
		}
		
		public static string strWhichDependence
		{
			get
			{
				return ResourceManager.GetString("strWhichDependence", _resourceCulture);
			}
		}
		
		public static string strWhichEvnts
		{
			get
			{
				return ResourceManager.GetString("strWhichEvnts", _resourceCulture);
			}
		}
		
		public static string strWhichOpers
		{
			get
			{
				return ResourceManager.GetString("strWhichOpers", _resourceCulture);
			}
		}
		
		public static string strWhichReaders
		{
			get
			{
				return ResourceManager.GetString("strWhichReaders", _resourceCulture);
			}
		}
		
		public static string strWhichUsers
		{
			get
			{
				return ResourceManager.GetString("strWhichUsers", _resourceCulture);
			}
		}
		
		public static string strWhichVisitors
		{
			get
			{
				return ResourceManager.GetString("strWhichVisitors", _resourceCulture);
			}
		}
		
		public static string strWhoArrivedLateToday
		{
			get
			{
				return ResourceManager.GetString("strWhoArrivedLateToday", _resourceCulture);
			}
		}
		
		public static string strWhoArrivedToday
		{
			get
			{
				return ResourceManager.GetString("strWhoArrivedToday", _resourceCulture);
			}
		}
		
		public static string strWhoHasBeenInToday
		{
			get
			{
				return ResourceManager.GetString("strWhoHasBeenInToday", _resourceCulture);
			}
		}
		
		public static string strWhoIsOutToday
		{
			get
			{
				return ResourceManager.GetString("strWhoIsOutToday", _resourceCulture);
			}
		}
		
		public static string strWhoLeftEarlyToday
		{
			get
			{
				return ResourceManager.GetString("strWhoLeftEarlyToday", _resourceCulture);
			}
		}
		
		public static string strWhosBeenToday
		{
			get
			{
				return ResourceManager.GetString("strWhosBeenToday", _resourceCulture);
			}
		}
		
		public static string strWiegand26Bits
		{
			get
			{
				return ResourceManager.GetString("strWiegand26Bits", _resourceCulture);
			}
		}
		
		public static string strWiegand26Bits_with_facility
		{
			get
			{
				return ResourceManager.GetString("strWiegand26Bits_with_facility", _resourceCulture);
			}
		}
		
		public static string strWiegand32Bits
		{
			get
			{
				return ResourceManager.GetString("strWiegand32Bits", _resourceCulture);
			}
		}
		
		public static string strWiegand32BitsReversed
		{
			get
			{
				return ResourceManager.GetString("strWiegand32BitsReversed", _resourceCulture);
			}
		}
		
		public static string strWiegand34Bits
		{
			get
			{
				return ResourceManager.GetString("strWiegand34Bits", _resourceCulture);
			}
		}
		
		public static string strWiegand35Bits
		{
			get
			{
				return ResourceManager.GetString("strWiegand35Bits", _resourceCulture);
			}
		}
		
		public static string strWiegand37AWID
		{
			get
			{
				return ResourceManager.GetString("strWiegand37AWID", _resourceCulture);
			}
		}
		
		public static string strWiegand37Bits
		{
			get
			{
				return ResourceManager.GetString("strWiegand37Bits", _resourceCulture);
			}
		}
		
		public static string strWiegand37BitsWithFacililty
		{
			get
			{
				return ResourceManager.GetString("strWiegand37BitsWithFacililty", _resourceCulture);
			}
		}
		
		public static string strWiegand37First3bit
		{
			get
			{
				return ResourceManager.GetString("strWiegand37First3bit", _resourceCulture);
			}
		}
		
		public static string strWiegand37LongID
		{
			get
			{
				return ResourceManager.GetString("strWiegand37LongID", _resourceCulture);
			}
		}
		
		public static string strWiegand37Brarenix
		{
			get
			{
				return ResourceManager.GetString("strWiegand37Brarenix", _resourceCulture);
			}
		}
		
		public static string strWiegand38BitBrarenixProprietary
		{
			get
			{
				return ResourceManager.GetString("strWiegand38BitBrarenixProprietary", _resourceCulture);
			}
		}
		
		public static string strWiegand38Brarenix
		{
			get
			{
				return ResourceManager.GetString("strWiegand38Brarenix", _resourceCulture);
			}
		}
		
		public static string strWiegand40Bits
		{
			get
			{
				return ResourceManager.GetString("strWiegand40Bits", _resourceCulture);
			}
		}
		
		public static string strWiegand40PCSCBits
		{
			get
			{
				return ResourceManager.GetString("strWiegand40PCSCBits", _resourceCulture);
			}
		}
		
		public static string strWiegand4Bits
		{
			get
			{
				return ResourceManager.GetString("strWiegand4Bits", _resourceCulture);
			}
		}
		
		public static string strWiegand56Bits
		{
			get
			{
				return ResourceManager.GetString("strWiegand56Bits", _resourceCulture);
			}
		}
		
		public static string strWiegand64Bits
		{
			get
			{
				return ResourceManager.GetString("strWiegand64Bits", _resourceCulture);
			}
		}
		
		public static string strWiegand6HID
		{
			get
			{
				return ResourceManager.GetString("strWiegand6HID", _resourceCulture);
			}
		}
		
		public static string strWiegand6Brarenix
		{
			get
			{
				return ResourceManager.GetString("strWiegand6Brarenix", _resourceCulture);
			}
		}
		
		public static string strWiegand8Brust
		{
			get
			{
				return ResourceManager.GetString("strWiegand8Brust", _resourceCulture);
			}
		}
		
		public static string strWiredSiren
		{
			get
			{
				return ResourceManager.GetString("strWiredSiren", _resourceCulture);
			}
		}
		
		public static string strWiredSirenRelayPolarity
		{
			get
			{
				return ResourceManager.GetString("strWiredSirenRelayPolarity", _resourceCulture);
			}
		}
		
		public static string strWiredZoneOK
		{
			get
			{
				return ResourceManager.GetString("strWiredZoneOK", _resourceCulture);
			}
		}
		
		public static string strWiredZoneShorted
		{
			get
			{
				return ResourceManager.GetString("strWiredZoneShorted", _resourceCulture);
			}
		}
	}
}
