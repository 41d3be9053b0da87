/*
 * Sort order User 1 or Date 2; 0 has no member.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract]
    public enum eTASortReport
    {
        [EnumMember]
        User = 1,
        
        [EnumMember]
        Date = 2
    }
}
