using Brarenix.VMS.Wpf.Common;

namespace Brarenix.Reporting
{
    /// <summary>
    /// What the reports screen asks its host: whether the operator may edit, whether the attendance
    /// export shows, and the door button.
    /// </summary>
    public interface IReportingToolbarService : IOpenDoorToolbarService
    {
        bool CanEdit { get; set; }

        bool ShowAttendanceDAT { get; set; }
    }
}
