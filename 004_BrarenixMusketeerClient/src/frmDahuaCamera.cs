using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.DahuaCamera;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Edit dialog for one camera of a Dahua recorder (the grid's recorder): its description and
    /// motion settings, with the channel's live picture and a recording button while the recorder
    /// is reached. It shares the HikVision camera dialog's layout.
    /// </summary>
    public sealed partial class frmDahuaCamera : frmBaseForm
    {
        private readonly DahuaServerInfo _dahuaServerInfo;
        private DahuaCameraObject _camera;

        /// <summary>
        /// Motion detection as it was when the form opened; OK sends a motion command only when it
        /// changed.
        /// </summary>
        private bool _motionDetectionOnOpen;

        /// <summary>
        /// The last recording command sent from this form: true after Start, false after Stop.
        /// </summary>
        private bool bRecord = false;

        public frmDahuaCamera(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation)
            : base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {
            InitializeComponent();

            // Only operators with full Networks rights may save, as in the cameras grid.
            if (Program.curOperator.Networks != eOperatorAuthorized.Full)
            {
                btnOk.Enabled = false;
                btnNew.Enabled = false;
            }
            // The parent grid's entity is the recorder the camera belongs to.
            _dahuaServerInfo = (DahuaServerInfo)frmGrid.baseEntityInfo;
            // A camera comes from the grid's Add Cameras alone: no New here.
            btnNew.Visible = false;
        }

        /// <summary>
        /// A new camera while the grid holds none yet (no entity to take the type from).
        /// </summary>
        protected override BaseEntityInfo GetBaseEntityInfo()
        {
            return base.GetBaseEntityInfo() ?? new DahuaCameraInfo();
        }

        private DahuaCameraInfo Camera
        {
            get { return (DahuaCameraInfo)baseEntityInfo; }
        }

        #region Entity and controls

        protected override void SetNewEntity()
        {
            base.SetNewEntity();
            Camera.Server = _dahuaServerInfo;
        }

        protected override void EntityToControls()
        {
            base.EntityToControls();
            txtDescription.Text = Camera.tDesc;
            lblChanelCur.Text = Camera.ChannelUI.ToString();
            chkMotionDetector.Checked = Camera.IsMotionDetection;
            chkRecordMotion.Checked = Camera.IsRecordingMotion;
            chkMotionSnapshot.Checked = Camera.SaveSnapshot;
            dtRecordMotion.Value = DateTime.Today.AddSeconds(Camera.MotionRecordTime);
            _motionDetectionOnOpen = Camera.IsMotionDetection;
            MotionDetectorEnable();
        }

        protected override void ControlsToEntity()
        {
            Camera.tDesc = txtDescription.Text.Trim();
            Camera.IsMotionDetection = chkMotionDetector.Checked;
            Camera.IsRecordingMotion = chkRecordMotion.Checked;
            Camera.SaveSnapshot = chkMotionSnapshot.Checked;
            Camera.MotionRecordTime = (int)dtRecordMotion.Value.TimeOfDay.TotalSeconds;
            if (Camera.Server == null)
                Camera.Server = _dahuaServerInfo;
            base.ControlsToEntity();
        }

        /// <summary>
        /// Unchecking the detector also clears both dependent boxes. The duration picker is enabled
        /// only when the detector and motion recording are both checked.
        /// </summary>
        private void MotionDetectorEnable()
        {
            chkRecordMotion.Enabled = chkMotionDetector.Checked;
            chkMotionSnapshot.Enabled = chkMotionDetector.Checked;
            if (!chkMotionDetector.Checked)
            {
                chkRecordMotion.Checked = false;
                chkMotionSnapshot.Checked = false;
            }
            dtRecordMotion.Enabled = chkMotionDetector.Checked && chkRecordMotion.Checked;
        }

        #endregion

        protected override void OkClick()
        {
            base.OkClick();

            // A motion command goes to the server only when the setting changed.
            if (Camera.IsMotionDetection != _motionDetectionOnOpen)
            {
                eDahuaCommand cmd = Camera.IsMotionDetection ? eDahuaCommand.StartMotionDetection : eDahuaCommand.StopMotionDetection;
                frmServerRequest.DahuaServer_DoDahuaCommand(Camera, cmd, new TimeSpan(1));
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                Cursor = Cursors.WaitCursor;
                if (Camera.Server == null)
                    Camera.Server = _dahuaServerInfo;
                if (!Program._LicenseInfo.bDahua)
                {
                    lblStatusCur.Text = Strings.strLicenseKeyNotInserted;
                    MessageBox.Show(this, Strings.strLicenseKeyNotInserted);
                    return;
                }
                _camera = new DahuaCameraObject(Camera);
                if (_camera.IsConnected)
                {
                    _camera.StartLiveView(imgLiveView);
                    lblStatusCur.Text = Strings.strConnected;
                }
                else
                {
                    lblStatusCur.Text = Strings.strCamera_error;
                    MessageBox.Show(this, Strings.strCamera_error);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                lblStatusCur.Text = Strings.strCamera_error;
            }
            finally
            {
                Cursor = Cursors.Default;
                RecordingButtonSet();
            }
        }

        private void RecordingButtonSet()
        {
            btnRecording.Image = Program.frmMainObj.imglstMain.Images[bRecord ? 118 : 27];
            btnRecording.ToolTipText = bRecord ? Strings.strRecording_stop : Strings.strRecording_start;
        }

        #region Event

        private void btnRecording_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is sent while the recorder is not reached.
                if (_camera == null || !_camera.IsConnected)
                {
                    MessageBox.Show(this, Strings.strCamera_error);
                    lblStatusCur.Text = Strings.strCamera_error;
                    return;
                }
                ControlsToEntity();
                bool start = !bRecord;
                // Recording commands get a 24-hour span.
                frmServerRequest.DahuaServer_DoDahuaCommand(Camera, start ? eDahuaCommand.StartRecording : eDahuaCommand.StopRecording, new TimeSpan(24, 0, 0));
                bRecord = start;

                // The description is the camera text, a dash and this computer's name.
                EventPanelInfo eventPanel = new EventPanelInfo()
                {
                    iEventType = (byte)(bRecord ? eEventType.StartRecord : eEventType.StopRecord),
                    CameraId = Camera.ID,
                    tDesc = txtDescription.Text + "-" + Program._computerName,
                    iEventSource = (byte)eCameraType.Dahua,
                    dtEventUpload = DateTime.Now,
                    dtEventReal = DateTime.Now,
                };
                frmServerRequest.DahuaCamera_InsertEventDahuaRecording(eventPanel);
                RecordingButtonSet();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                MessageBox.Show(this, Strings.strCamera_error);
                lblStatusCur.Text = Strings.strCamera_error;
            }
        }

        private void chkMotionDetector_CheckedChanged(object sender, EventArgs e)
        {
            MotionDetectorEnable();
        }

        private void chkRecordMotion_CheckedChanged(object sender, EventArgs e)
        {
            MotionDetectorEnable();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            bool connected = _camera != null && _camera.IsConnected;
            MessageBox.Show(txtDescription.Text + " " + (connected ? Strings.strConnected : Strings.stris_not_connected));
        }

        #endregion

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            try
            {
                if (_camera != null)
                {
                    _camera.Dispose();
                    _camera = null;
                }
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }

            base.OnFormClosed(e);
        }
    }
}
