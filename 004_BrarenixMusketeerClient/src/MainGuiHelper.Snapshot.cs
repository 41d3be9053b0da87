using System;
using System.IO;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.HikVisionLib;

namespace Brarenix.Musketeer.Client
{
    public static partial class MainGuiHelper
    {
        /// <summary>
        /// Saves the camera's current picture in the client's Snapshots folder, named after the
        /// camera and the time; throws when the camera gives none.
        /// </summary>
        public static string SnapshotNow(HikVisionCameraObject camera)
        {
            string folder = Path.Combine(Application.StartupPath, "Snapshots");
            Directory.CreateDirectory(folder);
            string name = camera.Info.tDesc + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".jpg";
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            string file = Path.Combine(folder, name);
            if (!camera.CaptureSnapshot(file))
                throw new InvalidOperationException("No picture from camera " + camera.Info.tDesc);
            return file;
        }
    }
}
