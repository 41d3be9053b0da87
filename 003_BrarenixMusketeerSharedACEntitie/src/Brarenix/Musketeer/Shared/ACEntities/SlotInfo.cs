/*
 * Places a slot on a panel. IdPanel and IdSlot say which slot it is, and IdNum carries one more
 * number.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class SlotInfo : BaseEntityInfo
    {
        [DataMember]
        public int IdNum { get; set; }
        [DataMember]
        public int IdPanel { get; set; }
        [DataMember]
        public int IdSlot { get; set; }
    }
}
