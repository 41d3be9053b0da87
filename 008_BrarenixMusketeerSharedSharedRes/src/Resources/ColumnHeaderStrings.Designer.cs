namespace Brarenix.Musketeer.Shared.SharedResources.Resources
{
    /// <summary>
    /// A strongly-typed string resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    public class ColumnHeaderStrings
    {
        private static global::System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnHeaderStrings"></see> class.
        /// </summary>
        public ColumnHeaderStrings()
        {
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the <see cref="ResourceManager"></see> property.
        /// </summary>
        public static object InternalSyncObject
        {
            get
            {
                if ((_internalSyncObject == null))
                {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        /// <summary>
        /// Returns the cached <c>ResourceManager</c> instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((_resourceManager == null))
                {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if ((_resourceManager == null))
                        {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Brarenix.Musketeer.Shared.SharedResources.Resources.ColumnHeaderStrings", typeof(ColumnHeaderStrings).Assembly));
                        }
                    }
                    finally
                    {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }
        public static string strAbsenceDays
        {
            get
            {
                return ResourceManager.GetString("strAbsenceDays", _resourceCulture);
            }
        }
        public static string strAccessArea
        {
            get
            {
                return ResourceManager.GetString("strAccessArea", _resourceCulture);
            }
        }
        public static string strAccessGroup
        {
            get
            {
                return ResourceManager.GetString("strAccessGroup", _resourceCulture);
            }
        }
        public static string strAccessGroupNumber
        {
            get
            {
                return ResourceManager.GetString("strAccessGroupNumber", _resourceCulture);
            }
        }
        public static string strActivitystartdelay
        {
            get
            {
                return ResourceManager.GetString("strActivitystartdelay", _resourceCulture);
            }
        }
        public static string strAddCameras
        {
            get
            {
                return ResourceManager.GetString("strAddCameras", _resourceCulture);
            }
        }
        public static string strAddress
        {
            get
            {
                return ResourceManager.GetString("strAddress", _resourceCulture);
            }
        }
        public static string strAlarm
        {
            get
            {
                return ResourceManager.GetString("strAlarm", _resourceCulture);
            }
        }
        public static string strAutoArrival
        {
            get
            {
                return ResourceManager.GetString("strAutoArrival", _resourceCulture);
            }
        }
        public static string strAutoExit
        {
            get
            {
                return ResourceManager.GetString("strAutoExit", _resourceCulture);
            }
        }
        public static string strAutomaticAntipassback
        {
            get
            {
                return ResourceManager.GetString("strAutomaticAntipassback", _resourceCulture);
            }
        }
        public static string strAutoRelock
        {
            get
            {
                return ResourceManager.GetString("strAutoRelock", _resourceCulture);
            }
        }
        public static string strAverage
        {
            get
            {
                return ResourceManager.GetString("strAverage", _resourceCulture);
            }
        }
        public static string strAverageWorkingHours
        {
            get
            {
                return ResourceManager.GetString("strAverageWorkingHours", _resourceCulture);
            }
        }
        public static string strBootloader
        {
            get
            {
                return ResourceManager.GetString("strBootloader", _resourceCulture);
            }
        }
        public static string strBroadcastAddress
        {
            get
            {
                return ResourceManager.GetString("strBroadcastAddress", _resourceCulture);
            }
        }
        public static string strCardCode
        {
            get
            {
                return ResourceManager.GetString("strCardCode", _resourceCulture);
            }
        }
        public static string strCardName
        {
            get
            {
                return ResourceManager.GetString("strCardName", _resourceCulture);
            }
        }
        public static string strCardNumber
        {
            get
            {
                return ResourceManager.GetString("strCardNumber", _resourceCulture);
            }
        }
        public static string strCardStatus
        {
            get
            {
                return ResourceManager.GetString("strCardStatus", _resourceCulture);
            }
        }
        public static string strCarParkingGroupNumber
        {
            get
            {
                return ResourceManager.GetString("strCarParkingGroupNumber", _resourceCulture);
            }
        }
        public static string strChanel
        {
            get
            {
                return ResourceManager.GetString("strChanel", _resourceCulture);
            }
        }
        public static string strComments
        {
            get
            {
                return ResourceManager.GetString("strComments", _resourceCulture);
            }
        }
        public static string strCommunicationType
        {
            get
            {
                return ResourceManager.GetString("strCommunicationType", _resourceCulture);
            }
        }
        public static string strConfiguration
        {
            get
            {
                return ResourceManager.GetString("strConfiguration", _resourceCulture);
            }
        }
        public static string strCredentialType
        {
            get
            {
                return ResourceManager.GetString("strCredentialType", _resourceCulture);
            }
        }
        public static string strDate
        {
            get
            {
                return ResourceManager.GetString("strDate", _resourceCulture);
            }
        }
        public static string strDay
        {
            get
            {
                return ResourceManager.GetString("strDay", _resourceCulture);
            }
        }
        public static string strDepartment
        {
            get
            {
                return ResourceManager.GetString("strDepartment", _resourceCulture);
            }
        }
        public static string strDepartmentNumber
        {
            get
            {
                return ResourceManager.GetString("strDepartmentNumber", _resourceCulture);
            }
        }
        public static string strDescription
        {
            get
            {
                return ResourceManager.GetString("strDescription", _resourceCulture);
            }
        }
        public static string strDestination
        {
            get
            {
                return ResourceManager.GetString("strDestination", _resourceCulture);
            }
        }
        public static string strDestinationType
        {
            get
            {
                return ResourceManager.GetString("strDestinationType", _resourceCulture);
            }
        }
        public static string strDetails
        {
            get
            {
                return ResourceManager.GetString("strDetails", _resourceCulture);
            }
        }
        public static string strDirection
        {
            get
            {
                return ResourceManager.GetString("strDirection", _resourceCulture);
            }
        }
        public static string strDuration
        {
            get
            {
                return ResourceManager.GetString("strDuration", _resourceCulture);
            }
        }
        public static string strEarlyLeave
        {
            get
            {
                return ResourceManager.GetString("strEarlyLeave", _resourceCulture);
            }
        }
        public static string strEditManufacture
        {
            get
            {
                return ResourceManager.GetString("strEditManufacture", _resourceCulture);
            }
        }
        public static string strEmploymentDate
        {
            get
            {
                return ResourceManager.GetString("strEmploymentDate", _resourceCulture);
            }
        }
        public static string strEnable
        {
            get
            {
                return ResourceManager.GetString("strEnable", _resourceCulture);
            }
        }
        public static string strEndDate
        {
            get
            {
                return ResourceManager.GetString("strEndDate", _resourceCulture);
            }
        }
        public static string strEvent
        {
            get
            {
                return ResourceManager.GetString("strEvent", _resourceCulture);
            }
        }
        public static string strEventDescription
        {
            get
            {
                return ResourceManager.GetString("strEventDescription", _resourceCulture);
            }
        }
        public static string strEventType
        {
            get
            {
                return ResourceManager.GetString("strEventType", _resourceCulture);
            }
        }
        public static string strEveryYear
        {
            get
            {
                return ResourceManager.GetString("strEveryYear", _resourceCulture);
            }
        }
        public static string strFacilityCode
        {
            get
            {
                return ResourceManager.GetString("strFacilityCode", _resourceCulture);
            }
        }
        public static string strFileName
        {
            get
            {
                return ResourceManager.GetString("strFileName", _resourceCulture);
            }
        }
        public static string strFileType
        {
            get
            {
                return ResourceManager.GetString("strFileType", _resourceCulture);
            }
        }
        public static string strFirmware
        {
            get
            {
                return ResourceManager.GetString("strFirmware", _resourceCulture);
            }
        }
        public static string strFirstName
        {
            get
            {
                return ResourceManager.GetString("strFirstName", _resourceCulture);
            }
        }
        public static string strFunction
        {
            get
            {
                return ResourceManager.GetString("strFunction", _resourceCulture);
            }
        }
        public static string strGatewayAddress
        {
            get
            {
                return ResourceManager.GetString("strGatewayAddress", _resourceCulture);
            }
        }
        public static string strHardwareVersion
        {
            get
            {
                return ResourceManager.GetString("strHardwareVersion", _resourceCulture);
            }
        }
        public static string strHlxPanel
        {
            get
            {
                return ResourceManager.GetString("strHlxPanel", _resourceCulture);
            }
        }
        public static string strHLXType
        {
            get
            {
                return ResourceManager.GetString("strHLXType", _resourceCulture);
            }
        }
        public static string strHostedDepartment
        {
            get
            {
                return ResourceManager.GetString("strHostedDepartment", _resourceCulture);
            }
        }
        public static string strHostedFirstName
        {
            get
            {
                return ResourceManager.GetString("strHostedFirstName", _resourceCulture);
            }
        }
        public static string strHostedLastName
        {
            get
            {
                return ResourceManager.GetString("strHostedLastName", _resourceCulture);
            }
        }
        public static string strHours
        {
            get
            {
                return ResourceManager.GetString("strHours", _resourceCulture);
            }
        }
        public static string strIn
        {
            get
            {
                return ResourceManager.GetString("strIn", _resourceCulture);
            }
        }
        public static string strInputManual
        {
            get
            {
                return ResourceManager.GetString("strInputManual", _resourceCulture);
            }
        }
        public static string strInsertCardsByUHF
        {
            get
            {
                return ResourceManager.GetString("strInsertCardsByUHF", _resourceCulture);
            }
        }
        public static string strIoBoardCheck
        {
            get
            {
                return ResourceManager.GetString("strIoBoardCheck", _resourceCulture);
            }
        }
        public static string strIpAddress
        {
            get
            {
                return ResourceManager.GetString("strIpAddress", _resourceCulture);
            }
        }
        public static string strIsNormallyClosed
        {
            get
            {
                return ResourceManager.GetString("strIsNormallyClosed", _resourceCulture);
            }
        }
        public static string strIssueNumber
        {
            get
            {
                return ResourceManager.GetString("strIssueNumber", _resourceCulture);
            }
        }
        public static string strKeypadType
        {
            get
            {
                return ResourceManager.GetString("strKeypadType", _resourceCulture);
            }
        }
        public static string strLanguage
        {
            get
            {
                return ResourceManager.GetString("strLanguage", _resourceCulture);
            }
        }
        public static string strLastCardEventDate
        {
            get
            {
                return ResourceManager.GetString("strLastCardEventDate", _resourceCulture);
            }
        }
        public static string strLastEventDate
        {
            get
            {
                return ResourceManager.GetString("strLastEventDate", _resourceCulture);
            }
        }
        public static string strLastName
        {
            get
            {
                return ResourceManager.GetString("strLastName", _resourceCulture);
            }
        }
        public static string strLateDays
        {
            get
            {
                return ResourceManager.GetString("strLateDays", _resourceCulture);
            }
        }
        public static string strLayoutType
        {
            get
            {
                return ResourceManager.GetString("strLayoutType", _resourceCulture);
            }
        }
        public static string strLocal
        {
            get
            {
                return ResourceManager.GetString("strLocal", _resourceCulture);
            }
        }
        public static string strLocation
        {
            get
            {
                return ResourceManager.GetString("strLocation", _resourceCulture);
            }
        }
        public static string strLockTime
        {
            get
            {
                return ResourceManager.GetString("strLockTime", _resourceCulture);
            }
        }
        public static string strLPRCamera
        {
            get
            {
                return ResourceManager.GetString("strLPRCamera", _resourceCulture);
            }
        }
        public static string strMuster
        {
            get
            {
                return ResourceManager.GetString("strMuster", _resourceCulture);
            }
        }
        public static string strNumOfStreams
        {
            get
            {
                return ResourceManager.GetString("strNumOfStreams", _resourceCulture);
            }
        }
        public static string strOpenTime
        {
            get
            {
                return ResourceManager.GetString("strOpenTime", _resourceCulture);
            }
        }
        public static string strOperation
        {
            get
            {
                return ResourceManager.GetString("strOperation", _resourceCulture);
            }
        }
        public static string strOperationMode
        {
            get
            {
                return ResourceManager.GetString("strOperationMode", _resourceCulture);
            }
        }
        public static string strOperationType
        {
            get
            {
                return ResourceManager.GetString("strOperationType", _resourceCulture);
            }
        }
        public static string strOperatorName
        {
            get
            {
                return ResourceManager.GetString("strOperatorName", _resourceCulture);
            }
        }
        public static string strOut
        {
            get
            {
                return ResourceManager.GetString("strOut", _resourceCulture);
            }
        }
        public static string strOutlookHolidays
        {
            get
            {
                return ResourceManager.GetString("strOutlookHolidays", _resourceCulture);
            }
        }
        public static string strOutputManual
        {
            get
            {
                return ResourceManager.GetString("strOutputManual", _resourceCulture);
            }
        }
        public static string strPanel
        {
            get
            {
                return ResourceManager.GetString("strPanel", _resourceCulture);
            }
        }
        public static string strPassword
        {
            get
            {
                return ResourceManager.GetString("strPassword", _resourceCulture);
            }
        }
        public static string strPerComputer
        {
            get
            {
                return ResourceManager.GetString("strPerComputer", _resourceCulture);
            }
        }
        public static string strPeriod
        {
            get
            {
                return ResourceManager.GetString("strPeriod", _resourceCulture);
            }
        }
        public static string strPhone
        {
            get
            {
                return ResourceManager.GetString("strPhone", _resourceCulture);
            }
        }
        public static string strPrint
        {
            get
            {
                return ResourceManager.GetString("strPrint", _resourceCulture);
            }
        }
        public static string strReader
        {
            get
            {
                return ResourceManager.GetString("strReader", _resourceCulture);
            }
        }
        public static string strReader_type
        {
            get
            {
                return ResourceManager.GetString("strReader_type", _resourceCulture);
            }
        }
        public static string strReaderManual
        {
            get
            {
                return ResourceManager.GetString("strReaderManual", _resourceCulture);
            }
        }
        public static string strReaderName
        {
            get
            {
                return ResourceManager.GetString("strReaderName", _resourceCulture);
            }
        }
        public static string strReaderNumber
        {
            get
            {
                return ResourceManager.GetString("strReaderNumber", _resourceCulture);
            }
        }
        public static string strReaderType
        {
            get
            {
                return ResourceManager.GetString("strReaderType", _resourceCulture);
            }
        }
        public static string strRecordingDate
        {
            get
            {
                return ResourceManager.GetString("strRecordingDate", _resourceCulture);
            }
        }
        public static string strReports
        {
            get
            {
                return ResourceManager.GetString("strReports", _resourceCulture);
            }
        }
        public static string strSaveReportDirectory
        {
            get
            {
                return ResourceManager.GetString("strSaveReportDirectory", _resourceCulture);
            }
        }
        public static string strServerVallaFen
        {
            get
            {
                return ResourceManager.GetString("strServerVallaFen", _resourceCulture);
            }
        }
        public static string strSettings
        {
            get
            {
                return ResourceManager.GetString("strSettings", _resourceCulture);
            }
        }
        public static string strSiteCode
        {
            get
            {
                return ResourceManager.GetString("strSiteCode", _resourceCulture);
            }
        }
        public static string strSize
        {
            get
            {
                return ResourceManager.GetString("strSize", _resourceCulture);
            }
        }
        public static string strSource
        {
            get
            {
                return ResourceManager.GetString("strSource", _resourceCulture);
            }
        }
        public static string strSourceType
        {
            get
            {
                return ResourceManager.GetString("strSourceType", _resourceCulture);
            }
        }
        public static string strStartDate
        {
            get
            {
                return ResourceManager.GetString("strStartDate", _resourceCulture);
            }
        }
        public static string strStatus
        {
            get
            {
                return ResourceManager.GetString("strStatus", _resourceCulture);
            }
        }
        public static string strSummaries
        {
            get
            {
                return ResourceManager.GetString("strSummaries", _resourceCulture);
            }
        }
        public static string strTime
        {
            get
            {
                return ResourceManager.GetString("strTime", _resourceCulture);
            }
        }
        public static string strTimeMMSS
        {
            get
            {
                return ResourceManager.GetString("strTimeMMSS", _resourceCulture);
            }
        }
        public static string strTimeZone
        {
            get
            {
                return ResourceManager.GetString("strTimeZone", _resourceCulture);
            }
        }
        public static string strTotalHours
        {
            get
            {
                return ResourceManager.GetString("strTotalHours", _resourceCulture);
            }
        }
        public static string strType
        {
            get
            {
                return ResourceManager.GetString("strType", _resourceCulture);
            }
        }
        public static string strUser
        {
            get
            {
                return ResourceManager.GetString("strUser", _resourceCulture);
            }
        }
        public static string strUserCredentials
        {
            get
            {
                return ResourceManager.GetString("strUserCredentials", _resourceCulture);
            }
        }
        public static string strUserId
        {
            get
            {
                return ResourceManager.GetString("strUserId", _resourceCulture);
            }
        }
        public static string strUserIdentification
        {
            get
            {
                return ResourceManager.GetString("strUserIdentification", _resourceCulture);
            }
        }
        public static string strUserName
        {
            get
            {
                return ResourceManager.GetString("strUserName", _resourceCulture);
            }
        }
        public static string strUserNumber
        {
            get
            {
                return ResourceManager.GetString("strUserNumber", _resourceCulture);
            }
        }
        public static string strValidDate
        {
            get
            {
                return ResourceManager.GetString("strValidDate", _resourceCulture);
            }
        }
        public static string strVehicleAccessGroup
        {
            get
            {
                return ResourceManager.GetString("strVehicleAccessGroup", _resourceCulture);
            }
        }
        public static string strVehiclePlate
        {
            get
            {
                return ResourceManager.GetString("strVehiclePlate", _resourceCulture);
            }
        }
        public static string strVehicleType
        {
            get
            {
                return ResourceManager.GetString("strVehicleType", _resourceCulture);
            }
        }
        public static string strVersion
        {
            get
            {
                return ResourceManager.GetString("strVersion", _resourceCulture);
            }
        }
        public static string strVisitors
        {
            get
            {
                return ResourceManager.GetString("strVisitors", _resourceCulture);
            }
        }
        public static string strWorkingDays
        {
            get
            {
                return ResourceManager.GetString("strWorkingDays", _resourceCulture);
            }
        }

        /// <summary>
        /// Provides strongly-typed resource names.
        /// </summary>
        public class ResourceNames
        {
            public const string strAbsenceDays = "strAbsenceDays";

            public const string strAccessArea = "strAccessArea";

            public const string strAccessGroup = "strAccessGroup";

            public const string strAccessGroupNumber = "strAccessGroupNumber";

            public const string strActivitystartdelay = "strActivitystartdelay";

            public const string strAddCameras = "strAddCameras";

            public const string strAddress = "strAddress";

            public const string strAlarm = "strAlarm";

            public const string strAutoArrival = "strAutoArrival";

            public const string strAutoExit = "strAutoExit";

            public const string strAutomaticAntipassback = "strAutomaticAntipassback";

            public const string strAutoRelock = "strAutoRelock";

            public const string strAverage = "strAverage";

            public const string strAverageWorkingHours = "strAverageWorkingHours";

            public const string strBootloader = "strBootloader";

            public const string strBroadcastAddress = "strBroadcastAddress";

            public const string strCardCode = "strCardCode";

            public const string strCardName = "strCardName";

            public const string strCardNumber = "strCardNumber";

            public const string strCardStatus = "strCardStatus";

            public const string strCarParkingGroupNumber = "strCarParkingGroupNumber";

            public const string strChanel = "strChanel";

            public const string strComments = "strComments";

            public const string strCommunicationType = "strCommunicationType";

            public const string strConfiguration = "strConfiguration";

            public const string strCredentialType = "strCredentialType";

            public const string strDate = "strDate";

            public const string strDay = "strDay";

            public const string strDepartment = "strDepartment";

            public const string strDepartmentNumber = "strDepartmentNumber";

            public const string strDescription = "strDescription";

            public const string strDestination = "strDestination";

            public const string strDestinationType = "strDestinationType";

            public const string strDetails = "strDetails";

            public const string strDirection = "strDirection";

            public const string strDuration = "strDuration";

            public const string strEarlyLeave = "strEarlyLeave";

            public const string strEditManufacture = "strEditManufacture";

            public const string strEmploymentDate = "strEmploymentDate";

            public const string strEnable = "strEnable";

            public const string strEndDate = "strEndDate";

            public const string strEvent = "strEvent";

            public const string strEventDescription = "strEventDescription";

            public const string strEventType = "strEventType";

            public const string strEveryYear = "strEveryYear";

            public const string strFacilityCode = "strFacilityCode";

            public const string strFileName = "strFileName";

            public const string strFileType = "strFileType";

            public const string strFirmware = "strFirmware";

            public const string strFirstName = "strFirstName";

            public const string strFunction = "strFunction";

            public const string strGatewayAddress = "strGatewayAddress";

            public const string strHardwareVersion = "strHardwareVersion";

            public const string strHlxPanel = "strHlxPanel";

            public const string strHLXType = "strHLXType";

            public const string strHostedDepartment = "strHostedDepartment";

            public const string strHostedFirstName = "strHostedFirstName";

            public const string strHostedLastName = "strHostedLastName";

            public const string strHours = "strHours";

            public const string strIn = "strIn";

            public const string strInputManual = "strInputManual";

            public const string strInsertCardsByUHF = "strInsertCardsByUHF";

            public const string strIoBoardCheck = "strIoBoardCheck";

            public const string strIpAddress = "strIpAddress";

            public const string strIsNormallyClosed = "strIsNormallyClosed";

            public const string strIssueNumber = "strIssueNumber";

            public const string strKeypadType = "strKeypadType";

            public const string strLanguage = "strLanguage";

            public const string strLastCardEventDate = "strLastCardEventDate";

            public const string strLastEventDate = "strLastEventDate";

            public const string strLastName = "strLastName";

            public const string strLateDays = "strLateDays";

            public const string strLayoutType = "strLayoutType";

            public const string strLocal = "strLocal";

            public const string strLocation = "strLocation";

            public const string strLockTime = "strLockTime";

            public const string strLPRCamera = "strLPRCamera";

            public const string strMuster = "strMuster";

            public const string strNumOfStreams = "strNumOfStreams";

            public const string strOpenTime = "strOpenTime";

            public const string strOperation = "strOperation";

            public const string strOperationMode = "strOperationMode";

            public const string strOperationType = "strOperationType";

            public const string strOperatorName = "strOperatorName";

            public const string strOut = "strOut";

            public const string strOutlookHolidays = "strOutlookHolidays";

            public const string strOutputManual = "strOutputManual";

            public const string strPanel = "strPanel";

            public const string strPassword = "strPassword";

            public const string strPerComputer = "strPerComputer";

            public const string strPeriod = "strPeriod";

            public const string strPhone = "strPhone";

            public const string strPrint = "strPrint";

            public const string strReader = "strReader";

            public const string strReader_type = "strReader_type";

            public const string strReaderManual = "strReaderManual";

            public const string strReaderName = "strReaderName";

            public const string strReaderNumber = "strReaderNumber";

            public const string strReaderType = "strReaderType";

            public const string strRecordingDate = "strRecordingDate";

            public const string strReports = "strReports";

            public const string strSaveReportDirectory = "strSaveReportDirectory";

            public const string strServerVallaFen = "strServerVallaFen";

            public const string strSettings = "strSettings";

            public const string strSiteCode = "strSiteCode";

            public const string strSize = "strSize";

            public const string strSource = "strSource";

            public const string strSourceType = "strSourceType";

            public const string strStartDate = "strStartDate";

            public const string strStatus = "strStatus";

            public const string strSummaries = "strSummaries";

            public const string strTime = "strTime";

            public const string strTimeMMSS = "strTimeMMSS";

            public const string strTimeZone = "strTimeZone";

            public const string strTotalHours = "strTotalHours";

            public const string strType = "strType";

            public const string strUser = "strUser";

            public const string strUserCredentials = "strUserCredentials";

            public const string strUserId = "strUserId";

            public const string strUserIdentification = "strUserIdentification";

            public const string strUserName = "strUserName";

            public const string strUserNumber = "strUserNumber";

            public const string strValidDate = "strValidDate";

            public const string strVehicleAccessGroup = "strVehicleAccessGroup";

            public const string strVehiclePlate = "strVehiclePlate";

            public const string strVehicleType = "strVehicleType";

            public const string strVersion = "strVersion";

            public const string strVisitors = "strVisitors";

            public const string strWorkingDays = "strWorkingDays";
        }
    }
}
