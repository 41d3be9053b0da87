/*
 * Panel models coded 0x01 and 0x10, with three further names that alias them. Zero has no member,
 * so a zeroed value is undefined.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eHLXPanelType
    {
        [EnumMember]
        HLX20 = 0x01,
        [EnumMember]
        HLX40 = 0x10,
        HLX20Panel = HLX20,
        HLX_20 = HLX20,
        HLX40Panel = HLX40,
    }
}
