using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by TimeKeeperDB.
    /// </summary>
    public interface ITimeKeeper
    {
        bool ImportToTimeKeeper(bool bEx, bool bNoData);
        void RestartSyncronization();
    }
}
