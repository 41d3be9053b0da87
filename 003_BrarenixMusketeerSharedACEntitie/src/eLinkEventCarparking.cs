/*
 * Car parking link event codes 0x91 to 0x93. No member is 0, so the default value of this enum has
 * no name.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eLinkEventCarparking
    {
        [EnumMember]
        EnterFull = 0x91,
        [EnumMember]
        ExitFull = 0x92,
        [EnumMember]
        AccDenied = 0x93,
    }
}
