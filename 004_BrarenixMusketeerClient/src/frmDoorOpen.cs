/*
 * Sends a manual open/close command for one door and waits for the answer. OkClick builds a
 * ManualOperaionInfo from the chosen option, gives it to ManualAnswerWraper, registers that
 * wrapper with EventManager and sends the request. ManualResult stores an answer in
 * baseEntityInfo, and tmrWait_Tick polls that object every 1000 ms. It reports the stored answer,
 * or a failure once the progress bar runs out. Door must be set before the form is shown, because
 * OnShown and OkClick both read it.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;


namespace Brarenix.Musketeer.Client
{
	/// <summary>
	/// Summary description for frmDoorOpen.
	/// </summary>
	public class frmDoorOpen : frmBaseForm
	{
        private System.Windows.Forms.GroupBox grpOut;
        private System.Windows.Forms.DateTimePicker dtTimeOfStrike;
        public System.Windows.Forms.Label lblTimeOut;
        private System.Windows.Forms.RadioButton optOutDefault;
        private System.Windows.Forms.RadioButton optOutPermanent;
        private System.Windows.Forms.RadioButton optOutMoment;
        public System.Windows.Forms.ProgressBar prbWait;
        private System.Windows.Forms.Timer tmrWait;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        #region CTR

        public frmDoorOpen()
        {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// 
			// Initial Texts
			//
            dtTimeOfStrike.CustomFormat = @"mm:ss";
            // The picker shows only minutes and seconds, so the value carries no hours. For
            // timed release, dtTime is sent with the full date and time, not just the visible
            // part.
            dtTimeOfStrike.Value = BaseEntityInfo.DEFAULT_DATE.Add(new TimeSpan(0, 0, 4));
		}

	    #endregion CTR

        #region Properties

        /// <summary>
        /// Must be assigned before the form is shown. OnShown appends its tDesc to the title, and
        /// OkClick takes IdPanel and IdOutput from it, so a null Door throws in OnShown.
        /// </summary>
        public DoorInfo Door { get; set; }

        #endregion Properties

        #region Form Handle

        #region Control Events

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Text = Text + @" " + Door.tDesc;
        }

        protected override void OkClick()
        {
            try
            {
                // The wait cursor works as the busy flag. While a request is outstanding, a second
                // OK press does nothing until ResultByForm restores the default cursor.
                if (Cursor != Cursors.WaitCursor)
                {
                    // Replaces the object that ManualResult fills and tmrWait_Tick polls, so
                    // values stored during an earlier request are dropped before this one starts.
                    baseEntityInfo = new BaseEntityInfo();
                    var mBase = new ManualOperaionInfo { IdPanel = Door.IdPanel, ManualType = eManual.eMan_DoorOpenClose };
                    // Only this door's output is addressed, as a one-element array.
                    mBase.arrId = new[] { Door.IdOutput };

                    // Mode codes: default 1, timed 2, permanent 3. Only the timed mode also
                    // carries dtTime from the picker.
                    if (optOutDefault.Checked)
                    {
                        mBase.iType = 1;
                    }
                    else if (optOutPermanent.Checked)
                    {
                        mBase.iType = 3;
                    }
                    else if (optOutMoment.Checked)
                    {
                        mBase.iType = 2;
                        mBase.dtTime = dtTimeOfStrike.Value;
                    }

                    Cursor = Cursors.WaitCursor;
                    // The wrapper is given the operation before it is registered and before the
                    // request goes out, so it already holds the operation when the request is
                    // sent.
                    ManualAnswerWraper.Instance.Manual = mBase;
                    tmrWait.Enabled = true;
                    prbWait.Visible = true;
                    // Progress starts at 1 and each 1000 ms tick adds 10 while no answer is
                    // stored. With Maximum 200, values run 1, 11, ..., 181, 191, so the twentieth
                    // tick (about 20 seconds in) finds 191 and reports failure.
                    prbWait.Value = 1;
                    EventManager.Instance.AddWrapper(ManualAnswerWraper.Instance);
                    frmServerRequest.Panels_ManualOperaionPanel(Door.IdPanel, mBase);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }


        #endregion Control Events

        #region Other Methods

        /// <summary>
        /// Enables the strike-time picker only while the timed option is selected; sender is not
        /// used.
        /// </summary>
        private void OutputTimerEnable(object sender)
        {
            dtTimeOfStrike.Enabled = optOutMoment.Checked;
        }

        #endregion Other Methods

        #endregion Form Handle

		#region Event Handlers

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            try
            {
                // Stops polling and unregisters the answer wrapper by name, so closing the form
                // during a wait leaves neither the timer nor the registration in place.
                tmrWait.Enabled = false;
                EventManager.Instance.RemoveWrapper("ManualAnswerWraper");
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// All three option handlers share OutputTimerEnable, which reads optOutMoment itself, so
        /// whichever button fires the event gives the same result.
        /// </summary>
        private void optOutMoment_CheckedChanged(object sender, EventArgs e)
        {
            OutputTimerEnable(sender);
        }

        private void optOutPermanent_CheckedChanged(object sender, EventArgs e)
        {
            OutputTimerEnable(sender);
        }

        private void optOutDefault_CheckedChanged(object sender, EventArgs e)
        {
            OutputTimerEnable(sender);
        }

        #endregion Event Handlers

        #region Methods 

        /// <summary>
        /// Records an outcome for the timer to pick up. The id goes into baseEntityInfo.ID, where
        /// any value above zero ends the wait on the next tick. The description becomes the
        /// localized succeed or fail text that ResultByForm shows.
        /// </summary>
        public void ManualResult(int id, bool suc)
        {
            try
            {
                baseEntityInfo.ID = id;
                baseEntityInfo.tDesc = suc ? Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strSucceed
                                               : Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strFailed;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }


        /// <summary>
        /// Ends a wait. It stops the timer, unregisters the wrapper, hides the bar and shows the
        /// text after the manual-operation caption. It then restores the default cursor, which lets
        /// OkClick accept again.
        /// </summary>
        private void ResultByForm(string str)
        {
            tmrWait.Enabled = false;
            EventManager.Instance.RemoveWrapper("ManualAnswerWraper");
            prbWait.Visible = false;
            MessageBox.Show(Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strManualOperation + " " + str);
            Cursor = Cursors.Default;
        }
        private void tmrWait_Tick(object sender, EventArgs e)
        {
            // The timeout is tested before the answer, so an answer stored by the time the limit
            // is reached is still reported as failed.
            if (prbWait.Value >= prbWait.Maximum - 10)
            {
                ResultByForm(Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strFailed);
                return;
            }

            if (baseEntityInfo.ID > 0)
            {
                ResultByForm(baseEntityInfo.tDesc);
            }
            else
            {
                prbWait.Value += 10;
            }
        }

        #endregion Methods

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
					// components owns tmrWait, because the timer is created with it as container,
					// so disposing it also releases the timer.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDoorOpen));
            this.grpOut = new System.Windows.Forms.GroupBox();
            this.dtTimeOfStrike = new System.Windows.Forms.DateTimePicker();
            this.lblTimeOut = new System.Windows.Forms.Label();
            this.optOutDefault = new System.Windows.Forms.RadioButton();
            this.optOutPermanent = new System.Windows.Forms.RadioButton();
            this.optOutMoment = new System.Windows.Forms.RadioButton();
            this.prbWait = new System.Windows.Forms.ProgressBar();
            this.tmrWait = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.grpOut.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.prbWait);
            this.pnlMain.Controls.Add(this.grpOut);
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
            this.dtTimeOfStrike.Value = new System.DateTime(2014, 4, 17, 0, 0, 4, 0);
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
            this.optOutDefault.CheckedChanged += new System.EventHandler(this.optOutDefault_CheckedChanged);
            // 
            // optOutPermanent
            // 
            resources.ApplyResources(this.optOutPermanent, "optOutPermanent");
            this.optOutPermanent.Name = "optOutPermanent";
            this.optOutPermanent.UseVisualStyleBackColor = true;
            this.optOutPermanent.CheckedChanged += new System.EventHandler(this.optOutPermanent_CheckedChanged);
            // 
            // optOutMoment
            // 
            resources.ApplyResources(this.optOutMoment, "optOutMoment");
            this.optOutMoment.Name = "optOutMoment";
            this.optOutMoment.UseVisualStyleBackColor = true;
            this.optOutMoment.CheckedChanged += new System.EventHandler(this.optOutMoment_CheckedChanged);
            // 
            // prbWait
            // 
            resources.ApplyResources(this.prbWait, "prbWait");
            this.prbWait.Maximum = 200;
            this.prbWait.Name = "prbWait";
            // 
            // tmrWait
            // 
            this.tmrWait.Interval = 1000;
            this.tmrWait.Tick += new System.EventHandler(this.tmrWait_Tick);
            // 
            // frmDoorOpen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmDoorOpen";
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.grpOut.ResumeLayout(false);
            this.grpOut.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
    }
}
