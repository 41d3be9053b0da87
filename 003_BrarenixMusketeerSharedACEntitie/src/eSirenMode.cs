/*
 * Siren modes Away 0 and AwayHome 1; Away is the default.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eSirenMode
    {
        [EnumMember]
        Away,

        [EnumMember]
        AwayHome
    }
}
