/*
 * Ignore 0, On 1, Off 2 and Pulse 3 equal the first four values of ePGMTrigger, so a cast between
 * them keeps the name.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum ePGMArm
    {
        [EnumMember]
        Ignore,

        [EnumMember]
        On,

        [EnumMember]
        Off,

        [EnumMember]
        Pulse
    }
}
