/*
 * Pairs a reader with an access group and a timezone.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class AccReaderTZInfo : BaseEntityInfo
    {
        /// <summary>
        /// A new record starts with access group 1 and timezone 2, not 0; data contract
        /// deserialization does not run these initializers.
        /// </summary>
        [DataMember]
        public int IdAccessGroup { get; set; } = 1;
        [DataMember]
        public int IdReader { get; set; }
        [DataMember]
        public int IdTimeZone { get; set; } = 2;
        [DataMember]
        public string tDescReader { get; set; }
    }
}
