/*
 * Data-contract entity that pairs a door id and an HLX id with an eRemoteActivationType value; it
 * has no logic.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HLXDoorRemoteActivationInfo : BaseEntityInfo
    {
        [DataMember]
        public int DoorID { get; set; }
        [DataMember]
        public int HLXId { get; set; }
        [DataMember]
        public eRemoteActivationType eRemoteActivation { get; set; }
    }
}
