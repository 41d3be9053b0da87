/*
 * Serializable connection record for a Dahua server, holding the address, port, login, an IP flag
 * and the channel count, which starts at the eHikVisionDVRChanels value Four.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract, System.Serializable]
    public sealed class DahuaServerInfo : BaseEntityInfo
    {
        public DahuaServerInfo() : base()
        {
            TotalChannel = eHikVisionDVRChanels.Four;
        }

        [DataMember]
        public int Port { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public bool IsIP { get; set; }

        [DataMember]
        public eHikVisionDVRChanels TotalChannel { get; set; }
        
    }
}
