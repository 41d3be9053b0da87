namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Serial is 0, so it is the value an unset field takes.
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eHlxNetworkType
    {
        [EnumMember]
        Serial = 0,
        [EnumMember]
        TCPIP = 1,
        [EnumMember]
        Modem = 2,
        /// <summary>
        /// An HLX panel on a PC's USB port.
        /// </summary>
        RS232 = Serial,
        [EnumMember]
        USB = 3,
    }
}
