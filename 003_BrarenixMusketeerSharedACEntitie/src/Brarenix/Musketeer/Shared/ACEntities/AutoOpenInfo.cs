/*
 * Ties an output group to a timezone, a timer value and a list of reader ids kept as plain ints.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class AutoOpenInfo : BaseEntityInfo
    {
        [DataMember]
        public int OutputGroupID { get; set; }
        [DataMember]
        public int[] Readers { get; set; }
        [DataMember]
        public int TimezoneID { get; set; }
        [DataMember]
        public DateTime dtTimer { get; set; }
    }
}
