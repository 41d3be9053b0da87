/*
 * Two actions, Ignore 0 and Pulse 1; Pulse is 3 in ePGMArm and ePGMTrigger.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum ePGMAction
    {
        [EnumMember]
        Ignore,

        [EnumMember]
        Pulse
    }
}
