/*
 * Relay setting NO 0 or NC 1, with NO as the default.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eSirenRelay
    {
        [EnumMember]
        NO,

        [EnumMember]
        NC
    }
}
