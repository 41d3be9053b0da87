/*
 * Keeps the exact spelling of database column, view, command-parameter and stored-procedure names
 * in one place as internal string constants. Each value is checked against the database only when
 * a query runs, so a misspelt value is not caught at compile time. Because they are const, every
 * use is copied into the calling code when it compiles, so a changed value takes effect only once
 * those callers are rebuilt. ParamNames differs from the other classes in carrying the @ prefix of
 * a parameter name.
 */
namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Column names of the user tables and views (tblEmployees, tblCard, ...), as EmployeesDB
    /// reads and writes them.
    /// </summary>
    internal static class ColNames
    {
        /// <summary>
        /// The three names share the DualAuthentication prefix, but each value is the full column
        /// name, not a suffix to be combined with the prefix.
        /// </summary>
        internal const string DualAuthenticationForceTimezone = "DualAuthenticationForceTimezone";
        internal const string DualAuthenticationImmunityTimezone = "DualAuthenticationImmunityTimezone";
        internal const string DualAuthenticationTimezoneIsEnabled = "DualAuthenticationTimezoneIsEnabled";
        internal const string EmpNumCompany = "EmpNumCompany";
        internal const string IdAccessGroup = "IdAccessGroup";
        internal const string IdDepartment = "IdDepartment";
        internal const string IdDownload = "IdDownload";
        /// <summary>
        /// IdEmpNum and iEmployeeNum are separate names with separate values; the one used must
        /// match the column actually read.
        /// </summary>
        internal const string IdEmpNum = "IdEmpNum";
        internal const string IdMassDownload = "IdMassDownload";
        internal const string IdOutputsGroup = "IdOutputsGroup";
        internal const string IdPanel = "IdPanel";
        internal const string IdReader = "IdReader";
        internal const string IdTimeGroup = "IdTimeGroup";
        internal const string IdTimeZone = "IdTimeZone";
        internal const string IdUserNum = "IdUserNum";
        internal const string IdUserSlot = "IdUserSlot";
        /// <summary>
        /// These names keep their mixed case exactly, and a change of case matters wherever names
        /// are compared case-sensitively.
        /// </summary>
        internal const string bAccessDenied = "bAccessDenied";
        internal const string bColorA = "bColorA";
        internal const string bColorB = "bColorB";
        internal const string bColorG = "bColorG";
        internal const string bColorR = "bColorR";
        internal const string bEmailNotifications = "bEmailNotifications";
        internal const string bEnabledCount = "bEnabledCount";
        internal const string bExtended = "bExtended";
        internal const string bHLXArm = "bHLXArm";
        internal const string bHandicap = "bHandicap";
        internal const string bInterlockGroupImmunity = "bInterlockGroupImmunity";
        internal const string bMasterUser = "bMasterUser";
        internal const string bNewCounter = "bNewCounter";
        internal const string bValidDate = "bValidDate";
        internal const string bVisitDate = "bVisitDate";
        internal const string dtEmpDate = "dtEmpDate";
        internal const string dtStartDate = "dtStartDate";
        internal const string dtStopDate = "dtStopDate";
        internal const string dtVisitDateTime = "dtVisitDateTime";
        internal const string eVisitorDisable = "eVisitorDisable";
        internal const string iAntipassbackImmunity = "iAntipassbackImmunity";
        internal const string iCardCode = "iCardCode";
        internal const string iCounter = "iCounter";
        internal const string iEmployeeNum = "iEmployeeNum";
        internal const string iSiteCode = "iSiteCode";
        internal const string iUserId = "iUserId";
        internal const string iVisitorDepartment = "iVisitorDepartment";
        internal const string iVisitorEnableArea = "iVisitorEnableArea";
        internal const string iVisitorUser = "iVisitorUser";
        internal const string imgPicture = "imgPicture";
        internal const string tAddress = "tAddress";
        internal const string tCar = "tCar";
        internal const string tCodePIN = "tCodePIN";
        /// <summary>
        /// tCodePIN and tCodePINDuress differ only by a suffix. Swapping them in a query would
        /// silently read or write the other column.
        /// </summary>
        internal const string tCodePINDuress = "tCodePINDuress";
        internal const string tDescAccessGroup = "tDescAccessGroup";
        internal const string tDescDepartment = "tDescDepartment";
        internal const string tEmail = "tEmail";
        /// <summary>
        /// tEmail, tEmailAddress and tEmailTo are three distinct values. Each must match the column
        /// of the table or view it is used against.
        /// </summary>
        internal const string tEmailAddress = "tEmailAddress";
        internal const string tEmailMsg = "tEmailMsg";
        internal const string tEmailSubject = "tEmailSubject";
        internal const string tEmailTo = "tEmailTo";
        internal const string tFax = "tFax";
        internal const string tFirstName = "tFirstName";
        internal const string tHomeTel = "tHomeTel";
        internal const string tIdentification = "tIdentification";
        internal const string tLastName = "tLastName";
        internal const string tMiddleName = "tMiddleName";
        internal const string tMobile = "tMobile";
        internal const string tNotes = "tNotes";
        internal const string tPhotoFile = "tPhotoFile";
        internal const string tPosition = "tPosition";
        internal const string tTel = "tTel";
        internal const string tVisitorSpecialID = "tVisitorSpecialID";
        internal const string tVisitorUser = "tVisitorUser";
        internal const string wCardAndCardGroup = "wCardAndCardGroup";
        internal const string wParkingSubGroup = "wParkingSubGroup";
        internal const string wReader = "wReader";
    }

    /// <summary>
    /// Names of the database views EmployeesDB reads users through.
    /// </summary>
    internal static class ViewNames
    {
        /// <summary>
        /// Each value must match the database's view name exactly, including the underscore in
        /// ViewEmployeesExport_EmpNum.
        /// </summary>
        internal const string ViewEmployeeByReaderRights = "ViewEmployeeByReaderRights";
        internal const string ViewEmployeeColor = "ViewEmployeeColor";
        internal const string ViewEmployeesByPanel = "ViewEmployeesByPanel";
        internal const string ViewEmployeesExport_EmpNum = "ViewEmployeesExport_EmpNum";
        internal const string ViewPanelUserSlot = "ViewPanelUserSlot";
        internal const string ViewTimezoneReader = "ViewTimezoneReader";
        internal const string ViewUserDetails = "ViewUserDetails";
    }

    /// <summary>
    /// Parameter names of EmployeesDB's commands and stored procedures.
    /// </summary>
    internal static class ParamNames
    {
        /// <summary>
        /// IdDownload, IdPanel and iEmployeeNum appear both here and in ColNames. Use this class
        /// where a parameter name is needed, since these values carry the @ and the column names do
        /// not.
        /// </summary>
        internal const string IdDownload = "@IdDownload";
        internal const string IdPanel = "@IdPanel";
        internal const string Ids = "@Ids";
        /// <summary>
        /// bFailed has no ColNames counterpart and exists only as a parameter name.
        /// </summary>
        internal const string bFailed = "@bFailed";
        internal const string iEmployeeNum = "@iEmployeeNum";
    }

    /// <summary>
    /// Stored procedures EmployeesDB reads the users of mass downloads through.
    /// </summary>
    internal static class StoredProcedureNames
    {
        /// <summary>
        /// The values carry no schema prefix, so the database resolves them by its default schema
        /// rules.
        /// </summary>
        internal const string spEmployeesByDownloadId = "spEmployeesByDownloadId";
        internal const string spEmployeesByPanelDownloadIds = "spEmployeesByPanelDownloadIds";
    }
}
