using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by LprServerDB.
    /// </summary>
    public interface ILprServer
    {
        LPRServerInfo GetLPRServer();
        int InsertLPRServer(LPRServerInfo p_lprServerInfo);
        void UpdateLPRServer(LPRServerInfo p_lprServerInfo);
    }
}
