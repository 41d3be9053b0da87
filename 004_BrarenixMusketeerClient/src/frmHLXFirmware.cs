using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The firmware window of an HLX panel (baseEntityInfo). While TestMode is 1 it waits for the
    /// panel's information (the panel information wrapper hands it to CheckHLXPanel), which shows
    /// the panel's firmware and database versions and ends the check.
    /// </summary>
    public class frmHLXFirmware : frmBaseForm
    {
        public int TestMode { get; set; }

        private readonly Label lblPanel = new Label { Dock = DockStyle.Top, Height = 60 };

        public frmHLXFirmware()
        {
            Name = "frmHLXFirmware";
            Controls.Add(lblPanel);
        }

        public void CheckHLXPanel(AbstractHlxPanelInfo panel)
        {
            this.SafeInvoke(() =>
            {
                lblPanel.Text = panel.tDesc + "\n" + Strings.strFirmware + ": " + panel.tFWVersion + " " + panel.DbVersionDesc;
                TestMode = 0;
            });
        }
    }
}
