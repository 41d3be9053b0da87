/*
 * Four default profiles numbered 0 to 3 by position. Regular, at 0, is what an unset field holds.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eHlxDefault
    {
        [EnumMember]
        Regular,
        [EnumMember]
        Cenelec,
        [EnumMember]
        RegularDelRF,
        [EnumMember]
        CenelecDelRF,
    }
}
