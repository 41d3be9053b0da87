/*
 * Adds a MAC address as raw bytes to the network record.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class Ac825NetworkInfo : BaseNetworkInfo
    {
        public Ac825NetworkInfo()
        {
            // Starts as six zero bytes, but the setter accepts an array of any length.
            MACaddress = new byte[6];
        }

        [DataMember]
        public byte[] MACaddress { get; set; }
    }
}
