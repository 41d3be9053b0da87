using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The main window's events pane: the server's events as they come (newest first), those of
    /// the last day read from the server when it opens, each row in its user's colour. Its menu
    /// chooses what is shown online: all events, or the system events too.
    /// </summary>
    public class frmEvents : LocalizableForm
    {
        /// <summary>
        /// The most rows the pane keeps; older ones drop off its end.
        /// </summary>
        public const int MAX_ROWS = 1000;

        public DataGridView grdStatus;
        public ContextMenu mnuEvents;
        public MenuItem mnuOnlineAll;
        public MenuItem mnuSystem;
        public Button btnCameraList;

        private readonly Dictionary<int, Color> employeeColors = new Dictionary<int, Color>();

        public frmEvents()
        {
            grdStatus = new DataGridView();
            grdStatus.Name = "grdStatus";
            grdStatus.Dock = DockStyle.Fill;
            grdStatus.ReadOnly = true;
            grdStatus.AllowUserToAddRows = false;
            grdStatus.RowHeadersVisible = false;
            grdStatus.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdStatus.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdStatus.Columns.Add("colDate", Strings.strDate);
            grdStatus.Columns.Add("colDescription", Strings.strDescription);
            grdStatus.Columns.Add("colSource", Strings.strSource);
            grdStatus.Columns.Add("colDetails", Strings.strDetails);
            mnuOnlineAll = new MenuItem(Strings.strOnlineConsole);
            mnuOnlineAll.Checked = true;
            mnuOnlineAll.Click += delegate { mnuOnlineAll.Checked = !mnuOnlineAll.Checked; };
            mnuSystem = new MenuItem(Strings.strSystem);
            mnuSystem.Checked = true;
            mnuSystem.Click += delegate { mnuSystem.Checked = !mnuSystem.Checked; };
            mnuEvents = new ContextMenu(new[] { mnuOnlineAll, mnuSystem });
            grdStatus.ContextMenu = mnuEvents;
            btnCameraList = new Button();
            btnCameraList.Name = "btnCameraList";
            btnCameraList.Dock = DockStyle.Top;
            btnCameraList.Visible = false;
            Controls.Add(grdStatus);
            Controls.Add(btnCameraList);
            Name = "frmEvents";
            Text = Strings.strEvents;
        }

        /// <summary>
        /// Shows one event (a panel's, an HLX panel's, a server message or another entity's) in a
        /// row of its own, at the top or the end.
        /// </summary>
        public void AddSingleRow(object item, bool atTop)
        {
            BaseEntityInfo entity = item as BaseEntityInfo;
            if (entity == null)
                return;
            object[] values = RowValues(entity);
            int index;
            if (atTop)
            {
                grdStatus.Rows.Insert(0, values);
                index = 0;
            }
            else
            {
                index = grdStatus.Rows.Add(values);
            }
            DataGridViewRow row = grdStatus.Rows[index];
            row.Tag = entity;
            EventPanelInfo ev = entity as EventPanelInfo;
            Color color;
            if (ev != null && employeeColors.TryGetValue(ev.IdEmpNum, out color))
                row.DefaultCellStyle.ForeColor = color;
            while (grdStatus.Rows.Count > MAX_ROWS)
                grdStatus.Rows.RemoveAt(atTop ? grdStatus.Rows.Count - 1 : 0);
        }

        private static object[] RowValues(BaseEntityInfo entity)
        {
            EventPanelInfo ev = entity as EventPanelInfo;
            if (ev != null)
                return new object[] { MainHelper.ToLocalDateString(ev.dtEventReal), EventPanelInfo.SetEventDescription(ev.iEventType, ev.iEventSubType, ev.iEventSource), ev.tDesc, ev.tFullName };
            HlxEventInfo hlx = entity as HlxEventInfo;
            if (hlx != null)
                return new object[] { MainHelper.ToLocalDateStringHLX(hlx.EventDate), hlx.EventTypeDescription, hlx.tDesc, String.Empty };
            MessageInfo message = entity as MessageInfo;
            if (message != null)
                return new object[] { MainHelper.ToLocalDateString(message.dtDate), message.tEvent, String.IsNullOrEmpty(message.tOperator) ? message.tLocation : message.tOperator, message.tDetails };
            return new object[] { MainHelper.ToLocalDateString(DateTime.Now), entity.tDesc, String.Empty, String.Empty };
        }

        /// <summary>
        /// Shows the event's new alarm state in the row of the same event.
        /// </summary>
        public void UpdateAlarmRow(EventPanelInfo ev)
        {
            foreach (DataGridViewRow row in grdStatus.Rows)
            {
                EventPanelInfo shown = row.Tag as EventPanelInfo;
                if (shown != null && shown.ID == ev.ID)
                {
                    row.Tag = ev;
                    object[] values = RowValues(ev);
                    for (int i = 0; i < values.Length; i++)
                        row.Cells[i].Value = values[i];
                }
            }
        }

        /// <summary>
        /// Reads the users' colours from the server.
        /// </summary>
        public void EmployeeColorList()
        {
            employeeColors.Clear();
            try
            {
                foreach (EmployeeInfo employee in frmServerRequest.Employees_GetEmployeesColor() ?? new EmployeeInfo[0])
                    employeeColors[employee.ID] = employee.cColor;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Shows the events of the last day, as the server holds them.
        /// </summary>
        public void GetEventsFromDB()
        {
            try
            {
                EventPanelInfo[] events = frmServerRequest.Events_GetEventsAll(DateTime.Now.AddDays(-1), DateTime.Now) ?? new EventPanelInfo[0];
                grdStatus.Rows.Clear();
                foreach (EventPanelInfo ev in events.OrderBy(e => e.dtEventReal))
                    AddSingleRow(ev, true);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Car parking counts changed: the rows are shown again.
        /// </summary>
        public void RefreshCarParking()
        {
            grdStatus.Invalidate();
        }

        /// <summary>
        /// Shows the camera list button once cameras exist.
        /// </summary>
        public void ShowCameraListButton()
        {
            btnCameraList.Visible = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            EmployeeColorList();
            GetEventsFromDB();
        }
    }
}
