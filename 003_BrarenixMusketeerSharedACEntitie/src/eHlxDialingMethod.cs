/*
 * Three dialing methods numbered 0 to 2. The underscores are there because identifiers cannot
 * begin with a digit.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract]
    public enum eHlxDialingMethod
    {
        [EnumMember]
        _63_67 = 0,
        [EnumMember]
        _60_40,
        [EnumMember]
        Tone,
    }
}
