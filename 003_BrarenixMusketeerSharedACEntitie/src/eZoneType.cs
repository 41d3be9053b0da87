/*
 * Defines the zone kinds as a serializable data-contract enum; two trailing members are aliases
 * that reuse earlier numeric values.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Drawing.Design;


namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eZoneType
    {

        [EnumMember]
        Interior,

        [EnumMember]
        InteriorFollower,

        [EnumMember()]
        Perimeter,

        [EnumMember()]
        Delay = 3,

        [EnumMember()]
        Fire,

        [EnumMember()]
        Silent,

        [EnumMember()]
        Audible,

        [EnumMember()]
        NoSecure,

        /// <summary>
        /// Equals Perimeter, value 2, so the two compare equal.
        /// </summary>
        [EnumMember()]
        Delay1 = Perimeter,

        /// <summary>
        /// Equals Delay, value 3.
        /// </summary>
        [EnumMember()]
        Delay2 = Delay,

    }
}
