/*
 * Extends BaseNetworkInfo with a network's modem and serial settings as a serializable data
 * contract. These cover whether it is a modem network, the COM ports and speed, dial and init
 * strings for the PC and panel sides, the phone number and password, retry and disconnect counts,
 * and a time zone. It holds no logic, and each member is a plain property.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class NetworkInfo : BaseNetworkInfo
    {
        [DataMember]
        public bool IsModemNetwork { get; set; }
        [DataMember]
        public bool bControlModem { get; set; }
        [DataMember]
        public bool bDefDial { get; set; }
        [DataMember]
        public bool bUseDefPC { get; set; }
        [DataMember]
        public bool bUseDefPanel { get; set; }
        [DataMember]
        public eNetworkModemCommand eModemCommand { get; set; }
        /// <summary>
        /// A byte, so the port number runs 0 to 255, while iSpeed is an int.
        /// </summary>
        [DataMember]
        public byte iComPort { get; set; }
        [DataMember]
        public int iSpeed { get; set; }
        [DataMember]
        public string tInitStrPC { get; set; }
        [DataMember]
        public string tInitStrPanel { get; set; }
        [DataMember]
        public string tNetModDialStr { get; set; }
        [DataMember]
        public string tNumPCModem { get; set; }
        [DataMember]
        public string tPassword { get; set; }
        [DataMember]
        public string tPhoneNumber { get; set; }
        /// <summary>
        /// Each of the w-prefixed settings below is a byte and holds only 0 to 255.
        /// </summary>
        [DataMember]
        public byte wCallInit { get; set; }
        [DataMember]
        public byte wComPortPanel { get; set; }
        [DataMember]
        public byte wDialRetMod { get; set; }
        [DataMember]
        public byte wModDisc { get; set; }
        [DataMember]
        public byte wModRetr { get; set; }
        [DataMember]
        public byte wNetRetr { get; set; }
        [DataMember]
        public byte wRetPC { get; set; }
        [DataMember]
        public byte wRetPanel { get; set; }
        [DataMember]
        public byte wTimeZone { get; set; }
    }
}
