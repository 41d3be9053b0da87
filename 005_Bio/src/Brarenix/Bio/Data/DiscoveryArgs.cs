using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// A terminal to configure over UDP, with the credentials the terminal asks for.
    /// </summary>
    [Serializable]
    public class DiscoveryArgs
    {
        public TerminalInfo TerminalInfo { get; set; }
        public String Name { get; set; }
        public String Password { get; set; }
    }
}
