using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// A terminal with its number of pending downloads.
    /// </summary>
    [Serializable]
    public class TerminalDownloadInfo
    {
        public TerminalInfo TerminalInfo { get; set; }
        public Int32 Downloads { get; set; }
    }
}
