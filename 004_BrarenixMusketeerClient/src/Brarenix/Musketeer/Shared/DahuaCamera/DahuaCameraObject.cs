using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using DahuaSdk;

namespace Brarenix.Musketeer.Shared.DahuaCamera
{
    /// <summary>
    /// One Dahua camera (a channel of a recorder) reached through the SDK that DahuaNetClient
    /// started: made with the camera, it logs in to the camera's recorder; then it shows the
    /// channel's live picture or a stretch of its recording in a picture box, or sets the
    /// recorder's clock.
    /// </summary>
    public sealed class DahuaCameraObject : IDisposable
    {
        private readonly DahuaCameraInfo camera;
        private IntPtr loginId = IntPtr.Zero;
        private IntPtr livePlayId = IntPtr.Zero;
        private IntPtr playBackId = IntPtr.Zero;

        public DahuaCameraObject(DahuaCameraInfo camera)
        {
            this.camera = camera;
            try
            {
                DahuaServerInfo server = camera.Server;
                if (server != null && DahuaNetClient.Instance.IsInit)
                    loginId = NetSdk.Login(server.Address, server.Port, server.UserName, server.Password);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// True once the login to the camera's recorder has succeeded.
        /// </summary>
        public bool IsConnected
        {
            get { return loginId != IntPtr.Zero; }
        }

        public bool IsLiveViewStarted()
        {
            return livePlayId != IntPtr.Zero;
        }

        public void StartLiveView(PictureBox target)
        {
            if (!IsConnected || IsLiveViewStarted())
                return;
            livePlayId = NetSdk.RealPlay(loginId, camera.Channel, target.Handle);
        }

        public void StopLiveView()
        {
            if (!IsLiveViewStarted())
                return;
            NetSdk.StopRealPlay(livePlayId);
            livePlayId = IntPtr.Zero;
        }

        /// <summary>
        /// Plays the channel's recording from start to end in target.
        /// </summary>
        public void StartPlayBackByTime(int channel, DateTime start, DateTime end, PictureBox target)
        {
            if (!IsConnected)
                return;
            if (playBackId != IntPtr.Zero)
                NetSdk.StopPlayBack(playBackId);
            playBackId = NetSdk.PlayBackByTime(loginId, channel, start, end, target.Handle);
        }

        /// <summary>
        /// Sets the recorder's clock; false when it is not reached.
        /// </summary>
        public bool SetDateTime(DateTime time)
        {
            return IsConnected && NetSdk.SetDeviceTime(loginId, time);
        }

        public void Dispose()
        {
            StopLiveView();
            if (playBackId != IntPtr.Zero)
            {
                NetSdk.StopPlayBack(playBackId);
                playBackId = IntPtr.Zero;
            }
            if (loginId != IntPtr.Zero)
            {
                NetSdk.Logout(loginId);
                loginId = IntPtr.Zero;
            }
        }
    }
}
