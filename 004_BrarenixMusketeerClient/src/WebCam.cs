/*
 * Feeds frames from a WebCamCapture device into a PictureBox. InitializeWebCam must run first,
 * since it creates the capture object and hooks OnImageCaptured, which copies each captured image
 * into the box.
 */
using System.Windows.Forms;
using WebCam_Capture;

namespace Brarenix.Musketeer.Client
{
    public class WebCam
    {
        private WebCamCapture wbcCamCapture;
        private PictureBox pcbFrameImage;

        /// <summary>
        /// Used as the capture interval in milliseconds, not as a frame count.
        /// </summary>
        private const int FRAME_NUMBER = 30;

        public void InitializeWebCam(ref PictureBox ImageControl)
        {
            wbcCamCapture = new WebCamCapture
            {
                FrameNumber = 0,
                TimeToCapture_milliseconds = FRAME_NUMBER
            };
            wbcCamCapture.ImageCaptured += OnImageCaptured;
            pcbFrameImage = ImageControl;
        }

        private void OnImageCaptured(object source, WebcamEventArgs e)
        {
            pcbFrameImage.Image = e.WebCamImage;
        }

        public void Start()
        {
            wbcCamCapture.TimeToCapture_milliseconds = FRAME_NUMBER;
            // Start restarts from frame 0, while Continue resumes at the stored FrameNumber.
            wbcCamCapture.Start(0);
        }

        public void Stop()
        {
            wbcCamCapture.Stop();
            Clipboard.Clear();
        }

        public void Continue()
        {
            wbcCamCapture.TimeToCapture_milliseconds = FRAME_NUMBER;
            wbcCamCapture.Start(wbcCamCapture.FrameNumber);
        }

        public void ResolutionSetting()
        {
            wbcCamCapture.Config();
        }

        public void AdvanceSetting()
        {
            wbcCamCapture.Config2();
        }
    }
}
