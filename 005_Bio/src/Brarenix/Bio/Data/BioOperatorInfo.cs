using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// The operator working in the biometric screens, named in the journal.
    /// </summary>
    [Serializable]
    public class BioOperatorInfo
    {
        public Int32 Id { get; set; }
        public String Name { get; set; }
        public String ComputerName { get; set; }
    }
}
