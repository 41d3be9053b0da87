/*
 * Shows one panel event in a popup and lets the operator forgive it by hand. The constructor fills
 * read-only event fields from the EventPanelInfo, then looks up the employee by number to show the
 * photo and details. OK builds a ManualOperaionInfo from the event's subtype and source, hands it
 * to EventManager through the ManualAnswerWraper singleton, inserts a message record and sends the
 * operation to the panel before closing. Every close, from OK, Cancel or elsewhere, ends in
 * Events_UpdateEventAntipass for the same event. Failures in loading or in OK are only logged, and
 * a failed OK leaves the form open.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// frmAntipassbackForgive.
    /// </summary>
    public sealed class frmAntipassbackForgive : frmPopup
    {
        #region Members

        /// <summary>
        /// Set once in the constructor and read by the load step, the OK handler and the close
        /// hook.
        /// </summary>
        private readonly EventPanelInfo _eventPanelInfo;
        /// <summary>
        /// Filled by the lookup in InitilizeForm and read again by btnOK_Click for the message's
        /// description text.
        /// </summary>
        private EmployeeInfo _employeeInfo;

        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txtDate;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtLocation;
        public System.Windows.Forms.Label lbEventDescription;
        public System.Windows.Forms.TextBox txtEvent;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.Label lblUserNumber;
        public System.Windows.Forms.Label lblDepartment;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label lblLastName;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label lblFirstName;
        public System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox picPhoto;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// Initializes a new instance of the frmAntipassbackForgive class.
        /// </summary>
        /// <param name="eventPanelInfo">The eventpanelinfo.</param>
        public frmAntipassbackForgive(EventPanelInfo eventPanelInfo)
        {
            // Must run before InitilizeForm, because that method writes into the controls created
            // here.
            InitializeComponent();

            _eventPanelInfo = eventPanelInfo;

            // Initilize Form.
            this.InitilizeForm();
        }

        /// <summary>
        /// Initilizes the form.
        /// </summary>
        private void InitilizeForm()
        {
            try
            {
                // The title gets the event's tDesc appended, the same text that txtLocation shows.
                this.Text += @" " + _eventPanelInfo.tDesc;

                this.txtDate.Text = MainHelper.ToLocalDateString(_eventPanelInfo.dtEventReal);
                this.txtLocation.Text = _eventPanelInfo.tDesc;
                this.txtEvent.Text = EventPanelInfo.SetEventDescription(_eventPanelInfo.iEventType,
                                                                        _eventPanelInfo.iEventSubType,
                                                                        _eventPanelInfo.iEventSource);

                _employeeInfo = frmServerRequest.Employees_GetEmployeeByNumber(_eventPanelInfo.IdEmpNum, true);

                // Employee fields are filled only for a positive ID; otherwise the labels keep
                // their designer text and the picture stays empty.
                if (_employeeInfo.ID > 0)
                {   
                    // Fill photo if exists.
                    this.picPhoto.SizeMode = PictureBoxSizeMode.StretchImage;
                    this.picPhoto.Image = MainHelper.DecodeImage(_employeeInfo.imgBytes);

                    this.lblUserNumber.Text = _employeeInfo.EmpNumCompany.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    this.lblLastName.Text = _employeeInfo.tLastName;
                    this.lblFirstName.Text = _employeeInfo.tFirstName;
                    this.lblDepartment.Text = _employeeInfo.UserDepartment.tDesc;
                }
            }
            catch (Exception ex)
            {
                // Load errors are only logged, so the form still opens with whatever fields were
                // set before the failure.
                Brarenix.Musketeer.Shared.RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Btns the cancel_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Btns the ok_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                var manualOperaionInfo = new ManualOperaionInfo();

                // Subtypes map in pairs that differ by 47: 2 and 49 give 1, 3 and 50 give 2, 4 and
                // 51 give 3. Any other subtype leaves iType as the new object set it.
                switch (_eventPanelInfo.iEventSubType)
                {
                    case 2:
                    case 49:
                        manualOperaionInfo.iType = 1;
                        break;
                    case 4:
                    case 51:
                        manualOperaionInfo.iType = 3;
                        break;
                    case 3:
                    case 50:
                        manualOperaionInfo.iType = 2;
                        break;
                }

                // User slot
                manualOperaionInfo.iUserSlot = _eventPanelInfo.IdEmpSlot;
                manualOperaionInfo.ManualType = eManual.Antipass;

                // We should know the ArmLine to manual operation, so if we know the Recived Reader, then we can know the ArmLine
                manualOperaionInfo.arrId = new[] { _eventPanelInfo.iEventSource - 33 }; // the arm line
                // The shared wrapper gets this operation and event before AddWrapper, so the
                // manager receives it already filled.
                ManualAnswerWraper.Instance.Manual = manualOperaionInfo;
                ManualAnswerWraper.Instance.EventPanelInfo = _eventPanelInfo;

                EventManager.Instance.AddWrapper(ManualAnswerWraper.Instance);

                // Insert message.
                var messageInfo = new MessageInfo(
                                                    _employeeInfo.tDesc,
                                                    _employeeInfo.tDesc,
                                                    Strings.strAntipassbackForgiveManually,
                                                    Strings.GetEngByName("strAntipassbackForgiveManually"),
                                                    txtEvent.Text,
                                                    txtEvent.Text,
                                                   _eventPanelInfo.IdPanel,
                                                   Program.curOperator.tDesc,
                                                   Program.curOperator.ID,
                                                   Program._computerName
                                                 );

                // The message is stored before the panel command, so a failure here means the
                // command is never sent.
                frmServerRequest.Message_InsertMessage(messageInfo);

                // Send Manual Operation to the Panel...
                frmServerRequest.Panels_ManualOperaionPanel(_eventPanelInfo.IdPanel, manualOperaionInfo);

                // Closing runs OnFormClosed, which sends the antipass update for this event.
                this.Close();
            }
            catch (Exception ex)
            {
                // On failure the error is only logged and the form stays open; a later Cancel
                // still triggers the antipass update.
                Brarenix.Musketeer.Shared.RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Closed"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Do Base Method
            base.OnFormClosed(e);

            // Update event antipass false...
            frmServerRequest.Events_UpdateEventAntipass(_eventPanelInfo);
        }

        /// <summary>
        /// Shows a Form without owner.
        /// </summary>
        /// <param name="owner">The owner.</param>
        private void Show(IWin32Window owner)
        {
            // The owner argument is ignored, and the form is docked as a floating window in the
            // main docking manager.
            this.ShowFloating(frmMain.myDockingManager);
        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// btnOk is not declared in this class, so it comes from the base form. Here it only gets
        /// its resources and the btnOK_Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAntipassbackForgive));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.lbEventDescription = new System.Windows.Forms.Label();
            this.txtEvent = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lblUserNumber = new System.Windows.Forms.Label();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblLastName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.picPhoto = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtDate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtLocation);
            this.groupBox1.Controls.Add(this.lbEventDescription);
            this.groupBox1.Controls.Add(this.txtEvent);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Name = "label2";
            // 
            // txtDate
            // 
            this.txtDate.AcceptsReturn = true;
            this.txtDate.BackColor = System.Drawing.SystemColors.Window;
            this.txtDate.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtDate, "txtDate");
            this.txtDate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDate.Name = "txtDate";
            this.txtDate.ReadOnly = true;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // txtLocation
            // 
            this.txtLocation.AcceptsReturn = true;
            this.txtLocation.BackColor = System.Drawing.SystemColors.Window;
            this.txtLocation.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtLocation, "txtLocation");
            this.txtLocation.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.ReadOnly = true;
            // 
            // lbEventDescription
            // 
            this.lbEventDescription.BackColor = System.Drawing.Color.Transparent;
            this.lbEventDescription.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lbEventDescription, "lbEventDescription");
            this.lbEventDescription.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbEventDescription.Name = "lbEventDescription";
            // 
            // txtEvent
            // 
            this.txtEvent.AcceptsReturn = true;
            this.txtEvent.BackColor = System.Drawing.SystemColors.Window;
            this.txtEvent.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtEvent, "txtEvent");
            this.txtEvent.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtEvent.Name = "txtEvent";
            this.txtEvent.ReadOnly = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.lblUserNumber);
            this.groupBox2.Controls.Add(this.lblDepartment);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.lblLastName);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.lblFirstName);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.picPhoto);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Name = "label9";
            // 
            // lblUserNumber
            // 
            this.lblUserNumber.BackColor = System.Drawing.SystemColors.Window;
            this.lblUserNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblUserNumber.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblUserNumber, "lblUserNumber");
            this.lblUserNumber.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblUserNumber.Name = "lblUserNumber";
            // 
            // lblDepartment
            // 
            this.lblDepartment.BackColor = System.Drawing.SystemColors.Window;
            this.lblDepartment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDepartment.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblDepartment, "lblDepartment");
            this.lblDepartment.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDepartment.Name = "lblDepartment";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Name = "label6";
            // 
            // lblLastName
            // 
            this.lblLastName.BackColor = System.Drawing.SystemColors.Window;
            this.lblLastName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLastName.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblLastName, "lblLastName");
            this.lblLastName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLastName.Name = "lblLastName";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Name = "label3";
            // 
            // lblFirstName
            // 
            this.lblFirstName.BackColor = System.Drawing.SystemColors.Window;
            this.lblFirstName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFirstName.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblFirstName, "lblFirstName");
            this.lblFirstName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFirstName.Name = "lblFirstName";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Name = "label4";
            // 
            // picPhoto
            // 
            this.picPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.picPhoto, "picPhoto");
            this.picPhoto.Name = "picPhoto";
            this.picPhoto.TabStop = false;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmAntipassbackForgive
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Name = "frmAntipassbackForgive";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
