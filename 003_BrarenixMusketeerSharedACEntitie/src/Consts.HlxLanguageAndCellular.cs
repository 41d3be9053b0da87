/*
 * Declares two serializable enums: a language list holding only ENG at 0, and the cellular network
 * kinds Not_Exists (1000) and GPRS (2101).
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract]
    public enum eHLXLanguage
    {
        [EnumMember]
        ENG = 0,
    }

    [DataContract]
    public enum eCellularNetworkType
    {
        [EnumMember]
        Not_Exists = 1000,

        [EnumMember]
        GPRS = 2101,
    }
}
