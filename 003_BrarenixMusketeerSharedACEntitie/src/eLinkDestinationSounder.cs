/*
 * Sounder destinations are coded 2 to 4. No member is 0, so the default value has no name.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eLinkDestinationSounder
    {
        [EnumMember]
        Siren = 0x02,
        [EnumMember]
        Bell = 0x03,
        [EnumMember]
        Chime = 0x04
    }
}
