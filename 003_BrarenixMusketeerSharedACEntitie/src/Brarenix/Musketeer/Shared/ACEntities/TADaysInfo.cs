/*
 * Assigns the time group IdTimegroup to one day of the schedule IdSchedule; the day eDay is held
 * as a short.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class TADaysInfo : BaseEntityInfo
    {
        [DataMember]
        public int IdSchedule { get; set; }
        [DataMember]
        public int IdTimegroup { get; set; }
        [DataMember]
        public short eDay { get; set; }
    }
}
