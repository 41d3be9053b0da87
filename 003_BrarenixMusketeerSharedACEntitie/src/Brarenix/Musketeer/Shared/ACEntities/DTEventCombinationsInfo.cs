/*
 * Data-contract entity that pairs an event name with a combination string and an active flag. The
 * combination text is not parsed here.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class DTEventCombinationsInfo : BaseEntityInfo
    {
        [DataMember]
        public bool IsActive { get; set; }
        [DataMember]
        public string eventName { get; set; }
        [DataMember]
        public string tDTEventCombination { get; set; }
    }
}
