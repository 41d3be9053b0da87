using System;
using System.Data;
using System.Threading;

using Brarenix.Reporting.Data;

namespace Brarenix.Musketeer.Server.ACDAL.Reporting
{
	/// <summary>
	/// Exposes one supplied connection for commands and transactions. Closing the connection is
	/// left to the freeConnection callback, which Dispose invokes.
	/// </summary>
	public class ReportingDBContext : IReportingDBContext
	{
		private Action<IDbConnection> FreeConnection;

		private IDbConnection Connection { get; set; }

		public ReportingDBContext(IDbConnection connection, Action<IDbConnection> freeConnection)
		{
			if (connection == null)
				throw new ArgumentNullException("connection");
			if (freeConnection == null)
				throw new ArgumentNullException("freeConnection");

			Connection = connection;
			FreeConnection = freeConnection;
		}

		public IDbTransaction BeginTransaction()
		{
			return Connection.BeginTransaction();
		}

		public IDbCommand CreateCommand()
		{
			return Connection.CreateCommand();
		}

		public void Dispose()
		{
			// Swapping in a no-op first means the callback runs at most once, even if Dispose is
			// called repeatedly or concurrently.
			var fn = Interlocked.Exchange(ref FreeConnection, c => { });

			fn(Connection);
		}
	}
}
