using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using HikVisionSdk;

namespace Brarenix.Musketeer.Shared.HikVisionLib
{
    /// <summary>
    /// One HikVision camera (a channel of a recorder): made with the camera, it logs in to the
    /// camera's recorder; then it shows the channel's live picture or a stretch of its recording in
    /// a picture box, and reads or sets the recorder's clock.
    /// </summary>
    public sealed class HikVisionCameraObject : IDisposable
    {
        private static readonly bool sdkStarted = NetSdk.Init();

        private int userId = -1;
        private int livePlayHandle = -1;
        private int playBackHandle = -1;

        public HikVisionCameraObject(HikVisionCameraInfo info)
        {
            Info = info;
            try
            {
                HikVisionServerInfo server = info.Server;
                if (server != null && sdkStarted)
                    userId = NetSdk.Login(server.tIPAddress, server.iTCPPort, server.tUsername, server.tPassword);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public HikVisionCameraInfo Info { get; private set; }

        /// <summary>
        /// True once the login to the camera's recorder has succeeded.
        /// </summary>
        public bool IsConnected
        {
            get { return userId >= 0; }
        }

        public bool LiveViewStarted
        {
            get { return livePlayHandle >= 0; }
        }

        public eHikVisionCameraStatus Status
        {
            get
            {
                if (!IsConnected)
                    return eHikVisionCameraStatus.Disconnected;
                if (playBackHandle >= 0)
                    return eHikVisionCameraStatus.Recording;
                return LiveViewStarted ? eHikVisionCameraStatus.LiveView : eHikVisionCameraStatus.Connected;
            }
        }

        public void StartLiveView(eLiveViewType type, PictureBox target)
        {
            if (!IsConnected || LiveViewStarted)
                return;
            livePlayHandle = NetSdk.RealPlay(userId, Info.iChanel, type == eLiveViewType.Sub, target.Handle);
        }

        public void StopLiveView()
        {
            if (!LiveViewStarted)
                return;
            NetSdk.StopRealPlay(livePlayHandle);
            livePlayHandle = -1;
        }

        /// <summary>
        /// Plays the channel's recording from start to end in target.
        /// </summary>
        public void StartPlayback(DateTime start, DateTime end, PictureBox target)
        {
            if (!IsConnected)
                return;
            if (playBackHandle >= 0)
                NetSdk.StopPlayBack(playBackHandle);
            playBackHandle = NetSdk.PlayBackByTime(userId, Info.iChanel, start, end, target.Handle);
        }

        /// <summary>
        /// The recorder's clock; a zero date when it is not reached.
        /// </summary>
        public DateTime GetDateTime()
        {
            DateTime time;
            return IsConnected && NetSdk.GetDeviceTime(userId, out time) ? time : new DateTime(0);
        }

        /// <summary>
        /// Saves the channel's current picture as a JPEG file; false when it could not.
        /// </summary>
        public bool CaptureSnapshot(string fileName)
        {
            return IsConnected && NetSdk.CaptureJPEGPicture(userId, Info.iChanel, fileName);
        }

        public bool SetDateTime(DateTime time)
        {
            return IsConnected && NetSdk.SetDeviceTime(userId, time);
        }

        public void Dispose()
        {
            StopLiveView();
            if (playBackHandle >= 0)
            {
                NetSdk.StopPlayBack(playBackHandle);
                playBackHandle = -1;
            }
            if (userId >= 0)
            {
                NetSdk.Logout(userId);
                userId = -1;
            }
        }
    }
}
