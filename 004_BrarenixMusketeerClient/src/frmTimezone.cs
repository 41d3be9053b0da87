/*
 * Edits one timezone entity as a description plus a list of periods, and shows each period as an
 * appointment on a day view. EntityToControls loads the description, then clears and refills the
 * day view from arrDays, and shows a notice label picked by the ID range. ControlsToEntity goes
 * the other way and rebuilds arrDays from the current appointments. Both catch and log any
 * exception, so a failure can leave the form or the entity partly filled. When the form is shown
 * and after New, an empty description gets a default built from the entity ID.
 */
#region using

using Calendar;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System;
using System.Drawing;
using System.Linq;

#endregion using

namespace Brarenix.Musketeer.Client
{
    public class frmTimezone : frmBaseForm
    {
        public Calendar.CustomDayView.CustomDayView customDayView1;
        private System.Windows.Forms.TextBox txtDescription;
        public System.Windows.Forms.Label lbl825only;
        public System.Windows.Forms.Label lblAC215IPTo825;

        public frmTimezone(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation)
            : base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {
            InitializeComponent();
            // The localized panels word is put in front of the designer text, so each new form
            // gets it only once.
            lblAC215IPTo825.Text = Strings.strPanels + " " + lblAC215IPTo825.Text;
            customDayView1.dayView1.MaxAppointmentsPerDay = 15;
            // Operators without read-write access can still view a timezone but cannot save it or
            // create one.
            if (Program.curOperator.Config != eOperatorAuthorized.OA_READ_WRITE)
            {
                btnOk.Enabled = false;
                btnNew.Enabled = false;
            }
        }

        protected override void SetNewEntity()
        {
            // An ID of zero marks an entity that has no number yet, so it takes the grid's next
            // free ID.
            if (baseEntityInfo.ID == 0)
                baseEntityInfo.ID = frmGrid.FreeId;
        }

        protected override void EntityToControls()
        {
            try
            {
                base.EntityToControls();
                txtDescription.Text = baseEntityInfo.tDesc;

                // The list is cleared before it is refilled so that reloading the entity does not
                // duplicate periods, and Invalidate repaints the emptied view.
                customDayView1.dayView1.LstAppointments.Clear();
                customDayView1.dayView1.Invalidate();
                // Both labels are hidden first so that only the one for the current ID shows. IDs
                // from 33 to 128 show lblAC215IPTo825, IDs above 128 show lbl825only, and 32 or
                // below show neither.
                lbl825only.Visible = false;
                lblAC215IPTo825.Visible = false;
                if ((baseEntityInfo.ID > 32) &&
                    (baseEntityInfo.ID <= 128))
                {
                    lblAC215IPTo825.Visible = true;
                }
                else if (baseEntityInfo.ID > 128)
                {
                    lbl825only.Visible = true;
                }
                // The chained Select calls only carry tStart and tEnd along, so each period
                // becomes one Appointment with the same start and end.
                foreach (var app in
                    ((TimezoneInfo)baseEntityInfo).arrDays.Select(
                        info => new { info, info.tStart }).Select(a => new { a, a.info.tEnd }).Select(
                        a => new Appointment { StartDate = a.a.tStart, EndDate = a.tEnd }))
                    customDayView1.dayView1.LstAppointments.Add(app);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        protected override void ControlsToEntity()
        {
            try
            {
                base.ControlsToEntity();
                baseEntityInfo.tDesc = txtDescription.Text.Trim();
                ((TimezoneInfo)baseEntityInfo).arrDays.Clear();
                // eDay is the start's day of month minus two. For example, a start on day 3 gives
                // eDay 1.
                foreach (TZPeriodInfo tzi in customDayView1.dayView1.LstAppointments.Select(
                    app => new TZPeriodInfo { tStart = app.StartDate, tEnd = app.EndDate, eDay = (short)(app.StartDate.Day - 2), IdTimezone = baseEntityInfo.ID }))
                    ((TimezoneInfo)baseEntityInfo).arrDays.Add(tzi);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // For ID 5 this sets the localized timezone word followed by " 5". Only the text box
            // changes until ControlsToEntity runs.
            if (string.IsNullOrEmpty(baseEntityInfo.tDesc))
                txtDescription.Text = Strings.strTimeZone + " " + baseEntityInfo.ID;
        }

        protected override void NewClick(EventArgs e)
        {
            base.NewClick(e);

            // This uses the same default as OnShown, applied after the base New handling has run.
            if (String.IsNullOrEmpty(baseEntityInfo.tDesc))
                txtDescription.Text = Strings.strTimeZone + " " + baseEntityInfo.ID;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTimezone));
            customDayView1 = new Calendar.CustomDayView.CustomDayView();
            txtDescription = new System.Windows.Forms.TextBox();
            lbl825only = new System.Windows.Forms.Label();
            lblAC215IPTo825 = new System.Windows.Forms.Label();
            pnlMain.SuspendLayout();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(customDayView1);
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
            // customDayView1
            // 
            resources.ApplyResources(customDayView1, "customDayView1");
            customDayView1.Name = "customDayView1";
            // 
            // txtDescription
            // 
            resources.ApplyResources(txtDescription, "txtDescription");
            txtDescription.Name = "txtDescription";
            // 
            // lbl825only
            // 
            lbl825only.BackColor = System.Drawing.Color.Transparent;
            lbl825only.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(lbl825only, "lbl825only");
            lbl825only.ForeColor = System.Drawing.SystemColors.ControlText;
            lbl825only.Name = "lbl825only";
            // 
            // lblAC215IPTo825
            // 
            lblAC215IPTo825.BackColor = System.Drawing.Color.Transparent;
            lblAC215IPTo825.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(lblAC215IPTo825, "lblAC215IPTo825");
            lblAC215IPTo825.ForeColor = System.Drawing.SystemColors.ControlText;
            lblAC215IPTo825.Name = "lblAC215IPTo825";
            // 
            // frmTimezone
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(lblAC215IPTo825);
            Controls.Add(lbl825only);
            Controls.Add(txtDescription);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "frmTimezone";
            ShowIcon = false;
            ShowInTaskbar = false;
            Controls.SetChildIndex(pnlMain, 0);
            Controls.SetChildIndex(pnlButtons, 0);
            Controls.SetChildIndex(txtDescription, 0);
            Controls.SetChildIndex(lbl825only, 0);
            Controls.SetChildIndex(lblAC215IPTo825, 0);
            pnlMain.ResumeLayout(false);
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
