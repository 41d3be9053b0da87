using System;
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Popup of a panel test's reply: the panel that answered (parameter) with its type, firmware
    /// and bootloader. The test panel wrapper makes it once and shows it for each reply.
    /// </summary>
    public sealed class frmTestPanelPopup : frmPopup
    {
        private readonly Label lblPanel = new Label();

        public frmTestPanelPopup()
        {
            Name = "frmTestPanelPopup";
            ClientSize = new Size(360, 160);
            lblPanel.SetBounds(12, 12, 336, 100);
            Controls.Add(lblPanel);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            var panel = parameter as BasePanelInfo;
            if (panel == null)
                return;
            Text = panel.tDesc;
            lblPanel.Text = String.Join(Environment.NewLine, new[]
            {
                panel.tDesc + " - " + Strings.strConnected,
                MainGuiHelper.xmlEnumGetValueStringByIndex("xmleACType", (int)panel.wACType),
                panel.tFirmware,
                panel.tBootloader
            });
        }
    }
}
