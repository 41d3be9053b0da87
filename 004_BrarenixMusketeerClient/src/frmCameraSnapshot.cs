using System;
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Popup of a camera's snapshot taken at an event: the picture, with the event's time,
    /// source and user (or the HLX link) under it. It closes itself after ts.
    /// </summary>
    public sealed class frmCameraSnapshot : frmAutoClosePopup
    {
        private readonly PictureBox picSnapshot = new PictureBox();
        private readonly Label lblEvent = new Label();

        public frmCameraSnapshot(EventPanelInfo eventInfo, EmployeeInfo employeeInfo, Image snapshot, TimeSpan ts)
            : this(snapshot, ts)
        {
            lblEvent.Text = eventInfo.dtEventReal.ToString() + " " + eventInfo.tDesc
                + (employeeInfo != null ? " " + employeeInfo.tDesc : " " + eventInfo.tFullName);
        }

        public frmCameraSnapshot(BaseEntityInfo eventInfo, HLXACLinkInfo hLXACLinkInfo, Image snapshot, TimeSpan ts)
            : this(snapshot, ts)
        {
            lblEvent.Text = eventInfo.tDesc + (hLXACLinkInfo != null ? " " + hLXACLinkInfo.tDesc : String.Empty);
        }

        private frmCameraSnapshot(Image snapshot, TimeSpan ts)
            : base(ts)
        {
            ClientSize = new Size(352, 320);
            picSnapshot.SetBounds(8, 8, 336, 264);
            picSnapshot.SizeMode = PictureBoxSizeMode.Zoom;
            picSnapshot.Image = snapshot;
            lblEvent.SetBounds(8, 280, 336, 32);
            Controls.Add(picSnapshot);
            Controls.Add(lblEvent);
        }
    }
}
