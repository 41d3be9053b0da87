using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Popup of a ViTrax (Vallafen) camera beside the event that raised it. With autoclose it
    /// closes after ts; a popup stands under its camera's ident, so the camera's end of recording
    /// closes it through Close(string).
    /// </summary>
    public sealed class frmCameraPopup : frmAutoClosePopup
    {
        private static readonly Dictionary<string, frmCameraPopup> dctForms = new Dictionary<string, frmCameraPopup>();

        private readonly string ident;
        private readonly Label lblCamera = new Label();
        private readonly Label lblEvent = new Label();

        public frmCameraPopup(BaseEntityInfo eventInfo, CameraVallaFenInfo camera, TimeSpan ts, bool autoclose)
            : base(autoclose ? ts : TimeSpan.Zero)
        {
            ident = camera.tCameraIdent ?? String.Empty;
            Text = camera.tDesc;
            ClientSize = new Size(360, 90);
            lblCamera.SetBounds(12, 12, 336, 24);
            lblCamera.Text = camera.tDesc + " " + camera.tDescription;
            lblEvent.SetBounds(12, 44, 336, 36);
            EventPanelInfo ev = eventInfo as EventPanelInfo;
            lblEvent.Text = ev != null
                ? ev.dtEventReal.ToString() + " " + ev.tDesc + " " + ev.tFullName
                : (eventInfo != null ? eventInfo.tDesc : String.Empty);
            Controls.Add(lblCamera);
            Controls.Add(lblEvent);
            lock (dctForms)
            {
                dctForms[ident] = this;
            }
        }

        /// <summary>
        /// Closes the popup of the camera with that ident; an unknown ident does nothing.
        /// </summary>
        public static void Close(string ident)
        {
            try
            {
                frmCameraPopup frm;
                lock (dctForms)
                {
                    if (!dctForms.TryGetValue(ident, out frm))
                        return;
                    dctForms.Remove(ident);
                }
                frm.AutoClose(null);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            lock (dctForms)
            {
                frmCameraPopup frm;
                if (dctForms.TryGetValue(ident, out frm) && frm == this)
                    dctForms.Remove(ident);
            }
            base.OnFormClosed(e);
        }
    }
}
