using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// The guard-tour reports; DTReportParams maps each to the stored procedure that builds it.
    /// </summary>
    [DataContract, Serializable]
    public enum DTReportsSP
    {
        [EnumMember] Tracks,
        [EnumMember] Plans,
        [EnumMember] OperatorAction,
        [EnumMember] UploadedData,
        [EnumMember] HistoryPatrols,
        [EnumMember] Mismatched,
        [EnumMember] EventHistory,
    }
}
