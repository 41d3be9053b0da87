/*
 * Reads all of a camera's snapshots from the server once, when the window is made, and sorts them
 * newest first. The list shows their times in that same order, so a list index is also an index
 * into snapshots. Picking a time decodes that snapshot's bytes into the picture box and disposes
 * the picture shown before.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The snapshots the server keeps of a HikVision camera (the camera form's archive button):
    /// their times, newest first, and the picture of the one selected.
    /// </summary>
    public sealed class frmArchiveSnapshot : LocalizableForm
    {
        private readonly CameraSnapshotsInfo[] snapshots;
        private readonly ListBox lstSnapshots;
        private readonly PictureBox picSnapshot;

        public frmArchiveSnapshot(BaseEntityInfo camera)
        {
            Text = Strings.strSaveSnapshotToArchive + " - " + camera.tDesc;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(640, 400);
            lstSnapshots = new ListBox { Name = "lstSnapshots", Dock = DockStyle.Left, Width = 200 };
            picSnapshot = new PictureBox { Name = "picSnapshot", Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            Controls.Add(picSnapshot);
            Controls.Add(lstSnapshots);
            // A null answer from the server becomes an empty list.
            snapshots = (frmServerRequest.CameraSnapshots_GetCameraSnapshotsByCamera(camera.ID, eCameraType.HikVision) ?? new CameraSnapshotsInfo[0])
                .OrderByDescending(s => s.EventDate).ToArray();
            foreach (CameraSnapshotsInfo snapshot in snapshots)
                lstSnapshots.Items.Add(snapshot.EventDate.ToString());
            lstSnapshots.SelectedIndexChanged += lstSnapshots_SelectedIndexChanged;
            // Set after the handler is attached, so the newest snapshot is shown at once.
            if (snapshots.Length > 0)
                lstSnapshots.SelectedIndex = 0;
        }

        private void lstSnapshots_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                byte[] picture = lstSnapshots.SelectedIndex < 0 ? null : snapshots[lstSnapshots.SelectedIndex].Snapshot;
                Image old = picSnapshot.Image;
                // Missing or empty bytes clear the box. The old image is disposed only after the
                // box holds the new one.
                picSnapshot.Image = picture == null || picture.Length == 0 ? null : Image.FromStream(new MemoryStream(picture));
                if (old != null)
                    old.Dispose();
            }
            catch (Exception ex)
            {
                // If the bytes can't be decoded, the error is logged and the previous picture
                // stays in the box.
                RILCommonDebug.ErrorLog(ex);
            }
        }
    }
}
