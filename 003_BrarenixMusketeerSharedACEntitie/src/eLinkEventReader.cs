/*
 * Reader link event codes run from 0x41 to 0x50. 0x43 and 0x45 have no member, so casting either
 * one gives an unnamed value.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eLinkEventReader
    {
        [EnumMember]
        AccessGranted = 0x41,
        [EnumMember]
        AccessDenied = 0x42,
        //0x43 reserved
        [EnumMember]
        BellButton = 0x44,
        //0x45 reserved
        [EnumMember]
        ReaderTamper = 0x46,
        /// <summary>
        /// From ReaderTamper at 0x46 the codes run without a gap up to CardAndCardMode at 0x50.
        /// </summary>
        [EnumMember]
        AccessDeniedSelectedUser = 0x47,
        [EnumMember]
        Handicap = 0x48,
        [EnumMember]
        AccessGrantedSelectedUser = 0x49,
        [EnumMember]
        UserOutputGroup = 0x4A,
        /// <summary>
        /// Timed, door and global antipassback each have their own code, 0x4B to 0x4D, so a handler
        /// for one of them does not cover the others.
        /// </summary>
        [EnumMember]
        TimedAntipassback = 0x4B,
        [EnumMember]
        DoorAntipassback = 0x4C,
        [EnumMember]
        GlobalAntipassback = 0x4D,
        [EnumMember]
        SecureMode = 0x4E,
        [EnumMember]
        DuressCode = 0x4F,
        [EnumMember]
        CardAndCardMode = 0x50
    }
}
