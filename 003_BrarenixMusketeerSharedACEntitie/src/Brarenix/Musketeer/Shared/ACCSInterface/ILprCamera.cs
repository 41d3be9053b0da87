/*
 * Declares LPRCameraInfo storage. It can list, insert, look up by id, by access group, or by plate
 * text and DateTime, and delete by id.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by LprCameraDB.
    /// </summary>
    public interface ILprCamera
    {
        LPRCameraInfo[] GetLprs();
        int InsertLPR(LPRCameraInfo p_lprInfo);
        /// <summary>
        /// Finds one camera from a plate string and a DateTime instead of from an id.
        /// </summary>
        LPRCameraInfo GetLPRByEvent(string plate,DateTime pDate);
        LPRCameraInfo[] GetLPRFreeByAcc(int idAccGrp);
        LPRCameraInfo GetLprCameraById(int cameraLpr);
        void DeleteLPR(int p_id);
    }
}
