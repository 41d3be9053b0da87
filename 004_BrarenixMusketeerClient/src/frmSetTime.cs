namespace Brarenix.Musketeer.Client
{
    using Brarenix.Musketeer.Shared;
    using Brarenix.Musketeer.Shared.ACEntities;
    using Brarenix.Musketeer.Shared.RILShared;
    using Brarenix.Musketeer.Shared.SharedResources.Resources;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using FarsiLibrary.Utils;

    /// <summary>
    /// Allow you to to send all Panels the Date and Time.
    /// You select the Panels from list.
    /// </summary>
    public sealed class frmSetTime : frmBaseForm
    {   
        #region Fields

        /// <summary>
        /// Counts timer ticks between requests for the panels date and time
        /// </summary>
        private int _count;

        /// <summary>
        /// All panels of the network.
        /// </summary>
        private BasePanelInfo[] _panelInfo;

        /// <summary>
        /// Panels still waiting for the new date and time.
        /// </summary>
        private List<BasePanelInfo> tempList; 
        
        #region To Control

        /// <summary>
        /// This grid contain the list of all panels of the network
        /// </summary>
        public DataGridView grdSetTime;
        
        /// <summary>
        /// To make the labels
        /// </summary>
        private Label lblCheckPanels, lblClickApply, lblSetSystem;

        /// <summary>
        /// To show the progress label
        /// </summary>
        public Label lblProgress;

        /// <summary>
        /// To show the progress of setting the date and time
        /// </summary>
        public ProgressBar prgProgress;

        /// <summary>
        /// To uncheck all the selected panels
        /// </summary>
        public Button btnSelectNone;

        /// <summary>
        /// To select all panels
        /// </summary>
        public Button btnSelectAll;

        /// <summary>
        /// To show the date
        /// </summary>
        private CustomDatePicker dtDate;

        /// <summary>
        /// To show the time
        /// </summary>
        private Label lblTime, lblDate;

        /// <summary>
        /// To make a group for pc date and time
        /// </summary>
        private GroupBox grpPCDateTime;

        /// <summary>
        /// To make the label of hours and minutes
        /// </summary>
        public Label lblHM;

        /// <summary>
        /// To pick time from it
        /// </summary>
        private DateTimePicker dtTime;

        /// <summary>
        /// To make the time and date is custom not PC 
        /// </summary>
        private CheckBox chkCustom;

        /// <summary>
        /// To show the current PC time and date
        /// </summary>
        private Timer tmrTime;

        /// <summary>
        /// Check if this panel will set the date and time
        /// </summary>
        private DataGridViewCheckBoxColumn colCheck;

        /// <summary>
        /// Show panel description
        /// </summary>
        private DataGridViewTextBoxColumn colDescription;

        /// <summary>
        /// Show panel status (disconnected, connected, ...)
        /// </summary>
        private DataGridViewTextBoxColumn colStatus;

        /// <summary>
        /// Show panel date and time
        /// </summary>
        private DataGridViewTextBoxColumn colDateTime;

        /// <summary>
        /// Show if something wrong with this panel while setting the date and time
        /// </summary>
        private DataGridViewTextBoxColumn colNote;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor load Panel information.
        /// </summary>
        /// <param name="NetworkID">Select the Panels of the current network</param>
        public frmSetTime(int NetworkID)
        {
            this.InitializeComponent();
            this.InitializeForm(NetworkID);
        }

        #endregion

        #region Init data in form

        #region InitializeForm

        /// <summary>
        /// Initialize the form the date of the computer
        /// We will set it as long it is stopped
        /// </summary>
        /// <param name="NetworkID">Select the Panels of the current network</param>
        private void InitializeForm(int NetworkID)
        {
            try
            {
                //Clears the cached culture data.
                CultureInfo.CurrentCulture.ClearCachedData();
                dtTime.CustomFormat = "HH:mm";
                this.dtDate.Value = DateTime.Now;
                this.dtTime.Value = DateTime.Now;

                //Get all panels of the selected network
                this._panelInfo = frmServerRequest.Panels_GetPanelsEnabledByNet(NetworkID, true);

                //Add panels in grid
                foreach (BasePanelInfo p in this._panelInfo)
                {
                    //Make sure not add panel 825.
                    if (p is PanelExt825Info)
                    {
                        // These panels get no row, but they stay in _panelInfo and still receive
                        // the time requests sent with it.
                        continue;
                    }

                    this.grdSetTime.Rows.Add();
                    // Rows start read-only. OkClick skips read-only rows and the tick only moves
                    // editable ones, so a row takes part once it is made editable, as
                    // SetPanelsDisconnect does.
                    this.grdSetTime.Rows[this.grdSetTime.Rows.Count - 1].ReadOnly = true;
                    this.grdSetTime.Rows[this.grdSetTime.Rows.Count - 1].Cells["colCheck"].Value = true;
                    this.grdSetTime.Rows[this.grdSetTime.Rows.Count - 1].Cells["colDescription"].Value = p.tDesc;
                    this.grdSetTime.Rows[this.grdSetTime.Rows.Count - 1].Cells["colStatus"].Value = Strings.strConnecting + "...";
                    this.grdSetTime.Rows[this.grdSetTime.Rows.Count - 1].Tag = p;
                    // The status tag starts as "n", and the tick only advances rows tagged "d".
                    this.grdSetTime.Rows[this.grdSetTime.Rows.Count - 1].Cells["colStatus"].Tag = "n";
                }

                // Starts above the limit of 60, so the first timer tick asks all panels for their
                // clock at once instead of after a minute.
                this._count = 70;
                MainHelper.GridCheck(ref this.grdSetTime, this.colCheck.Name, false, false);

                EventManager.Instance.AddWrapper(PanelDateTimeWrapper.Instance);
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception, true);
            }
        }

        #endregion

        #endregion

        #region Timer

        #region OnClosed

        /// <summary>
        /// Destroy the timer on form closing
        /// </summary>
        /// <param name="e">OnClosed event argument</param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Stops polling and clock updates once the form is closed.
            this.tmrTime.Enabled = false;
        }

        #endregion

        #region chkCustom_CheckedChanged

        /// <summary>
        /// This event to enable or disable the group box pc date and time
        /// and show if you select to custom date and time.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Event arguments</param>
        private void chkCustom_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The group's Enabled state is also the flag the tick reads to stop copying the PC
                // clock into the pickers.
                this.grpPCDateTime.Enabled = this.chkCustom.Checked;
                this.grpPCDateTime.Text = this.chkCustom.Checked ? Strings.strCustomDateTime : Strings.strPCDateTime;
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception, true);
            }
        }

        #endregion

        #region tmrTime_Tick

        /// <summary>
        /// Update time and date until set the date and time
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Event arguments</param>
        private void tmrTime_Tick(object sender, EventArgs e)
        {
            try
            {
                //Copy the time from PC to custom time
                if (!this.grpPCDateTime.Enabled)
                {
                    // This runs only while the custom box is unchecked, because the group is
                    // disabled then.
                    this.dtDate.Value = DateTime.Now;
                    this.dtTime.Value = DateTime.Now;
                }

                //Update time from Panel time
                foreach (DataGridViewRow row in this.grdSetTime.Rows.Cast<DataGridViewRow>()
                    .Where(row => !row.ReadOnly && row.Cells["colStatus"].Tag.ToString() == "d"))
                {
                    // Between requests the shown panel clock is moved on by one second per tick.
                    // This applies to editable rows whose status tag is "d".
                    if (Program._eLanguage == eLanguage.Farsi)
                    {
                        // Farsi rows hold a Persian calendar string, which is read back through
                        // PersianDate rather than DateTime.Parse.
                        PersianDate perDate = PersianDate.Parse(row.Cells["colDateTime"].Value.ToString());
                        perDate.Second++;
                        row.Cells["colDateTime"].Value = perDate.ToString();
                    }
                    else
                    {
                        // The cell text is parsed with the current culture, so ToLocalDateString
                        // output must stay readable by DateTime.Parse or the tick ends in the
                        // catch.
                        DateTime currDatetime = DateTime.Parse(row.Cells["colDateTime"].Value.ToString());
                        currDatetime = currDatetime.AddSeconds(1);
                        row.Cells["colDateTime"].Value = MainHelper.ToLocalDateString(currDatetime);
                    }
                }

                //Update time
                if (this.prgProgress.Visible) //Update the date and time
                {
                    // Value is 2 once the update is sent and Maximum is 20. The bar fills after 18
                    // ticks and the next tick gives up, about 19 seconds after sending.
                    if (this.prgProgress.Value < this.prgProgress.Maximum) // while wait 20 sec. not finish
                    {
                        this.prgProgress.Value++;
                        // tempList shrinks as panels are removed through RemovePanelsFromList. An
                        // empty list is only noticed on a tick, so success can show up to a second
                        // late.
                        if (this.tempList.Count == 0)
                        {
                            this.EndSenClock(true);
                        }
                    }
                    else // when the wait 20 sec finished
                    {
                        // add disconnect 
                        this.SetPanelsDisconnect();
                        // SetPanelsDisconnect has to run before this, because it reads tempList
                        // and EndSenClock clears it.
                        this.EndSenClock(false);
                    }
                }
                else //Request the date and time from the panels
                {
                    this._count++;
                    // Polling only runs while no set is in progress. After a reset to 0 the count
                    // must reach 61, so a request goes out every 61 ticks, about 61 seconds at the
                    // 1000 ms interval.
                    if (this._count > 60)
                    {
                        this._count = 0;
                        frmServerRequest.mProtocol_SendRequestTimeDate(this._panelInfo);                        
                    }
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception, true);
            }
        }

        #endregion

        /// <summary>
        /// Set all item waiting in the list to be disconnected.
        /// </summary>
        private void SetPanelsDisconnect()
        {
            try
            {
                var rowIndex = 
                    this.tempList.Select(pan => this.GetRowIndexByTagID(pan.ID));
                foreach (var i in rowIndex)
                {
                    // Making the row editable again lets OkClick pick it up on the next apply.
                    this.grdSetTime.Rows[i].ReadOnly = false;
                    this.grdSetTime.Rows[i].Cells["colStatus"].Value = Strings.strDisconnected;
                    this.grdSetTime.Rows[i].Cells["colDateTime"].Value = Strings.strUnknown;
                    // The tag goes back to "n", so the tick no longer advances the "Unknown" text.
                    this.grdSetTime.Rows[i].Cells["colStatus"].Tag = "n";
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception, true);
            }
        }

        #region EndSenClock

        /// <summary>
        /// Wen finishing set date and time for all panels
        /// </summary>
        /// <param name="suc">true if set suc. false if not</param>
        private void EndSenClock(bool suc)
        {
            try
            {
                // The progress bar is hidden before the modal message box because the timer keeps
                // ticking while the box is open. If the bar were still visible, each tick would
                // reach this method again.
                this.prgProgress.Visible = false;
                this.lblProgress.Visible = false;
                // Cleared before the dialog for the same reason, so pending panels are not counted
                // again while it is open.
                this.tempList.Clear();
                var tString = suc ? Strings.strComplete : Strings.strFailed;
                var tMessageBoxIcon = suc ? MessageBoxIcon.Information : MessageBoxIcon.Error;
                MessageBox.Show(this, Strings.strSetTime + " " + tString, Strings.strTime, MessageBoxButtons.OK, tMessageBoxIcon);
                // Asks for fresh clocks at once. The periodic request then waits another 61 ticks,
                // since OkClick left the counter at zero.
                frmServerRequest.mProtocol_SendRequestTimeDate(this._panelInfo);
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception, true);
            }
        }

        #endregion

        #endregion

        #region OkClick

        /// <summary>
        /// Set date and time to all panels in the list
        /// </summary>
        protected override void OkClick()
        {
            try
            {
                // Custom dates before 2001 are refused. The picker is reset to now and nothing is
                // sent.
                if (this.chkCustom.Checked && this.dtDate.Value.Year < 2001)
                {
                    MessageBox.Show(Brarenix.Musketeer.Shared.SharedResources.Resources.ErrorMessagesStrings.errInvaldData);
                    this.dtDate.Value = DateTime.Now;
                    return;
                }
                // Add all panels in grid that is selected
                this.tempList =
                    this.grdSetTime.Rows.Cast<DataGridViewRow>()
                        .Where(row => (!row.ReadOnly && row.Cells[0].Value != null && (Boolean)row.Cells[0].Value))
                        .Select(row => (BasePanelInfo)row.Tag).ToList();

                // Nothing is sent when no editable row is checked. Cells[0] is colCheck by index;
                // user column reordering only changes display order.
                if (this.tempList.Count != 0)
                {
                    // Resets polling, so the next periodic request counts from zero once the set
                    // ends.
                    this._count = 0;
                    this.lblProgress.Visible = true;
                    this.prgProgress.Visible = true;
                    // The bar starts at 1 and moves to 2 once the request is sent, so the wait is
                    // counted from the send.
                    this.prgProgress.Value = 1;
                    // make date time
                    var serverDateTime = new DateTime();
                    // Without the custom box, serverDateTime keeps its default value,
                    // DateTime.MinValue, and is sent as it is.
                    if (this.chkCustom.Checked)
                    {
                        var tDateTime = this.dtDate.Value;
                        tDateTime = tDateTime.Date;
                        // The date comes from dtDate and the time of day from dtTime, e.g. 5 Mar
                        // 2019 with 14:30 gives 5 Mar 2019 14:30. TimeOfDay also keeps the
                        // seconds, which the HH:mm format hides.
                        serverDateTime = tDateTime.Add(this.dtTime.Value.TimeOfDay);
                    }
                    // send panels to send the date and time
                    frmServerRequest.mProtocol_SendUpdateTimeDate(this.tempList.ToArray(), serverDateTime);
                    this.prgProgress.Value = 2;
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception, true);
            }
        }
        #endregion

        #region Check & Unckeck All Selected panels

        #region btnSelectAll_Click

        /// <summary>
        /// To select all panels
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Event arguments</param>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                MainHelper.GridCheck(ref this.grdSetTime, this.colCheck.Name, true, false);
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception, true);
            }
        }

        #endregion

        #region btnSelectNone_Click

        /// <summary>
        /// To uncheck the selected panels
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Event arguments</param>
        private void btnSelectNone_Click(object sender, EventArgs e)
        {
            try
            {
                MainHelper.GridCheck(ref this.grdSetTime, this.colCheck.Name, false, true);
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception, true);
            }
        }

        #endregion

        #endregion

        #region GetRowIndexByTagID
        
        /// <summary>
        /// Take the id of panel in database and check it with id for grid tag
        /// and check after what is the index of this row
        /// </summary>
        /// <param name="id">id of panel in database</param>
        /// <returns>Grid index</returns>
        public int GetRowIndexByTagID(int id)
        {
            try
            {
                for (int i = 0; i < this.grdSetTime.RowCount; i++)
                {
                    // The first row whose panel has this ID wins. -1 is returned when none matches
                    // or a tag is not a BasePanelInfo.
                    if (((BasePanelInfo)this.grdSetTime.Rows[i].Tag).ID == id)
                    {
                        return i;
                    }
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception, true);
            }

            return -1;
        }

        #endregion

        #region RemovePanelsFromList

        /// <summary>
        /// run over list and remove any item have id same id
        /// the id can be more one item
        /// </summary>
        /// <param name="id">id to remove</param>
        public void RemovePanelsFromList(int id)
        {
            try
            {
                // The matches are copied to a list first, because removing from tempList while
                // enumerating the Where would throw. Every entry with the ID is removed; an
                // unknown ID changes nothing.
                List<BasePanelInfo> removeList = this.tempList.Where(pan => pan.ID == id).ToList();
                foreach (var pan in removeList)
                {
                    this.tempList.Remove(pan);
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception, true);
            }
        }
        
        #endregion

        #region Forms Designer

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        #region InitializeComponent

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetTime));
            this.grdSetTime = new System.Windows.Forms.DataGridView();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblCheckPanels = new System.Windows.Forms.Label();
            this.lblSetSystem = new System.Windows.Forms.Label();
            this.lblClickApply = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.prgProgress = new System.Windows.Forms.ProgressBar();
            this.btnSelectNone = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.dtDate = new CustomDatePicker();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblHM = new System.Windows.Forms.Label();
            this.dtTime = new System.Windows.Forms.DateTimePicker();
            this.grpPCDateTime = new System.Windows.Forms.GroupBox();
            this.chkCustom = new System.Windows.Forms.CheckBox();
            this.tmrTime = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSetTime)).BeginInit();
            this.grpPCDateTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.chkCustom);
            this.pnlMain.Controls.Add(this.grpPCDateTime);
            this.pnlMain.Controls.Add(this.btnSelectNone);
            this.pnlMain.Controls.Add(this.btnSelectAll);
            this.pnlMain.Controls.Add(this.lblProgress);
            this.pnlMain.Controls.Add(this.prgProgress);
            this.pnlMain.Controls.Add(this.lblClickApply);
            this.pnlMain.Controls.Add(this.lblSetSystem);
            this.pnlMain.Controls.Add(this.lblCheckPanels);
            this.pnlMain.Controls.Add(this.grdSetTime);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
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
            // grdSetTime
            // 
            this.grdSetTime.AllowUserToAddRows = false;
            this.grdSetTime.AllowUserToDeleteRows = false;
            this.grdSetTime.AllowUserToOrderColumns = true;
            this.grdSetTime.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSetTime.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheck,
            this.colDescription,
            this.colStatus,
            this.colDateTime,
            this.colNote});
            resources.ApplyResources(this.grdSetTime, "grdSetTime");
            this.grdSetTime.Name = "grdSetTime";
            this.grdSetTime.RowHeadersVisible = false;
            this.grdSetTime.RowTemplate.Height = 18;
            // 
            // colCheck
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.NullValue = false;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colCheck.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.colCheck, "colCheck");
            this.colCheck.Name = "colCheck";
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            // 
            // colDateTime
            // 
            resources.ApplyResources(this.colDateTime, "colDateTime");
            this.colDateTime.Name = "colDateTime";
            this.colDateTime.ReadOnly = true;
            // 
            // colNote
            // 
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Red;
            this.colNote.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.Name = "colNote";
            // 
            // lblCheckPanels
            // 
            resources.ApplyResources(this.lblCheckPanels, "lblCheckPanels");
            this.lblCheckPanels.Name = "lblCheckPanels";
            // 
            // lblSetSystem
            // 
            resources.ApplyResources(this.lblSetSystem, "lblSetSystem");
            this.lblSetSystem.Name = "lblSetSystem";
            // 
            // lblClickApply
            // 
            resources.ApplyResources(this.lblClickApply, "lblClickApply");
            this.lblClickApply.Name = "lblClickApply";
            // 
            // lblProgress
            // 
            this.lblProgress.BackColor = System.Drawing.Color.Transparent;
            this.lblProgress.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblProgress.Name = "lblProgress";
            // 
            // prgProgress
            // 
            resources.ApplyResources(this.prgProgress, "prgProgress");
            this.prgProgress.Maximum = 20;
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.Step = 1;
            this.prgProgress.Value = 20;
            // 
            // btnSelectNone
            // 
            resources.ApplyResources(this.btnSelectNone, "btnSelectNone");
            this.btnSelectNone.Name = "btnSelectNone";
            this.btnSelectNone.UseVisualStyleBackColor = true;
            this.btnSelectNone.Click += new System.EventHandler(this.btnSelectNone_Click);
            // 
            // btnSelectAll
            // 
            resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // dtDate
            // 
            resources.ApplyResources(this.dtDate, "dtDate");
            this.dtDate.Name = "dtDate";
            this.dtDate.Value = new System.DateTime(2018, 4, 22, 11, 29, 3, 0);
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.Name = "lblDate";
            // 
            // lblTime
            // 
            resources.ApplyResources(this.lblTime, "lblTime");
            this.lblTime.Name = "lblTime";
            // 
            // lblHM
            // 
            this.lblHM.BackColor = System.Drawing.Color.Transparent;
            this.lblHM.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblHM.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lblHM, "lblHM");
            this.lblHM.Name = "lblHM";
            // 
            // dtTime
            // 
            resources.ApplyResources(this.dtTime, "dtTime");
            this.dtTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTime.Name = "dtTime";
            this.dtTime.ShowUpDown = true;
            this.dtTime.Value = new System.DateTime(2018, 4, 22, 11, 29, 37, 0);
            // 
            // grpPCDateTime
            // 
            this.grpPCDateTime.Controls.Add(this.dtDate);
            this.grpPCDateTime.Controls.Add(this.lblHM);
            this.grpPCDateTime.Controls.Add(this.lblDate);
            this.grpPCDateTime.Controls.Add(this.dtTime);
            this.grpPCDateTime.Controls.Add(this.lblTime);
            resources.ApplyResources(this.grpPCDateTime, "grpPCDateTime");
            this.grpPCDateTime.Name = "grpPCDateTime";
            this.grpPCDateTime.TabStop = false;
            // 
            // chkCustom
            // 
            resources.ApplyResources(this.chkCustom, "chkCustom");
            this.chkCustom.Name = "chkCustom";
            this.chkCustom.UseVisualStyleBackColor = true;
            this.chkCustom.CheckedChanged += new System.EventHandler(this.chkCustom_CheckedChanged);
            // 
            // tmrTime
            // 
            this.tmrTime.Enabled = true;
            this.tmrTime.Interval = 1000;
            this.tmrTime.Tick += new System.EventHandler(this.tmrTime_Tick);
            // 
            // frmSetTime
            // 
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSetTime";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSetTime)).EndInit();
            this.grpPCDateTime.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #endregion
    }
}
