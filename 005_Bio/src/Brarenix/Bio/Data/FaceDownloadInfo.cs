using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// A queued face download with what it loads and the names for the journal.
    /// </summary>
    [Serializable]
    public class FaceDownloadInfo
    {
        public BioFaceDownloadInfo Download { get; set; }
        public FaceInfo Face { get; set; }
        public String UserName { get; set; }
        public String TerminalName { get; set; }
    }
}
