/*
 * Declares reads and writes of CameraOptionsInfo, reached through IACCSService.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by CameraOptionsDB.
    /// </summary>
    public interface ICameraOptions
    {
        /// <summary>
        /// The lookup is keyed on camera id, PC name and camera type together.
        /// </summary>
        CameraOptionsInfo GetCameraOptionsByCameraAndPC(int IdCamera, string PCName, eCameraType eCameraType);
        int InsertCameraOptions(CameraOptionsInfo CameraOptions);
        void UpdateCameraOptions(CameraOptionsInfo CameraOptions);
        void DeleteCameraOptions(int IdCameraOptions);
    }
}
