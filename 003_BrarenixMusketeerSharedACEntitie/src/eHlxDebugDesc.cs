/*
 * Codes 1 to 7 by position: three exception kinds, then voice, two dialer entries and firmware.
 * DialerNoHandshake's explicit 0x05 matches the count, and since 0 has no name, a zeroed value is
 * undefined.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eHlxDebugDesc
    {
        [EnumMember]
        ExceptionUndefined = 0x01,
        [EnumMember]
        ExceptionAbort,		
        [EnumMember]
        ExceptionPrefetch,
        [EnumMember]
        Playvoice,	
        [EnumMember]
        DialerNoHandshake = 0x05,	
        [EnumMember]
        DialerTimeout,	
        [EnumMember]
        UpgradeFirmware,				
    }
}
