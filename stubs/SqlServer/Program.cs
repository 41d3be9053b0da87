// Stand-in for SQL Server (the host of 002's data layer): starts a TDS listener on 127.0.0.1
// that runs each statement on a SQLite file. On first start it creates that file from the
// T-SQL schema script of 002 (Schema.sql). The file holds the database AxTraxNG; other databases
// (copies) are <name>.sqlite beside it.
//
//   mono SqlServerStandIn.exe [port] [database file] [schema script]
//   defaults: 14330, AxTraxNG.sqlite beside the program, Schema.sql beside the program (a copy
//   of 002's src/Database/Schema.sql made by the build)
using System;
using System.IO;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 14330;
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string dbFile = args.Length > 1 ? args[1] : Path.Combine(dir, "AxTraxNG.sqlite");
            string schema = args.Length > 2 ? args[2] : FindSchema(dir);
            try
            {
                var server = new TdsServer(port, dbFile, schema);
                server.Start();
                Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + server.Port + ", database " + dbFile);
                Console.Out.Flush();
                // Runs until the process is ended (or standard input closes when told to wait on it).
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                return 1;
            }
        }

        /// <summary>Looks for 002's schema script beside the program, then upwards from its folder.</summary>
        internal static string FindSchema(string dir)
        {
            if (File.Exists(Path.Combine(dir, "Schema.sql")))
                return Path.Combine(dir, "Schema.sql");
            for (var d = new DirectoryInfo(dir); d != null; d = d.Parent)
            {
                string p = Path.Combine(d.FullName, "002_BrarenixMusketeerServerACDAL", "src", "Database", "Schema.sql");
                if (File.Exists(p))
                    return p;
            }
            return null;
        }
    }
}
