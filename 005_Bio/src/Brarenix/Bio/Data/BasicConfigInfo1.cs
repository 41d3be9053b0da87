using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// First block of an 8000 series terminal's basic settings. Password is the terminal's admin
    /// password, digits only.
    /// </summary>
    [Serializable]
    public class BasicConfigInfo1
    {
        public String Password { get; set; }
        public UInt32 DelayForSleep { get; set; }
        public Byte Volume { get; set; }
        public Int32 DateFormat { get; set; }
        public Int32 TimeFormat { get; set; }
    }
}
