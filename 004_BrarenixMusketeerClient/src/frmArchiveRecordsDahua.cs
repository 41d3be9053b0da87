/*
 * Plays back a recorder's archive around an event. The constructor stores the camera and event
 * data, OnShown starts playback into imgLiveView once the window is visible, and OnFormClosed
 * disposes the camera object.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.DahuaCamera;
using Brarenix.Musketeer.Shared.SharedResources;



namespace Brarenix.Musketeer.Client
{
    public sealed partial class frmArchiveRecordsDahua : LocalizableForm
    {
        private readonly DahuaCameraInfo _dahuaCameraInfo;
        private readonly EventPanelInfo _eventPanelInfo;
        private DahuaCameraObject dahuaCamera;
        public frmArchiveRecordsDahua(DahuaCameraInfo pdahuaCamera, EventPanelInfo eventPanelInfo)
        {
            // If InitializeComponent throws, the user sees the stream-not-found message and both
            // readonly fields stay null.
            try
            {
                InitializeComponent();
                _dahuaCameraInfo = pdahuaCamera;
                _eventPanelInfo = eventPanelInfo;
            }
            catch
            {
                MessageBox.Show(Resources.Strings.strStream_not_found);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSeek_Click(object sender, EventArgs e)
        {
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Playback starts 2 seconds after the event's upload time for event type 1, and 1
            // second before it for any other type. For an upload at 10:00:00 this gives 10:00:02
            // or 09:59:59, and playback runs from there up to the current time.
            DateTime dtStartTime = _eventPanelInfo.dtEventUpload.AddSeconds(_eventPanelInfo.iEventType == 1 ? 2 : -1);

            // Without an initialized client, no camera object is made and the title is left
            // unchanged. dahuaCamera then stays null, which OnFormClosed checks for before
            // disposing.
            if (DahuaNetClient.Instance.IsInit)
            {
                dahuaCamera = new DahuaCameraObject(_dahuaCameraInfo);
                Text = _dahuaCameraInfo.tDesc + " " + MainHelper.ToLocalDateString(_eventPanelInfo.dtEventReal);
                dahuaCamera.StartPlayBackByTime(_dahuaCameraInfo.Channel, dtStartTime, DateTime.Now, imgLiveView);
            }
        }

        /// <summary>
        /// Closing the form stops its playback and logs out of the recorder.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            try
            {
                if (dahuaCamera != null)
                {
                    dahuaCamera.Dispose();
                    dahuaCamera = null;
                }
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }

            base.OnFormClosed(e);
        }
    }
}
