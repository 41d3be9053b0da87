/*
 * Declares reading, inserting, updating and deleting HikVisionCameraInfo records. Cameras can be
 * read all at once, filtered by a server id, or singly by camera id, and a bool check says whether
 * any exist.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HikVisionCameraDB.
    /// </summary>
    public interface IHikVisionCamera
    {
        HikVisionCameraInfo[] GetHikVisionCameras();
        HikVisionCameraInfo[] GetHikVisionCameraByIdHikVisionServer(int IdHikVisionServer);
        HikVisionCameraInfo GetHikVisionCameraById(int IdHikVisionCamera);
        bool HasHikVisionCameras();
        /// <summary>
        /// Returns an int rather than a record, whereas IHikVisionServer's insert returns a
        /// HikVisionServerInfo.
        /// </summary>
        int InsertHikVisionCamera(HikVisionCameraInfo HikVisionCamera);
        void UpdateHikVisionCamera(HikVisionCameraInfo HikVisionCamera);
        void DeleteHikVisionCamera(int IdHikVisionCamera);
    }
}
