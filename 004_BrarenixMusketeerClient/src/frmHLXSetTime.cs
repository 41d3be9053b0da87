/*
 * Lets an operator set an HLX panel's clock, either to the PC's current time or to a custom date
 * and time, while showing the panel's last reported time. A one-second thread-pool timer does its
 * work on the UI thread: it keeps the pickers on the PC clock, advances the displayed panel time
 * locally, counts down a pending set, and polls the panel's status. OkClick sends the clock
 * request and shows the progress bar. ResponseReceived or the countdown's expiry ends the request
 * through EndSendClock, which asks for the status again. SetDateTime writes each reported panel
 * time and stamps when it arrived.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using FarsiLibrary.Utils;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// A win form to set au HLX panel's time.
    /// </summary>
    public sealed class frmHLXSetTime : frmBaseForm
    {
        #region Vars

        /// <summary>
        /// Timer period in milliseconds; each tick counts as one second for the local clock
        /// advance, the set countdown and the status poll.
        /// </summary>
        private const int TIMER_LOOP = 1000;

        /// <summary>
        /// Ticks since the last status poll; a poll fires when it passes 30. OkClick resets it to 0
        /// and EndSendClock sets it to 10, so the next poll comes 21 ticks after a set finishes.
        /// </summary>
        int _count;

        // ensures the time is always displayed on screen for the user, even after changing the panel's time.
        readonly System.Threading.Timer tmrTime;
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckBox chkCustom;
        private System.Windows.Forms.GroupBox grpPCDateTime;
        private CustomDatePicker dtpDate;
        public Label lblTimeFormat;
        private Label lblDate;
        private DateTimePicker dtpTime;
        private Label lblTime;
        public Label lblProgress;
        public ProgressBar prgProgress;
        public Label lblCur;
        public TextBox txtCurrentHLXDateTime;

        #endregion

        /// <summary>
        /// HlxPanel time set form constructor.
        /// </summary>
        /// <param name="baseEntityInfo">The Hlx Panel base entity info.</param>
        public frmHLXSetTime (BaseEntityInfo baseEntityInfo)
        {
            InitializeComponent ();
            this.baseEntityInfo = baseEntityInfo;
            // Hides the progress label and bar; the bar's visibility is the flag that a set
            // request is pending.
            SetDateTimeProcess (false);

            dtpTime.CustomFormat = "HH:mm";

            // The strUnknown text is a sentinel: while the box shows it, the timer neither
            // advances the time nor checks it for staleness.
            txtCurrentHLXDateTime.Text = Resources.Strings.strUnknown;

            // add the response type
            EventManager.Instance.AddWrapper (HlxSystemStatusReceivedWrapper.Instance);
            // A due time of 0 fires the first tick at once; the form is passed as state so the
            // non-null check in OnTimerTick lets the tick move itself to the UI thread.
            tmrTime = new System.Threading.Timer (OnTimerTick, this, 0, TIMER_LOOP);
        }

        #region User Interface Callbacks

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            try
            {
                // Asks for the panel's status at once so the current panel time appears without
                // waiting for the first timer poll.
                frmServerRequest.HlxProtocol_RequestSystemStatus(baseEntityInfo.ID);

                dtpDate.Value = DateTime.Now;
                dtpTime.Value = DateTime.Now;
            }
            catch(Exception ex)
            {
                ex.ErrorLog();
            }
        }

        protected override void OkClick()
        {
            try
            {
                // A visible progress bar means a set is already pending, so repeated OK clicks are
                // ignored until it ends.
                if (!prgProgress.Visible)
                {
                    _count = 0;

                    SetDateTimeProcess(true);

                    // Joins the date picker's day with the time picker's hour, minute and second.
                    // The panel is sent an offset from the PC clock, not an absolute time: a
                    // custom 10:00 chosen at 09:58 gives about +2 minutes. An unchecked box sends
                    // a zero offset, meaning the PC's own time.
                    var date = new DateTime(dtpDate.Value.Year, dtpDate.Value.Month, dtpDate.Value.Day, dtpTime.Value.Hour, dtpTime.Value.Minute, dtpTime.Value.Second);
                    
                    // send set time request.
                    frmServerRequest.HlxProtocol_SendSystemStatus(baseEntityInfo.ID, chkCustom.Checked ? date - DateTime.Now : new TimeSpan());
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Stops the timer so no further ticks call into the closed form.
            tmrTime.Dispose();
        }

        /// <summary>
        /// Handles 'Check Custom' change event.
        /// </summary>
        private void chkCustom_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // An enabled group means the pickers hold a custom value; while it is disabled the
                // timer keeps them on the PC clock.
                grpPCDateTime.Enabled = chkCustom.Checked;
                grpPCDateTime.Text = chkCustom.Checked ? Resources.Strings.strCustomDateTime : Resources.Strings.strPCDateTime;
            }
            catch (Exception ex)
            {
                ex.ErrorLog();
            }
        }

        #endregion

        #region Private Methods

        // updates the hardware time every sec', need to know if the time needs to be synced..
        private void OnTimerTick(object state)
        {
            if (!Visible) return;

            if(InvokeRequired)
            {
                if (state != null)
                {
                    try
                    {
                        // Ticks arrive on a thread-pool thread, so the tick is replayed on the UI
                        // thread. The two exceptions are swallowed because the form can close, or
                        // lose its handle, while a tick is in flight.
                        Invoke(new ObjectDelegate(OnTimerTick), state);
                    }
                    catch (ObjectDisposedException) { }
                    catch (InvalidOperationException) { }
                }
            }
            else
            {
                try
                {
                    if (!grpPCDateTime.Enabled)
                    {
                        dtpDate.Value = DateTime.Now;
                        dtpTime.Value = DateTime.Now;
                    }
                    
                    // Between status reports the shown panel time is moved on one second per tick
                    // so it keeps running. Farsi text is parsed with PersianDate, and other
                    // languages with DateTime.Parse in the current culture.
                    if (Program._eLanguage == eLanguage.Farsi)
                    {
                        if (txtCurrentHLXDateTime.Text != Resources.Strings.strUnknown)
                        {
                            var date = PersianDate.Parse(txtCurrentHLXDateTime.Text);
                            date.Second++;

                            txtCurrentHLXDateTime.Text = date.ToString();
                        }
                    }
                    else
                    {
                        // make sure, we have a valid panel time as frirst..
                        if(txtCurrentHLXDateTime.Text != Resources.Strings.strUnknown)
                        {
                            var date = DateTime.Parse(txtCurrentHLXDateTime.Text);
                            date = date.AddSeconds(1);

                            txtCurrentHLXDateTime.Text = date.ToString(CultureInfo.CurrentCulture);
                        }
                    }

                    // Countdown for a pending set: the bar starts at 1 with Maximum 10, so nine
                    // ticks raise it to 10 and the tenth tick ends the wait as failed, after about
                    // ten seconds.
                    if (prgProgress.Visible)
                    {
                        // wait 10 sec'
                        if (prgProgress.Value < prgProgress.Maximum)
                        {
                            prgProgress.Value ++;
                        }
                        else
                        {
                            // abort after 10 sec'.
                            EndSendClock(false);
                        }
                    }
                    else
                    {
                        _count++;
                        // Polls every 31 ticks. Before it asks again, a shown time whose last
                        // report (Tag) is over 40 seconds old is reset to strUnknown, so a silent
                        // panel stops showing a locally advanced time. While Tag is null the check
                        // is skipped.
                        if (_count > 30)
                        {
                            _count = 0;

                            // validate the time..
                            if(txtCurrentHLXDateTime.Text != Resources.Strings.strUnknown && txtCurrentHLXDateTime.Tag != null)
                            {
                                var threshold = new TimeSpan(0, 0, 40);

                                if(DateTime.Now - (DateTime)txtCurrentHLXDateTime.Tag > threshold)
                                {
                                    txtCurrentHLXDateTime.Text = Resources.Strings.strUnknown;
                                }
                            }

                            // request the status..
                            frmServerRequest.HlxProtocol_RequestSystemStatus(baseEntityInfo.ID);
                        }
                    }
                }
                catch (Exception e)
                {
                    e.ErrorLog();
                }
            }
        }

        /// <summary>
        /// Shows or hides the pending-set indicators; starting a set restarts the countdown at 1.
        /// </summary>
        private void SetDateTimeProcess(bool state)
        {
            lblProgress.Visible = state;
            prgProgress.Visible = state;

            if(state)
            {
                // reset..
                prgProgress.Value = 1;
            }
        }

        #endregion
                
        #region Public Methods

        /// <summary>
        /// Handles a server response.
        /// </summary>
        public void ResponseReceived(eHlxCommands command, bool success, HLXDeviceEventArgs args)
        {
            // Responses may come from a non-UI thread, so the call is run again on the UI thread.
            // A response that arrives with no set pending changes nothing.
            if (InvokeRequired)
            {
                Invoke(new TimeReceivedDelegate(ResponseReceived), command, success, args);
            }
            else
            {
                // Update edit result.
                if (prgProgress.Visible)
                {
                    // The first response that arrives while a set is pending ends the wait with
                    // its success value. The command value is not consulted here.
                    EndSendClock(success);
                }
            }
        }

        public void EndSendClock(bool suc)
        {
            try
            {
                prgProgress.Visible = false;
                lblProgress.Visible = false;

                // Puts the next timer poll 21 ticks away, since a status request is sent below
                // right now.
                _count = 10;

                // Clears the old display so that only a time reported after the set is shown.
                txtCurrentHLXDateTime.Text = Resources.Strings.strUnknown;

                var result = suc ? Resources.Strings.strComplete : Resources.Strings.strFailed;
                MessageBox.Show(Resources.Strings.strSetTime + " " + result);
                // request the status..
                frmServerRequest.HlxProtocol_RequestSystemStatus(baseEntityInfo.ID);
            }
            catch (Exception e)
            {
                e.ErrorLog();
            }
        }

        /// <summary>
        /// Sets the time.
        /// </summary>
        /// <param name="dt">The time to set.</param>
        public void SetDateTime(DateTime dt)
        {
            if (InvokeRequired)
            {
                Invoke(new DateTimeDelegate(SetDateTime), dt);
            }
            else
            {
                txtCurrentHLXDateTime.Text = dt.ToString(CultureInfo.CurrentCulture);
                // Records when this report arrived; the timer's 40-second staleness check compares
                // against it. The text is what the timer parses and advances on each tick.
                txtCurrentHLXDateTime.Tag = DateTime.Now;
            }
        }

        #endregion

        #region Windows Managed Code

        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout; prgProgress.Maximum 10 and Value 1 set the length of the set countdown
        /// that OnTimerTick runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHLXSetTime));
            this.chkCustom = new System.Windows.Forms.CheckBox();
            this.grpPCDateTime = new System.Windows.Forms.GroupBox();
            this.dtpDate = new Brarenix.Musketeer.Client.CustomDatePicker();
            this.lblTimeFormat = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.prgProgress = new System.Windows.Forms.ProgressBar();
            this.lblCur = new System.Windows.Forms.Label();
            this.txtCurrentHLXDateTime = new System.Windows.Forms.TextBox();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.grpPCDateTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.txtCurrentHLXDateTime);
            this.pnlMain.Controls.Add(this.lblCur);
            this.pnlMain.Controls.Add(this.chkCustom);
            this.pnlMain.Controls.Add(this.grpPCDateTime);
            this.pnlMain.Controls.Add(this.lblProgress);
            this.pnlMain.Controls.Add(this.prgProgress);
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
            // chkCustom
            // 
            resources.ApplyResources(this.chkCustom, "chkCustom");
            this.chkCustom.Name = "chkCustom";
            this.chkCustom.UseVisualStyleBackColor = true;
            this.chkCustom.CheckedChanged += new System.EventHandler(this.chkCustom_CheckedChanged);
            // 
            // grpPCDateTime
            // 
            this.grpPCDateTime.Controls.Add(this.dtpDate);
            this.grpPCDateTime.Controls.Add(this.lblTimeFormat);
            this.grpPCDateTime.Controls.Add(this.lblDate);
            this.grpPCDateTime.Controls.Add(this.dtpTime);
            this.grpPCDateTime.Controls.Add(this.lblTime);
            resources.ApplyResources(this.grpPCDateTime, "grpPCDateTime");
            this.grpPCDateTime.Name = "grpPCDateTime";
            this.grpPCDateTime.TabStop = false;
            // 
            // dtpDate
            // 
            resources.ApplyResources(this.dtpDate, "dtpDate");
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Value = new System.DateTime(2012, 3, 18, 11, 39, 48, 893);
            // 
            // lblTimeFormat
            // 
            resources.ApplyResources(this.lblTimeFormat, "lblTimeFormat");
            this.lblTimeFormat.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeFormat.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTimeFormat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTimeFormat.Name = "lblTimeFormat";
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.Name = "lblDate";
            // 
            // dtpTime
            // 
            resources.ApplyResources(this.dtpTime, "dtpTime");
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            // 
            // lblTime
            // 
            resources.ApplyResources(this.lblTime, "lblTime");
            this.lblTime.Name = "lblTime";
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
            this.prgProgress.Maximum = 10;
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.Step = 1;
            this.prgProgress.Value = 1;
            // 
            // lblCur
            // 
            this.lblCur.BackColor = System.Drawing.Color.Transparent;
            this.lblCur.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblCur, "lblCur");
            this.lblCur.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCur.Name = "lblCur";
            // 
            // txtCurrentHLXDateTime
            // 
            this.txtCurrentHLXDateTime.AcceptsReturn = true;
            this.txtCurrentHLXDateTime.BackColor = System.Drawing.SystemColors.Window;
            this.txtCurrentHLXDateTime.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtCurrentHLXDateTime, "txtCurrentHLXDateTime");
            this.txtCurrentHLXDateTime.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCurrentHLXDateTime.Name = "txtCurrentHLXDateTime";
            this.txtCurrentHLXDateTime.ReadOnly = true;
            // 
            // frmHLXSetTime
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmHLXSetTime";
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.grpPCDateTime.ResumeLayout(false);
            this.grpPCDateTime.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
