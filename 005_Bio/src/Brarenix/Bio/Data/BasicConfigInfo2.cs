using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// Second block of an 8000 series terminal's basic settings, one byte per field as the
    /// terminal takes them.
    /// </summary>
    [Serializable]
    public class BasicConfigInfo2
    {
        public Byte CompareLevel { get; set; }
        public Byte WiegandRange { get; set; }
        public Byte WiegandType { get; set; }
        public Byte WorkCode { get; set; }
        public Byte RealTimeSend { get; set; }
        public Byte AutoUpdate { get; set; }
        public Byte BellLock { get; set; }
        public Byte LockDelay { get; set; }
        public Byte DoorSensorAlarm { get; set; }
        public Byte ReAttendanceDelay { get; set; }
        public Byte BellDelay { get; set; }
        public Byte CorrectTime { get; set; }
    }
}
