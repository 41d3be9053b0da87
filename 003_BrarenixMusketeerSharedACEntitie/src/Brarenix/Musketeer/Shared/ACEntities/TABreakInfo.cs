/*
 * Describes a break in the time-attendance schedule IdSchedule. It holds the break's earliest
 * start, latest end and hours, a pay value, and eLevel, which tells which break it is.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class TABreakInfo : BaseEntityInfo
    {
        /// <summary>
        /// Leaves eLevel at 0.
        /// </summary>
        public TABreakInfo()
        {
        }

        /// <summary>
        /// A break with its number (1 or 2) as its level.
        /// </summary>
        public TABreakInfo(int level)
        {
            // eLevel is a byte, so the int level is cast; levels 0 to 255, including breaks 1 and
            // 2, pass through unchanged.
            eLevel = (byte)level;
        }

        [DataMember]
        public int IdSchedule { get; set; }
        [DataMember]
        public bool bBreak { get; set; }
        [DataMember]
        public DateTime dtBreakHours { get; set; }
        [DataMember]
        public DateTime dtMaxEnd { get; set; }
        [DataMember]
        public DateTime dtMinStart { get; set; }
        [DataMember]
        public byte eLevel { get; set; }
        [DataMember]
        public int iPayValue { get; set; }
    }
}
