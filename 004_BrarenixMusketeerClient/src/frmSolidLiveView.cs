/*
 * Shows a live video popup for one camera. The constructor binds the camera info to the live-view
 * control and uses its description as the title. When first shown, the form looks up the media
 * server by id, then the camera on that server, and closes itself if either is missing; otherwise
 * it starts the stream. Closing stops video and audio, and errors in both steps are only logged.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.VallafenLib;

namespace Brarenix.Musketeer.Client
{
    public partial class frmSolidLiveView : frmAutoClosePopup
    {
        private readonly CameraVallaFenInfo _cameraVallaFenInfo;
        /// <summary>
        /// Chains with a zero TimeSpan, which is handed on to the base popup.
        /// </summary>
        public frmSolidLiveView(CameraVallaFenInfo camera)
            : this(camera, default(TimeSpan))
        { }

        public frmSolidLiveView(CameraVallaFenInfo camera, TimeSpan ts)
            : base(ts)
        {
            InitializeComponent();
            _cameraVallaFenInfo = camera;
            lvcScreen.CameraVallaFenInfo = _cameraVallaFenInfo;
            // The camera argument must be non-null; a null value throws here.
            Text = _cameraVallaFenInfo.tDesc;
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                VallafenServerObject vallafenServer;
                // TryGetValue leaves vallafenServer null when the id is unknown, which the check
                // below relies on.
                Program.frmMainObj.VallafenServers.TryGetValue(_cameraVallaFenInfo.ServerVallafenId, out vallafenServer);

                // Unable to find media server, exit
                if (vallafenServer == null)
                {
                    Close();
                    return;
                }

                // Unable to find camera, exit
                if (vallafenServer[_cameraVallaFenInfo.tCameraIdent] == null)
                {
                    Close();
                    return;
                }

                // The same indexer lookup is repeated, now to hand the found camera to the
                // control.
                lvcScreen.Camera = vallafenServer[_cameraVallaFenInfo.tCameraIdent];
                lvcScreen.StartLiveView();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            try
            {
                // Runs after the base handler, and any failure is logged so that closing still
                // completes.
                lvcScreen.StopLiveView();
                lvcScreen.StopAudio();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
    }
}
