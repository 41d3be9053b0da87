using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by LPROutputDB.
    /// </summary>
    public interface ILPROutput
    {
        LPROutputInfo[] GetLPROutputByLPRCameraId(int LPRCameraId);
        void InsertLPROutput(LPROutputInfo[] LPROutput);
        void DeleteLPROutputbyCameraId(int LPRCameraId);
        void DeleteLPROutputByPanelId(int PanelId);
    }
}
