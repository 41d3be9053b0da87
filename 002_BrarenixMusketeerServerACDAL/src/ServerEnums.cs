namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// The operations of ReaderRuleDataDB, naming the connections they open.
    /// </summary>
    internal enum LastFunctionCalled
    {
        GetReaderRules,
        GetReaderFormatRulesByReaderFormat,
        GetReaderRuleByID,
        GetReaderRuleByFormatRuleId,
        InsertReaderRuleData,
        UpdateReaderRule,
        DeleteReaderRule,
        DeleteReaderRuleByFormatRuleId
    }

    /// <summary>
    /// Sort order of a listing; ASC is 0, so passed as CreateSELECTExpr's row count it asks for
    /// every row.
    /// </summary>
    internal enum Sorting
    {
        ASC = 0,
        DESC = 1
    }

    /// <summary>
    /// Card formats stored in tblCard.eCardType (1 = the standard 26-bit Wiegand card).
    /// </summary>
    internal enum eReaderFormatType : byte
    {
        ST_26 = 1,
        FF_26_37_34 = 2,
        PreAccessCard = 3
    }

    /// <summary>
    /// Who wrote a message of the server's log: the access-control program itself.
    /// </summary>
    internal enum EventSource
    {
        AxTrax
    }

    internal static class Enums
    {
        /// <summary>
        /// The computer a message of the server's log comes from.
        /// </summary>
        internal enum ComputerName
        {
            Server
        }
    }

    /// <summary>
    /// Week days of the time-attendance preview, Sunday first as in DayOfWeek, then holidays.
    /// </summary>
    internal enum eDays
    {
        eSunday,
        eMonday,
        eTuesday,
        eWednesday,
        eThursday,
        eFriday,
        eSaturday,
        eHoliday
    }

    /// <summary>
    /// Panel number of a log message that concerns no panel.
    /// </summary>
    internal static class Messages
    {
        internal const int UNDEFINED = 0;
    }

    /// <summary>
    /// Reader formats with a fixed id: the software (custom) format, which is kept out of the
    /// format lists.
    /// </summary>
    internal enum eSpecialReaderFormat
    {
        Software = 0
    }

    /// <summary>
    /// Panel-level link sources (tblLinksPanel.wSource of a panel link) that the server looks
    /// for: links started by the panel's time zone, and links of masked input alarms.
    /// </summary>
    internal enum enSource
    {
        eSourcePanelTimezone = 1
    }

    internal enum eLinkSession
    {
        INPUT_ALARM_MASKED = 2
    }

    /// <summary>
    /// Time-zone kinds of the older database that OldDB imports from; access-group time zones
    /// come first.
    /// </summary>
    internal enum TimeZoneType : byte
    {
        ACCESS_GROUPS = 1
    }
}
