/*
 * Per-PC door warning settings for the door DoorId: whether a popup shows, whether a timer closes
 * it, and the close time.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class DoorWarningInfo : BaseEntityInfo
    {
        public DoorWarningInfo()
        {
            // The close time defaults to ten seconds after DEFAULT_DATE.
            dtTimeClose = DEFAULT_DATE.AddSeconds(10);
        }

        [DataMember]
        public bool bPopupEnabled { get; set; }
        [DataMember]
        public bool bCloseByTimer { get; set; }
        [DataMember]
        public DateTime dtTimeClose { get; set; }
        [DataMember]
        public string tPCName { get; set; }
        [DataMember]
        public int DoorId { get; set; }
    }
}
