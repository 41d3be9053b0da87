using System;
using Brarenix.Bio.Data;

namespace Brarenix.Bio.Service
{
    /// <summary>
    /// The live terminals of the server: started from the database, then kept in step with it.
    /// </summary>
    public interface ITerminalsManager
    {
        void Start();
        void Stop();
        void SetBioAuthentication();
        void AddTerminal(TerminalInfo Info);
        void UpdateTerminal(TerminalInfo Info);
        void DeleteTerminal(Int32 Id, TerminalFamily family);
    }
}
