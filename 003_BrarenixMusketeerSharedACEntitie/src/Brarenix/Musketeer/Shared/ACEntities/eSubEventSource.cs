using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Where on a panel an event comes from, as the byte carried in the event's source.
    /// </summary>
    [DataContract, Serializable]
    public enum eSubEventSource : byte
    {
        [EnumMember] General = 0,
        [EnumMember] ReaderIn = 1,
        [EnumMember] ReaderOut = 2,
    }
}
