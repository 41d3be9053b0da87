/*
 * Edits one HikVision camera that belongs to the server selected in the parent grid, and shows the
 * camera's live picture. EntityToControls and ControlsToEntity copy the description, channel and
 * motion-detection settings between the entity and the controls. OnShown clones the entity, builds
 * a camera object and starts live view when the license flag is set and the camera is connected.
 * OkClick saves through the base form, sends a motion command only if the detector flag changed,
 * and stores the per-computer options that the Options button loads. The recording button sends a
 * server command, then a background task reads back the recording state, logs an event and
 * refreshes the button; the camera object is disposed when the form closes.
 */
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.HikVisionLib;
using Brarenix.Musketeer.Shared.SharedResources;
using RILShared = Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    public sealed partial class frmHikVisionCamera : frmBaseForm
    {

       
        /// <summary>
        /// Server that owns this camera, taken from the parent grid; ControlsToEntity uses it when
        /// the entity has no server.
        /// </summary>
        private HikVisionServerInfo _hikVisionServerInfo;
        /// <summary>
        /// Live camera connection created in OnShown; null before then and again after
        /// OnFormClosed.
        /// </summary>
        private HikVisionCameraObject _hvcCamera;
        /// <summary>
        /// Options for this camera on this computer; null until Options is clicked, and OkClick
        /// saves them only once they are set.
        /// </summary>
        private CameraOptionsInfo _cameraOptionsInfo;
        private HikVisionCameraInfo _baseCameraInfo;
        /// <summary>
        /// Recording state as last reported by the server. It picks StartRecord or StopRecord on
        /// the next click and chooses the button's image and tooltip; it starts false, so the first
        /// click asks to start.
        /// </summary>
        private bool bRecord = false;
        public frmHikVisionCamera(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation)
            : base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {
            InitializeComponent();

            // Unless the operator's Networks right is except, saving and adding are turned off,
            // but the form still opens for viewing.
            if (Program.curOperator.Networks != eOperatorAuthorized.except)
            {
                btnOk.Enabled = false;
                btnNew.Enabled = false;
            }
            // The grid's entity is cast to server info, so this form expects to be opened from a
            // grid of HikVision servers.
            _hikVisionServerInfo = (HikVisionServerInfo)frmGrid.baseEntityInfo;
            // A camera comes from the grid's Add Cameras alone: no New here.
            btnNew.Visible = false;
        }

        protected override void EntityToControls()
        {
            base.EntityToControls();
            HikVisionCameraInfo camera = (HikVisionCameraInfo)baseEntityInfo;
            txtDescription.Text = camera.tDesc;
            // The channel is shown in a label only; ControlsToEntity never writes it back.
            lblChanelCur.Text = camera.iChanel.ToString();
            chkMotionDetector.Checked = camera.bMotionDetector;
            chkRecordMotion.Checked = camera.bRecordMotion;
            chkMotionSnapshot.Checked = camera.bMotionSnapshot;
            dtRecordMotion.Value = camera.dtRecordMotionTime;
            // Runs after the check boxes are loaded so their enabled state matches the detector
            // flag; with the detector off it also clears record and snapshot.
            MotionDetectorEnable();
        }

        protected override void ControlsToEntity()
        {
            HikVisionCameraInfo camera = (HikVisionCameraInfo)baseEntityInfo;
            // The description is trimmed, so "  Gate 1 " is stored as "Gate 1".
            camera.tDesc = txtDescription.Text.Trim();
            camera.bMotionDetector = chkMotionDetector.Checked;
            camera.bRecordMotion = chkRecordMotion.Checked;
            camera.bMotionSnapshot = chkMotionSnapshot.Checked;
            camera.dtRecordMotionTime = dtRecordMotion.Value;
            // A new camera gets the grid's server, while an existing link is kept.
            if (camera.Server == null)
                camera.Server = _hikVisionServerInfo;
            // The base call comes last so it sees the values copied above.
            base.ControlsToEntity();
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // Snapshot of the entity as it was on open. OkClick compares bMotionDetector with
                // it so a motion command is sent only when the value changed. Taken first, so a
                // camera that fails to be made does not leave it unset.
                _baseCameraInfo = (HikVisionCameraInfo)baseEntityInfo.Clone();
                _hvcCamera = new HikVisionCameraObject((HikVisionCameraInfo)baseEntityInfo);
                // Lets the wait cursor and pending paints appear before the license check and
                // connection work.
                System.Windows.Forms.Application.DoEvents();
                // Without the Hikvision license flag the message is shown and live view never
                // starts; the camera object is still created and is disposed on close.
                if (!Program._LicenseInfo.bHikvision)
                {
                    string strMessage = (!Program._LicenseInfo.bHikvision) ? Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strLicenseKeyNotInserted
                                                                        : Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strWrongHikVisionConfiguration;
                    System.Windows.Forms.MessageBox.Show(this, strMessage);

                    lblStatusCur.Text = strMessage;
                }
                else
                {
                    if (_hvcCamera.IsConnected)
                    {
                        StartLiveView();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strCamera_error);
                        // The numeric status is turned into display text through the
                        // xmleHikVisionCameraStatus enumeration; the other status updates use the
                        // same lookup.
                        lblStatusCur.Text = new XmlEnumerator("xmleHikVisionCameraStatus").ValueByEnum((int)_hvcCamera.Status);
                    }
                }
            }
            catch (System.Exception ex)
            {
                RILShared.RILCommonDebug.ErrorLog(ex);
                System.Windows.Forms.MessageBox.Show(this, Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strCamera_error);
                lblStatusCur.Text = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strCamera_error; ;
            }
            finally
            {
                // This runs on every path, so the recording button and status are set and the
                // timer is started even after a failed connection.
                this.Cursor = System.Windows.Forms.Cursors.Default;
                RecordingButtonSet();
                tmrStatus.Enabled = true;
            }
        }

        protected override void OkClick()
        {
            base.OkClick();

            // This compares with the clone taken in OnShown. For example, if the form opened with
            // the detector off and the user checks it, SetMotionDetector is sent; if the user
            // checks it and then unchecks it, nothing is sent.
            if (((HikVisionCameraInfo)baseEntityInfo).bMotionDetector != _baseCameraInfo.bMotionDetector)
            {
                eHikVisionCommand cmd = ((HikVisionCameraInfo)baseEntityInfo).bMotionDetector ? eHikVisionCommand.SetMotionDetector : eHikVisionCommand.KillMotionControl;
                // TimeSpan(1) is a span of one tick.
                frmServerRequest.mProtocol_DoHikVisionCommand((HikVisionCameraInfo)baseEntityInfo, cmd, new System.TimeSpan(1));
            }

            if (_cameraOptionsInfo != null)
            {
                // ID 0 marks options that are not yet stored. The returned ID is kept, so a second
                // OK updates the record instead of inserting it again.
                if (_cameraOptionsInfo.ID == 0)
                {
                    _cameraOptionsInfo.ID = frmServerRequest.CameraOptions_InsertCameraOptions(_cameraOptionsInfo);
                }
                else
                {
                    frmServerRequest.CameraOptions_UpdateCameraOptions(_cameraOptionsInfo);
                }
            }
        }

        private void StartLiveView()
        {
            try
            {
                // Draws the main stream into imgLiveView, then shows the resulting status.
                _hvcCamera.StartLiveView(eLiveViewType.Main, imgLiveView);
                lblStatusCur.Text = new XmlEnumerator("xmleHikVisionCameraStatus").ValueByEnum((int)_hvcCamera.Status);
            }
            catch (System.Exception ex)
            {
                lblStatusCur.Text = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strCamera_error;
                RILShared.RILCommonDebug.ErrorLog(ex);
                System.Windows.Forms.MessageBox.Show(this, Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strCamera_error);
            }
        }

        private void UpdateToolTipImage()
        {
            // The image index follows bRecord. When called off the UI thread, for example from the
            // recording continuation, the change is posted with BeginInvoke.
            if (this.InvokeRequired) this.BeginInvoke(new System.Action(delegate { btnRecording.Image = Program.frmMainObj.imglstMain.Images[bRecord ? 118 : 27]; }));
            else btnRecording.Image = Program.frmMainObj.imglstMain.Images[bRecord ? 118 : 27];

        }

        private void UpdateToolTipText()
        {
            // Same thread handling as the image; the tooltip offers stop while recording and start
            // otherwise.
            if (this.InvokeRequired) this.BeginInvoke(new System.Action(delegate { btnRecording.ToolTipText = bRecord ? Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strRecording_stop : Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strRecording_start; }));
            else btnRecording.ToolTipText = bRecord ? Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strRecording_stop : Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strRecording_start;
        }

        private void UpdateStatusBarText()
        {
            // Posting the label update and the refreshes together keeps them in order on the UI
            // thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Action(delegate
                {
                    lblStatusCur.Text = new XmlEnumerator("xmleHikVisionCameraStatus").ValueByEnum((int)_hvcCamera.Status);
                    toolBarCamera.Refresh();
                    this.Refresh();
                }));
            }
            else
            {
                lblStatusCur.Text = new XmlEnumerator("xmleHikVisionCameraStatus").ValueByEnum((int)_hvcCamera.Status);
                toolBarCamera.Refresh();
                this.Refresh();
            }
        }

        /// <summary>
        /// Called from OnShown and from the recording task's continuation; each Update method
        /// handles its own thread switch.
        /// </summary>
        private void RecordingButtonSet()
        {
            try
            {
                System.Windows.Forms.Application.DoEvents();

                UpdateToolTipImage();

                System.Windows.Forms.Application.DoEvents();

                UpdateToolTipText(); 

                System.Windows.Forms.Application.DoEvents();

                UpdateStatusBarText(); 
            }
            catch (System.Exception ex)
            {
                RILShared.RILCommonDebug.ErrorLog(ex);
                lblStatusCur.Text = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strCamera_error;
                System.Windows.Forms.MessageBox.Show(this, Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strCamera_error);
            }
        }

        private void MotionDetectorEnable()
        {
            // Record and snapshot are usable only while the detector is checked.
            chkRecordMotion.Enabled = chkMotionDetector.Checked;
            chkMotionSnapshot.Enabled = chkMotionDetector.Checked;
            if (!chkMotionDetector.Checked)
            {
                chkRecordMotion.Checked = false;
                chkMotionSnapshot.Checked = false;
            }
            // The time picker needs both boxes checked. For example, detector on and record off
            // leaves the picker disabled.
            dtRecordMotion.Enabled = chkMotionDetector.Checked && chkRecordMotion.Checked;
        }

        #region Event
        private void btnRecording_Click(object sender, System.EventArgs e)
        {
            try
            {

                // When disconnected, no command is sent and only the status is shown.
                if (!_hvcCamera.IsConnected)
                {
                    System.Windows.Forms.MessageBox.Show(Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strCamera_error);
                    lblStatusCur.Text = new XmlEnumerator("xmleHikVisionCameraStatus").ValueByEnum((int)_hvcCamera.Status);
                    return;
                }
                // Copies the current control values into the entity before it goes to the server
                // with the command.
                ControlsToEntity();
                eHikVisionCommand cmd = bRecord ? eHikVisionCommand.StopRecord : eHikVisionCommand.StartRecord;

                frmServerRequest.mProtocol_DoHikVisionCommand((HikVisionCameraInfo)baseEntityInfo, cmd, new System.TimeSpan(24, 0, 0));

                // The wait and the server calls run off the UI thread so the form stays
                // responsive.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        // Waits two seconds before asking the server whether recording is on.
                        System.Threading.Thread.Sleep(2000);

                        // bRecord is read back from the server rather than flipped locally, so a
                        // command that did not take effect leaves the button matching the real
                        // state.
                        bRecord = frmServerRequest.mProtocol_GetIsHikVisionRecording((HikVisionCameraInfo)baseEntityInfo);

                        // The event type follows the reported state. The upload time comes from
                        // the camera's clock and the real time from this computer's clock.
                        var eventPanel = new EventPanelInfo() { iEventType = (byte)((bRecord) ? eEventType.StartRecord : eEventType.StopRecord ),
                                                                        CameraId = _hvcCamera.Info.ID,  tDesc = txtDescription.Text + "-" + Program._computerName,
                                                                        iEventSource = (byte)eCameraType.HikVision, dtEventUpload = _hvcCamera.GetDateTime(), dtEventReal = System.DateTime.Now,
                                                                };

                        frmServerRequest.mProtocol_InsertEventHikVisionRecording(eventPanel);

                    }).ContinueWith((prevTask) =>
                   {
                       // Runs only if the task finished without an exception; otherwise the button
                       // keeps its old image and text.
                       RecordingButtonSet();

                   }, System.Threading.Tasks.TaskContinuationOptions.OnlyOnRanToCompletion);

                // Shows the status right after the command is sent, before the background check
                // ends.
                lblStatusCur.Text = new XmlEnumerator("xmleHikVisionCameraStatus").ValueByEnum((int)_hvcCamera.Status);
            }
            catch (System.Exception ex)
            {
                RILShared.RILCommonDebug.ErrorLog(ex);
                System.Windows.Forms.MessageBox.Show(this, Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strCamera_error);
                lblStatusCur.Text = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strCamera_error;
            }
            finally
            { }
        }
        private void btnSaveCurrentSnapshot_Click(object sender, System.EventArgs e)
        {
            try
            {
                MainGuiHelper.SnapshotNow(_hvcCamera);
                lblStatusCur.Text = new XmlEnumerator("xmleHikVisionCameraStatus").ValueByEnum((int)_hvcCamera.Status);
            }
            catch (System.Exception ex)
            {
                lblStatusCur.Text = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strCamera_error;
                RILShared.RILCommonDebug.ErrorLog(ex);
                System.Windows.Forms.MessageBox.Show(this, Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strCamera_error);
            }
        }
        private void tmrStatus_Tick(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region Forms functions
        /// <summary>
        /// The camera is disposed and cleared first, and its errors are only logged so the base
        /// close still runs.
        /// </summary>
        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                if (_hvcCamera != null)
                {
                    _hvcCamera.Dispose();
                    _hvcCamera = null;
                }
            }
            catch (System.Exception ex) { RILShared.RILCommonDebug.ErrorLog(ex); }

            base.OnFormClosed(e);
            // The timer is disposed after the base close.
            tmrStatus.Dispose();
        }
        #endregion

        private void btnSnapshotArchive_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmArchiveSnapshot form = new frmArchiveSnapshot(baseEntityInfo);
                form.ShowDialog(this);
            }
            catch (System.Exception ex) { RILShared.RILCommonDebug.ErrorLog(ex); }
        }

        private void btnOptions_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Loaded once per form, so later clicks reuse the same object and edits from
                // several dialog sessions are saved together on OK.
                if (_cameraOptionsInfo == null)
                {
                    // Looked up by camera ID, computer name and camera type. If nothing is found,
                    // a new object for this computer and camera is made and stored on OK.
                    _cameraOptionsInfo = frmServerRequest.CameraOptions_GetCameraOptionsByCameraAndPC(baseEntityInfo.ID,Program._computerName, eCameraType.HikVision)
                                  ?? new CameraOptionsInfo() { tPCName = Program._computerName, CameraId = baseEntityInfo.ID, eCameraType = eCameraType.HikVision };

                }
                frmCameraVallafenOptions form = new frmCameraVallafenOptions(_cameraOptionsInfo);
                form.ShowDialog(this);
            }
            catch (System.Exception ex) { RILShared.RILCommonDebug.ErrorLog(ex); }
        }

        private void chkMotionDetector_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Setting Checked inside MotionDetectorEnable raises this event and the next one
                // again; the repeat call gives the same result.
                MotionDetectorEnable();

            }
            catch (System.Exception ex) { RILShared.RILCommonDebug.ErrorLog(ex); }
        }

        private void chkRecordMotion_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                MotionDetectorEnable();

            }
            catch (System.Exception ex) { RILShared.RILCommonDebug.ErrorLog(ex); }
        }

        private void btnTest_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Connected also requires the camera's clock to read back with nonzero ticks. Any
                // exception falls through to the not-connected message below.
                if (_hvcCamera != null && _hvcCamera.IsConnected && _hvcCamera.GetDateTime().Ticks != 0)
                {
                    System.Windows.Forms.MessageBox.Show(txtDescription.Text + " " + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strConnected);
                    return;
                }
            }
            catch (System.Exception ex) { RILShared.RILCommonDebug.ErrorLog(ex); }
            System.Windows.Forms.MessageBox.Show(txtDescription.Text + " " + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.stris_not_connected);

        }
    }
}
