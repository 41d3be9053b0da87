// The live video box of a Vallafen camera (a device view: the vendor's viewer control is not
// here). It marks its camera busy while live view runs and shows the camera's name; no video
// reaches it.
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.VallafenLib;

namespace Brarenix.Musketeer.Client
{
    public class LiveViewControl : UserControl
    {
        private readonly ScreenObject screen = new ScreenObject();

        public VallafenCameraObject Camera { get; set; }

        public CameraVallaFenInfo CameraVallaFenInfo { get; set; }

        public bool IsLive { get; private set; }

        public void StartLiveView()
        {
            IsLive = true;
            screen.Show(CameraVallaFenInfo != null ? CameraVallaFenInfo.tCameraIdent : null);
            Invalidate();
        }

        public void StopLiveView()
        {
            IsLive = false;
            screen.Show(null);
            Invalidate();
        }

        public void StopAudio()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (IsLive && CameraVallaFenInfo != null)
                TextRenderer.DrawText(e.Graphics, CameraVallaFenInfo.tDesc, Font, ClientRectangle, ForeColor,
                                      TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
