using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// The terminal an enrollment is taken on.
    /// </summary>
    [Serializable]
    public class EnrollmentArgs
    {
        public UInt32 MachineID { get; set; }
        public String IPAddress { get; set; }
        public Int32 Port { get; set; }
    }
}
