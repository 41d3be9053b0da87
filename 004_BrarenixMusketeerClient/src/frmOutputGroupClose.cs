/*
 * Shows a floating popup for one alarm's link and, when Apply is pressed, sends a mass manual
 * operation to every panel that owns an output of the link's destination group. Show creates at
 * most one dialog per link ID. btnApply_Click builds the per-panel requests, records the panels in
 * _lstPanel, sets IsRunning and starts the progress timer. Replies arrive through
 * HandleManualOperation, which ends the run on success, and otherwise tmrProgress_Tick ends it by
 * timeout. The hidden labels lblLinkId and lblOutputGrpId hold the IDs as text, and the other
 * members read them from there.
 */
using Crownwood.Magic.Docking;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    public sealed class frmOutputGroupClose : frmPopup
    {
        #region Properties

        /// <summary>
        /// True from Apply until HandleManualOperation or the timeout ends the run, and GetRunForm
        /// finds the active dialog by it.
        /// </summary>
        public bool IsRunning { get; private set; }

        /// <summary>
        /// Parsed from the hidden lblLinkId label on each read, so lookups by link ID rely on the
        /// constructor having written that label, and a non-numeric label throws here.
        /// </summary>
        public int LinkID { get { return int.Parse(lblLinkId.Text); } private set { } }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Private, so dialogs are only created through Show, which keeps one per link ID.
        /// </summary>
        private frmOutputGroupClose(AlarmInfo ev)
        {
            InitializeComponent();
            try
            {
                // MinimumSize copies this size, so the popup cannot be shrunk below 416 by 263.
                base.Size = new Size(416, 263);
                MinimumSize = base.Size;
                IsRunning = false;
                LinkID = ev.EventInfo.LinksInfo.ID;
                txtOutputGroup.Text = ev.EventInfo.LinksInfo.DestinationDesc;
                txtEventDescription.Text = ev.EventInfo.LinksInfo.tEventDesc;
                txtSource.Text = ev.EventInfo.LinksInfo.tDesc;
                lblOutputGrpId.Text = ev.EventInfo.LinksInfo.wDestination.ToString();
                lblLinkId.Text = ev.EventInfo.LinksInfo.ID.ToString();
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }

        #endregion Constructor

        #region Static Methods

        /// <summary>
        /// Returns the first floating popup of this type whose run is in progress, or null if none
        /// is.
        /// </summary>
        public static frmOutputGroupClose GetRunForm()
        {
            return frmPopup.lstFloatingPopups.OfType<frmOutputGroupClose>().FirstOrDefault(f => f.IsRunning);
        }

        #region Show

        private static readonly object objShowLock = new object();

        /// <summary>
        /// Marshals onto the main form's thread first, then looks up and creates dialogs under
        /// objShowLock, so two alarms for the same link cannot both open a popup.
        /// </summary>
        public static void Show(DockingManager dock, AlarmInfo ev)
        {
            if (Program.frmMainObj.InvokeRequired == true)
            {
                Program.frmMainObj.Invoke(new OutputGroupCloseDelegate(Show), new object[] { dock, ev });
            }
            else
            {
                lock (objShowLock)
                {
                    frmOutputGroupClose dialog = frmPopup.lstFloatingPopups.OfType<frmOutputGroupClose>().FirstOrDefault(f => f.LinkID == ev.EventInfo.LinksInfo.ID);
                    // A dialog already open for this link is focused instead of duplicated.
                    if (dialog != null)
                    {
                        dialog.Focus();
                        return;
                    }

                    dialog = new frmOutputGroupClose(ev);
                    dialog.ShowFloating(dock);
                }
            }
        }

        #endregion Show

        /// <summary>
        /// Distinct panel IDs of the current run, filled by btnApply_Click, passed to MainHelper on
        /// each reply and cleared when the run stops.
        /// </summary>
        private readonly List<int> _lstPanel = new List<int>();

        /// <summary>
        /// Returns the output IDs that belong to paneld, sorted ascending, and an empty array when
        /// none match. For outputs (panel 2, id 7), (panel 1, id 3), (panel 2, id 4) and paneld 2
        /// it returns [4, 7].
        /// </summary>
        private int[] GetIdOutput(InOutPanelInfo[] lstOuts, int paneld)
        {
            List<int> lstId = new List<int>();
            try
            {
                foreach (InOutPanelInfo eout in lstOuts)
                {
                    if (eout.IdPanel == paneld)
                    {
                        lstId.Add(eout.IdInOut);
                    }
                }
                lstId.Sort();
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
            return lstId.ToArray();
        }

        public void HandleManualOperation(BaseEntityInfo[] entities, bool Succeed)
        {
            // Replies that arrive when no run is in progress are ignored.
            if (IsRunning)
            {
                // MainHelper returns the new running state. The title with "?" removed is passed
                // as the operation's name.
                IsRunning = MainHelper.HandleManualOperation(entities, Succeed, IsRunning, _lstPanel, Text.Replace("?", ""));

                // When the run completes, the link is marked as manually closed on the server, a
                // message is logged with the current operator and computer, and the progress
                // display is reset.
                if (!IsRunning)
                {
                    LinksPanelInfo lnk = frmServerRequest.Links_GetLinksPanelById(int.Parse(lblLinkId.Text));
                    lnk.bGlobalOutputManualClosed = true;
                    frmServerRequest.Links_UpdateLinksPanel(lnk);
                    frmServerRequest.Message_InsertMessageForm(Text.Replace("?", ""),
                        "Fire Alarm, return to normal operation?",
                        txtEventDescription.Text, "", txtSource.Text, "", 0,
                        Program.curOperator.tDesc, Program.curOperator.ID, Program._computerName,
                        txtOutputGroup.Text, "");

                    EnabledProgress(false);
                }
            }
        }
        /// <summary>
        /// The timer fires every 2000 ms. EnabledProgress(true) starts the bar at 1, and with the
        /// default Maximum of 100 it takes 99 ticks to reach the maximum, so the next tick reports
        /// a timeout about 200 seconds after Apply.
        /// </summary>
        private void tmrProgress_Tick(object sender, EventArgs e)
        {
            try
            {
                if (IsRunning)
                {
                    if (prgProgress.Value < prgProgress.Maximum)
                    {
                        prgProgress.Value++;
                    }
                    else
                    {
                        MainHelper.FinishManualOperation(string.Format(@"{0} {1} - {2}", Text, Strings.strFailed, Strings.strTimeOut));
                        IsRunning = false;
                    }
                }

                // This also runs on the tick after HandleManualOperation has cleared IsRunning,
                // which clears the panel list.
                if (IsRunning == false)
                {
                    _lstPanel.Clear();
                    EnabledProgress(false);
                }
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }

        /// <summary>
        /// Marshals based on the main form's thread. The wait cursor set here also serves as the
        /// busy flag that btnApply_Click checks.
        /// </summary>
        private void EnabledProgress(bool bEn)
        {
            try
            {
                if (Program.frmMainObj.InvokeRequired == true)
                {
                    Program.frmMainObj.Invoke(new OutputGroupCloseEnableDelegate(EnabledProgress), new object[] { bEn });
                }
                else
                {
                    prgProgress.Value = bEn ? 1 : 0;
                    lblProgress.Visible = bEn;
                    prgProgress.Visible = bEn;
                    tmrProgress.Enabled = bEn;
                    Cursor = bEn ? Cursors.WaitCursor : Cursors.Default;
                }
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }

        #endregion Methods

        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Applying is ignored while a run shows the wait cursor.
                if (Cursor != Cursors.WaitCursor)
                {
                    InOutPanelInfo[] lstOuts = frmServerRequest.OutputPanel_GetOutputPanelByGroup(int.Parse(lblOutputGrpId.Text));
                    _lstPanel.Clear();
                    ManualOperaionInfo[] mops;
                    // Keeps each panel once, in first-seen order. For outputs on panels 5, 2, 5
                    // the list becomes [5, 2] and two requests are built.
                    foreach (InOutPanelInfo eout in lstOuts)
                    {
                        if (!_lstPanel.Contains(eout.IdPanel))
                        {
                            _lstPanel.Add(eout.IdPanel);
                        }
                    }
                    mops = new ManualOperaionInfo[_lstPanel.Count];

                    for (int i = 0; i < _lstPanel.Count; i++)
                    {
                        mops[i] = new ManualOperaionInfo();
                        mops[i].IdPanel = _lstPanel[i];
                        mops[i].ManualType = eManual.eManualGlobalOutputCtrl;
                        mops[i].iType = 1;
                        //Get the Numbers of outputs by panel
                        mops[i].arrId = GetIdOutput(lstOuts, _lstPanel[i]);
                    }
                    // IsRunning is set before the request is sent, so that replies reaching
                    // HandleManualOperation are not discarded.
                    EnabledProgress(true);
                    IsRunning = true;
                    ManualAnswerWraper.Instance.ManualsOutput = mops;
                    EventManager.Instance.AddWrapper(ManualAnswerWraper.Instance);
                    frmServerRequest.mProtocol_SendMassManualOperation(mops);
                }
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }

        #region Close

        /// <summary>
        /// Closes the popup for the given link, if one is open, on that form's own thread.
        /// </summary>
        public static void Close(int LinkID)
        {
            try
            {
                frmOutputGroupClose oFrm = frmPopup.lstFloatingPopups.OfType<frmOutputGroupClose>().FirstOrDefault(f => f.LinkID == LinkID);
                if (oFrm != null)
                {
                    if (oFrm.InvokeRequired == true)
                    {
                        oFrm.Invoke(new VoidDelegate(oFrm.Close));
                    }
                    else
                    {
                        oFrm.Close();
                    }
                }
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }

        #endregion Close

        #region Windows Form Designer generated code

        public System.Windows.Forms.Label lbEventDescription;
        public System.Windows.Forms.TextBox txtEventDescription;
        public System.Windows.Forms.Label lblSource;
        public System.Windows.Forms.TextBox txtSource;
        public System.Windows.Forms.Label lblOutputGroup;
        public System.Windows.Forms.TextBox txtOutputGroup;
        public System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.ProgressBar prgProgress;
        public System.Windows.Forms.Timer tmrProgress;
        /// <summary>
        /// Hidden labels that carry the output group ID and link ID as text for the handlers above.
        /// </summary>
        public System.Windows.Forms.Label lblOutputGrpId;
        public System.Windows.Forms.Label lblLinkId;
        private System.Windows.Forms.Button btnApply;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            this.lbEventDescription = new System.Windows.Forms.Label();
            this.txtEventDescription = new System.Windows.Forms.TextBox();
            this.lblSource = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.lblOutputGroup = new System.Windows.Forms.Label();
            this.txtOutputGroup = new System.Windows.Forms.TextBox();
            this.lblProgress = new System.Windows.Forms.Label();
            this.prgProgress = new System.Windows.Forms.ProgressBar();
            this.tmrProgress = new System.Windows.Forms.Timer(this.components);
            this.lblOutputGrpId = new System.Windows.Forms.Label();
            this.lblLinkId = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // btnOk
            //
            this.btnOk.Location = new System.Drawing.Point(12, 175);
            this.btnOk.Visible = false;
            //
            // lbEventDescription
            //
            this.lbEventDescription.BackColor = System.Drawing.Color.Transparent;
            this.lbEventDescription.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbEventDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lbEventDescription.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbEventDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbEventDescription.Location = new System.Drawing.Point(12, 7);
            this.lbEventDescription.Name = "lbEventDescription";
            this.lbEventDescription.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbEventDescription.Size = new System.Drawing.Size(185, 14);
            this.lbEventDescription.TabIndex = 14;
            this.lbEventDescription.Text = "Event Description";
            //
            // txtEventDescription
            //
            this.txtEventDescription.AcceptsReturn = true;
            this.txtEventDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtEventDescription.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtEventDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtEventDescription.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtEventDescription.Location = new System.Drawing.Point(15, 22);
            this.txtEventDescription.MaxLength = 25;
            this.txtEventDescription.Name = "txtEventDescription";
            this.txtEventDescription.ReadOnly = true;
            this.txtEventDescription.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtEventDescription.Size = new System.Drawing.Size(312, 20);
            this.txtEventDescription.TabIndex = 15;
            //
            // lblSource
            //
            this.lblSource.BackColor = System.Drawing.Color.Transparent;
            this.lblSource.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblSource.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSource.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSource.Location = new System.Drawing.Point(12, 48);
            this.lblSource.Name = "lblSource";
            this.lblSource.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSource.Size = new System.Drawing.Size(185, 14);
            this.lblSource.TabIndex = 16;
            this.lblSource.Text = "Source";
            //
            // txtSource
            //
            this.txtSource.AcceptsReturn = true;
            this.txtSource.BackColor = System.Drawing.SystemColors.Window;
            this.txtSource.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtSource.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSource.Location = new System.Drawing.Point(12, 65);
            this.txtSource.MaxLength = 25;
            this.txtSource.Name = "txtSource";
            this.txtSource.ReadOnly = true;
            this.txtSource.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSource.Size = new System.Drawing.Size(312, 20);
            this.txtSource.TabIndex = 17;
            //
            // lblOutputGroup
            //
            this.lblOutputGroup.BackColor = System.Drawing.Color.Transparent;
            this.lblOutputGroup.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblOutputGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblOutputGroup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOutputGroup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblOutputGroup.Location = new System.Drawing.Point(12, 96);
            this.lblOutputGroup.Name = "lblOutputGroup";
            this.lblOutputGroup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblOutputGroup.Size = new System.Drawing.Size(185, 14);
            this.lblOutputGroup.TabIndex = 18;
            this.lblOutputGroup.Text = "Output Group";
            //
            // txtOutputGroup
            //
            this.txtOutputGroup.AcceptsReturn = true;
            this.txtOutputGroup.BackColor = System.Drawing.SystemColors.Window;
            this.txtOutputGroup.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtOutputGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtOutputGroup.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtOutputGroup.Location = new System.Drawing.Point(15, 111);
            this.txtOutputGroup.MaxLength = 25;
            this.txtOutputGroup.Name = "txtOutputGroup";
            this.txtOutputGroup.ReadOnly = true;
            this.txtOutputGroup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtOutputGroup.Size = new System.Drawing.Size(312, 20);
            this.txtOutputGroup.TabIndex = 19;
            //
            // lblProgress
            //
            this.lblProgress.AutoSize = true;
            this.lblProgress.BackColor = System.Drawing.Color.Transparent;
            this.lblProgress.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblProgress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblProgress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblProgress.Location = new System.Drawing.Point(12, 136);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblProgress.Size = new System.Drawing.Size(70, 13);
            this.lblProgress.TabIndex = 20;
            this.lblProgress.Text = "Please wait...";
            this.lblProgress.Visible = false;
            //
            // prgProgress
            //
            this.prgProgress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.prgProgress.Location = new System.Drawing.Point(12, 152);
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.Size = new System.Drawing.Size(312, 17);
            this.prgProgress.TabIndex = 21;
            this.prgProgress.Value = 100;
            this.prgProgress.Visible = false;
            //
            // tmrProgress
            //
            this.tmrProgress.Interval = 2000;
            this.tmrProgress.Tick += new System.EventHandler(this.tmrProgress_Tick);
            //
            // lblOutputGrpId
            //
            this.lblOutputGrpId.BackColor = System.Drawing.Color.Transparent;
            this.lblOutputGrpId.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblOutputGrpId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblOutputGrpId.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOutputGrpId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblOutputGrpId.Location = new System.Drawing.Point(203, 7);
            this.lblOutputGrpId.Name = "lblOutputGrpId";
            this.lblOutputGrpId.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblOutputGrpId.Size = new System.Drawing.Size(76, 14);
            this.lblOutputGrpId.TabIndex = 22;
            this.lblOutputGrpId.Visible = false;
            //
            // lblLinkId
            //
            this.lblLinkId.BackColor = System.Drawing.Color.Transparent;
            this.lblLinkId.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblLinkId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblLinkId.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLinkId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblLinkId.Location = new System.Drawing.Point(190, 50);
            this.lblLinkId.Name = "lblLinkId";
            this.lblLinkId.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblLinkId.Size = new System.Drawing.Size(76, 14);
            this.lblLinkId.TabIndex = 23;
            this.lblLinkId.Visible = false;
            //
            // btnApply
            //
            this.btnApply.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnApply.Location = new System.Drawing.Point(239, 179);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(85, 23);
            this.btnApply.TabIndex = 24;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            //
            // frmOutputGroupClose
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 307);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.lblLinkId);
            this.Controls.Add(this.lblOutputGrpId);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.prgProgress);
            this.Controls.Add(this.lblOutputGroup);
            this.Controls.Add(this.txtOutputGroup);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.lbEventDescription);
            this.Controls.Add(this.txtEventDescription);
            this.Name = "frmOutputGroupClose";
            this.Text = "Fire Alarm, return to normal operation?";
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.txtEventDescription, 0);
            this.Controls.SetChildIndex(this.lbEventDescription, 0);
            this.Controls.SetChildIndex(this.txtSource, 0);
            this.Controls.SetChildIndex(this.lblSource, 0);
            this.Controls.SetChildIndex(this.txtOutputGroup, 0);
            this.Controls.SetChildIndex(this.lblOutputGroup, 0);
            this.Controls.SetChildIndex(this.prgProgress, 0);
            this.Controls.SetChildIndex(this.lblProgress, 0);
            this.Controls.SetChildIndex(this.lblOutputGrpId, 0);
            this.Controls.SetChildIndex(this.lblLinkId, 0);
            this.Controls.SetChildIndex(this.btnApply, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
}
