/*
 * Flow-control choices numbered 0 to 3 by position, so inserting a member renumbers every member
 * after it.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract]
    public enum eFlowControl
    {
        [EnumMember]
        None,
        [EnumMember]
        XON_XOFF,
        [EnumMember]
        CTS_RTS_OLD,
        [EnumMember]
        CTS_RTS_NEW,
    }
}
