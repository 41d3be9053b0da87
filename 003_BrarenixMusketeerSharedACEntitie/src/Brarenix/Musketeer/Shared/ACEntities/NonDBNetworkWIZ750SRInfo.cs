using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// A WIZ750SR serial-to-Ethernet module; its settings reply is text, kept in BufferString.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NonDBNetworkWIZ750SRInfo : BaseNonDBNetworkInfo
    {
        public NonDBNetworkWIZ750SRInfo(string bufferString)
        {
            BufferString = bufferString;
        }

        [DataMember]
        public string BufferString { get; set; }
    }
}
