using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// How many fingerprint templates a terminal model holds.
    /// </summary>
    [Serializable]
    public class TerminalCapacity
    {
        public ModelType ModelType { get; set; }
        public Int32 Capacity { get; set; }
    }
}
