using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// A queued face change for one terminal: a user to load, or to remove when Deleted.
    /// </summary>
    [Serializable]
    public class BioFaceDownloadInfo
    {
        public Int32 ID { get; set; }
        public Int32 TerminalId { get; set; }
        public Int32 WiegandId { get; set; }
        public Boolean Deleted { get; set; }
    }
}
