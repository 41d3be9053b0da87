/*
 * Closed, open and trouble states, coded 0 to 2.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eInOutStatus
    {
        [EnumMember]
        Closed = 0,
        [EnumMember]
        Open = 1,
        [EnumMember]
        Trouble = 2,
        /// <summary>
        /// The e-prefixed names are aliases without [EnumMember], so they are not in the data
        /// contract. A value set through eOpen still serializes as Open.
        /// </summary>
        eClosed = Closed,
        eOpen = Open,
        eTroubleAlarm = Trouble,
    }
}
