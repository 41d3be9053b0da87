using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// A converter of the product's own families (MDN32, MDIP32, AC525, HLX, AC825).
    /// </summary>
    [Serializable]
    [DataContract]
    public class NonDBNetworkInfo : BaseNonDBNetworkInfo
    {
        /// <summary>
        /// Length of the short settings reply; longer replies (100 bytes and more) come from units
        /// with the extended settings block.
        /// </summary>
        public const int SHORT_BUFFER_LENGTH = 49;
        public const int EXTENDED_BUFFER_LENGTH = 100;

        [DataMember]
        public eHardwareType HardwareType { get; set; }

        /// <summary>
        /// The server address to set; the same value as ServerAddress.
        /// </summary>
        public string ServerIP
        {
            get { return ServerAddress; }
            set { ServerAddress = value; }
        }

        public static eHardwareType GetHardwareType(NonDBNetworkInfo network)
        {
            return network.HardwareType;
        }

        /// <summary>
        /// An MDN32 that answered with the extended settings block, which holds the DHCP switch.
        /// </summary>
        public bool MDN32WithDHCPofAtzmon()
        {
            return HardwareType == eHardwareType.MDN32 && Buffer != null && Buffer.Length >= EXTENDED_BUFFER_LENGTH;
        }
    }
}
