using System;
using System.Data;

namespace Brarenix.Reporting.Data
{
    /// <summary>
    /// One database connection lent to a report handler; Dispose hands it back.
    /// </summary>
    public interface IReportingDBContext : IDisposable
    {
        IDbTransaction BeginTransaction();

        IDbCommand CreateCommand();
    }
}
