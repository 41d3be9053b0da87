/*
 * Marks which end of a link is meant: Source is 0 and the default, and Destination is 1.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eLinkSourceDest
    {
        [EnumMember]
        Source = 0,
        [EnumMember]
        Destination = 1
    }
}
