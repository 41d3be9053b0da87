/*
 * Assigns schedule IdSchedule to day IdDay, held as a short, of time group IdTimeGroup; there is
 * one entity per day and group.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class TimeSchedInfo : BaseEntityInfo
    {
        [DataMember]
        public short IdDay { get; set; }
        [DataMember]
        public int IdSchedule { get; set; }
        [DataMember]
        public int IdTimeGroup { get; set; }
    }
}
