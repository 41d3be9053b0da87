using System.Collections.Generic;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Fills a camera combo box from the cameras of every kind.
    /// </summary>
    public static partial class MainGuiHelper
    {
        /// <summary>
        /// Puts the ViTrax, HikVision and Dahua cameras into the combo (a "None" item first when
        /// addNone) and into cameras, so that cameras[i] is the camera of the combo's item i (ID 0
        /// for "None"); selects the camera cameraId of the kind cameraType.
        /// </summary>
        public static void SetCamerasIntoComboBox(ComboBox combo, List<BaseEntityInfo> cameras, CameraVallaFenInfo[] vallafenCameras,
            HikVisionCameraInfo[] hikVisionCameras, DahuaCameraInfo[] dahuaCameras, int cameraId, eCameraType cameraType, bool addNone)
        {
            cameras.Clear();
            if (addNone)
                cameras.Add(new BaseEntityInfo { tDesc = Strings.strNone });
            cameras.AddRange(vallafenCameras ?? new CameraVallaFenInfo[0]);
            cameras.AddRange(hikVisionCameras ?? new HikVisionCameraInfo[0]);
            cameras.AddRange(dahuaCameras ?? new DahuaCameraInfo[0]);

            var items = new List<CompositeString>();
            int selected = addNone ? 0 : -1;
            for (int i = 0; i < cameras.Count; i++)
            {
                var camera = cameras[i];
                items.Add(new CompositeString(camera.tDesc, camera.ID));
                bool sameKind = camera is HikVisionCameraInfo ? cameraType == eCameraType.HikVision
                    : camera is DahuaCameraInfo ? cameraType == eCameraType.Dahua
                    : cameraType != eCameraType.HikVision && cameraType != eCameraType.Dahua;
                if (camera.ID != 0 && camera.ID == cameraId && sameKind)
                    selected = i;
            }
            CompositeStringsToCombo(combo, items);
            combo.SelectedIndex = selected;
        }
    }
}
