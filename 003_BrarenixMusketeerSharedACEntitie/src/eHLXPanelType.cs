using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Panel model codes are single bits, 0x01 and 0x10, not consecutive numbers.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum eHLXPanelType
    {
        [EnumMember]
        HLX20 = 0x01,
        [EnumMember]
        HLX40 = 0x10,
    }
}
