/*
 * Data-contract record of one read. It holds an event name, the integer ids of the guard, reader,
 * tag and wallet, and the read time stamp. The ids are plain ints, not object references.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class DTEventHistoryInfo : BaseEntityInfo
    {
        [DataMember]
        public string EventName { get; set; }
        [DataMember]
        public int IdDTGuard { get; set; }
        [DataMember]
        public int IdDTReader { get; set; }
        [DataMember]
        public int IdDTTag { get; set; }
        [DataMember]
        public int IdDTWallet { get; set; }
        [DataMember]
        public DateTime dtReadTimeStamp { get; set; }
    }
}
