/*
 * Declares the server calls that are not tied to one table. These cover server version, time, IP
 * and UTC offset, licence data and the licence file upload. There are also limits on how many
 * readers, HikVision and Dahua cameras and servers can be added, and employee lists. Finally it
 * covers commands sent to panels and cameras, snapshot saving, firmware file listing, and network
 * module search and setup.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Calls the server answers itself rather than from storage: its version, time and address, the
    /// licence, the commands it sends to panels and cameras, and the search for network modules.
    /// </summary>
    public interface IProtocol
    {
        Version GetServerVersion();
        DateTime GetServerTime();
        string GetServerIP();
        int GetHourSpanFromUtc();
        IntellilockInfo GetLicenseInfo();
        string Get_Hardware_ID();
        bool Is_License_File_Exist();
        bool SendLisenceFile(byte[] liceseData, string fileName);
        /// <summary>
        /// Returns an int for a given eACType, and the bool chooses the board-only case. The CanAdd
        /// calls below also return int, not bool.
        /// </summary>
        int CanAddReaders(eACType acType, bool bBoardOnly);
        int CanAddHikVisionCameras();
        int CanAddHikVisionServers();
        int CanAddDahuaCameras();
        int CanAddDahuaServers();
        Employee[] GetClientEmployees();
        Employee[] GetClientEmployeeByDep(int dep);
        /// <summary>
        /// Returns a jagged array of BaseEntityInfo, one inner array per group, selected by an int
        /// key and a bool.
        /// </summary>
        BaseEntityInfo[][] GetArrays(int key, bool vis);
        void SendRequestTimeDate(BasePanelInfo[] pnls);
        void SendUpdateTimeDate(BasePanelInfo[] pnls);
        /// <summary>
        /// Same panel array as SendUpdateTimeDate, plus an explicit DateTime that the caller
        /// supplies.
        /// </summary>
        void SendUpdateTimeDateWithTime(BasePanelInfo[] pnls, DateTime dt);
        void SendRequestUserStatus(BasePanelInfo[] pnls, int usr);
        void SendMassManualOperation(ManualOperaionInfo[] infos);
        void SendRecordStatus(CameraVallaFenInfo cam, bool stat, string compname);
        bool GetIsHikVisionRecording(HikVisionCameraInfo info);
        void DoHikVisionCommand(HikVisionCameraInfo info, eHikVisionCommand cmd, TimeSpan recordDuration);
        EventPanelInfo InsertEventHikVisionRecording(EventPanelInfo ev);
        /// <summary>
        /// Takes the raw image as a byte array, with the camera, a server time and a computer name.
        /// </summary>
        void SaveSnapshot(byte[] arr, BaseEntityInfo cam, DateTime servtime, string computerName);
        void DoResetCounter(BaseEntityInfo info);
        BaseEntityInfo GetCameraByTypeAndID(eCameraType eCameraType, int cameraId);
        bool IsPortFree(int id, int port);
        string[] GetFirmwareFiles(string fwFile);
        /// <summary>
        /// Returns BaseNonDBNetworkInfo, a type separate from the stored BaseNetworkInfo.
        /// SetWiznetNetwork takes one of these results and reports a bool.
        /// </summary>
        BaseNonDBNetworkInfo[] SearchNetworks(eAcNetType type);
        bool SetWiznetNetwork(BaseNonDBNetworkInfo nInfo);
    }
}
