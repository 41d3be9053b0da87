using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// Names behind a capture on a terminal: the terminal, and the user and finger it matched.
    /// </summary>
    [Serializable]
    public class CaptureResult
    {
        public String TerminalName { get; set; }
        public String UserName { get; set; }
        public String FingerName { get; set; }
    }
}
