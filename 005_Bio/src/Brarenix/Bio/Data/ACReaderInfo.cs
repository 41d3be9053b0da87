using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// The access control reader a terminal is mapped to; ReaderID 0 means unmapped. Two mappings
    /// are equal when they name the same reader with the same description.
    /// </summary>
    [Serializable]
    public class ACReaderInfo
    {
        public Int32 ReaderID { get; set; }
        public String Description { get; set; }

        public override Boolean Equals(Object obj)
        {
            return obj is ACReaderInfo other && other.ReaderID == ReaderID && other.Description == Description;
        }

        public override Int32 GetHashCode() => ReaderID;
    }
}
