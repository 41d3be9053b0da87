/*
 * Client is 0 and the default, Mixed is 1 and Server is 2. The enum is marked only with
 * [DataContract].
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System.Runtime.Serialization;

    [DataContract]
    public enum eMode
    {
        [EnumMember]
        Client = 0x00,
        [EnumMember]
        Mixed = 0x01,
        [EnumMember]
        Server = 0x02,
    }
}
