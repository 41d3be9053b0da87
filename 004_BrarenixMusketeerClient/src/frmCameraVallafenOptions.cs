/*
 * Builds a fixed-layout dialog from a CameraOptionsInfo, stacking rows down the form with a
 * running y offset, and writes the control values back into that same instance only when OK is
 * clicked. Cancel and closing the window leave the instance unchanged, so the caller should keep
 * the edits only after DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// This PC's options of a camera (the camera form's Options button): sound, which events pop
    /// up its picture, and whether the popup closes by itself. OK writes them into the options
    /// handed in; the camera form stores them.
    /// </summary>
    public sealed class frmCameraVallafenOptions : LocalizableForm
    {
        /// <summary>
        /// The caller's instance, edited in place by btnOk_Click.
        /// </summary>
        private readonly CameraOptionsInfo options;
        private readonly CheckBox chkAudioEnabled;
        private readonly TextBox txtAudioDevice;
        private readonly CheckBox chkPopupRecording;
        private readonly CheckBox chkPopupMotion;
        private readonly CheckBox chkLiveVideo;
        private readonly CheckBox chkCloseByTimer;
        private readonly DateTimePicker dtpTimeClose;

        public frmCameraVallafenOptions(CameraOptionsInfo options)
        {
            this.options = options;
            Text = Strings.strCamera;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(320, 250);
            // Top of the next row: each AddCheck adds 26, the device row 28, the time row 36, so
            // the audio box sits at 12, the device box at 38, the recording box at 66 and the
            // buttons at 206.
            int y = 12;
            chkAudioEnabled = AddCheck("chkAudioEnabled", "Audio", options.bAudioEnabledPC, ref y);
            // A null device shows as empty here, and OK then stores an empty string in its place.
            txtAudioDevice = new TextBox { Name = "txtAudioDevice", Left = 30, Top = y, Width = 278, Text = options.tAudioDevicePC ?? string.Empty };
            Controls.Add(txtAudioDevice);
            y += 28;
            chkPopupRecording = AddCheck("chkPopupRecording", Strings.strRecording, options.bPopupVallafenRecording, ref y);
            chkPopupMotion = AddCheck("chkPopupMotion", "Motion", options.bPopupMotion, ref y);
            chkLiveVideo = AddCheck("chkLiveVideo", Strings.strPopupLiveVideoWindow, options.bLiveVideo, ref y);
            chkCloseByTimer = AddCheck("chkCloseByTimer", "Close by timer", options.bCloseByTimer, ref y);
            dtpTimeClose = new DateTimePicker { Name = "dtpTimeClose", Left = 30, Top = y, Width = 120, Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm:ss", ShowUpDown = true };
            // Setting Value below MinDate would throw, so a default or too-early time leaves the
            // picker at its own value.
            if (options.dtTimeClose > dtpTimeClose.MinDate)
                dtpTimeClose.Value = options.dtTimeClose;
            Controls.Add(dtpTimeClose);
            y += 36;
            Button btnOk = new Button { Name = "btnOk", Text = Strings.strOK, Left = 152, Top = y, Width = 75 };
            // Its DialogResult closes the form without writing to options.
            Button btnCancel = new Button { Name = "btnCancel", Text = Strings.strCancel, Left = 233, Top = y, Width = 75, DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Controls.AddRange(new Control[] { btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Adds one check box at y and moves y below it.
        /// </summary>
        private CheckBox AddCheck(string name, string text, bool value, ref int y)
        {
            CheckBox box = new CheckBox { Name = name, Text = text, Checked = value, Left = 12, Top = y, Width = 296 };
            Controls.Add(box);
            y += 26;
            return box;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            options.bAudioEnabledPC = chkAudioEnabled.Checked;
            options.tAudioDevicePC = txtAudioDevice.Text;
            options.bPopupVallafenRecording = chkPopupRecording.Checked;
            options.bPopupMotion = chkPopupMotion.Checked;
            options.bLiveVideo = chkLiveVideo.Checked;
            options.bCloseByTimer = chkCloseByTimer.Checked;
            // The whole DateTime is stored, date part included, though only hours, minutes and
            // seconds are shown.
            options.dtTimeClose = dtpTimeClose.Value;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
