/*
 * Finds TCP/IP gateway devices through a server-side search, lists them in a grid, and lets the
 * user change a chosen device's network settings or pick it and close with the results in
 * selectedIp, selectedPort and selectedSerialSpeed. OnShown starts DoSearch, which runs the search
 * on a pool thread while a modal frmStatus waits, then SearchFinishHandler and SearchFinish fill
 * the grid, storing each device object in its row Tag. Entering a row calls FillGui, which copies
 * that device into the edit controls. Apply reads the controls back through ValidData and
 * CreateNonDBNetworkInfo, sends the result in the background the same way, and ApplyFinish
 * searches again. The incoming list, the currentNetworks lookup and the _apply flag are state
 * shared across these handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brarenix.Musketeer.Client.ClientHelpers;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.SOLLERAShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client.TcpipConfig
{
    public sealed partial class frmTcpipConfig : LocalizableForm
    {
        /// <summary>
        /// Fixed local port used in btnApply when the selected gateway type item's Index is 1; in
        /// the AC825 branch the server port is then this value plus one.
        /// </summary>
        private const int PORT525 = 2000;
        /// <summary>
        /// Id of the network being edited; a found device already registered under this id counts
        /// as local and stays configurable.
        /// </summary>
        private readonly int networkId;
        /// <summary>
        /// Progress dialog, created anew for every search and apply and closed from the background
        /// task through BeginInvoke.
        /// </summary>
        private frmStatus frm;
        /// <summary>
        /// Configuration kind given by the caller; it decides which fields are shown, which speed
        /// list is loaded and which hardware types the search keeps.
        /// </summary>
        private readonly ClientConsts.eTCPIPConfiguration _eTCPIPConfiguration;
        /// <summary>
        /// While true, grdItemsFound_RowEnter returns at once without refilling the edit controls.
        /// </summary>
        private bool _apply;
        /// <summary>
        /// Devices accepted in the current search, in grid row order; used to drop duplicates and
        /// as the fallback source in grdItemsFound_RowEnter.
        /// </summary>
        private readonly List<BaseNonDBNetworkInfo> incoming = new List<BaseNonDBNetworkInfo>();
        /// <summary>
        /// Result fields read by the caller after the form closes; only btnOk_Click sets them.
        /// </summary>
        internal int selectedPort;
        internal int selectedSerialSpeed;
        internal string selectedIp = "";
        /// <summary>
        /// Passed to the search; stays None except for the AC (AC325) and AC825 kinds.
        /// </summary>
        private eAcNetType acNetType = eAcNetType.None;
        /// <summary>
        /// Networks already registered on the server, keyed as "ip:port" and mapped to their
        /// description and id.
        /// </summary>
        private Dictionary<string, CompositeString> currentNetworks;
        /// <summary>
        /// MAC of the selected row, set by ValidData only for the AC825 kind.
        /// </summary>
        internal string tMACaddress;
        public frmTcpipConfig(int networkId, ClientConsts.eTCPIPConfiguration eTCPIPConfiguration)
        {
            this.InitializeComponent();
            this.networkId = networkId;
            this._eTCPIPConfiguration = eTCPIPConfiguration;
            // ToDictionary throws ArgumentException if two registered networks share one "ip:port"
            // key, so the constructor fails in that case.
            currentNetworks = frmServerRequest.Networks_GetNetworksByType(eNetworkType.Tcpip, eAcNetType.None)
                                .ToDictionary(info => info.IPAddress() + ":" + info.iPort,
                                              info => new CompositeString(info.tDesc, info.ID));

            this.AccessControlOrHLX();
            // Replaces the designer limit of 65534 for the local port field; the server port keeps
            // 65534.
            this.txtLocalPort.MaxNumber = 65530;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Forces a full garbage collection every time the form closes.
            GC.Collect();
        }
        /// <summary>
        /// Hides every optional control first, then shows only the ones for the configuration kind,
        /// so a value not listed in the switch leaves them all hidden and the speed combo empty.
        /// HLX20 shows mode, DHCP and server IP and port but keeps the speed combo hidden; HLX40
        /// and AC show the speed combo; AC825 fills the speed list yet leaves it hidden.
        /// </summary>
        private void AccessControlOrHLX()
        {
            this.ipcServerIp.Visible = false;
            this.lblServerIP.Visible = false;
            this.txtServerPort.Visible = false;
            this.lblServerPort.Visible = false;
            this.grpMode.Visible = false;
            this.chkDHCPMode.Visible = false;
            this.chkDHCPMode.Enabled = true;
            this.cmbSpeed.Visible = false;
            this.lblSerialSpeed.Visible = false;
            switch (this._eTCPIPConfiguration)
            {
                case ClientConsts.eTCPIPConfiguration.HLX20:
                    MainGuiHelper.CompositeStringsToCombo(this.cmbSpeed, MainHelper.BindToEnum("xmleGuisLineSpeedHLX"));
                    this.grpMode.Visible = true;
                    this.chkDHCPMode.Visible = true;
                    this.ipcServerIp.Visible = true;
                    this.lblServerIP.Visible = true;
                    this.txtServerPort.Visible = true;
                    this.lblServerPort.Visible = true;
                    break;

                case ClientConsts.eTCPIPConfiguration.HLX40:
                    MainGuiHelper.CompositeStringsToCombo(this.cmbSpeed, MainHelper.BindToEnum("xmleGuisLineSpeedHLX"));
                    this.cmbSpeed.Visible = true;
                    this.lblSerialSpeed.Visible = true;
                    break;

                // AC searches with the AC325 net type and gets the general line speed list rather
                // than the HLX one.
                case ClientConsts.eTCPIPConfiguration.AC:
                    MainGuiHelper.CompositeStringsToCombo(this.cmbSpeed, MainHelper.BindToEnum("xmleGuisLineSpeed"));
                    this.cmbSpeed.Visible = true;
                    this.lblSerialSpeed.Visible = true;
                    this.acNetType = eAcNetType.AC325;
                    break;

                // The speed list is loaded though hidden, so ValidData skips the speed check for
                // this kind.
                case ClientConsts.eTCPIPConfiguration.AC825:
                    MainGuiHelper.CompositeStringsToCombo(this.cmbSpeed, MainHelper.BindToEnum("xmleGuisLineSpeed"));
                    this.acNetType = eAcNetType.AC825;
                    break;
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            this.DoSearch();
        }

        /// <summary>
        /// Resets the edit fields to empty addresses, clears the grid and disables all buttons and
        /// the configuration group until the search ends; any exception is only logged.
        /// </summary>
        private void PrepareGui()
        {
            try
            {
                this.ipcLocalIp.Text = "...";
                this.ipcGateway.Text = "...";
                this.ipcServerIp.Text = "...";
                this.ipcSubnet.Text = "...";
                this.txtLocalPort.Text = "";
                this.txtServerPort.Text = "";
                // Upper-cases the direct IP and MAC filter texts before SearchFinish compares them
                // as exact strings with what each device reports.
                this.ipcDirectIpAddress.Text = this.ipcDirectIpAddress.Text.ToUpper();
                this.mcDirectMacAddress.Text = this.mcDirectMacAddress.Text.ToUpper();
                this.grdItemsFound.Rows.Clear();
                this.btnApply.Enabled = false;
                this.btnSearch.Enabled = false;
                this.btnExit.Enabled = false;
                this.btnOk.Enabled = false;
                this.grpConfiguration.Enabled = false;
                this.chkDHCPMode.Checked = false;
                this.lblFoundNetworks.Text = string.Empty;
            }
            catch (Exception e)
            {
                SOLLERACommonDebug.ErrorLog(e);
            }
        }

        /// <summary>
        /// Runs a search while blocking input: ShowDialog runs a nested message loop on the UI
        /// thread until the task closes the dialog, and only then is the captured networks array
        /// read. If the search throws, networks stays null and the handler treats it as no result.
        /// </summary>
        private void DoSearch()
        {
            try
            {
                this.PrepareGui();
                this.incoming.Clear();
                this.frm = new frmStatus();
                // Centres the dialog horizontally and puts its top at the form's vertical middle;
                // a form at X 100 and width 600 with a 200 wide dialog gives X = 100 + (400 >> 1)
                // = 300.
                this.frm.Location = new Point(this.Location.X + ((this.Size.Width - this.frm.Size.Width) >> 1),
                                              this.Location.Y + (this.Size.Height >> 1));
                BaseNonDBNetworkInfo[] networks = null;
                Task.Run(() =>
                {
                    try
                    {
                        networks = frmServerRequest.Networks_SearchNetworks(this.acNetType);
                    }
                    catch (Exception e)
                    {
                        SOLLERACommonDebug.ErrorLog(e);
                    }
                    // BeginInvoke runs the Close on the UI thread, which ends the ShowDialog call
                    // below.
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new Action(
                                        () => { this.frm.Close(); }));
                    }
                });
                this.frm.ShowDialog();
                this.SearchFinishHandler(networks);
            }
            catch (Exception e)
            {
                SOLLERACommonDebug.ErrorLog(e);
            }
        }

        /// <summary>
        /// Keeps a device only if it passes, in order: the hardware filter for the configuration
        /// kind, the type rule for WIZ750SR devices, the duplicate check, and the direct IP or MAC
        /// filter. Each kept device gets one grid row whose Tag is the device object and whose
        /// status and configuration cells carry bool Tags used by grdItemsFound_RowEnter.
        /// </summary>
        private void SearchFinish(IList<BaseNonDBNetworkInfo> networks)
        {
            try
            {
                foreach (BaseNonDBNetworkInfo nInfo in networks)
                {
                    if (nInfo is NonDBNetworkInfo)
                    {
                        // HLX20 keeps MCRL03, HLX40 keeps MDN32 and HLXM10, AC adds Attaz525Type
                        // to those two, and AC825 keeps AC825; continue skips the device.
                        switch (this._eTCPIPConfiguration)
                        {
                            case ClientConsts.eTCPIPConfiguration.HLX20:
                                if (NonDBNetworkInfo.GetHardwareType((NonDBNetworkInfo)nInfo) != eHardwareType.MCRL03)
                                {
                                    continue;
                                }

                                break;

                            case ClientConsts.eTCPIPConfiguration.HLX40:
                                if (NonDBNetworkInfo.GetHardwareType((NonDBNetworkInfo)nInfo) != eHardwareType.ACManager_MDN32
                                    && NonDBNetworkInfo.GetHardwareType((NonDBNetworkInfo)nInfo) != eHardwareType.HLXM10)
                                {
                                    continue;
                                }

                                break;

                            case ClientConsts.eTCPIPConfiguration.AC:
                                if (NonDBNetworkInfo.GetHardwareType((NonDBNetworkInfo)nInfo) != eHardwareType.Attaz525Type
                                    && NonDBNetworkInfo.GetHardwareType((NonDBNetworkInfo)nInfo) != eHardwareType.ACManager_MDN32
                                    && NonDBNetworkInfo.GetHardwareType((NonDBNetworkInfo)nInfo) != eHardwareType.HLXM10)
                                {
                                    continue;
                                }

                                break;

                            case ClientConsts.eTCPIPConfiguration.AC825:
                                if (NonDBNetworkInfo.GetHardwareType((NonDBNetworkInfo)nInfo) != eHardwareType.AC825)
                                {
                                    continue;
                                }
                                break;

                        }
                    }
                    else if (nInfo is NonDBNetworkWIZ750SRInfo && this._eTCPIPConfiguration != ClientConsts.eTCPIPConfiguration.AC)
                    {
                        continue;
                    }

                    // A device with the same MAC, IP and port as one already accepted in this
                    // search is skipped.
                    if (
                            this.incoming.ToArray()
                                .Where(
                                    p =>
                                    p.MacAddress == nInfo.MacAddress && p.IpAddress == nInfo.IpAddress &&
                                    p.Port == nInfo.Port).Count() > 0)
                    {
                        continue;
                    }
                    // With a direct filter chosen, only the device whose IP or MAC text matches
                    // exactly is listed.
                    if (this.rbDirectIp.Checked && this.ipcDirectIpAddress.Text != nInfo.IpAddress)
                    {
                        continue;
                    }
                    if (this.rbDirectMac.Checked && this.mcDirectMacAddress.Text != nInfo.MacAddress)
                    {
                        continue;
                    }

                    this.incoming.Add(nInfo);

                    this.grdItemsFound.Rows.Add();
                    // Every cell is written to the last row, the one just added.
                    this.grdItemsFound.Rows[this.grdItemsFound.Rows.Count - 1].Tag = nInfo;
                    this.grdItemsFound.Rows[this.grdItemsFound.Rows.Count - 1].Cells["colMac"].Value =
                        nInfo.MacAddress;

                    int infoPort = nInfo.Port;
                    // Devices that are not NonDBNetworkInfo, such as WIZ750SR, are handled as
                    // HLXM10 here and in FillGui.
                    eHardwareType hardwareType = nInfo is NonDBNetworkInfo
                        ? NonDBNetworkInfo.GetHardwareType((NonDBNetworkInfo) nInfo)
                        : eHardwareType.HLXM10;
                    bool isRS485Attaz525 = hardwareType == eHardwareType.Attaz525Type;
                    // Attaz525Type devices are looked up under the reported port plus 4, matching
                    // what FillGui shows; a reported port 5000 is checked as "ip:5004".
                    if (isRS485Attaz525)
                    {
                        infoPort += 4;
                    }

                    // Status Tag rules: unregistered gives Available and true; registered shows
                    // the server description, and the Tag is true only when it belongs to
                    // networkId.
                    bool isExistInServerList = this.currentNetworks.ContainsKey(nInfo.IpAddress + ":" + infoPort);
                    bool isExistLocal =
                        isExistInServerList &&
                        this.currentNetworks[nInfo.IpAddress + ":" + infoPort].Index == this.networkId;

                    if (!isExistInServerList)
                    {
                        this.grdItemsFound.Rows[this.grdItemsFound.Rows.Count - 1].Cells["colStatus"].Value =
                            Strings.strAvailable;
                        this.grdItemsFound.Rows[this.grdItemsFound.Rows.Count - 1].Cells["colStatus"].Tag = true;
                    }
                    else
                    {
                        this.grdItemsFound.Rows[this.grdItemsFound.Rows.Count - 1].Cells["colStatus"].Value =
                            this.currentNetworks[nInfo.IpAddress + ":" + infoPort].StringValue;
                        this.grdItemsFound.Rows[this.grdItemsFound.Rows.Count - 1].Cells["colStatus"].Tag =
                            isExistLocal;
                    }

                    // The configuration Tag later decides whether OK is enabled for the row.
                    bool isConfigured = nInfo.IsConfigured();

                    this.grdItemsFound.Rows[this.grdItemsFound.Rows.Count - 1].Cells["colConfiguration"].Value =
                        isConfigured ? Strings.strConfigured : Strings.strNotConfigured;
                    this.grdItemsFound.Rows[this.grdItemsFound.Rows.Count - 1].Cells["colConfiguration"].Tag =
                        isConfigured;
                    this.grdItemsFound.Rows[this.grdItemsFound.Rows.Count - 1].Cells["colVersion"].Value =
                        nInfo.SoftwareVersion;
                }
            }
            catch (Exception e)
            {
                SOLLERACommonDebug.ErrorLog(e);
            }
        }

        /// <summary>
        /// Enables OK, Apply and the configuration group from the raw result count, before
        /// SearchFinish filters, then turns Search and Exit back on in either case.
        /// </summary>
        private void SearchFinishHandler(IList<BaseNonDBNetworkInfo> networks)
        {
            try
            {
                if (networks != null && networks.Count > 0)
                {
                    this.btnOk.Enabled = true;
                    this.btnApply.Enabled = true;
                    this.grpConfiguration.Enabled = true;
                    this.SearchFinish(networks);
                }
                else
                {
                    this.btnOk.Enabled = false;
                    this.btnApply.Enabled = false;
                    this.grpConfiguration.Enabled = false;
                }
                this.btnSearch.Enabled = true;
                this.btnExit.Enabled = true;
                // Calls the row-enter handler for row 0 by hand so the edit controls show the
                // first device after a search.
                if (this.grdItemsFound.Rows.Count > 0)
                {
                    this.lblFoundNetworks.Text = string.Format("{0} : {1}", Strings.strNetworks, this.grdItemsFound.Rows.Count);
                    this.grdItemsFound_RowEnter(this.grdItemsFound, new DataGridViewCellEventArgs(0, 0));
                }
            }
            catch (Exception e)
            {
                SOLLERACommonDebug.ErrorLog(e);
            }
        }

        /// <summary>
        /// Returns true only when both port fields hold numbers; for AC825 a single selected row
        /// with a Tag is also needed, and a visible speed combo must have a selection. The
        /// wrong-configuration message is shown only when the port check fails; the other false
        /// results are silent, and any exception is swallowed and yields false.
        /// </summary>
        private bool ValidData()
        {
            try
            {
                if (_eTCPIPConfiguration == ClientConsts.eTCPIPConfiguration.AC825)
                {
                    if (this.grdItemsFound.SelectedRows.Count == 1 && this.grdItemsFound.SelectedRows[0].Tag != null)
                    {
                        this.tMACaddress = ((NonDBNetworkInfo)this.grdItemsFound.SelectedRows[0].Tag).MacAddress;
                        // The result is discarded; a MAC that makes this call throw falls to the
                        // catch and ValidData returns false.
                        PacketHelper.MacToBytes(tMACaddress);
                    }
                    else
                        return false;
                }

                if (this.cmbSpeed.Visible && this.cmbSpeed.SelectedIndex < 0)
                {
                    return false;
                }

                if (RegexHelper.IsNumeric(this.txtLocalPort.Text) && RegexHelper.IsNumeric(this.txtServerPort.Text))
                {
                    return true;
                }

                MessageBox.Show(Strings.strWrongConfiguration);
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Builds the new settings from the edit controls and the selected row, sends them on a
        /// pool thread behind the status dialog, then calls ApplyFinish; exceptions are logged.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.ValidData())
                {
                    return;
                }
                this._apply = true;

                this.btnApply.Enabled = false;
                this.btnSearch.Enabled = false;
                this.btnExit.Enabled = false;
                this.btnOk.Enabled = false;

                // For an AC825 gateway type the fixed speed string "244" is parsed; otherwise the
                // Index of the selected speed item. Enum.Parse accepts a numeric string even if no
                // named member has that value.
                string serialSpeed = ((eHardwareType)Enum.Parse(typeof(eHardwareType), ((CompositeString)this.cmbGatewayType.SelectedItem).Index.ToString(
                    CultureInfo.InvariantCulture))) == eHardwareType.AC825 ? "244" : ((CompositeString)this.cmbSpeed.SelectedItem).Index.ToString(CultureInfo.InvariantCulture);
                eSerialSpeed speed = (eSerialSpeed)Enum.Parse(typeof(eSerialSpeed), serialSpeed);
                eMode mode = eMode.Mixed;

                eDhcpOption DHCP = eDhcpOption.StaticIP;
                // The gateway type item's Index of 1 forces PORT525 (2000); any other value parses
                // the local port text.
                int port = ((CompositeString) this.cmbGatewayType.SelectedItem).Index == 1
                               ? PORT525
                               : int.Parse(this.txtLocalPort.Text);
                // Server port and IP default to the local port and local IP; only the MCRL03 and
                // AC825 branches replace them.
                int serverPort = port;
                string serverIP = this.ipcLocalIp.Text;
                var nInfo = (BaseNonDBNetworkInfo)this.grdItemsFound.SelectedRows[0].Tag;
                // MCRL03 takes DHCP, server IP and port and the mode radios from the form; with
                // neither Client nor Server checked the mode stays Mixed.
                if (((eHardwareType)Enum.Parse(typeof(eHardwareType), ((CompositeString)this.cmbGatewayType.SelectedItem).Index.ToString(
                        CultureInfo.InvariantCulture))) == eHardwareType.MCRL03)
                {
                    DHCP = this.chkDHCPMode.Checked ? eDhcpOption.DHCPEnable : eDhcpOption.StaticIP;
                    serverPort = int.Parse(this.txtServerPort.Text);
                    serverIP = this.ipcServerIp.Text;

                    if (this.radClient.Checked)
                    {
                        mode = eMode.Client;
                    }
                    else if (this.radServer.Checked)
                    {
                        mode = eMode.Server;
                    }
                }
                else if (((eHardwareType)Enum.Parse(typeof(eHardwareType), ((CompositeString)this.cmbGatewayType.SelectedItem).Index.ToString(
                    CultureInfo.InvariantCulture))) == eHardwareType.AC825)
                {
                    DHCP = eDhcpOption.StaticIP;

                    serverIP = PacketHelper.ServerIP;
                    serverPort = port + 1;
                }
                else if(nInfo is NonDBNetworkInfo && ((NonDBNetworkInfo)nInfo).MDN32WithDHCPofAtzmon())
                {
                    mode = eMode.Server;
                    DHCP = this.chkDHCPMode.Checked ? eDhcpOption.DHCPEnable : eDhcpOption.StaticIP;
                }

                this.frm = new frmStatus();
                this.frm.Location = new Point(this.Location.X + ((this.Size.Width - this.frm.Size.Width) >> 1),
                                              this.Location.Y + (this.Size.Height >> 1));
                BaseNonDBNetworkInfo networkInfo = this.CreateNonDBNetworkInfo((BaseNonDBNetworkInfo)this.grdItemsFound.SelectedRows[0].Tag,
                    this.ipcLocalIp.Text, this.ipcSubnet.Text,
                    this.ipcGateway.Text, port, serverIP, serverPort,
                    speed, mode, ((CompositeString)this.cmbGatewayType.SelectedItem).Index, DHCP);

                // The flag is cleared before the apply task runs, so row changes during the wait
                // still reach FillGui.
                this._apply = false;

                Task.Run(() =>
                {
                    try
                    {
                        frmServerRequest.Networks_ApplyNetwork(networkInfo);
                    }
                    catch (Exception exception)
                    {
                        SOLLERACommonDebug.ErrorLog(exception);
                    }
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new Action(
                                        () => { this.frm.Close(); }));
                    }
                });

                // Blocks here until the task closes the dialog, then refreshes the device list.
                this.frm.ShowDialog();
                this.ApplyFinish();
            }
            catch (Exception exception)
            {
                SOLLERACommonDebug.ErrorLog(exception);
            }
            this._apply = false;
        }

        /// <summary>
        /// Shows the wait cursor and pauses the UI thread for 4000 ms, then runs a fresh search so
        /// the grid reflects the device after the apply.
        /// </summary>
        private void ApplyFinish()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                Thread.Sleep(4000);
                this.Cursor = Cursors.Default;
                this.DoSearch();
            }
            catch (Exception e)
            {
                SOLLERACommonDebug.ErrorLog(e);
            }
        }

        /// <summary>
        /// Creates a new object of the same concrete type as basenet and fills it with the given
        /// values; exceptions while filling are logged and the partly filled object is still
        /// returned. Any other type yields null.
        /// </summary>
        private BaseNonDBNetworkInfo CreateNonDBNetworkInfo(BaseNonDBNetworkInfo basenet, string ipcLocalIp,
                                                        string ipcSubnet, string ipcGateway, int port, string ServerIP,
                                                        int portS, eSerialSpeed speed, eMode mode, int hardwareType, eDhcpOption DHCP)
        {
            if (basenet is NonDBNetworkInfo)
            {
                var networkInfo = new NonDBNetworkInfo();
                try
                {
                    // hardwareType is the gateway type item's Index, turned into an eHardwareType
                    // by its number.
                    networkInfo.HardwareType = (eHardwareType) Enum.Parse(typeof (eHardwareType),
                                                                          hardwareType.ToString(
                                                                              CultureInfo.InvariantCulture));
                    // For MDN32 and HLXM10 a source buffer of 50 to 99 bytes is cut to its first
                    // 49 bytes; a 60 byte buffer gives 49, while one of 49 or 100 bytes is
                    // assigned unchanged.
                    if ((networkInfo.HardwareType == eHardwareType.ACManager_MDN32 ||
                         networkInfo.HardwareType == eHardwareType.HLXM10) && basenet.Buffer.Length > 49 &&
                        basenet.Buffer.Length < 100)
                    {
                        networkInfo.Buffer = new byte[49];
                        Array.ConstrainedCopy(basenet.Buffer, 0, networkInfo.Buffer, 0, 49);
                    }
                    else
                    {
                        networkInfo.Buffer = basenet.Buffer;
                    }
                    networkInfo.IpAddress = ipcLocalIp;
                    networkInfo.SubnetMask = ipcSubnet;
                    networkInfo.GatewayAddress = ipcGateway;

                    networkInfo.Port = port;
                    networkInfo.ServerIP = ServerIP;
                    networkInfo.ServerPort = portS;
                    networkInfo.SerialSpeed = speed;
                    networkInfo.Mode = mode;
                    networkInfo.DhcpOption = DHCP;
                }
                catch (Exception e)
                {
                    SOLLERACommonDebug.ErrorLog(e);
                }
                return networkInfo;
            }
            // A WIZ750SR object is rebuilt from the source BufferString and receives only
            // addresses, port and speed; the server values, mode, DHCP and hardware type arguments
            // are not used for it.
            if (basenet is NonDBNetworkWIZ750SRInfo)
            {
                var networkInfo = new NonDBNetworkWIZ750SRInfo(((NonDBNetworkWIZ750SRInfo)basenet).BufferString);
                try
                {

                    networkInfo.IpAddress = ipcLocalIp;
                    networkInfo.SubnetMask = ipcSubnet;
                    networkInfo.GatewayAddress = ipcGateway;

                    networkInfo.Port = port;
                    networkInfo.SerialSpeed = speed;
                }
                catch (Exception e)
                {
                    SOLLERACommonDebug.ErrorLog(e);
                }
                return networkInfo;
            }
            return null;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exception)
            {
                SOLLERACommonDebug.ErrorLog(exception);
            }
        }

        /// <summary>
        /// Runs the first search once the form is visible; for Arabic, OK is moved 8 pixels left of
        /// Exit on the same row.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                if (Program._eLanguage == eLanguage.Arabic)
                {
                    this.btnOk.Left = this.btnExit.Left - this.btnOk.Width - 8;
                    this.btnOk.Top = this.btnExit.Top;
                }

                this.DoSearch();
            }
            catch (Exception exception)
            {
                SOLLERACommonDebug.ErrorLog(exception);
            }
        }

        /// <summary>
        /// Copies a device into the edit controls and rebuilds the gateway type list for its
        /// hardware type; exceptions are logged and leave the fields set so far.
        /// </summary>
        private void FillGui(BaseNonDBNetworkInfo nInfo)
        {
            try
            {
                this.ipcLocalIp.Text = nInfo.IpAddress;
                this.ipcSubnet.Text = nInfo.SubnetMask;
                this.ipcGateway.Text = nInfo.GatewayAddress;

               

                // Selects the speed item whose Index field equals the device speed's numeric value
                // as an invariant-culture string.
                this.cmbSpeed.SelectedItem = this.cmbSpeed.Items
                                                 .Cast<object>()
                                                 .ToArray()
                                                 .FindObjectByField("Index",
                                                                    ((int)nInfo.SerialSpeed).ToString(CultureInfo.InvariantCulture));
                eHardwareType hardwareType = nInfo is NonDBNetworkInfo
                    ? NonDBNetworkInfo.GetHardwareType((NonDBNetworkInfo) nInfo)
                    : eHardwareType.HLXM10;
                int port = nInfo.Port;
                // Attaz525Type shows the port plus 4, the same value SearchFinish looks up, and
                // locks the field so the user cannot change it.
                if (hardwareType == eHardwareType.Attaz525Type)
                {
                    port += 4; 
                    this.txtLocalPort.Enabled = false;
                }
                else
                {
                    this.txtLocalPort.Enabled = true;
                }
                this.txtLocalPort.Text = port.ToString(CultureInfo.InvariantCulture);
                this.ipcServerIp.Text = nInfo.ServerAddress;
                this.txtServerPort.Text = nInfo.ServerPort.ToString(CultureInfo.InvariantCulture);
                this.chkDHCPMode.Visible = false;
                // The DHCP box is shown only for NonDBNetworkInfo devices, under HLX20 or when
                // MDN32WithDHCPofAtzmon is true, and its check state is read from the device only
                // when shown.
                if (nInfo is NonDBNetworkInfo)
                {
                    chkDHCPMode.Visible = _eTCPIPConfiguration == ClientConsts.eTCPIPConfiguration.HLX20 ||
                                                                    ((NonDBNetworkInfo)nInfo).MDN32WithDHCPofAtzmon();
                }
                if (chkDHCPMode.Visible)
                {
                    this.chkDHCPMode.Checked = nInfo.DhcpOption == eDhcpOption.DHCPEnable;
                }



                // A mode outside these three leaves the radios as they were.
                switch (nInfo.Mode)
                {
                    case eMode.Server:
                        this.radServer.Checked = true;
                        break;

                    case eMode.Mixed:
                        this.radMixed.Checked = true;
                        break;

                    case eMode.Client:
                        this.radClient.Checked = true;
                        break;
                }

                // Clears and refills the gateway type list per hardware type; no SelectedIndex is
                // set here for Attaz525Type, and MDN32 selects index 1.
                this.cmbGatewayType.Items.Clear();
                switch (hardwareType)
                {
                    case eHardwareType.Attaz525Type:
                        MainGuiHelper.CompositeStringsToCombo(this.cmbGatewayType, MainHelper.BindToEnum("xmleGateway525Type"));
                        break;

                    case eHardwareType.HLXM10:
                        MainGuiHelper.CompositeStringsToCombo(this.cmbGatewayType, MainHelper.BindToEnum("xmleGatewayOtherTypes"));
                        this.cmbGatewayType.SelectedIndex = 0;
                        break;

                    case eHardwareType.ACManager_MDN32:
                        MainGuiHelper.CompositeStringsToCombo(this.cmbGatewayType, MainHelper.BindToEnum("xmleGatewayOtherTypes"));
                        this.cmbGatewayType.SelectedIndex = 1;
                        break;

                    case eHardwareType.MCRL03:
                        MainGuiHelper.CompositeStringsToCombo(this.cmbGatewayType, MainHelper.BindToEnum("xmleGatewayHLX20"));
                        this.cmbGatewayType.SelectedIndex = 0;
                        break;

                    case eHardwareType.AC825:
                        MainGuiHelper.CompositeStringsToCombo(this.cmbGatewayType, MainHelper.BindToEnum("xmleGatewayAC825"));
                        this.cmbGatewayType.SelectedIndex = 0;
                        break;
                }
            }
            catch (Exception e)
            {
                SOLLERACommonDebug.ErrorLog(e);
            }
        }

        /// <summary>
        /// Fills the edit controls from the entered row, then sets the configuration group and OK
        /// from the status Tag, after which the configuration Tag, when present, overrides OK.
        /// Under HLX40 OK stays enabled only for HLXM10 devices.
        /// </summary>
        private void grdItemsFound_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (_apply)
                {
                    return;
                }
                // A row without a Tag falls back to the last device in incoming.
                this.FillGui(this.grdItemsFound.Rows[e.RowIndex].Tag != null
                                 ? (BaseNonDBNetworkInfo)this.grdItemsFound.Rows[e.RowIndex].Tag
                                 : this.incoming[this.incoming.Count - 1]);
                if (this.grdItemsFound.Rows[e.RowIndex].Cells["colStatus"].Tag != null)
                {
                    this.grpConfiguration.Enabled =
                        (bool)this.grdItemsFound.Rows[e.RowIndex].Cells["colStatus"].Tag;
                    this.btnOk.Enabled = (bool)this.grdItemsFound.Rows[e.RowIndex].Cells["colStatus"].Tag;
                }
                if (this.grdItemsFound.Rows[e.RowIndex].Cells["colConfiguration"].Tag != null)
                {
                    this.btnOk.Enabled =
                        (bool)this.grdItemsFound.Rows[e.RowIndex].Cells["colConfiguration"].Tag;
                }
                // The cast assumes a NonDBNetworkInfo Tag; any exception is logged.
                if (this._eTCPIPConfiguration == ClientConsts.eTCPIPConfiguration.HLX40 && this.btnOk.Enabled)
                {
                    this.btnOk.Enabled =
                        NonDBNetworkInfo.GetHardwareType((NonDBNetworkInfo) this.grdItemsFound.Rows[e.RowIndex].Tag) ==
                        eHardwareType.HLXM10;
                }
            }
            catch (Exception exception)
            {
                SOLLERACommonDebug.ErrorLog(exception);
            }
        }

        /// <summary>
        /// Stores the chosen IP, local port and speed for the caller and closes; the speed is
        /// parsed from the combo's display text, so a parse failure is logged and the form stays
        /// open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.ValidData())
                {
                    return;
                }
                this.selectedIp = this.ipcLocalIp.Text;
                this.selectedPort = int.Parse(this.txtLocalPort.Text);
                this.selectedSerialSpeed = int.Parse(this.cmbSpeed.Text);
                this.Close();
            }
            catch (Exception exception)
            {
                SOLLERACommonDebug.ErrorLog(exception);
            }
        }

        /// <summary>
        /// Enables only the direct IP box, so the search keeps only that IP.
        /// </summary>
        private void rbDirectIp_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.mcDirectMacAddress.Enabled = false;
                this.ipcDirectIpAddress.Enabled = true;
            }
            catch (Exception exception)
            {
                SOLLERACommonDebug.ErrorLog(exception);
            }
        }

        /// <summary>
        /// Enables only the direct MAC box, so the search keeps only that MAC.
        /// </summary>
        private void rbDirectMac_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.mcDirectMacAddress.Enabled = true;
                this.ipcDirectIpAddress.Enabled = false;
            }
            catch (Exception exception)
            {
                SOLLERACommonDebug.ErrorLog(exception);
            }
        }

        /// <summary>
        /// Disables both direct boxes; with this option checked no IP or MAC filter applies.
        /// </summary>
        private void rbAllMdn32_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.mcDirectMacAddress.Enabled = false;
                this.ipcDirectIpAddress.Enabled = false;
            }
            catch (Exception exception)
            {
                SOLLERACommonDebug.ErrorLog(exception);
            }
        }
    }
}
