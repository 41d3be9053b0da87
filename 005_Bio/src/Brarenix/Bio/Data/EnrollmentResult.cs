using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// OpenResult tells whether the terminal could be reached; Template holds what it captured.
    /// </summary>
    [Serializable]
    public class EnrollmentResult
    {
        public Byte[] Template { get; set; }
        public Boolean OpenResult { get; set; }
    }
}
