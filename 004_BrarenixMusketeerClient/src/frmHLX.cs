/*
 * Edits one HLX panel record in a window built on the shared base form. The constructor loads the
 * panel from the server when updating, or starts an empty one. EntityToControls fills the controls
 * from that record, and ControlsToEntity copies them back before a save. ValidData checks the
 * chosen connection type's fields and asks the server whether the address is already in use;
 * OkClick and NewClick save only when it passes. A baud rate search runs on the server while a
 * threading timer steps a progress bar, and the search ends either when the bar fills or when
 * SearchResultStatus receives a final status.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brarenix.Musketeer.Client.TcpipConfig;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using System.Threading;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.SharedResources;
using Strings = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings;
using ErrorMessagesStrings = Brarenix.Musketeer.Shared.SharedResources.Resources.ErrorMessagesStrings;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The main class representing GUI for HLX panels.
    /// </summary>
    public class frmHLX : frmBaseForm
    {
        #region Members

        /// <summary>
        /// Interval in milliseconds between progress bar steps while a baud rate search runs; the
        /// timer is started with this as its period.
        /// </summary>
        private const int TIMER_LOOP = 500;

        /// <summary>
        /// Holds the last TCP/IP configuration dialog so its chosen address and port can be read
        /// after ShowDialog returns.
        /// </summary>
        private frmTcpipConfig frm;
        /// <summary>
        /// Calls OnTimerTick on a thread pool thread, not the UI thread, which is why the tick
        /// handlers marshal through Invoke; it is created stopped and started by
        /// btnSearchBaudrate_Click.
        /// </summary>
        private readonly System.Threading.Timer tmrProgress;

        #endregion

        #region Ctor

        /// <summary>
        /// Class constructor.
        /// </summary>
        public frmHLX(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, Object rowTag, bool isUpdateOperation)
            : base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {
            InitializeComponent();

            // Operators without ALL rights on networks can view the panel but can't save it, set
            // up the LAN, change the installer code or search the baud rate.
            if (Program.curOperator.Networks != eOperatorAuthorized.ALL)
            {
                btnOk.Enabled = false;
                cmdLanSet.Enabled = false;
                btnCode.Enabled = false;
                btnSearchBaudrate.Enabled = false;
            }

            // The user can't pick the panel type here; EntityToControls sets the selection itself.
            cmbHLXType.Enabled = false;
            // On update, rowTag is the row index into baseEntityInfos; the panel is read again, so
            // that its save (which writes all its sections) keeps what its zones, security and
            // automation windows stored since the grid was filled.
            baseEntityInfo = rowTag != null && isUpdateOperation ? frmServerRequest.HlxPanel_GetHlxPanelInfo(baseEntityInfos[(int)rowTag].ID) : new HLX20PanelInfo(); 

            tmrProgress = new System.Threading.Timer(OnTimerTick, null, Timeout.Infinite, Timeout.Infinite);
            // The search request is sent with the panel's ID, so the button is shown only when
            // editing an existing panel.
            btnSearchBaudrate.Visible = isUpdateOperation;
        }

        #endregion

        #region Virtual methods

        protected override BaseEntityInfo GetBaseEntityInfo()
        {
            // When editing, the base form is given an empty HLX40 record; otherwise the base
            // form's own choice is used.
            return isUpdateOperation ? new HLX40PanelInfo() : base.GetBaseEntityInfo();
        }
        protected override void SetNewEntity()
        {
            try
            {
                // An ID of 0 marks a record that has no ID yet, and a loaded panel keeps its own.
                // The server is asked for a free ID twice, once for ID and once for the
                // description, so they match only if both calls return the same value.
                if (baseEntityInfo.ID == 0)
                {
                    baseEntityInfo = new HLX40PanelInfo
                    {
                        ID = frmServerRequest.HlxPanel_GetFreeID(),
                        tDesc = "HLX " + frmServerRequest.HlxPanel_GetFreeID(),
                        bEnabled = true,
                    };
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, and baseEntityInfo stays as it was.
                RILCommonDebug.ErrorLog(ex);
            }
        }

        protected override void NewClick(EventArgs e)
        {
           
           // ValidData also copies the controls into the record and checks address uniqueness, so
           // nothing is saved when it returns false.
           if(ValidData())
           { 
            try
            {
                // OkClick validates again and then saves.
                OkClick();

                // Once the grid holds GetMaxEntities() panels, no more can be added, so the window
                // closes. For example, with a maximum of 64, it closes when the grid reaches 64; a
                // grid without a maximum (0) never fills.
                if (frmGrid.GetMaxEntities() > 0 && frmGrid.baseEntityInfos.Length > frmGrid.GetMaxEntities() - 1)
                {
                    Close();
                }

                // Moves the grid to its last page so the panel just added shows after the refresh.
                frmGrid.currentPage = frmGrid.lastPage;
                frmGrid.RefreshGrid();
                
                // The window is reset for another new panel using the grid's next free ID. Both
                // this form and the grid leave update mode, so the next OK or New is treated as a
                // new panel.
                baseEntityInfo = new HLX40PanelInfo{ID = frmGrid.FreeId};

                isUpdateOperation = false;
                frmGrid.isUpdateOperation = false;
                EntityToControls();
            }
            catch (Exception ex)
            {
                // Errors are logged and the window keeps whatever state was reached before the
                // failure.
                RILCommonDebug.ErrorLog(ex);
            }
           }
        }

        protected override void FillCombos()
        {
            try
            {
                base.FillCombos();
                // Each combo is cleared before filling, so calling FillCombos again doesn't
                // duplicate entries.
                cmbCom.Items.Clear();
                cmbHLXType.Items.Clear();
                cmbDateFormat.Items.Clear();
                cmbTimeFormat.Items.Clear();
                cmbBaudrate.Items.Clear();
                // COM port choices run from MinComPort to MaxComPort in the settings.
                // EntityToControls selects position iPort−1, while ControlsToEntity reads the
                // item's Index. With a minimum of 1, port 3 sits at position 2 and the two
                // directions agree.
                MainGuiHelper.CompositeStringsToCombo(cmbCom, MainHelper.BindToInt(Properties.Settings.Default.MinComPort,
                    Properties.Settings.Default.MaxComPort, false), null);
                
                // Items are CompositeString values whose Index holds the enum value; other methods
                // cast SelectedItem back to read it.
                MainGuiHelper.CompositeStringsToCombo(cmbHLXType, MainHelper.BindToEnum("xmleHLXPanelType"), null);

                MainGuiHelper.CompositeStringsToCombo(cmbDateFormat, MainHelper.BindToEnum("xmleDateFormat"), null);
                MainGuiHelper.CompositeStringsToCombo(cmbTimeFormat, MainHelper.BindToEnum("xmleTimeFormat"), null);
                MainGuiHelper.CompositeStringsToCombo(cmbBaudrate, MainHelper.BindToEnum("xmleHLXLineSpeed"), null);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        protected override void EntityToControls()
        {
            try
            {
                base.EntityToControls();
                // The connection types are reloaded here, not in FillCombos, because
                // cmbHLXType_SelectedIndexChanged removes an entry for HLX40. The list must be
                // full again before the stored wType is selected.
                cmbCommunicationType.Items.Clear();
                MainGuiHelper.CompositeStringsToCombo(cmbCommunicationType, MainHelper.BindToEnum("xmleHlxNetworkType"), null);
                cmbCommunicationType.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbCommunicationType, (int)((AbstractHlxPanelInfo)baseEntityInfo).wType);

                // Only the fields of the selected connection type are filled; USB has none on this
                // form.
                switch ((eHlxNetworkType)((CompositeString)cmbCommunicationType.SelectedItem).Index)
                {
                    case eHlxNetworkType.TCPIP:
                        ipaddrNetwork.Text = ((AbstractHlxPanelInfo)baseEntityInfo).IPAddress();
                        nudPort.Value = ((AbstractHlxPanelInfo)baseEntityInfo).iPort;
                        break;
                    case eHlxNetworkType.RS232:
                        // Stored COM ports count from 1 and list positions from 0.
                        cmbCom.SelectedIndex = ((AbstractHlxPanelInfo)baseEntityInfo).iPort - 1;
                        // The baud rate is matched by the item's Index, not by its position in the
                        // list.
                        cmbBaudrate.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbBaudrate, ((AbstractHlxPanelInfo)baseEntityInfo).iSpeed);
                        break;
                }

                txtDescription.Text = baseEntityInfo.tDesc;
                // A panel with no description shows "HLX " plus a free ID from the server, for
                // example "HLX 5"; it reaches the record only when ControlsToEntity runs.
                if (string.IsNullOrEmpty(txtDescription.Text))
                {
                    txtDescription.Text = "HLX " + frmServerRequest.HlxPanel_GetFreeID();
                }

                // Always selects the second panel type. When this changes the selection,
                // cmbHLXType_SelectedIndexChanged runs and may replace baseEntityInfo with a new
                // empty record of that type.
                cmbHLXType.SelectedIndex = 1;
            }
            catch (Exception ex)
            {
                // Any exception while filling shows the wrong-configuration message and is logged;
                // controls filled before the failure keep their values.
                MessageBox.Show(Strings.strWrongConfiguration);
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Saves valid data; the OK button then closes the window (isValidated), New keeps it open.
        /// </summary>
        protected override void OkClick()
        {
            isValidated = ValidData();
            if (isValidated)
            {
                ControlsToEntity();
                Save();
            }
         
        }

        /// <summary>
        /// The description and the fields of the selected connection type are written. The other
        /// type's values stay as they were. Errors are logged and the base copy still runs, so the
        /// common fields are saved.
        /// </summary>
        protected override void ControlsToEntity()
        {
            try
            {
                baseEntityInfo.tDesc = txtDescription.Text;
                switch ((eHlxNetworkType)((CompositeString)cmbCommunicationType.SelectedItem).Index)
                {
                    case eHlxNetworkType.TCPIP:
                        ((AbstractHlxPanelInfo)baseEntityInfo).wIp = new List<byte>(MainHelper.TCPIPTextToByteArraay(ipaddrNetwork.Text));
                        ((AbstractHlxPanelInfo)baseEntityInfo).iPort = (int)nudPort.Value;
                        break;
                    case eHlxNetworkType.RS232:
                        ((AbstractHlxPanelInfo)baseEntityInfo).iPort = (byte)((CompositeString)cmbCom.SelectedItem).Index;
                        ((AbstractHlxPanelInfo)baseEntityInfo).iSpeed = ((CompositeString)cmbBaudrate.SelectedItem).Index;
                        break;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }

            base.ControlsToEntity();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            // Stops further ticks and unregisters the search status wrapper, the same steps
            // SearchStoped takes, so a search still running when the window closes is cut off.
            tmrProgress.Change(Timeout.Infinite, Timeout.Infinite);
            EventManager.Instance.RemoveWrapper("HlxSearchStatusWrapper");
        }

        #endregion

        #region Event handlers

               
        private void cmdLanSet_Click(object sender, EventArgs e)
        {
            try
            {
                ClientConsts.eTCPIPConfiguration type;

                // Only HLX20 and HLX40 panels map to a TCP/IP configuration type; any other type
                // returns without opening the dialog.
                switch (((AbstractHlxPanelInfo)baseEntityInfo).eHLXPanelType)
                {
                    case eHLXPanelType.HLX20:
                        type = ClientConsts.eTCPIPConfiguration.HLX20;
                        break;
                    case eHLXPanelType.HLX40:
                        type = ClientConsts.eTCPIPConfiguration.HLX40;
                        break;
                    default:
                        return;
                }

                frm = new frmTcpipConfig(baseEntityInfo.ID, type);
                frm.ShowDialog();

                // An empty selectedIp means nothing was chosen, so the address and port fields are
                // left alone.
                if (!string.IsNullOrEmpty(frm.selectedIp))
                {
                    ipaddrNetwork.Text = frm.selectedIp;
                    nudPort.Value = frm.selectedPort;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private void btnCode_Click(object sender, EventArgs e)
        {
            // The dialog gets the panel record. Only an OK result copies its tInstallerCode back,
            // and it reaches the server only when the panel is later saved.
            var frm = new frmHLXInstallerCode((AbstractHlxPanelInfo)baseEntityInfo);

            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ((AbstractHlxPanelInfo)baseEntityInfo).tInstallerCode = frm.hlxPanelInfo.tInstallerCode;
            }
        }

        private void cmbCommunicationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Both groups are hidden first so only the matching one shows; USB and any other
                // type show neither.
                grpTcp.Visible = false;
                grpSerial.Visible = false;

                switch ((eHlxNetworkType)((CompositeString)cmbCommunicationType.SelectedItem).Index)
                {
                    case eHlxNetworkType.TCPIP:
                        grpTcp.Visible = true;
                        break;
                    case eHlxNetworkType.RS232:
                        grpSerial.Visible = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private void cmbHLXType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The list is rebuilt only while the connection type combo is visible; otherwise
                // the record and list are left as they are.
                if (cmbCommunicationType.Visible)
                {
                    cmbCommunicationType.Items.Clear();
                    MainGuiHelper.CompositeStringsToCombo(cmbCommunicationType, MainHelper.BindToEnum("xmleHlxNetworkType"), null);

                    // A panel of another type is replaced with a new empty one of the chosen type
                    // (its values are not carried over); the panel shown keeps its own values and
                    // its connection type stays selected.
                    switch ((eHLXPanelType)((CompositeString)cmbHLXType.SelectedItem).Index)
                    {
                        case eHLXPanelType.HLX20:
                            if (!(baseEntityInfo is HLX20PanelInfo)) baseEntityInfo = new HLX20PanelInfo();
                            break;
                        case eHLXPanelType.HLX40:
                            // The second connection type is removed from the choices offered for
                            // HLX40 panels.
                            cmbCommunicationType.Items.RemoveAt(1);
                            if (!(baseEntityInfo is HLX40PanelInfo)) baseEntityInfo = new HLX40PanelInfo();
                            break;
                    }
                    // Reselects the record's stored wType; on a freshly created record this is its
                    // default value.
                    cmbCommunicationType.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbCommunicationType, (int)((AbstractHlxPanelInfo)baseEntityInfo).wType);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private void btnSearchBaudrate_Click(object sender, EventArgs e)
        {
            // The bar restarts from Minimum on each search.
            prbBaudrate.Visible = true;
            prbBaudrate.Value = prbBaudrate.Minimum;
            frmServerRequest.HlxProtocol_StartSearchBaudrate(baseEntityInfo.ID);
            // The wrapper is removed by name when the search ends or the window closes.
            EventManager.Instance.AddWrapper(HlxSearchStatusWrapper.Instance);
            // A due time of 0 makes the first tick fire at once, then every TIMER_LOOP
            // milliseconds.
            tmrProgress.Change(0, TIMER_LOOP);
        }

        #endregion

        #region Accessors
        
        private void OnTimerTick(object state)
        {
            IncrementProgressBar();
        }

        private void SearchStoped()
        {
            // May be called from the timer thread or from SearchResultStatus on any thread, so it
            // re-runs itself on the UI thread.
            if (prbBaudrate.InvokeRequired)
            {
                prbBaudrate.Invoke(new VoidDelegate(SearchStoped));
                return;
            }

            // A bar being disposed means the window is closing, so nothing is touched.
            if (prbBaudrate.Disposing)
            {
                return;
            }

            prbBaudrate.Visible = false;
            tmrProgress.Change(Timeout.Infinite, Timeout.Infinite);
            EventManager.Instance.RemoveWrapper("HlxSearchStatusWrapper");
        }

        private void IncrementProgressBar()
        {
            if (prbBaudrate.InvokeRequired)
            {
                prbBaudrate.Invoke(new VoidDelegate(IncrementProgressBar));
                return;
            }

            if (prbBaudrate.Disposing)
            {
                return;
            }

            // Each tick adds Step, which is 1. With Minimum 0 and Maximum 100, the bar fills after
            // 100 ticks, about 50 seconds at 500 ms, and the search is then treated as failed.
            prbBaudrate.PerformStep();

            if (prbBaudrate.Value < prbBaudrate.Maximum)
            {
                return;
            }

            SearchStoped();
            MessageBox.Show(Strings.strCant_find_baud_rate);
        }

        private void SetBaudrate(int speed)
        {
            if (cmbBaudrate.InvokeRequired)
            {
                cmbBaudrate.Invoke(new IntDelegate(SetBaudrate), speed);
                return;
            }

            // Runs on the UI thread and picks the item whose Index equals the speed reported by
            // the search.
            cmbBaudrate.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbBaudrate, speed);
        }

        private bool ValidData()
        {
            if (ValidateCommnuication())
            {
                // The controls are copied into the record first so the uniqueness check sees the
                // address being entered, not the stored one.
                ControlsToEntity();

                if (frmServerRequest.HlxPanel_IsHLXAddressUnique((AbstractHlxPanelInfo)baseEntityInfo))
                {
                    return true;
                }

                // An address already used by another connection shows a message and returns false.
                MessageBox.Show(ErrorMessagesStrings.strThis_connection_is_already_used);
            }
            else
            {
                MessageBox.Show(Strings.strWrongConfiguration);
            }

            return false;
        }

        private bool ValidateCommnuication()
        {
            switch ((eHlxNetworkType)((CompositeString)cmbCommunicationType.SelectedItem).Index)
            {
                case eHlxNetworkType.TCPIP:
                    // TCP/IP checks the address and port controls with the flags given; RS232
                    // checks the port combo; USB needs no check; any other type fails.
                    return HardwareHelper.TCPIP_OK(ipaddrNetwork, nudPort, true, false);
                case eHlxNetworkType.RS232:
                    return HardwareHelper.Comport_OK(cmbCom);
                case eHlxNetworkType.USB:
                    return true;
                default:
                    return false;
            }
        }

        public void SearchResultStatus(eBaudrateSearchStatus status, int baudrate)
        {
            // Only NOT_FIND and SUCCESSFUL end the search; any other status leaves the timer and
            // progress bar running. On success the found speed is selected in the combo, and it is
            // saved only with the panel.
            switch (status)
            {
                case eBaudrateSearchStatus.NOT_FIND:
                    SearchStoped();
                    MessageBox.Show(Strings.strCant_find_baud_rate);
                    break;
                case eBaudrateSearchStatus.SUCCESSFUL:
                    SearchStoped();
                    SetBaudrate(baudrate);
                    MessageBox.Show(string.Format(Strings.strBaud_rate_find, baudrate));
                    break;
            }
        }

        #endregion

        #region Windows form designer generated code

        public System.Windows.Forms.GroupBox grpTcp;
        public IPAddressControlLib.IPAddressControl ipaddrNetwork;
        /// <summary>
        /// The designer gives this a maximum of 100000 and a starting value of 4001.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown nudPort;
        public System.Windows.Forms.Button cmdLanSet;
        public System.Windows.Forms.Label lblTCPIPPort;
        public System.Windows.Forms.Label lblIPAdress;
        public System.Windows.Forms.Label lblAGName;
        public System.Windows.Forms.Label lblComType;
        public System.Windows.Forms.TextBox txtDescription;
        public System.Windows.Forms.ComboBox cmbCommunicationType;
        public System.Windows.Forms.GroupBox grpSerial;
        public System.Windows.Forms.ComboBox cmbCom;
        public System.Windows.Forms.Label lblComPort;
        public System.Windows.Forms.Button btnCode;
        public System.Windows.Forms.GroupBox grpPanelConfiguration;
        public System.Windows.Forms.TextBox txtFirmwareVersion;
        public System.Windows.Forms.Label lblFirmVer;
        public System.Windows.Forms.Label lblHlxType;
        public System.Windows.Forms.ComboBox cmbHLXType;
        public System.Windows.Forms.Label lblDateFormat;
        public System.Windows.Forms.ComboBox cmbDateFormat;
        public System.Windows.Forms.TextBox txtPanelDatabaseVersion;
        public System.Windows.Forms.Label lblPanelDatabaseVersion;
        public System.Windows.Forms.Label lblTimeFormat;
        public System.Windows.Forms.ComboBox cmbTimeFormat;
        private System.Windows.Forms.Button btnSearchBaudrate;
        private System.Windows.Forms.ComboBox cmbBaudrate;
        private System.Windows.Forms.Label lblBaudrate;
        private System.Windows.Forms.ProgressBar prbBaudrate;
        public System.Windows.Forms.GroupBox grpOwner;
        private System.Windows.Forms.RichTextBox txtAddress;
        public System.Windows.Forms.TextBox txtName;
        public System.Windows.Forms.TextBox txtMobilelPhone;
        public System.Windows.Forms.Label lbMobilelPhone;
        public System.Windows.Forms.Label lblAddress;
        public System.Windows.Forms.TextBox txtPhone;
        public System.Windows.Forms.Label lblName;
        public System.Windows.Forms.Label lblPhone;
        internal System.Windows.Forms.CheckBox chkPooling;
        internal System.Windows.Forms.CheckBox chkSupportCP01;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's components are disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHLX));
            this.grpTcp = new System.Windows.Forms.GroupBox();
            this.ipaddrNetwork = new IPAddressControlLib.IPAddressControl();
            this.nudPort = new System.Windows.Forms.NumericUpDown();
            this.cmdLanSet = new System.Windows.Forms.Button();
            this.lblTCPIPPort = new System.Windows.Forms.Label();
            this.lblIPAdress = new System.Windows.Forms.Label();
            this.lblAGName = new System.Windows.Forms.Label();
            this.lblComType = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.cmbCommunicationType = new System.Windows.Forms.ComboBox();
            this.grpSerial = new System.Windows.Forms.GroupBox();
            this.prbBaudrate = new System.Windows.Forms.ProgressBar();
            this.btnSearchBaudrate = new System.Windows.Forms.Button();
            this.cmbBaudrate = new System.Windows.Forms.ComboBox();
            this.lblBaudrate = new System.Windows.Forms.Label();
            this.cmbCom = new System.Windows.Forms.ComboBox();
            this.lblComPort = new System.Windows.Forms.Label();
            this.btnCode = new System.Windows.Forms.Button();
            this.grpPanelConfiguration = new System.Windows.Forms.GroupBox();
            this.chkSupportCP01 = new System.Windows.Forms.CheckBox();
            this.txtPanelDatabaseVersion = new System.Windows.Forms.TextBox();
            this.lblPanelDatabaseVersion = new System.Windows.Forms.Label();
            this.lblTimeFormat = new System.Windows.Forms.Label();
            this.cmbTimeFormat = new System.Windows.Forms.ComboBox();
            this.lblDateFormat = new System.Windows.Forms.Label();
            this.cmbDateFormat = new System.Windows.Forms.ComboBox();
            this.txtFirmwareVersion = new System.Windows.Forms.TextBox();
            this.lblFirmVer = new System.Windows.Forms.Label();
            this.lblHlxType = new System.Windows.Forms.Label();
            this.cmbHLXType = new System.Windows.Forms.ComboBox();
            this.grpOwner = new System.Windows.Forms.GroupBox();
            this.txtAddress = new System.Windows.Forms.RichTextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtMobilelPhone = new System.Windows.Forms.TextBox();
            this.lbMobilelPhone = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.chkPooling = new System.Windows.Forms.CheckBox();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.grpTcp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).BeginInit();
            this.grpSerial.SuspendLayout();
            this.grpPanelConfiguration.SuspendLayout();
            this.grpOwner.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.chkPooling);
            this.pnlMain.Controls.Add(this.grpOwner);
            this.pnlMain.Controls.Add(this.grpPanelConfiguration);
            this.pnlMain.Controls.Add(this.lblAGName);
            this.pnlMain.Controls.Add(this.lblComType);
            this.pnlMain.Controls.Add(this.txtDescription);
            this.pnlMain.Controls.Add(this.cmbCommunicationType);
            this.pnlMain.Controls.Add(this.grpSerial);
            this.pnlMain.Controls.Add(this.grpTcp);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCode);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnOk, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnCode, 0);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            // 
            // grpTcp
            // 
            this.grpTcp.BackColor = System.Drawing.Color.Transparent;
            this.grpTcp.Controls.Add(this.ipaddrNetwork);
            this.grpTcp.Controls.Add(this.nudPort);
            this.grpTcp.Controls.Add(this.cmdLanSet);
            this.grpTcp.Controls.Add(this.lblTCPIPPort);
            this.grpTcp.Controls.Add(this.lblIPAdress);
            resources.ApplyResources(this.grpTcp, "grpTcp");
            this.grpTcp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpTcp.Name = "grpTcp";
            this.grpTcp.TabStop = false;
            // 
            // ipaddrNetwork
            // 
            this.ipaddrNetwork.AllowInternalTab = false;
            this.ipaddrNetwork.AutoHeight = true;
            this.ipaddrNetwork.BackColor = System.Drawing.SystemColors.Window;
            this.ipaddrNetwork.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipaddrNetwork.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.ipaddrNetwork, "ipaddrNetwork");
            this.ipaddrNetwork.Name = "ipaddrNetwork";
            this.ipaddrNetwork.ReadOnly = false;
            // 
            // nudPort
            // 
            resources.ApplyResources(this.nudPort, "nudPort");
            this.nudPort.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudPort.Name = "nudPort";
            this.nudPort.Value = new decimal(new int[] {
            4001,
            0,
            0,
            0});
            // 
            // cmdLanSet
            // 
            this.cmdLanSet.BackColor = System.Drawing.SystemColors.Control;
            this.cmdLanSet.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.cmdLanSet, "cmdLanSet");
            this.cmdLanSet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdLanSet.Name = "cmdLanSet";
            this.cmdLanSet.Tag = "1061";
            this.cmdLanSet.UseVisualStyleBackColor = true;
            this.cmdLanSet.Click += new System.EventHandler(this.cmdLanSet_Click);
            // 
            // lblTCPIPPort
            // 
            this.lblTCPIPPort.BackColor = System.Drawing.Color.Transparent;
            this.lblTCPIPPort.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblTCPIPPort, "lblTCPIPPort");
            this.lblTCPIPPort.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTCPIPPort.Name = "lblTCPIPPort";
            // 
            // lblIPAdress
            // 
            this.lblIPAdress.BackColor = System.Drawing.Color.Transparent;
            this.lblIPAdress.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblIPAdress, "lblIPAdress");
            this.lblIPAdress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblIPAdress.Name = "lblIPAdress";
            // 
            // lblAGName
            // 
            this.lblAGName.BackColor = System.Drawing.Color.Transparent;
            this.lblAGName.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblAGName, "lblAGName");
            this.lblAGName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAGName.Name = "lblAGName";
            // 
            // lblComType
            // 
            this.lblComType.BackColor = System.Drawing.Color.Transparent;
            this.lblComType.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblComType, "lblComType");
            this.lblComType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblComType.Name = "lblComType";
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescription.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDescription.Name = "txtDescription";
            // 
            // cmbCommunicationType
            // 
            this.cmbCommunicationType.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCommunicationType.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbCommunicationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbCommunicationType, "cmbCommunicationType");
            this.cmbCommunicationType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbCommunicationType.Name = "cmbCommunicationType";
            this.cmbCommunicationType.SelectedIndexChanged += new System.EventHandler(this.cmbCommunicationType_SelectedIndexChanged);
            // 
            // grpSerial
            // 
            this.grpSerial.BackColor = System.Drawing.Color.Transparent;
            this.grpSerial.Controls.Add(this.prbBaudrate);
            this.grpSerial.Controls.Add(this.btnSearchBaudrate);
            this.grpSerial.Controls.Add(this.cmbBaudrate);
            this.grpSerial.Controls.Add(this.lblBaudrate);
            this.grpSerial.Controls.Add(this.cmbCom);
            this.grpSerial.Controls.Add(this.lblComPort);
            resources.ApplyResources(this.grpSerial, "grpSerial");
            this.grpSerial.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpSerial.Name = "grpSerial";
            this.grpSerial.TabStop = false;
            // 
            // prbBaudrate
            // 
            resources.ApplyResources(this.prbBaudrate, "prbBaudrate");
            this.prbBaudrate.Name = "prbBaudrate";
            this.prbBaudrate.Step = 1;
            // 
            // btnSearchBaudrate
            // 
            resources.ApplyResources(this.btnSearchBaudrate, "btnSearchBaudrate");
            this.btnSearchBaudrate.Name = "btnSearchBaudrate";
            this.btnSearchBaudrate.UseVisualStyleBackColor = true;
            this.btnSearchBaudrate.Click += new System.EventHandler(this.btnSearchBaudrate_Click);
            // 
            // cmbBaudrate
            // 
            this.cmbBaudrate.FormattingEnabled = true;
            resources.ApplyResources(this.cmbBaudrate, "cmbBaudrate");
            this.cmbBaudrate.Name = "cmbBaudrate";
            // 
            // lblBaudrate
            // 
            resources.ApplyResources(this.lblBaudrate, "lblBaudrate");
            this.lblBaudrate.Name = "lblBaudrate";
            // 
            // cmbCom
            // 
            this.cmbCom.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCom.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbCom, "cmbCom");
            this.cmbCom.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbCom.Name = "cmbCom";
            // 
            // lblComPort
            // 
            resources.ApplyResources(this.lblComPort, "lblComPort");
            this.lblComPort.BackColor = System.Drawing.Color.Transparent;
            this.lblComPort.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblComPort.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblComPort.Name = "lblComPort";
            // 
            // btnCode
            // 
            this.btnCode.BackColor = System.Drawing.SystemColors.Control;
            this.btnCode.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.btnCode, "btnCode");
            this.btnCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCode.Name = "btnCode";
            this.btnCode.Tag = "1061";
            this.btnCode.UseVisualStyleBackColor = true;
            this.btnCode.Click += new System.EventHandler(this.btnCode_Click);
            // 
            // grpPanelConfiguration
            // 
            this.grpPanelConfiguration.BackColor = System.Drawing.Color.Transparent;
            this.grpPanelConfiguration.Controls.Add(this.chkSupportCP01);
            this.grpPanelConfiguration.Controls.Add(this.txtPanelDatabaseVersion);
            this.grpPanelConfiguration.Controls.Add(this.lblPanelDatabaseVersion);
            this.grpPanelConfiguration.Controls.Add(this.lblTimeFormat);
            this.grpPanelConfiguration.Controls.Add(this.cmbTimeFormat);
            this.grpPanelConfiguration.Controls.Add(this.lblDateFormat);
            this.grpPanelConfiguration.Controls.Add(this.cmbDateFormat);
            this.grpPanelConfiguration.Controls.Add(this.txtFirmwareVersion);
            this.grpPanelConfiguration.Controls.Add(this.lblFirmVer);
            this.grpPanelConfiguration.Controls.Add(this.lblHlxType);
            this.grpPanelConfiguration.Controls.Add(this.cmbHLXType);
            resources.ApplyResources(this.grpPanelConfiguration, "grpPanelConfiguration");
            this.grpPanelConfiguration.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpPanelConfiguration.Name = "grpPanelConfiguration";
            this.grpPanelConfiguration.TabStop = false;
            // 
            // chkSupportCP01
            // 
            resources.ApplyResources(this.chkSupportCP01, "chkSupportCP01");
            this.chkSupportCP01.Name = "chkSupportCP01";
            this.chkSupportCP01.UseVisualStyleBackColor = true;
            // 
            // txtPanelDatabaseVersion
            // 
            this.txtPanelDatabaseVersion.AcceptsReturn = true;
            this.txtPanelDatabaseVersion.BackColor = System.Drawing.SystemColors.Window;
            this.txtPanelDatabaseVersion.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtPanelDatabaseVersion, "txtPanelDatabaseVersion");
            this.txtPanelDatabaseVersion.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtPanelDatabaseVersion.Name = "txtPanelDatabaseVersion";
            this.txtPanelDatabaseVersion.ReadOnly = true;
            // 
            // lblPanelDatabaseVersion
            // 
            this.lblPanelDatabaseVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblPanelDatabaseVersion.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblPanelDatabaseVersion, "lblPanelDatabaseVersion");
            this.lblPanelDatabaseVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPanelDatabaseVersion.Name = "lblPanelDatabaseVersion";
            // 
            // lblTimeFormat
            // 
            this.lblTimeFormat.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeFormat.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblTimeFormat, "lblTimeFormat");
            this.lblTimeFormat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTimeFormat.Name = "lblTimeFormat";
            // 
            // cmbTimeFormat
            // 
            this.cmbTimeFormat.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTimeFormat.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbTimeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbTimeFormat, "cmbTimeFormat");
            this.cmbTimeFormat.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbTimeFormat.Name = "cmbTimeFormat";
            // 
            // lblDateFormat
            // 
            this.lblDateFormat.BackColor = System.Drawing.Color.Transparent;
            this.lblDateFormat.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblDateFormat, "lblDateFormat");
            this.lblDateFormat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDateFormat.Name = "lblDateFormat";
            // 
            // cmbDateFormat
            // 
            this.cmbDateFormat.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDateFormat.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbDateFormat, "cmbDateFormat");
            this.cmbDateFormat.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbDateFormat.Name = "cmbDateFormat";
            // 
            // txtFirmwareVersion
            // 
            this.txtFirmwareVersion.AcceptsReturn = true;
            this.txtFirmwareVersion.BackColor = System.Drawing.SystemColors.Window;
            this.txtFirmwareVersion.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtFirmwareVersion, "txtFirmwareVersion");
            this.txtFirmwareVersion.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtFirmwareVersion.Name = "txtFirmwareVersion";
            this.txtFirmwareVersion.ReadOnly = true;
            // 
            // lblFirmVer
            // 
            this.lblFirmVer.BackColor = System.Drawing.Color.Transparent;
            this.lblFirmVer.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblFirmVer, "lblFirmVer");
            this.lblFirmVer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFirmVer.Name = "lblFirmVer";
            // 
            // lblHlxType
            // 
            this.lblHlxType.BackColor = System.Drawing.Color.Transparent;
            this.lblHlxType.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblHlxType, "lblHlxType");
            this.lblHlxType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblHlxType.Name = "lblHlxType";
            // 
            // cmbHLXType
            // 
            this.cmbHLXType.BackColor = System.Drawing.SystemColors.Window;
            this.cmbHLXType.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbHLXType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbHLXType, "cmbHLXType");
            this.cmbHLXType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbHLXType.Name = "cmbHLXType";
            this.cmbHLXType.SelectedIndexChanged += new System.EventHandler(this.cmbHLXType_SelectedIndexChanged);
            // 
            // grpOwner
            // 
            this.grpOwner.BackColor = System.Drawing.Color.Transparent;
            this.grpOwner.Controls.Add(this.txtAddress);
            this.grpOwner.Controls.Add(this.txtName);
            this.grpOwner.Controls.Add(this.txtMobilelPhone);
            this.grpOwner.Controls.Add(this.lbMobilelPhone);
            this.grpOwner.Controls.Add(this.lblAddress);
            this.grpOwner.Controls.Add(this.txtPhone);
            this.grpOwner.Controls.Add(this.lblName);
            this.grpOwner.Controls.Add(this.lblPhone);
            resources.ApplyResources(this.grpOwner, "grpOwner");
            this.grpOwner.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpOwner.Name = "grpOwner";
            this.grpOwner.TabStop = false;
            // 
            // txtAddress
            // 
            resources.ApplyResources(this.txtAddress, "txtAddress");
            this.txtAddress.Name = "txtAddress";
            // 
            // txtName
            // 
            this.txtName.AcceptsReturn = true;
            this.txtName.BackColor = System.Drawing.SystemColors.Window;
            this.txtName.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtName.Name = "txtName";
            // 
            // txtMobilelPhone
            // 
            this.txtMobilelPhone.AcceptsReturn = true;
            this.txtMobilelPhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtMobilelPhone.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtMobilelPhone, "txtMobilelPhone");
            this.txtMobilelPhone.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtMobilelPhone.Name = "txtMobilelPhone";
            // 
            // lbMobilelPhone
            // 
            this.lbMobilelPhone.BackColor = System.Drawing.Color.Transparent;
            this.lbMobilelPhone.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lbMobilelPhone, "lbMobilelPhone");
            this.lbMobilelPhone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbMobilelPhone.Name = "lbMobilelPhone";
            // 
            // lblAddress
            // 
            resources.ApplyResources(this.lblAddress, "lblAddress");
            this.lblAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblAddress.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblAddress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAddress.Name = "lblAddress";
            // 
            // txtPhone
            // 
            this.txtPhone.AcceptsReturn = true;
            this.txtPhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtPhone.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtPhone, "txtPhone");
            this.txtPhone.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtPhone.Name = "txtPhone";
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblName.Name = "lblName";
            // 
            // lblPhone
            // 
            this.lblPhone.BackColor = System.Drawing.Color.Transparent;
            this.lblPhone.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblPhone, "lblPhone");
            this.lblPhone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPhone.Name = "lblPhone";

            // 
            // chkPooling
            // 
            resources.ApplyResources(this.chkPooling, "chkPooling");
            this.chkPooling.Name = "chkPooling";
            this.chkPooling.UseVisualStyleBackColor = true;

            // 
            // frmHLX
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmHLX";
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.grpTcp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).EndInit();
            this.grpSerial.ResumeLayout(false);
            this.grpSerial.PerformLayout();
            this.grpPanelConfiguration.ResumeLayout(false);
            this.grpPanelConfiguration.PerformLayout();
            this.grpOwner.ResumeLayout(false);
            this.grpOwner.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
