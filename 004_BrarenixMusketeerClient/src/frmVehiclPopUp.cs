/*
 * Shows a single vehicle detection in a popup: the plate text, the detection time and, when the
 * camera info carries image bytes, the decoded vehicle picture. All three constructors end in the
 * three-argument one, which passes the TimeSpan to the base form and stores the camera and event
 * info. Nothing is shown until the Load handler copies the stored event info into the controls.
 * The OK button closes the form, and since it is also the CancelButton, Escape closes it too.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using System.Drawing;

namespace Brarenix.Musketeer.Client
{
    public class frmVehiclPopUp : frmAutoClosePopup
    {
        /// <summary>
        /// May be null, since the event-only constructor passes null here; the picture then stays
        /// empty.
        /// </summary>
        private readonly LPRCameraInfo _lprInfo;

        private Panel panel1;
        private Label lblPlate;
        private TextBox txtPlate;
        private PictureBox picVehicle;
        private TextBox txtDetectionTime;
        private Label lblDetactionTime;

        #region Constructors
        /// <summary>
        /// Constructor with same indication
        /// </summary>
        /// <param name="eventPanelInfo">Event Panel Info</param>
        public frmVehiclPopUp(EventPanelInfo eventPanelInfo, TimeSpan ts)
            : this(null, eventPanelInfo, ts)
        {
            // see new chained constructor
        }

        /// <summary>
        ///  Constructor with a LPR module
        /// </summary>
        /// <param name="lprInfoCur">LPR module Info</param>
        public frmVehiclPopUp(LPRCameraInfo lprInfoCur, EventPanelInfo eventPanelInfo)
            : this(lprInfoCur, eventPanelInfo, new TimeSpan())
        {
            // see new chained constructor
        }

        /// <summary>
        ///  Constructor that register the relevant details to open the details
        /// </summary>
        /// <param name="lprInfoCur">LPR module Info</param>
        /// <param name="eventPanelInfo">Event Panel Info</param>
        public frmVehiclPopUp(LPRCameraInfo lprInfoCur, EventPanelInfo eventPanelInfo, TimeSpan ts)
            : base(ts)
        {
            // Builds the controls before the fields are stored; they stay empty until Load.
            InitializeComponent();

            try
            {
                _lprInfo = lprInfoCur;
                // Read only by the Load handler, so it must be set before the form is shown.
                _panelEventInfo = eventPanelInfo;
                Floating = true;
            }
            catch (Exception exc)
            {
                // The error is logged and swallowed, so the form is still created.
                RILCommonDebug.ErrorLog(exc, true);
            }
        }

        #endregion
        /// <summary>
        /// Its null initializer runs before the constructor body, so the assignment in the
        /// constructor is what remains.
        /// </summary>
        private EventPanelInfo _panelEventInfo = null;

        /// <summary>
        /// Fills the controls with the appropriate data
        /// </summary>
        private void EntityToControls(EventPanelInfo eventPanelInfo)
        {
            try
            {
                picVehicle.SizeMode = PictureBoxSizeMode.StretchImage;
                // A null event info throws here; the catch below logs it and leaves the remaining
                // fields blank.
                txtPlate.Text = eventPanelInfo.tFullName;
                txtDetectionTime.Text = eventPanelInfo.dtEventReal.ToString();
                // Decodes only non-empty image data; a null camera info or a zero-length array
                // leaves the picture unset.
                if (_lprInfo != null && _lprInfo.ImageData != null && _lprInfo.ImageData.Length > 0)
                {
                    picVehicle.Image = MainHelper.DecodeImage(_lprInfo.ImageData);
                }
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }
        }
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void frmVehiclPopUp_Load(object sender, EventArgs e)
        {
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            EntityToControls(_panelEventInfo);
        }

        #region Auto-Generated Windows Form Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVehiclPopUp));
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtDetectionTime = new System.Windows.Forms.TextBox();
            this.lblDetactionTime = new System.Windows.Forms.Label();
            this.lblPlate = new System.Windows.Forms.Label();
            this.txtPlate = new System.Windows.Forms.TextBox();
            this.picVehicle = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVehicle)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtDetectionTime);
            this.panel1.Controls.Add(this.lblDetactionTime);
            this.panel1.Controls.Add(this.lblPlate);
            this.panel1.Controls.Add(this.txtPlate);
            this.panel1.Controls.Add(this.picVehicle);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // txtDetectionTime
            // 
            resources.ApplyResources(this.txtDetectionTime, "txtDetectionTime");
            this.txtDetectionTime.Name = "txtDetectionTime";
            // 
            // lblDetactionTime
            // 
            resources.ApplyResources(this.lblDetactionTime, "lblDetactionTime");
            this.lblDetactionTime.Name = "lblDetactionTime";
            // 
            // lblPlate
            // 
            resources.ApplyResources(this.lblPlate, "lblPlate");
            this.lblPlate.Name = "lblPlate";
            // 
            // txtPlate
            // 
            resources.ApplyResources(this.txtPlate, "txtPlate");
            this.txtPlate.Name = "txtPlate";
            // 
            // picVehicle
            // 
            this.picVehicle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.picVehicle, "picVehicle");
            this.picVehicle.Name = "picVehicle";
            this.picVehicle.TabStop = false;
            // 
            // frmVehiclPopUp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnOk;
            this.Controls.Add(this.panel1);
            this.Name = "frmVehiclPopUp";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmVehiclPopUp_Load);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVehicle)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        // so the dispose method above will compile.
        private IContainer components = null;
    }
}
