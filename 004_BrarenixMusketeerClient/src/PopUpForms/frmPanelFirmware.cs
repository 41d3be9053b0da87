using System.Windows.Forms;

namespace Brarenix.Musketeer.Client.PopUpForms
{
    /// <summary>
    /// What a firmware check of a panel answers (the firmware window's TestMode takes it; 1 is a
    /// pending check, 5 a completed upgrade, 7 extensions being programmed).
    /// </summary>
    public enum Responses
    {
        Compatible = 2,
        NotCompatibleSoftware = 3,
        SamePanelAndFirmware = 4
    }

    /// <summary>
    /// The firmware window of a panel (baseEntityInfo): the firmware file chosen, the state of
    /// its check or upgrade (TestMode) and, for an AC825, the grid of its extensions by address.
    /// </summary>
    public class frmPanelFirmware : frmBaseForm
    {
        public int TestMode { get; set; }

        public bool OldBoot { get; set; }

        public string Firmware { get; set; }

        public GroupBox grpAc825Extension;
        public RadioButton optAC825;
        public DataGridView grdFoundPanels;

        public frmPanelFirmware()
        {
            Name = "frmPanelFirmware";
            Firmware = string.Empty;
            grpAc825Extension = new GroupBox { Name = "grpAc825Extension", Visible = false, Dock = DockStyle.Top, Height = 48 };
            optAC825 = new RadioButton { Name = "optAC825", Text = "AC825", Location = new System.Drawing.Point(12, 20) };
            grpAc825Extension.Controls.Add(optAC825);
            grdFoundPanels = new DataGridView { Name = "grdFoundPanels", Dock = DockStyle.Fill, AllowUserToAddRows = false };
            foreach (string col in new[] { "colCheck", "colAddress", "colDescription", "FWVersion", "colSystemStatus", "colProgrammingStatus", "colNote" })
                grdFoundPanels.Columns.Add(col, col);
            grdFoundPanels.Columns["colAddress"].ValueType = typeof(int);
            Controls.Add(grdFoundPanels);
            Controls.Add(grpAc825Extension);
        }
    }
}
