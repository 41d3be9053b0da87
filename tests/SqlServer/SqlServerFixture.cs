// Starts the SQL Server stand-in (stubs/SqlServer) for the tests of this folder: on the address
// that BRARENIX_SQLSERVER names ("127.0.0.1,port"), or else
// as a process of its own on a free 127.0.0.1 port with a new database built from 002's schema
// (the copy of Schema.sql beside the stand-in), in a folder of its own where the databases that
// the tests make go too.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Brarenix.Tests.SqlServer
{
    /// <summary>The test classes that share one stand-in, one after the other.</summary>
    [Xunit.CollectionDefinition("SqlServer")]
    public sealed class SqlServerCollection : Xunit.ICollectionFixture<SqlServerFixture> { }

    public sealed class SqlServerFixture : IDisposable
    {
        private readonly Process _process;
        private readonly string _dbFile;

        public string ConnectionString { get; }

        /// <summary>The same server's master database.</summary>
        public string MasterConnectionString => ConnectionString.Replace("Database=AxTraxNG", "Database=master");

        public SqlServerFixture()
        {
            string server = Environment.GetEnvironmentVariable("BRARENIX_SQLSERVER");
            if (string.IsNullOrEmpty(server))
            {
                string root = RepoRoot();
                string exe = FindStandIn(root);
                var l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                int port = ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();
                _dbFile = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"), "AxTraxNG.sqlite");
                Directory.CreateDirectory(Path.GetDirectoryName(_dbFile));
                _process = new Process
                {
                    StartInfo = new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + _dbFile + "\"")
                    {
                        UseShellExecute = false,
                        RedirectStandardOutput = true,
                        RedirectStandardError = true,
                    }
                };
                // Both streams are read all along: the stand-in logs each failed statement, and a
                // full pipe would stop it.
                var log = new System.Text.StringBuilder();
                var listening = new System.Threading.ManualResetEventSlim();
                _process.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.Contains("listening")) listening.Set(); };
                _process.ErrorDataReceived += (s, e) => { lock (log) if (log.Length < 10000) log.AppendLine(e.Data); };
                _process.Start();
                _process.BeginOutputReadLine();
                _process.BeginErrorReadLine();
                if (!listening.Wait(TimeSpan.FromSeconds(60)))
                {
                    try { _process.Kill(); } catch (InvalidOperationException) { }
                    lock (log) throw new InvalidOperationException("SQL Server stand-in did not start: " + log);
                }
                server = "127.0.0.1," + port;
            }
            ConnectionString = "Server=" + server + ";Database=AxTraxNG;User Id=sa;Password=standin;Connect Timeout=30";
        }

        /// <summary>The folder of the test assembly (the runner's base folder may be its own).</summary>
        private static string Here => Path.GetDirectoryName(typeof(SqlServerFixture).Assembly.Location);

        private static string RepoRoot()
        {
            foreach (string start in new[] { Here, Environment.CurrentDirectory })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "Brarenix.sln")))
                        return d.FullName;
            return Environment.CurrentDirectory;
        }

        private static string FindStandIn(string root)
        {
            string[] places =
            {
                Path.Combine(Here, "..", "..", "SqlServerStandIn", "debug", "SqlServerStandIn.exe"),
                Path.Combine(root, "stubs", "SqlServer", "bin", "Debug", "SqlServerStandIn.exe"),
            };
            foreach (var p in places)
                if (File.Exists(p))
                    return Path.GetFullPath(p);
            throw new FileNotFoundException("SqlServerStandIn.exe not built (dotnet build Brarenix.sln): " + places[1], places[1]);
        }

        public void Dispose()
        {
            if (_process != null)
            {
                try { _process.Kill(); _process.WaitForExit(5000); } catch (InvalidOperationException) { }
                try { Directory.Delete(Path.GetDirectoryName(_dbFile), true); } catch (IOException) { }
            }
        }
    }
}
