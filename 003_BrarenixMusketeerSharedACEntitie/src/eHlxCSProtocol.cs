/*
 * Four protocol choices numbered 0 to 3. CID is pinned at 0 and the rest count up; names starting
 * with a digit need a leading underscore.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract]
    public enum eHlxCSProtocol
    {
        [EnumMember]
        CID = 0,
        [EnumMember]
        SIA,
        [EnumMember]
        _1900_2300,
        [EnumMember]
        _1800_2100,
    }
}
