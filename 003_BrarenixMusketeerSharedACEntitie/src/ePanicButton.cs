/*
 * Sets the panic button to Disabled 0x00, Audible 0x01 or Silent 0x02; an unset field means
 * Disabled.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum ePanicButton
    {
        [EnumMember]
        Disabled = 0x00,

        [EnumMember]
        Audible = 0x01,

        [EnumMember]
        Silent = 0x02
    }
}
