using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class Ac825NetworkInfo : BaseNetworkInfo
    {
        [DataMember]
        public byte[] MACaddress { get; set; }
    }
}
