/*
 * Shows the panels that hold counters for one user's access group and asks the checked panels to
 * report that user's status. OK collects the checked panel IDs into a pending list, registers the
 * user-counter event wrapper, sends the request and starts a progress timer. Results arrive
 * through PanelDelite, which drops each answering panel from the pending list and records
 * failures. Each timer tick advances the bar, and once it fills or nothing is pending, TicResult
 * unregisters the wrapper, reports success or failure and resets the state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public class frmUserCounterPanels : frmBaseForm
    {
        private readonly int _UserId;
        public Button btnSelectNone;
        public Button btnSelectAll;
        public Label lblProgress;
        public ProgressBar prgProgress;
        public DataGridView grdPanels;
        public Timer tmrProgress;
        private DataGridViewCheckBoxColumn colCheck;
        private DataGridViewTextBoxColumn colPanel;
        private DataGridViewTextBoxColumn colPanelStatus;
        private DataGridViewTextBoxColumn colCounterStatus;
        private DataGridViewTextBoxColumn coCounterValue;
        private DataGridViewTextBoxColumn coNote;
        /// <summary>
        /// Panel IDs still awaiting a reply; emptied by PanelDelite and reset by TicResult.
        /// </summary>
        private readonly List<int> _lstPanel = new List<int>();
        /// <summary>
        /// Panels that answered with a failure; any entry makes the round count as failed.
        /// </summary>
        private readonly List<int> _lstPanelFailed = new List<int>();
        private IContainer components = null;

        public frmUserCounterPanels(int UserId)
        {
            InitializeComponent();
            _UserId = UserId;
            PopulatePanels();
        }

        /// <summary>
        /// The user's employee record supplies the access group whose panels are listed; if a
        /// lookup throws, the error is logged and the grid may stay empty or partly filled.
        /// </summary>
        private void PopulatePanels()
        {
            try
            {
                int accgrp = frmServerRequest.Employees_GetEmployeeByNumber(_UserId, false).UserAccGrp.ID;
                BasePanelInfo[] panels = frmServerRequest.Panels_GetPanelsWithUserCounterByAccessID(accgrp);
                grdPanels.Rows.Clear();
                XmlEnumerator x = new XmlEnumerator("xmlePanelStatus");
                for (int i = 0; i < panels.Length; i++)
                {
                    grdPanels.Rows.Add();
                    grdPanels.Rows[i].Cells["colCheck"].Value = false;
                    grdPanels.Rows[i].Cells["colPanel"].Value = panels[i].tDesc;
                    grdPanels.Rows[i].Cells["colPanelStatus"].Value = x.ValueByEnum(panels[i].wStatus);
                    // The tag keeps the whole panel record so OkClick can read its ID and send it
                    // back to the server.
                    grdPanels.Rows[i].Tag = panels[i];
                    // Status 1 is treated as online; other rows are read-only so their check box
                    // cannot be set.
                    if (panels[i].wStatus != 1)//not online
                    {
                        grdPanels.Rows[i].ReadOnly = true;
                    }
                }
            }
            catch (Exception exp)
            {
                RILCommonDebug.ErrorLog(exp);
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            MainHelper.GridCheck(ref grdPanels, "colCheck", true, false);
        }

        private void btnSelectNone_Click(object sender, EventArgs e)
        {
            MainHelper.GridCheck(ref grdPanels, "colCheck", false, false);
        }

        protected override void OkClick()
        {
            try
            {
                _lstPanel.Clear();
                // Each row's check cell was set to false at load time, so the bool cast never
                // meets null; an empty selection sends nothing.
                _lstPanel.AddRange((from DataGridViewRow row in grdPanels.Rows where (bool)row.Cells["colCheck"].Value select ((BasePanelInfo)row.Tag).ID));

                if (_lstPanel.Count != 0)
                {
                    BasePanelInfo[] curPanels = (from DataGridViewRow row in grdPanels.Rows where (bool)row.Cells["colCheck"].Value select (BasePanelInfo)row.Tag).ToArray();
                    Cursor = Cursors.WaitCursor;
                    lblProgress.Visible = true;
                    // Starts at 1 so the tick count runs from there up to the bar's Maximum; with
                    // a Maximum of 100 and the 200 ms interval that allows about 99 ticks, roughly
                    // 20 seconds.
                    prgProgress.Value = 1;
                    prgProgress.Visible = true;
                    tmrProgress.Enabled = true;
                    // The wrapper is registered before the request is sent so no reply arrives
                    // without a listener.
                    EventManager.Instance.AddWrapper(UserCounterWrapper.Instance);
                    frmServerRequest.mProtocol_SendRequestUserStatus(curPanels, _UserId);
                }
            }
            catch (Exception exp)
            {
                RILCommonDebug.ErrorLog(exp);
            }
        }

        private void TicResult()
        {
            tmrProgress.Enabled = false;
            EventManager.Instance.RemoveWrapper("UserCounterWrapper");
            // Success needs every selected panel to have answered and none to have failed; a
            // timeout with panels still pending reports failure.
            if (_lstPanelFailed.Count == 0 && _lstPanel.Count == 0)
            {
                MessageBox.Show(ErrorMessagesStrings.strUserCounterSucc);
                prgProgress.Value = prgProgress.Maximum;
            }
            else
            {
                MessageBox.Show(ErrorMessagesStrings.strUserCounterFail);
            }

            Cursor = Cursors.Default;
            _lstPanel.Clear();
            lblProgress.Visible = false;
            prgProgress.Value = 0;
            prgProgress.Visible = false;
            _lstPanelFailed.Clear();
        }

        private void tmrProgress_Tick(object sender, EventArgs e)
        {
            prgProgress.Value++;
            // Value is raised before the check, so it reaches Maximum exactly and TicResult stops
            // the timer before any further increment.
            if (prgProgress.Value >= prgProgress.Maximum || _lstPanel.Count == 0)
            {
                TicResult();
            }
        }

        public int UserID
        {
            get { return _UserId; }
        }

        /// <summary>
        /// A failure is recorded even for an ID that was not pending, which still makes the round
        /// fail.
        /// </summary>
        public void PanelDelite(int id, bool suc)
        {
            if (_lstPanel.Contains(id))
            {
                _lstPanel.Remove(id);
            }
            if (!suc)
            {
                _lstPanelFailed.Add(id);
            }
        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Unregisters by name on close so a request still in flight stops delivering events to
            // a closed form.
            EventManager.Instance.RemoveWrapper("UserCounterWrapper");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmUserCounterPanels));
            btnSelectNone = new Button();
            btnSelectAll = new Button();
            lblProgress = new Label();
            prgProgress = new ProgressBar();
            grdPanels = new DataGridView();
            colCheck = new DataGridViewCheckBoxColumn();
            colPanel = new DataGridViewTextBoxColumn();
            colPanelStatus = new DataGridViewTextBoxColumn();
            colCounterStatus = new DataGridViewTextBoxColumn();
            coCounterValue = new DataGridViewTextBoxColumn();
            coNote = new DataGridViewTextBoxColumn();
            tmrProgress = new Timer(components);
            pnlMain.SuspendLayout();
            pnlButtons.SuspendLayout();
            ((ISupportInitialize)grdPanels).BeginInit();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(btnSelectNone);
            pnlMain.Controls.Add(btnSelectAll);
            pnlMain.Controls.Add(lblProgress);
            pnlMain.Controls.Add(prgProgress);
            pnlMain.Controls.Add(grdPanels);
            resources.ApplyResources(pnlMain, "pnlMain");
            // 
            // pnlButtons
            // 
            resources.ApplyResources(pnlButtons, "pnlButtons");
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            // 
            // btnNew
            // 
            resources.ApplyResources(btnNew, "btnNew");
            // 
            // btnSelectNone
            // 
            resources.ApplyResources(btnSelectNone, "btnSelectNone");
            btnSelectNone.Name = "btnSelectNone";
            btnSelectNone.UseVisualStyleBackColor = true;
            btnSelectNone.Click += btnSelectNone_Click;
            // 
            // btnSelectAll
            // 
            resources.ApplyResources(btnSelectAll, "btnSelectAll");
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.UseVisualStyleBackColor = true;
            btnSelectAll.Click += btnSelectAll_Click;
            // 
            // lblProgress
            // 
            resources.ApplyResources(lblProgress, "lblProgress");
            lblProgress.BackColor = Color.Transparent;
            lblProgress.Cursor = Cursors.Default;
            lblProgress.ForeColor = SystemColors.ControlText;
            lblProgress.Name = "lblProgress";
            // 
            // prgProgress
            // 
            resources.ApplyResources(prgProgress, "prgProgress");
            prgProgress.Name = "prgProgress";
            prgProgress.Value = 100;
            // 
            // grdPanels
            // 
            grdPanels.AllowUserToAddRows = false;
            grdPanels.AllowUserToDeleteRows = false;
            grdPanels.AllowUserToResizeRows = false;
            grdPanels.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdPanels.Columns.AddRange(new DataGridViewColumn[] { colCheck, colPanel, colPanelStatus, colCounterStatus, coCounterValue, coNote });
            resources.ApplyResources(grdPanels, "grdPanels");
            grdPanels.Name = "grdPanels";
            grdPanels.RowHeadersVisible = false;
            grdPanels.RowTemplate.Height = 18;
            // 
            // colCheck
            // 
            resources.ApplyResources(colCheck, "colCheck");
            colCheck.Name = "colCheck";
            // 
            // colPanel
            // 
            colPanel.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(colPanel, "colPanel");
            colPanel.Name = "colPanel";
            colPanel.ReadOnly = true;
            // 
            // colPanelStatus
            // 
            resources.ApplyResources(colPanelStatus, "colPanelStatus");
            colPanelStatus.Name = "colPanelStatus";
            colPanelStatus.ReadOnly = true;
            // 
            // colCounterStatus
            // 
            resources.ApplyResources(colCounterStatus, "colCounterStatus");
            colCounterStatus.Name = "colCounterStatus";
            colCounterStatus.ReadOnly = true;
            // 
            // coCounterValue
            // 
            resources.ApplyResources(coCounterValue, "coCounterValue");
            coCounterValue.Name = "coCounterValue";
            coCounterValue.ReadOnly = true;
            // 
            // coNote
            // 
            resources.ApplyResources(coNote, "coNote");
            coNote.Name = "coNote";
            // 
            // tmrProgress
            // 
            tmrProgress.Interval = 200;
            tmrProgress.Tick += tmrProgress_Tick;
            // 
            // frmUserCounterPanels
            // 
            AcceptButton = btnOk;
            AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "frmUserCounterPanels";
            ShowIcon = false;
            ShowInTaskbar = false;
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            pnlButtons.ResumeLayout(false);
            ((ISupportInitialize)grdPanels).EndInit();
            ResumeLayout(false);
        }
    }
}
