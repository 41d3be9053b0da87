using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HlxAutoArmingDB.
    /// </summary>
    public interface IHlxAutoArming
    {
        HlxAutoArmingInfo[] GetHlxAutoArmingInfos(int panelid);
        void UpdateHlxAutoArmingInfos(HlxAutoArmingInfo[] infos);
    }
}
