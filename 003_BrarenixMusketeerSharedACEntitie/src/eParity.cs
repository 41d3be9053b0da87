/*
 * Serial parity choices No 0, Odd 1 and Even 2; No is the default.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract]
    public enum eParity
    {
        [EnumMember]
        No,
        [EnumMember]
        Odd,
        [EnumMember]
        Even
    }
}
