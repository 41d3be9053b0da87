/*
 * Adds Toggle (4) after the four values shared with ePGMArm; casting Toggle to ePGMArm yields an
 * unnamed value.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum ePGMTrigger
    {
        [EnumMember]
        Ignore,

        [EnumMember]
        On,

        [EnumMember]
        Off,

        [EnumMember]
        Pulse,

        [EnumMember]
        Toggle
    }
}
