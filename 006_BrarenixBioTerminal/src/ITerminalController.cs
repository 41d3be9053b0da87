/*
 * Common contract for terminal controllers: apply new settings, reset the device, start and stop
 * work.
 */
using System;
using Brarenix.Bio.Data;

namespace Brarenix.Bio.Terminal
{
    public interface ITerminalController 
    {
        void UpdateTerminalInfo(TerminalInfo info);
        Boolean ResetTerminal(Boolean value = false);
        void Start();
        void Stop();
      
    }
}
