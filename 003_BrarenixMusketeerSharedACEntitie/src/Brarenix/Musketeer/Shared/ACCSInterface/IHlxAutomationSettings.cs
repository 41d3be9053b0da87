using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HlxAutomationSettingsDB.
    /// </summary>
    public interface IHlxAutomationSettings
    {
        HlxAutomationSettingsInfo GetHlxAutomationSettingsInfo(int id);
        void UpdateHlxAutomationSettingsInfo(HlxAutomationSettingsInfo info);
    }
}
