/*
 * Declares the camera operations that IACCSService inherits. They look up CameraVallaFenInfo by
 * reader, panel, server, network or operator. There are also LPR-camera counts and checks, and the
 * writes.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by CameraVallaFenDB.
    /// </summary>
    public interface ICameraVallaFen
    {
        CameraVallaFenInfo[] GetCameraViTraxs();
        CameraVallaFenInfo[] GetFreeLPRCamerasForAccessGroup(int idGRP);
        bool IfFreeCamerasExist();
        bool HasCamerasVallafen();
        /// <summary>
        /// Returns a count, where IfFreeCamerasExist and HasCamerasVallafen return only a bool.
        /// </summary>
        int GetCamerasLPRCount();
        CameraVallaFenInfo[] GetCameraViTraxsByOperator(int operID);
        CameraVallaFenInfo[] GetCameraVallaFenByReaderId(int IdReader);
        CameraVallaFenInfo[] GetCamerasLPR();
        CameraVallaFenInfo GetCameraVallaFenById(int IdCamera);
        CameraVallaFenInfo[] GetCameraVallaFenByPanelId(int PanelId);
        CameraVallaFenInfo[] GetCameraVallaFenByVallafenServerId(int IdServer);
        CameraVallaFenInfo[] GetCameraVallaFenByNetworkId(int IdNetwork);
        /// <summary>
        /// The bool bChanelB goes with the network id, and the call returns one camera rather than
        /// the array that GetCameraVallaFenByNetworkId gives.
        /// </summary>
        CameraVallaFenInfo GetCameraVallaFenByNetworkIdAndChanel(int IdNetwork, bool bChanelB);
        /// <summary>
        /// Insert returns the entity itself, not an int id as most other inserts in these contracts
        /// do.
        /// </summary>
        CameraVallaFenInfo InsertCameraVallaFen(CameraVallaFenInfo CameraVallaFen);
        void UpdateCameraVallaFen(CameraVallaFenInfo CameraVallaFen);
        void DeleteCameraVallaFen(int IdCamera);
    }
}
