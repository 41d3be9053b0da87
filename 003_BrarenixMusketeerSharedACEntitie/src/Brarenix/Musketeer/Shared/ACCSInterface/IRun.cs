using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// The server's run settings, shared and per computer.
    /// </summary>
    public interface IRun
    {
        RunInfo GetRun();
        RunInfo GetRunWithPcName(string tPCName);
        void UpdateRun(RunInfo run, String tPCName);
    }
}
