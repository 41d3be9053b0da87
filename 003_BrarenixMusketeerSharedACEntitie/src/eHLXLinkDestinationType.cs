/*
 * Link destination kinds: AC is 0 and therefore the default, and Cameras is 1.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eHLXLinkDestinationType
    {
        [EnumMember]
        AC = 0,
        [EnumMember]
        Cameras = 1,
    }
}
