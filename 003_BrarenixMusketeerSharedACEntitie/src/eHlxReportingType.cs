/*
 * Two HLX reporting choices: Private is 0 and the default, and Pager is 1.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eHlxReportingType
    {
        [EnumMember]
        Private = 0,
        [EnumMember]
        Pager = 1
    }
}
