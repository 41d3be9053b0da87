using System.Collections.Generic;

namespace Brarenix.Musketeer.Shared.VallafenLib
{
    /// <summary>
    /// A screen that shows a camera. While a camera is on a screen it is busy, and the motion and
    /// recording popups leave it alone.
    /// </summary>
    public class ScreenObject
    {
        private static readonly HashSet<string> busyCameras = new HashSet<string>();

        /// <summary>The camera this screen shows, or null.</summary>
        public string CameraIdent { get; private set; }

        /// <summary>True while the camera named ident is shown on a screen.</summary>
        public static bool CameraBusy(string ident)
        {
            lock (busyCameras)
                return ident != null && busyCameras.Contains(ident);
        }

        /// <summary>Shows the camera named ident on this screen (null for none).</summary>
        public void Show(string ident)
        {
            lock (busyCameras)
            {
                if (CameraIdent != null)
                    busyCameras.Remove(CameraIdent);
                CameraIdent = ident;
                if (ident != null)
                    busyCameras.Add(ident);
            }
        }
    }
}
