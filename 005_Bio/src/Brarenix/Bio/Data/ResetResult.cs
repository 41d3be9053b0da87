using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// Outcome of wiping a terminal: whether its users and its logs were deleted.
    /// </summary>
    public class ResetResult
    {
        public Boolean DeleteUsers { get; set; }
        public Boolean DeleteLogs { get; set; }
    }
}
