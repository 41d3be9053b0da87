using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by DaCameraDB.
    /// </summary>
    public interface IDahuaCamera
    {
        void DoDahuaCommand(DahuaCameraInfo info, eDahuaCommand cmd, TimeSpan dur);
        EventPanelInfo InsertEventDahuaRecording(EventPanelInfo info);
    }
}
