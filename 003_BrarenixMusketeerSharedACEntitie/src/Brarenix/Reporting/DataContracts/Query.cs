using System;
using System.Runtime.Serialization;

namespace Brarenix.Reporting.DataContracts
{
    /// <summary>
    /// A request for report data. The reporting service picks the handler registered for the
    /// query's own type.
    /// </summary>
    [DataContract, Serializable]
    public abstract class Query
    {
    }

    /// <summary>
    /// What a query gives back. A handler that fails sets IsSuccess false and tells why in
    /// ErrorMessage; the derived results carry the data.
    /// </summary>
    [DataContract, Serializable]
    public class QueryResult
    {
        public QueryResult()
        {
            IsSuccess = true;
        }

        [DataMember]
        public bool IsSuccess { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        public static QueryResult Failure(string errorMessage)
        {
            return new QueryResult { IsSuccess = false, ErrorMessage = errorMessage };
        }
    }

    /// <summary>
    /// A request that changes report data; the reporting service picks the handler registered for
    /// the command's own type.
    /// </summary>
    [DataContract, Serializable]
    public abstract class Command
    {
    }
}
