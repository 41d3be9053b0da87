/*
 * Tags a traced protocol message as Send 0, Receive 1 or ValidationError 2.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    public enum ePROTOCOL_TRACING
    {
        [EnumMember]
        Send,
        [EnumMember]
        Receive,
        [EnumMember]
        ValidationError
    }
}
