/*
 * Data-contract entity that pairs a reader id and an HLX id with an eRemoteActivationType value;
 * it has no logic.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HLXReaderRemoteActivationInfo : BaseEntityInfo
    {
        [DataMember]
        public int HLXId { get; set; }
        [DataMember]
        public int ReaderID { get; set; }
        [DataMember]
        public eRemoteActivationType eRemoteActivation { get; set; }
    }
}
