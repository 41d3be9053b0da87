using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by InputLprDB.
    /// </summary>
    public interface IInputLpr
    {
        void DeleteLPRInputbyCameraId(int LPRCameraId);
        void DeleteLPRInputbyByPanelId(int PanelId);
    }
}
