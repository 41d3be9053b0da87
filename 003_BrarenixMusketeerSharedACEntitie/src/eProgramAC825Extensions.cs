/*
 * Outcome codes UpdatedOK 0 through TimeOut 3; the aliases reuse these values, so NoAnswer equals
 * TimeOut and Succeed equals UpdatedOK.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    public enum eProgramAC825Extensions
    {
        [EnumMember]
        UpdatedOK,

        [EnumMember]
        FailedReset,

        [EnumMember]
        FailedTryAgain,

        [EnumMember]
        TimeOut,
        Succeed = UpdatedOK,
        Fail = FailedReset,
        CommunicationProblem = FailedTryAgain,
        NoAnswer = TimeOut,
    }
}
