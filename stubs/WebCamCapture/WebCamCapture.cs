// Stand-in for WebCam_Capture's WebCamCapture (a device: no camera driver here). It keeps the
// capture clock and frame count the client sets; with no camera attached no frame is captured.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WebCam_Capture
{
    public class WebcamEventArgs : EventArgs
    {
        public Image WebCamImage { get; set; }

        public ulong FrameNumber { get; set; }
    }

    public delegate void WebCamEventHandler(object source, WebcamEventArgs e);

    public class WebCamCapture : IDisposable
    {
        private readonly Timer timer = new Timer();

        public event WebCamEventHandler ImageCaptured;

        public WebCamCapture()
        {
            timer.Tick += (s, e) => Capture();
        }

        public ulong FrameNumber { get; set; }

        public int TimeToCapture_milliseconds { get; set; } = 100;

        /// <summary>Starts the capture clock from the given frame.</summary>
        public void Start(ulong frameNumber)
        {
            FrameNumber = frameNumber;
            timer.Interval = Math.Max(1, TimeToCapture_milliseconds);
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
        }

        /// <summary>The driver's resolution dialog; there is no driver.</summary>
        public void Config()
        {
        }

        /// <summary>The driver's source dialog; there is no driver.</summary>
        public void Config2()
        {
        }

        private void Capture()
        {
            Image frame = GrabFrame();
            if (frame == null)
                return;
            FrameNumber++;
            ImageCaptured?.Invoke(this, new WebcamEventArgs { WebCamImage = frame, FrameNumber = FrameNumber });
        }

        /// <summary>No camera is attached: no frame.</summary>
        private Image GrabFrame()
        {
            return null;
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
