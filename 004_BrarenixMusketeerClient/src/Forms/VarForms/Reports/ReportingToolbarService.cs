/*
 * Supplies the reporting toolbar with two settable permission flags and a door action that
 * forwards straight to ManualOpenDoors.OpenDoors.
 */
using System.Collections.Concurrent;
using System.Windows;
using Brarenix.Reporting;
using Brarenix.VMS.Wpf.Common;

namespace Brarenix.Musketeer.Client.Forms.VarForms.Reports
{
    public class ReportingToolbarService : IReportingToolbarService
    {
        public bool CanEdit { get; set; }

        public bool ShowAttendanceDAT { get; set; }

        public void OpenDoor()
        {
            ManualOpenDoors.OpenDoors();
        }
    }

}
