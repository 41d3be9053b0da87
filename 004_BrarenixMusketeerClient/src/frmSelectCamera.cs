/*
 * Lets the user pick an image, either by freezing a frame from a live webcam preview or by loading
 * a file that is passed through a size-restricting compressor, and exposes the result through
 * SelectedImage and SavePhoto. The WebCam object paints frames into imgVideo; the two radio
 * buttons switch between starting or stopping that feed and enabling the file browser. Both paths
 * leave their result in imgCapture, and the OK handler accepts only when imgCapture holds an
 * image. The feed is stopped when the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public class frmSelectCamera : LocalizableForm
    {
        /// <summary>
        /// Created in the constructor after the controls exist, because InitializeWebCam needs the
        /// imgVideo box to draw into.
        /// </summary>
        private readonly WebCam wbcCamera;
        protected Panel pnlButtons;
        protected Button btnCancel;
        protected Button btnOk;
        protected Panel pnlMain;
        private RadioButton optVideo;
        private RadioButton optGraphic;
        private GroupBox grpVideo;
        private Button btnCaptureImage;
        private PictureBox imgVideo;
        private Button btnBrowse;
        private PictureBox imgCapture;
        private CheckBox chkSave;
        private IContainer components = null;

        /// <summary>
        /// Only operators with read-write rights on neither users nor visitors have OK disabled,
        /// and for them alone bSaveVis decides whether the save check box shows; otherwise both
        /// keep their designer settings.
        /// </summary>
        public frmSelectCamera(bool bSaveVis = false)
        {
            InitializeComponent();
            if ((Program.curOperator.Users != eOperatorAuthorized.aaReadWrite)
                && (Program.curOperator.Visitors != eOperatorAuthorized.aaReadWrite))
            {
                btnOk.Enabled = false;
                chkSave.Visible = bSaveVis;
            }
            wbcCamera = new WebCam();
            wbcCamera.InitializeWebCam(ref imgVideo);
        }

        /// <summary>
        /// Set only by a successful OK click; it stays null after Cancel or closing.
        /// </summary>
        public Image SelectedImage { get; private set; }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Stops the feed on any close path, including Cancel and the title-bar button.
            wbcCamera.Stop();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The box starts checked, so this returns true unless the user clears it.
        /// </summary>
        public bool SavePhoto
        {
            get { return chkSave.Checked; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (imgCapture.Image != null)
                {
                    SelectedImage = imgCapture.Image;
                }
                else
                {
                    // The wording follows the active source option: a missing file choice or a
                    // missing webcam capture.
                    MessageBox.Show(optGraphic.Checked
                                        ? Strings.strYouMustChoiseImage
                                        : Strings.strYouMustCaptrueImage);
                    return;
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private void btnCaptureImage_Click(object sender, EventArgs e)
        {
            // Copies the frame currently shown in the preview, so the captured picture stays put
            // while the live feed keeps updating imgVideo.
            imgCapture.Image = imgVideo.Image;
        }

        /// <summary>
        /// optVideo and optGraphic share pnlMain, so checking one raises CheckedChanged on both.
        /// </summary>
        private void optVideo_CheckedChanged(object sender, EventArgs e)
        {
            grpVideo.Enabled = optVideo.Checked;
            if(optVideo.Checked)
            {
                // No frame yet means the feed has never run and must be started; with a frame
                // already shown it is resumed.
                if (imgVideo.Image == null)
                {
                    wbcCamera.Start();
                }
                else
                {
                    wbcCamera.Continue();
                }
            }
            else
            {
                wbcCamera.Stop();
            }            
        }

        private void optGraphic_CheckedChanged(object sender, EventArgs e)
        {
            btnBrowse.Enabled = optGraphic.Checked;
        }

        public string ImageSelectedPath { get; private set; }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog
                {
                    InitialDirectory = "c:\\",
                    Filter = string.Format("{0} |*.bmp;*.jpg;*.gif|{1} (*.bmp)|*.bmp|{2} (*.jpg)|*.jpg| {3} (*.*)|*.*",
                                              Strings.strAllGraphicsFiles, Strings.strBitmapFiles, Strings.strJpegFiles, Strings.strAllFiles)
                };
                if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    Musketeer.Utilities.ICompressingImages imageCompressor = new Musketeer.Utilities.ImageCompression();

                    bool inParameter = false;
                    // RestrictImageSize returns the loaded image and sets inParameter through the
                    // ref argument, which the checks below read together.
                    imgCapture.Image = openFileDialog.FileName != null
                        ? imageCompressor.RestrictImageSize(openFileDialog.FileName, ref inParameter)
                        : null;

                    // Image loaded with the flag clear: accept it silently.
                    if (imgCapture.Image != null && !inParameter)
                    {
                        return;
                    }
                    // Image loaded with the flag set: warn that it is too large and let OK keep it
                    // or Cancel discard it, reporting the choice to the compressor; no image and
                    // no flag shows the error below; no image with the flag set shows nothing.
                    if (imgCapture.Image != null & inParameter)
                    {
                        var eae = MessageBox.Show(ErrorMessagesStrings.strLoadedImageTooLarge, Strings.strWarning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (eae == DialogResult.OK)
                        {
                            imageCompressor.UserDecision(true, openFileDialog.FileName);
                        }
                        else
                        {
                            imageCompressor.UserDecision(false, openFileDialog.FileName);
                            imgCapture.Image = null;
                        }
                    }
                    else if (imgCapture.Image == null && !inParameter)
                    {
                        // Each ". " becomes a line break so the message displays one sentence per
                        // line.
                        MessageBox.Show(ErrorMessagesStrings.strFail_To_Compress_Image.Replace(". ", Environment.NewLine), Strings.strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception error)
                {
                    RILCommonDebug.ErrorLog(error);
                    // Clears any partial result so OK cannot accept an image from a failed load.
                    imgCapture.Image = null;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the controls with layout and text from the form's resources; chkSave
        /// starts checked and Enter triggers btnOk.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSelectCamera));
            pnlButtons = new Panel();
            btnCancel = new Button();
            btnOk = new Button();
            pnlMain = new Panel();
            btnBrowse = new Button();
            imgCapture = new PictureBox();
            optVideo = new RadioButton();
            optGraphic = new RadioButton();
            grpVideo = new GroupBox();
            btnCaptureImage = new Button();
            imgVideo = new PictureBox();
            chkSave = new CheckBox();
            pnlButtons.SuspendLayout();
            pnlMain.SuspendLayout();
            ((ISupportInitialize)imgCapture).BeginInit();
            grpVideo.SuspendLayout();
            ((ISupportInitialize)imgVideo).BeginInit();
            SuspendLayout();
            // 
            // pnlButtons
            // 
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Controls.Add(btnOk);
            resources.ApplyResources(pnlButtons, "pnlButtons");
            pnlButtons.Name = "pnlButtons";
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(btnBrowse);
            pnlMain.Controls.Add(imgCapture);
            pnlMain.Controls.Add(optVideo);
            pnlMain.Controls.Add(optGraphic);
            pnlMain.Controls.Add(grpVideo);
            resources.ApplyResources(pnlMain, "pnlMain");
            pnlMain.Name = "pnlMain";
            // 
            // btnBrowse
            // 
            resources.ApplyResources(btnBrowse, "btnBrowse");
            btnBrowse.Name = "btnBrowse";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += btnBrowse_Click;
            // 
            // imgCapture
            // 
            resources.ApplyResources(imgCapture, "imgCapture");
            imgCapture.Name = "imgCapture";
            imgCapture.TabStop = false;
            // 
            // optVideo
            // 
            resources.ApplyResources(optVideo, "optVideo");
            optVideo.Name = "optVideo";
            optVideo.TabStop = true;
            optVideo.UseVisualStyleBackColor = true;
            optVideo.CheckedChanged += optVideo_CheckedChanged;
            // 
            // optGraphic
            // 
            resources.ApplyResources(optGraphic, "optGraphic");
            optGraphic.Name = "optGraphic";
            optGraphic.TabStop = true;
            optGraphic.UseVisualStyleBackColor = true;
            optGraphic.CheckedChanged += optGraphic_CheckedChanged;
            // 
            // grpVideo
            // 
            grpVideo.Controls.Add(btnCaptureImage);
            grpVideo.Controls.Add(imgVideo);
            resources.ApplyResources(grpVideo, "grpVideo");
            grpVideo.Name = "grpVideo";
            grpVideo.TabStop = false;
            // 
            // btnCaptureImage
            // 
            resources.ApplyResources(btnCaptureImage, "btnCaptureImage");
            btnCaptureImage.Name = "btnCaptureImage";
            btnCaptureImage.UseVisualStyleBackColor = true;
            btnCaptureImage.Click += btnCaptureImage_Click;
            // 
            // imgVideo
            // 
            resources.ApplyResources(imgVideo, "imgVideo");
            imgVideo.Name = "imgVideo";
            imgVideo.TabStop = false;
            // 
            // chkSave
            // 
            resources.ApplyResources(chkSave, "chkSave");
            chkSave.Checked = true;
            chkSave.CheckState = CheckState.Checked;
            chkSave.Name = "chkSave";
            chkSave.UseVisualStyleBackColor = true;
            // 
            // frmSelectCamera
            // 
            AcceptButton = btnOk;
            AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            Controls.Add(chkSave);
            Controls.Add(pnlButtons);
            Controls.Add(pnlMain);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "frmSelectCamera";
            ShowIcon = false;
            ShowInTaskbar = false;
            pnlButtons.ResumeLayout(false);
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            ((ISupportInitialize)imgCapture).EndInit();
            grpVideo.ResumeLayout(false);
            ((ISupportInitialize)imgVideo).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
