/*
 * Shows one alarm event in a popup so an operator can acknowledge it, optionally clear the linked
 * destination device, and keep a remark. InitializeForm must run first: it stores the AlarmInfo
 * and fills the read-only fields, and every other method reads that stored object. btnOk_Click
 * marks the event handled on the server and in the main events grid, then may send a clear command
 * for the destination before closing. OnFormClosing runs on every close: on an OK result it saves,
 * updates or deletes the remark, and it always writes a message entry recording how the alarm was
 * dismissed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.RILShared;
using System.Linq;

namespace Brarenix.Musketeer.Client
{
    public class frmAlarmMessage : frmPopup
    {
        /// <summary>
        /// Set only by InitializeForm; the button handlers and OnFormClosing dereference it without
        /// a null check, so a null here ends in the catch blocks.
        /// </summary>
        private AlarmInfo _alarmInfo;
        private System.ComponentModel.IContainer components = null;

        #region "Constructor"

        public frmAlarmMessage()
        {
            InitializeComponent();
            Floating = true;
        }

        #endregion

        public void InitializeForm(AlarmInfo alarmInfo)
        {
            try
            {
                _alarmInfo = alarmInfo;

                // Appends to the title already loaded from resources, so calling InitializeForm
                // twice repeats the description in the title.
                Text = Text + " " + _alarmInfo.EventInfo.LinksInfo.tEventDesc;
                txtAlarm.Text = _alarmInfo.EventInfo.LinksInfo.tEventDesc;
                txtDate.Text = _alarmInfo.EventInfo.dtEventReal.ToLocalDateString();
                txtAlarmMessage.Text = _alarmInfo.EventInfo.LinksInfo.tHandleMsg;
                txtSource.Text = _alarmInfo.EventInfo.tDesc;

                // The remarks box is filled only from a non-empty stored remark, and it is the one
                // field the designer leaves editable.
                if (_alarmInfo.RemarkInfo != null && !string.IsNullOrEmpty(_alarmInfo.RemarkInfo.tDesc))
                {
                    txtAlarmRemarks.Text = _alarmInfo.RemarkInfo.tDesc;
                }

                // System.Drawing.Color equality also compares the name, so a black built from ARGB
                // values is not equal to Color.Black. The name test catches that case, and black
                // in either form leaves the default colour in place.
                if (_alarmInfo.EventInfo.LinksInfo.cColor != Color.Black && _alarmInfo.EventInfo.LinksInfo.cColor.Name != "ff000000")
                {
                    ColorCustom = _alarmInfo.EventInfo.LinksInfo.cColor;
                }

                if (_alarmInfo.EventInfo.LinksInfo.DestinationDesc != String.Empty)
                {
                    txtDestination.Text = _alarmInfo.EventInfo.LinksInfo.DestinationDesc;
                }
                else
                {
                    // With no stored destination text, the name is looked up from the destination
                    // type. Relays, inputs and readers use the slot number plus the panel, while
                    // groups use only the group ID. Types not listed leave the box unchanged.
                    switch (_alarmInfo.EventInfo.LinksInfo.eDestinationType)
                    {
                        case eDeviceType.eDTNone:
                            txtDestination.Text = Strings.strNone;
                            break;
                        case eDeviceType.eDTRelay:
                            txtDestination.Text = frmServerRequest.Output_GetOutputDescById(_alarmInfo.EventInfo.LinksInfo.wDestination, _alarmInfo.EventInfo.IdPanel);
                            break;
                        case eDeviceType.eDTInput:
                            txtDestination.Text = frmServerRequest.Input_GetInputDescById(_alarmInfo.EventInfo.LinksInfo.wDestination, _alarmInfo.EventInfo.IdPanel);
                            break;
                        case eDeviceType.eDTReader:
                            txtDestination.Text = frmServerRequest.Readers_GetReaderBySlot(_alarmInfo.EventInfo.LinksInfo.wDestination, _alarmInfo.EventInfo.IdPanel).tDesc;
                            break;
                        case eDeviceType.eDTSounder:
                            txtDestination.Text = MainGuiHelper.xmlEnumGetValueStringByIndex("xmleLinkSounder", _alarmInfo.EventInfo.LinksInfo.wDestination);
                            break;
                        case eDeviceType.eDTOutputGroup:
                        case eDeviceType.eDTOutputFunGroup:
                            txtDestination.Text = frmServerRequest.OutputGroup_GetOutputGroupsByID(_alarmInfo.EventInfo.LinksInfo.wDestination).tDesc;
                            break;
                        case eDeviceType.eDTInputGroup:
                            txtDestination.Text = frmServerRequest.InputGroup_GetInputGroupsByID(_alarmInfo.EventInfo.LinksInfo.wDestination).tDesc;
                            break;
                        default:
                            break;
                    }
                }

                // The clear option is offered only for a positive destination number, and
                // btnOk_Click acts on it only while it is enabled.
                if (_alarmInfo.EventInfo.LinksInfo.wDestination > 0)
                {
                    chkAlarmClear.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        #region "Button Handlers"

        protected void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The acknowledgement is saved and shown in the events grid before any clear
                // command, so it stands even if the clear step throws.
                _alarmInfo.EventInfo.eAlarmHandler = (byte)eAlarmHandler.Handle;
                frmServerRequest.Events_UpdateEventAlarm(_alarmInfo.EventInfo);
                Program.frmMainObj.fEvents.UpdateAlarmRow(_alarmInfo.EventInfo);

                if (chkAlarmClear.Enabled && chkAlarmClear.Checked)
                {
                    var manual = new ManualOperaionInfo
                    {
                        IdPanel = _alarmInfo.EventInfo.IdPanel,
                        iType = 1
                    };

                    // Each supported destination type maps to a clear command and a list of IDs. A
                    // group is expanded into its member I/O IDs, so a group whose members have
                    // IdInOut 3 and 7 sends {3, 7}. Any other type returns here before Close,
                    // leaving the form open.
                    switch (_alarmInfo.EventInfo.LinksInfo.eDestinationType)
                    {
                        case eDeviceType.eDTRelay:
                            manual.ManualType = eManual.amcClearOutput;
                            manual.arrId = new int[1] { _alarmInfo.EventInfo.LinksInfo.wDestination };
                            break;
                        case eDeviceType.eDTInput:
                            manual.ManualType = eManual.amcClearInput;
                            manual.arrId = new int[1] { _alarmInfo.EventInfo.LinksInfo.wDestination };
                            break;
                        case eDeviceType.eDTReader:
                            manual.ManualType = eManual.amcClearReader;
                            manual.arrId = new int[1] { _alarmInfo.EventInfo.LinksInfo.wDestination };
                            break;
                        case eDeviceType.eDTSounder:
                            manual.ManualType = eManual.amcClearSounder;
                            // A sounder sends a one-element array that holds the default 0.
                            manual.arrId = new int[1];
                            break;
                        case eDeviceType.eDTInputGroup:
                            manual.ManualType = eManual.amcClearInput;
                            var inPanels = frmServerRequest.InputPanel_GetInputPanelByGroupPanel(_alarmInfo.EventInfo.IdPanel, _alarmInfo.EventInfo.LinksInfo.wDestination);
                            manual.arrId = inPanels.Select(io => io.IdInOut).ToArray();
                            break;
                        case eDeviceType.eDTOutputGroup:
                        case eDeviceType.eDTOutputFunGroup:
                            manual.ManualType = eManual.amcClearOutput;
                            var outPanels = frmServerRequest.OutputPanel_GetOutputPanelByGroupPanel(_alarmInfo.EventInfo.IdPanel, _alarmInfo.EventInfo.LinksInfo.wDestination);
                            manual.arrId = outPanels.Select(io => io.IdInOut).ToArray();
                            break;
                        default:
                            return;
                    }

                    // The form is disabled while the request is built and sent. If a step throws,
                    // the catch block enables it again.
                    Enabled = false;
                    // The shared wrapper takes the command and the event and is registered with
                    // EventManager before the panel request is sent.
                    ManualAnswerWraper.Instance.Manual = manual;
                    ManualAnswerWraper.Instance.EventPanelInfo = _alarmInfo.EventInfo;
                    EventManager.Instance.AddWrapper(ManualAnswerWraper.Instance);
                    frmServerRequest.Panels_ManualOperaionPanel(_alarmInfo.EventInfo.IdPanel, manual);
                }

                // Close raises OnFormClosing, which writes the action message.
                Close();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                Enabled = true;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The Cancel result makes OnFormClosing skip the remark and add the cancel label
                // to the logged action.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Compares the box text with the stored remark and chooses insert, update, delete or
        /// nothing. Whitespace-only text counts as no remark, so clearing the box of an existing
        /// remark deletes it on the server and drops the local copy.
        /// </summary>
        private void HandleAlarmRemark(string alarmRemarksMessage)
        {
            //if alam remarks exist
            if (!String.IsNullOrWhiteSpace(alarmRemarksMessage))
            {
                //if a remark info not exist, means need to save a new remark
                if (_alarmInfo.RemarkInfo == null)
                {
                    // The insert returns the stored remark, which replaces the null, so a later
                    // change goes through the update branch.
                    _alarmInfo.RemarkInfo = frmServerRequest.AlarmRemarks_InsertAlarmRemark(_alarmInfo.EventInfo.ID,
                                                                                         alarmRemarksMessage);
                }
                //remark has changed
                else if (_alarmInfo.RemarkInfo.tDesc != alarmRemarksMessage)
                {
                    _alarmInfo.RemarkInfo.tDesc = alarmRemarksMessage;
                    frmServerRequest.AlarmRemarks_UpdateAlarmRemark(_alarmInfo.RemarkInfo.ID,
                                                     _alarmInfo.RemarkInfo.tDesc);
                }
            }

            //alarm remark was deleted
            else if (_alarmInfo.RemarkInfo != null)
            {
                frmServerRequest.AlarmRemarks_DeleteAlarmRemark(_alarmInfo.RemarkInfo.ID);
                _alarmInfo.RemarkInfo = null;
            }
        }

        #endregion

        /// <summary>
        /// The base handler runs first. Everything after it is wrapped, so a failure in saving or
        /// logging is only written to the error log.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            try
            {
                // Remark changes are saved only when the dialog result is OK.
                if (DialogResult == DialogResult.OK)
                {
                    HandleAlarmRemark(txtAlarmRemarks.Text);
                }

                // The logged action is the event description with a suffix: "(Close)"-style text
                // for None, "(Cancel)"-style text for Cancel, and none for other results. For
                // example, a window shut with no result set logs the description followed by the
                // Close label in parentheses.
                var sActionResult = _alarmInfo.EventInfo.LinksInfo.tEventDesc;

                if (DialogResult == DialogResult.None)
                {
                    sActionResult += " (" + Strings.strClose + ")";
                }
                else if (DialogResult == DialogResult.Cancel)
                {
                    sActionResult += " (" + Strings.strCancel + ")";
                }

                // Paired arguments carry localized and English text. The source text and the
                // action text are passed twice, and the alarm-handlers caption is passed once
                // localized and once in English by resource name. Operator, panel and computer
                // name identify who dismissed the alarm.
                var message = new MessageInfo(txtSource.Text, txtSource.Text, Strings.strAlarmHandlers, Strings.GetEngByName("strAlarmHandlers"), sActionResult, sActionResult, _alarmInfo.EventInfo.IdPanel, Program.curOperator.tDesc, Program.curOperator.ID, Program._computerName);

                // Any non-blank remark is attached as the message details in both languages,
                // whatever the dialog result.
                if (!string.IsNullOrWhiteSpace(txtAlarmRemarks.Text))
                {
                    message.tDetails = txtAlarmRemarks.Text;
                    message.tDetailsEng = txtAlarmRemarks.Text;
                }

                frmServerRequest.Message_InsertMessage(message);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }


        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only when disposing explicitly are the designer components released, and the base
            // class always finishes the disposal.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlarmMessage));
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbEventDescription = new System.Windows.Forms.Label();
            this.txtAlarm = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDestination = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtAge = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAlarmMessage = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtAlarmRemarks = new System.Windows.Forms.TextBox();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.chkAlarmClear = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbEventDescription
            // 
            this.lbEventDescription.BackColor = System.Drawing.Color.Transparent;
            this.lbEventDescription.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbEventDescription.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lbEventDescription, "lbEventDescription");
            this.lbEventDescription.Name = "lbEventDescription";
            // 
            // txtAlarm
            // 
            this.txtAlarm.AcceptsReturn = true;
            this.txtAlarm.BackColor = System.Drawing.SystemColors.Window;
            this.txtAlarm.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtAlarm.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.txtAlarm, "txtAlarm");
            this.txtAlarm.Name = "txtAlarm";
            this.txtAlarm.ReadOnly = true;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtSource
            // 
            this.txtSource.AcceptsReturn = true;
            this.txtSource.BackColor = System.Drawing.SystemColors.Window;
            this.txtSource.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSource.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.txtSource, "txtSource");
            this.txtSource.Name = "txtSource";
            this.txtSource.ReadOnly = true;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtDate
            // 
            this.txtDate.AcceptsReturn = true;
            this.txtDate.BackColor = System.Drawing.SystemColors.Window;
            this.txtDate.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtDate.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.txtDate, "txtDate");
            this.txtDate.Name = "txtDate";
            this.txtDate.ReadOnly = true;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Cursor = System.Windows.Forms.Cursors.Default;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtDestination
            // 
            this.txtDestination.AcceptsReturn = true;
            this.txtDestination.BackColor = System.Drawing.SystemColors.Window;
            this.txtDestination.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtDestination.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.txtDestination, "txtDestination");
            this.txtDestination.Name = "txtDestination";
            this.txtDestination.ReadOnly = true;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Cursor = System.Windows.Forms.Cursors.Default;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtAge
            // 
            this.txtAge.AcceptsReturn = true;
            this.txtAge.BackColor = System.Drawing.SystemColors.Window;
            this.txtAge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAge.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtAge.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.txtAge, "txtAge");
            this.txtAge.Name = "txtAge";
            this.txtAge.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Cursor = System.Windows.Forms.Cursors.Default;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Name = "label5";
            // 
            // txtAlarmMessage
            // 
            this.txtAlarmMessage.AcceptsReturn = true;
            this.txtAlarmMessage.BackColor = System.Drawing.SystemColors.Window;
            this.txtAlarmMessage.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtAlarmMessage.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.txtAlarmMessage, "txtAlarmMessage");
            this.txtAlarmMessage.Name = "txtAlarmMessage";
            this.txtAlarmMessage.ReadOnly = true;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Cursor = System.Windows.Forms.Cursors.Default;
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtAlarmRemarks
            // 
            this.txtAlarmRemarks.AcceptsReturn = true;
            this.txtAlarmRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtAlarmRemarks.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtAlarmRemarks.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.txtAlarmRemarks, "txtAlarmRemarks");
            this.txtAlarmRemarks.Name = "txtAlarmRemarks";
            // 
            // lblPeriod
            // 
            this.lblPeriod.BackColor = System.Drawing.Color.Transparent;
            this.lblPeriod.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPeriod.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lblPeriod, "lblPeriod");
            this.lblPeriod.Name = "lblPeriod";
            // 
            // chkAlarmClear
            // 
            resources.ApplyResources(this.chkAlarmClear, "chkAlarmClear");
            this.chkAlarmClear.Name = "chkAlarmClear";
            this.chkAlarmClear.UseVisualStyleBackColor = true;
            // 
            // frmAlarmMessage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chkAlarmClear);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtAlarmRemarks);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtAlarmMessage);
            this.Controls.Add(this.txtAge);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDestination);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.lbEventDescription);
            this.Controls.Add(this.txtAlarm);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblPeriod);
            this.Controls.Add(this.label4);
            this.Name = "frmAlarmMessage";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.lblPeriod, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.txtAlarm, 0);
            this.Controls.SetChildIndex(this.lbEventDescription, 0);
            this.Controls.SetChildIndex(this.txtSource, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.txtDate, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.txtDestination, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.txtAge, 0);
            this.Controls.SetChildIndex(this.txtAlarmMessage, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.txtAlarmRemarks, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.chkAlarmClear, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        #region Public properties

        /// <summary>
        /// These control fields are public, so other forms can read or set the displayed values
        /// directly. btnCancel and chkAlarmClear stay private to this form.
        /// </summary>
        public Label lbEventDescription;
        public TextBox txtAlarm;
        public Label label1;
        public TextBox txtSource;
        public Label label2;
        public TextBox txtDate;
        public Label label3;
        public TextBox txtDestination;
        public Label label4;
        public TextBox txtAge;
        public Label label5;
        public TextBox txtAlarmMessage;
        public Label label6;
        public TextBox txtAlarmRemarks;
        public Label lblPeriod;
        private Button btnCancel;
        private CheckBox chkAlarmClear;

        #endregion
    }
}
