using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by UserSettingsDB.
    /// </summary>
    public interface IUserSettingsService
    {
        UserSettingsInfo GetUserSettingsByName(string name);
        bool SetUserSetting(UserSettingsInfo info);
    }
}
