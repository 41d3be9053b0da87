/*
 * Builds a property form of six labelled rows for one network and moves values between those
 * controls and the entity held by the base form. SetNewEntity fills the defaults for a new
 * network, and EntityToControls loads the entity into the controls. ControlsToEntity writes the
 * values back, but only after OK passes the description check. OkClick then hands the entity to
 * the grid, either as its selected entity for EditEntity or as its new entity for InsertEntity,
 * and closes with OK.
 */
using System;
using System.Net;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The network's property window of the networks grid: a new network (given the grid's free
    /// ID) or the selected one, its description, enabled flag, connection type, IP address, port
    /// and serial port. OK hands it to the grid, which saves it (InsertEntity or EditEntity).
    /// </summary>
    public class frmNetwork : frmBaseForm
    {
        private readonly WpfNetworkGrid _grid;
        private readonly TextBox txtDesc = new TextBox { Name = "txtDesc" };
        private readonly CheckBox chkEnabled = new CheckBox { Name = "chkEnabled", Text = Strings.strEnabled };
        private readonly ComboBox cmbType = new ComboBox { Name = "cmbType", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtIP = new TextBox { Name = "txtIP" };
        /// <summary>
        /// The port spinner covers the full TCP/UDP port range. The COM spinner's maximum of 255
        /// keeps its value within the byte it is cast to when saved.
        /// </summary>
        private readonly NumericUpDown numPort = new NumericUpDown { Name = "numPort", Maximum = 65535 };
        private readonly NumericUpDown numComPort = new NumericUpDown { Name = "numComPort", Maximum = 255 };

        public frmNetwork(bool isEdit, WpfNetworkGrid grid)
        {
            _grid = grid;
            isUpdateOperation = isEdit;
            // The selected row's network is edited in place; its controls reach it only on OK.
            baseEntityInfo = isEdit ? (BaseEntityInfo)(grid._dg.SelectedItem as Controls.WpfUserControls.BaseEntityInfoEx) : new NetworkInfo();
            Name = "frmNetwork";
            Text = Strings.strNetwork;
            btnNew.Visible = false;
            cmbType.Items.AddRange(Enum.GetNames(typeof(eNetworkType)));
            // Each row sits 30 pixels below the last, with labels at x 10 and inputs at x 140.
            // After the six rows y is 190, so the client area comes to 340 by 242.
            int y = 10;
            foreach (var row in new[] { Tuple.Create(Strings.strDescription, (Control)txtDesc), Tuple.Create(string.Empty, (Control)chkEnabled),
                Tuple.Create(Strings.strCommunicationType, (Control)cmbType), Tuple.Create(Strings.strIPAddress, (Control)txtIP),
                Tuple.Create(Strings.strPort, (Control)numPort), Tuple.Create(StringsNG.strCOM, (Control)numComPort) })
            {
                pnlMain.Controls.Add(new Label { Text = row.Item1, Left = 10, Top = y + 3, Width = 120 });
                row.Item2.Left = 140;
                row.Item2.Top = y;
                row.Item2.Width = 180;
                pnlMain.Controls.Add(row.Item2);
                y += 30;
            }
            ClientSize = new System.Drawing.Size(340, y + 52);
        }

        protected override void SetNewEntity()
        {
            // A new network takes the grid's free ID, starts enabled and starts as TCP/IP.
            baseEntityInfo.ID = _grid.FreeId;
            baseEntityInfo.bEnabled = true;
            ((BaseNetworkInfo)baseEntityInfo).wType = eNetworkType.TCPIP;
        }

        protected override void EntityToControls()
        {
            var network = (BaseNetworkInfo)baseEntityInfo;
            txtDesc.Text = network.tDesc;
            chkEnabled.Checked = network.bEnabled;
            cmbType.SelectedItem = network.wType.ToString();
            txtIP.Text = network.IPAddress();
            // Setting a NumericUpDown outside its Minimum (0) and Maximum throws, so a stored port
            // of -5 is shown as 0 and 70000 as 65535.
            numPort.Value = Math.Min(Math.Max(network.iPort, 0), 65535);
            var serial = network as NetworkInfo;
            // Only NetworkInfo carries a COM port. Other network types show a disabled 0, which
            // ControlsToEntity never writes back.
            numComPort.Enabled = serial != null;
            numComPort.Value = serial == null ? 0 : serial.iComPort;
        }

        protected override void ControlsToEntity()
        {
            var network = (BaseNetworkInfo)baseEntityInfo;
            network.tDesc = txtDesc.Text;
            network.bEnabled = chkEnabled.Checked;
            // With nothing selected, the network keeps its old type. Otherwise the selected enum
            // name is parsed back into the value.
            if (cmbType.SelectedItem != null)
                network.wType = (eNetworkType)Enum.Parse(typeof(eNetworkType), (string)cmbType.SelectedItem);
            IPAddress ip;
            if (IPAddress.TryParse(txtIP.Text, out ip) && ip.GetAddressBytes().Length == 4)
            {
                byte[] b = ip.GetAddressBytes();
                network.wIp1 = b[0];
                network.wIp2 = b[1];
                network.wIp3 = b[2];
                network.wIp4 = b[3];
            }
            network.iPort = (int)numPort.Value;
            var serial = network as NetworkInfo;
            if (serial != null)
                serial.iComPort = (byte)numComPort.Value;
        }

        /// <summary>
        /// An empty description is refused; the grid then saves the network.
        /// </summary>
        protected override void OkClick()
        {
            // Whitespace-only text counts as empty. Returning here, before ControlsToEntity,
            // leaves the entity untouched and the form open.
            if (string.IsNullOrEmpty(txtDesc.Text.Trim()))
            {
                MessageBox.Show(Strings.strDescription + " " + ErrorMessagesStrings.strCantbeEmpty);
                return;
            }
            ControlsToEntity();
            if (isUpdateOperation)
            {
                // The entity is placed on the grid before EditEntity or InsertEntity is called.
                _grid.SelectedEntity = baseEntityInfo;
                _grid.EditEntity();
            }
            else
            {
                _grid._newEntity = baseEntityInfo;
                _grid.InsertEntity();
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
