using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// A queued fingerprint download with what it loads and the names for the journal.
    /// </summary>
    [Serializable]
    public class FingerprintDownloadInfo
    {
        public BioDownloadInfo Download { get; set; }
        public FingerprintInfo Fingerprint { get; set; }
        public String UserName { get; set; }
        public String TerminalName { get; set; }
    }
}
