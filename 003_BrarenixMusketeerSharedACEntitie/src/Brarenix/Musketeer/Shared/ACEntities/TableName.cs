namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Names of the database tables and views the server's data layer reads by name.
    /// </summary>
    public static class TableName
    {
        public const string tblCard = "tblCard";
        public const string tblEmployeeUserField = "tblEmployeeUserField";
        public const string tblEmployees = "tblEmployees";
        public const string tblEvents = "tblEvents";
        public const string tblMassDownload = "tblMassDownload";
        public const string tblPanelsFilter = "tblPanelsFilter";
        public const string tblReaderRuleData = "tblReaderRuleData";
        public const string ViewlReaderFormatRuleData = "ViewlReaderFormatRuleData";
    }
}
