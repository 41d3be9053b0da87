/*
 * Declares the reads of CameraSnapshotsInfo, reached through IACCSService. Snapshots are found by
 * camera, date range, id or event.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by CameraSnapshotsDB.
    /// </summary>
    public interface ICameraSnapshots
    {
        /// <summary>
        /// The camera type goes with the camera id here and in the call below.
        /// </summary>
        CameraSnapshotsInfo[] GetCameraSnapshotsByCameraAndDate(int camid, DateTime dfrom, DateTime dto, eCameraType eCameraType);
        CameraSnapshotsInfo[] GetCameraSnapshotsByCamera(int camid, eCameraType eCameraType);
        CameraSnapshotsInfo GetCameraSnapshotsById(int IdCameraSnapshots);
        CameraSnapshotsInfo[] GetCameraSnapshotsByEventId(int IdEvent);
        /// <summary>
        /// Returns one record, where GetCameraSnapshotsByEventId returns an array for the same
        /// event id.
        /// </summary>
        CameraSnapshotsInfo GetFirstCameraSnapshotByEventId(int IdEvent);
        /// <summary>
        /// Narrows the event lookup by PC name to a single record.
        /// </summary>
        CameraSnapshotsInfo GetCameraSnapshotsByEventIdAndPcName(int IdEvent, String PcName);
    }
}
