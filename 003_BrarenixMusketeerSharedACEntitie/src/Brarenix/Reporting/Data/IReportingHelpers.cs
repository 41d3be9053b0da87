using System;
using System.Collections.Generic;

using Brarenix.Reporting.Data.Queries;

namespace Brarenix.Reporting.Data
{
    /// <summary>
    /// Event names, alarm flag and event categories, as the access-control host defines them.
    /// </summary>
    public interface IReportingEventsHelper : IDisposable
    {
        bool IsAlarm(byte eventType);

        string EventDescription(byte eventType, byte eventSubType, byte eventSource);

        string AccessEventDescription(byte eventType);

        byte EventSourceToLinkSource(byte eventSource, byte eventSubType);

        IEnumerable<int> GetEventsInCategory(IEnumerable<int> eventCategories);

        IEnumerable<int> GetPanelEventsInCategory(IEnumerable<int> panelEventCategories);
    }

    /// <summary>
    /// Texts and dates in the host's language.
    /// </summary>
    public interface IReportingLocalizationHelper : IDisposable
    {
        string EmptyValueText { get; }

        DateTime ToPersianDate(DateTime date);

        string DepartmentDescription(string name);
    }

    /// <summary>
    /// Display names of panel-link codes (source, destination, event, operation).
    /// </summary>
    public interface IReportingPanelLinksHelper : IDisposable
    {
        string GetLinkSourceName(int ACType, int SourceType, byte Source);

        string GetLinkDestinationName(int panelId, byte destinationId, int destinationType);

        string LinkSorceTypeName(int sourceType);

        string LinkDestinationTypeName(int destinationType);

        string LinkEventTypeName(int eventType);

        string LinkOperationTypeName(int operationType);
    }

    /// <summary>
    /// The attendance report, worked out by the host's older report code.
    /// </summary>
    public interface ILegacyBlackBoxHelper
    {
        IList<AttendanceReportDTO> ProcessAttendance(AttendanceReportQuery query, IReportingDBContext DBContext, IEnumerable<int> users);
    }
}
