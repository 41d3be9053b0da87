/*
 * Sends one manual open/close command to several doors at once, grouped by panel, and tracks the
 * answers. The constructor fills the grid with every door passed in, all checked. OkClick groups
 * the checked rows by panel, builds one ManualOperaionInfo per panel, registers ManualAnswerWraper
 * with EventManager and sends them all in one mass request. HandleManualOperation crosses panels
 * off _lstPanel as answers arrive and only stores a result message. tmrProgress_Tick, every 2000
 * ms, shows that message or a timeout message and resets the form through StopRuning.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources;

namespace Brarenix.Musketeer.Client
{
	/// <summary>
	/// Summary description for frmDoorsOpen.
	/// </summary>
	public class frmDoorsOpen : frmBaseForm
	{
        private System.Windows.Forms.GroupBox grpOut;
        public System.Windows.Forms.Label lblTimeOut;
        private System.Windows.Forms.RadioButton optOutDefault;
        private System.Windows.Forms.RadioButton optOutPermanent;
        private System.Windows.Forms.RadioButton optOutMoment;
        public System.Windows.Forms.Button btnSelectNone;
        public System.Windows.Forms.Button btnSelectAll;
        public System.Windows.Forms.Label lblProgress;
        public System.Windows.Forms.ProgressBar prgProgress;
        public System.Windows.Forms.DataGridView grdDoors;
        private System.Windows.Forms.DateTimePicker dtTimeOfStrike;
        public System.Windows.Forms.Timer tmrProgress;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
        private System.Windows.Forms.DataGridViewImageColumn colImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLocation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDetails;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        #region Properties
        
        /// <summary>
        /// True from a send until its result is shown. HandleManualOperation ignores answers while
        /// it is false.
        /// </summary>
        private bool IsRunning { get; set; }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Distinct panel IDs still waiting for a successful answer. OkClick fills it,
        /// HandleManualOperation removes each panel that succeeds, and StopRuning empties it.
        /// </summary>
        private readonly List<int> _lstPanel = new List<int>();

        /// <summary>
        /// Pending result text, where empty means no result yet. Other methods only store it;
        /// tmrProgress_Tick is the only place that shows and clears it, so the message box always
        /// opens from the timer.
        /// </summary>
        private string tFinishManualOperation = "";

        #endregion Fields

        #region CTR

        public frmDoorsOpen(DoorInfo[] doorInfo)
        {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// 
			// Initial Texts
			//
            InitializeForm(doorInfo);
		}

        /// <summary>
        /// Each door becomes the row at the same index as in doorInfo. The row Tag holds the
        /// DoorInfo and the colLocation cell Tag holds its Panel, and OkClick reads both back. A
        /// null array or null Panel throws, which is only logged and leaves the grid partly filled.
        /// </summary>
        private void InitializeForm(DoorInfo[] doorInfo)
        {
            try
            {
                IsRunning = false;

                dtTimeOfStrike.CustomFormat = @"m:ss";

                btnCancel.Text = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strClose;
                // The picker starts four seconds past BaseEntityInfo.DEFAULT_DATE, and the m:ss
                // format shows only minutes and seconds of it.
                dtTimeOfStrike.Value = BaseEntityInfo.DEFAULT_DATE.Add(new TimeSpan(0, 0, 4));
                grdDoors.Columns["colLocation"].HeaderText = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strLocation;
                grdDoors.Columns["colDescription"].HeaderText = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDescription;
                grdDoors.Columns["colDetails"].HeaderText = Brarenix.Musketeer.Shared.SharedResources.Resources.ColumnHeaderStrings.strDetails;

                grdDoors.Rows.Clear();
                var xmle = new XmlEnumerator("xmleManualStatus");
                for (int i = 0; i < doorInfo.Length; i++)
                {
                    grdDoors.Rows.Add();
                    // Every row starts checked, so pressing OK without changes acts on all listed
                    // doors.
                    grdDoors.Rows[i].Cells["colCheck"].Value = true;
                    grdDoors.Rows[i].Cells["colImage"].Value = MainHelper.GetDoorImage(doorInfo[i].wStatus);
                    var pan = doorInfo[i].Panel;
                    grdDoors.Rows[i].Cells["colLocation"].Value = pan.tDesc;
                    grdDoors.Rows[i].Cells["colLocation"].Tag = pan;
                    grdDoors.Rows[i].Cells["colDescription"].Value = doorInfo[i].tDesc;
                    grdDoors.Rows[i].Tag = doorInfo[i];
                    // The details column shows the door's manual status, translated through the
                    // xmleManualStatus enumerator.
                    grdDoors.Rows[i].Cells["colDetails"].Value = xmle.ValueByEnum(doorInfo[i].wStatusManual);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

	    #endregion CTR

        #region Event Handlers

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Select all and select none differ only in the two flags passed to
                // MainHelper.GridCheck.
                MainHelper.GridCheck(ref grdDoors, "colCheck", true, false);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private void btnSelectNone_Click(object sender, EventArgs e)
        {
            try
            {
                MainHelper.GridCheck(ref grdDoors, "colCheck", false, true);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        #endregion Event Handlers

        #region Form Handle

        protected override void OkClick()
        {
            try
            {
                // The wait cursor works as the busy flag, so OK is ignored while a mass operation
                // is running; StopRuning restores the default cursor.
                if (Cursor != Cursors.WaitCursor)
                {
                    // Clears a leftover message so the first tick of this run does not report an
                    // earlier result.
                    tFinishManualOperation = "";
                    List<DoorInfo> sdoors = new List<DoorInfo>();
                    _lstPanel.Clear();

                    foreach (DataGridViewRow row in grdDoors.Rows)
                    {
                        // Cells[0] is colCheck, the first grid column; a null value counts as
                        // unchecked.
                        if ((row.Cells[0].Value != null) && (((bool)row.Cells[0].Value)))
                        {
                            // The panel comes from the colLocation Tag set in InitializeForm and
                            // is added once however many of its doors are checked.
                            int pan = ((BasePanelInfo)row.Cells["colLocation"].Tag).ID;
                            if (!_lstPanel.Contains(pan))
                            {
                                _lstPanel.Add(pan);
                            }
                            sdoors.Add((DoorInfo)row.Tag);
                        }
                    }

                    // Example: checked doors A (panel 5, output 2), B (panel 7, output 1) and C
                    // (panel 5, output 1) give _lstPanel [5, 7]. That makes mBase[0] panel 5 with
                    // arrId [1, 2] and mBase[1] panel 7 with arrId [1].
                    ManualOperaionInfo[] mBase = new ManualOperaionInfo[_lstPanel.Count];
                    for (int i = 0; i < _lstPanel.Count; i++)
                    {
                        mBase[i] = new ManualOperaionInfo{ IdPanel = _lstPanel[i], ManualType = eManual.eMan_DoorOpenClose };

                        // Every panel gets the same mode: default 1, permanent 3, or timed 2 with
                        // dtTime from the picker.
                        if (optOutDefault.Checked)
                        {
                            mBase[i].iType = 1;
                        }
                        else if (optOutPermanent.Checked)
                        {
                            mBase[i].iType = 3;
                        }
                        else if (optOutMoment.Checked)
                        {
                            mBase[i].iType = 2;
                            mBase[i].dtTime = dtTimeOfStrike.Value;
                        }
                        mBase[i].arrId = GetDoorsIdOutput(sdoors, _lstPanel[i]);
                    }

                    // When no row is checked, mBase is empty and nothing is sent, so no wait
                    // starts and the cursor stays normal.
                    if (sdoors.Count != 0)
                    {
                        Cursor = Cursors.WaitCursor;
                        lblProgress.Visible = true;
                        // Progress starts at 1 and gains one per 2000 ms tick up to Maximum 18.
                        // The eighteenth tick (about 36 s) finds 18 and stores a timeout message,
                        // which the next tick shows at about 38 s.
                        prgProgress.Value = 1;
                        prgProgress.Visible = true;
                        tmrProgress.Enabled = true;
                        IsRunning = true;

                        // The wrapper receives the operations and is registered before the mass
                        // request is sent.
                        ManualAnswerWraper.Instance.Manuals = mBase;
                        EventManager.Instance.AddWrapper(ManualAnswerWraper.Instance);
                        frmServerRequest.mProtocol_SendMassManualOperation(mBase);
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        #endregion Form Handle

        /// <summary>
        /// Takes a batch of answers and counts only the InOutInfo entries, matched by IdPanel. A
        /// success removes that panel from _lstPanel, and once the list is empty the title plus
        /// strSucceed is stored. Any failure stores a failure message naming the panel at once. The
        /// loop stops at the first stored message, and nothing is shown here. Example: waiting on
        /// [5, 7], a success for 5 leaves [7], and a later success for 7 stores the success text.
        /// </summary>
        public void HandleManualOperation(BaseEntityInfo[] entities, bool Succeed) 
        {
            if (IsRunning)
            {
                if (entities != null && entities.Length > 0)
                {
                    foreach (BaseEntityInfo t in entities)
                    {
                        InOutInfo mInfo = t as InOutInfo;
                        if (mInfo != null)
                        {
                            var panelID = mInfo.IdPanel;
                            if (Succeed)
                            {
                                lock (_lstPanel)
                                {
                                    // Removal happens under a lock on _lstPanel. A panel that is
                                    // not in the list, because it was already answered or never
                                    // sent, is ignored.
                                    if (_lstPanel.Contains(panelID))
                                        _lstPanel.Remove(panelID);
                                }
                                if (_lstPanel.Count == 0) //Send to all 
                                {
                                    FinishManualOperation(string.Format("{0} {1}", Text, Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strSucceed));
                                    break;
                                }
                            }
                            else
                            {
                                FinishManualOperation(string.Format("{0} {1} - {2} {3}", Text, Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strFailed, Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strPanel, panelID));
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects the IdOutput of every door on the given panel, sorted ascending, and returns an
        /// empty array when none match. If reading throws, the error is logged and the outputs
        /// gathered so far are returned unsorted.
        /// </summary>
        private static int[] GetDoorsIdOutput(IEnumerable<DoorInfo> doors, int paneld)
        {
            List<int> outputLst = new List<int>();
            try
            {
                foreach (DoorInfo dInfo in doors)
                {
                    if (dInfo.IdPanel == paneld)
                        outputLst.Add(dInfo.IdOutput);
                }
                outputLst.Sort();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            return (outputLst.ToArray());
        }

        /// <summary>
        /// Only stores the text; tmrProgress_Tick shows it on its next run.
        /// </summary>
        private void FinishManualOperation(string msg)
        {
            tFinishManualOperation = msg;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            try
            {
                // Stops the timer and unregisters the answer wrapper, so closing during a run
                // leaves neither active.
                tmrProgress.Enabled = false;
                EventManager.Instance.RemoveWrapper("ManualAnswerWraper");
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private void tmrProgress_Tick(object sender, EventArgs e)
        {
            try
            {
                //if got Info
                if (tFinishManualOperation.Length > 0)
                {
                    // A stored result ends the run. StopRuning disables the timer before the modal
                    // MessageBox, so no tick runs while it is open. The wrapper is unregistered,
                    // and the text is cleared so it shows once.
                    StopRuning();
                    IsRunning = false;
                    EventManager.Instance.RemoveWrapper("ManualAnswerWraper");
                    MessageBox.Show(this, tFinishManualOperation);
                    tFinishManualOperation = "";
                }

                //continue
                if (IsRunning)
                {
                    // When the bar is full, a timeout message is stored instead, and the next tick
                    // shows it.
                    if (prgProgress.Value < prgProgress.Maximum)
                        prgProgress.Value++;
                    else
                        FinishManualOperation(string.Format("{0} {1} - {2}", Text, Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strFailed, Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strTimeOut));
                }

                // Also turns the timer off on any tick where no run is active.
                if (!IsRunning)
                {
                    StopRuning();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Resets the form to idle: timer off, default cursor so OkClick accepts again, pending
        /// panels dropped and progress hidden. It leaves IsRunning and the wrapper registration to
        /// its callers.
        /// </summary>
        private void StopRuning()
        {
            tmrProgress.Enabled = false;
            Cursor = Cursors.Default;
            _lstPanel.Clear();
            lblProgress.Visible = false;
            prgProgress.Value = 0;
            prgProgress.Visible = false;
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// components owns tmrProgress, so disposing it also releases the timer.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion Dispose
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDoorsOpen));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grpOut = new System.Windows.Forms.GroupBox();
            this.dtTimeOfStrike = new System.Windows.Forms.DateTimePicker();
            this.lblTimeOut = new System.Windows.Forms.Label();
            this.optOutDefault = new System.Windows.Forms.RadioButton();
            this.optOutPermanent = new System.Windows.Forms.RadioButton();
            this.optOutMoment = new System.Windows.Forms.RadioButton();
            this.btnSelectNone = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.lblProgress = new System.Windows.Forms.Label();
            this.prgProgress = new System.Windows.Forms.ProgressBar();
            this.grdDoors = new System.Windows.Forms.DataGridView();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.colLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetails = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tmrProgress = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.grpOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDoors)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grpOut);
            this.pnlMain.Controls.Add(this.btnSelectNone);
            this.pnlMain.Controls.Add(this.btnSelectAll);
            this.pnlMain.Controls.Add(this.lblProgress);
            this.pnlMain.Controls.Add(this.prgProgress);
            this.pnlMain.Controls.Add(this.grdDoors);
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
            // grpOut
            // 
            this.grpOut.Controls.Add(this.dtTimeOfStrike);
            this.grpOut.Controls.Add(this.lblTimeOut);
            this.grpOut.Controls.Add(this.optOutDefault);
            this.grpOut.Controls.Add(this.optOutPermanent);
            this.grpOut.Controls.Add(this.optOutMoment);
            resources.ApplyResources(this.grpOut, "grpOut");
            this.grpOut.Name = "grpOut";
            this.grpOut.TabStop = false;
            // 
            // dtTimeOfStrike
            // 
            resources.ApplyResources(this.dtTimeOfStrike, "dtTimeOfStrike");
            this.dtTimeOfStrike.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTimeOfStrike.Name = "dtTimeOfStrike";
            this.dtTimeOfStrike.ShowUpDown = true;
            // 
            // lblTimeOut
            // 
            resources.ApplyResources(this.lblTimeOut, "lblTimeOut");
            this.lblTimeOut.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeOut.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTimeOut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTimeOut.Name = "lblTimeOut";
            // 
            // optOutDefault
            // 
            resources.ApplyResources(this.optOutDefault, "optOutDefault");
            this.optOutDefault.Checked = true;
            this.optOutDefault.Name = "optOutDefault";
            this.optOutDefault.TabStop = true;
            this.optOutDefault.UseVisualStyleBackColor = true;
            // 
            // optOutPermanent
            // 
            resources.ApplyResources(this.optOutPermanent, "optOutPermanent");
            this.optOutPermanent.Name = "optOutPermanent";
            this.optOutPermanent.UseVisualStyleBackColor = true;
            // 
            // optOutMoment
            // 
            resources.ApplyResources(this.optOutMoment, "optOutMoment");
            this.optOutMoment.Name = "optOutMoment";
            this.optOutMoment.UseVisualStyleBackColor = true;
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
            // lblProgress
            // 
            resources.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.BackColor = System.Drawing.Color.Transparent;
            this.lblProgress.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblProgress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblProgress.Name = "lblProgress";
            // 
            // prgProgress
            // 
            resources.ApplyResources(this.prgProgress, "prgProgress");
            this.prgProgress.Maximum = 18;
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.Step = 1;
            this.prgProgress.Value = 18;
            // 
            // grdDoors
            // 
            this.grdDoors.AllowUserToAddRows = false;
            this.grdDoors.AllowUserToResizeRows = false;
            this.grdDoors.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdDoors.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdDoors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdDoors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheck,
            this.colImage,
            this.colLocation,
            this.colDescription,
            this.colDetails});
            resources.ApplyResources(this.grdDoors, "grdDoors");
            this.grdDoors.Name = "grdDoors";
            this.grdDoors.RowHeadersVisible = false;
            this.grdDoors.RowTemplate.Height = 18;
            // 
            // colCheck
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.NullValue = false;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colCheck.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.colCheck, "colCheck");
            this.colCheck.Name = "colCheck";
            // 
            // colImage
            // 
            resources.ApplyResources(this.colImage, "colImage");
            this.colImage.Name = "colImage";
            this.colImage.ReadOnly = true;
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.Name = "colLocation";
            this.colLocation.ReadOnly = true;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // colDetails
            // 
            resources.ApplyResources(this.colDetails, "colDetails");
            this.colDetails.Name = "colDetails";
            this.colDetails.ReadOnly = true;
            // 
            // tmrProgress
            // 
            this.tmrProgress.Interval = 2000;
            this.tmrProgress.Tick += new System.EventHandler(this.tmrProgress_Tick);
            // 
            // frmDoorsOpen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmDoorsOpen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.grpOut.ResumeLayout(false);
            this.grpOut.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDoors)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
    }
}
