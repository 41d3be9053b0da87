/*
 * Serializable connection record for a HikVision DVR, holding the TCP port, IP address, login and
 * channel count, which starts at Four.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract, System.Serializable]
    public sealed class HikVisionServerInfo : BaseEntityInfo
    {
        public HikVisionServerInfo() : base()
        {
            eDVRChanels = eHikVisionDVRChanels.Four;
        }

        [DataMember]
        public int iTCPPort { get; set; }

        [DataMember]
        public string tIPAddress { get; set; }

        [DataMember]
        public string tUsername { get; set; }

        [DataMember]
        public string tPassword { get; set; }

        [DataMember]
        public eHikVisionDVRChanels eDVRChanels { get; set; }
    }
}
