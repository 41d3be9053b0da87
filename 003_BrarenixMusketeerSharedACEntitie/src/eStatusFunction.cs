/*
 * Starts at Default = 1, so TogglePGM1 2 and TogglePGM2 3 match the values in eRemoteFunction.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eStatusFunction
    {
        [EnumMember]
        Default = 1,

        [EnumMember]
        TogglePGM1,

        [EnumMember]
        TogglePGM2
    }
}
