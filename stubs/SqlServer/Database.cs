// Stand-in for SQL Server: the SQLite files. The stand-in's own file holds the database AxTraxNG;
// any other database (made by CREATE DATABASE or RESTORE DATABASE) is <name>.sqlite beside it.
// On first start the file is created from the T-SQL schema script (batches split at GO lines):
// tables, views, stored procedures and the starting rows. The T-SQL type of every column is kept
// in __standin_columns, since the result types that SqlClient reads come from it; procedure
// bodies are kept in __standin_procs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using SQLitePCL;

namespace SqlServerStandIn
{
    internal static class Database
    {
        private static readonly object Lock = new object();
        private static bool _providerSet;

        /// <summary>table -> column -> T-SQL type.</summary>
        public static readonly Dictionary<string, Dictionary<string, string>> Columns =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        public static readonly HashSet<string> Identity = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>procedure -> (parameter names with defaults, body).</summary>
        public static readonly Dictionary<string, Procedure> Procedures = new Dictionary<string, Procedure>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The database that the stand-in's own file holds.</summary>
        public const string MainName = "AxTraxNG";
        public static string MainFile;

        /// <summary>
        /// The file of a database: the stand-in's own file for AxTraxNG, else &lt;name&gt;.sqlite beside
        /// it; null for master (it has no file here) and for a name that cannot be a file name.
        /// </summary>
        public static string FileOf(string name)
        {
            if (string.Equals(name, MainName, StringComparison.OrdinalIgnoreCase))
                return MainFile;
            if (string.IsNullOrEmpty(name) || name.Equals("master", StringComparison.OrdinalIgnoreCase) || name.StartsWith(".") || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return null;
            return Path.Combine(Path.GetDirectoryName(MainFile), name + ".sqlite");
        }

        public static void Delete(string file)
        {
            foreach (var f in new[] { file, file + "-wal", file + "-shm" })
                if (File.Exists(f)) File.Delete(f);
        }

        internal sealed class Procedure
        {
            public List<KeyValuePair<string, string>> Params = new List<KeyValuePair<string, string>>();
            public string Body;
        }

        public static sqlite3 Open(string file)
        {
            lock (Lock)
            {
                if (!_providerSet)
                {
                    raw.SetProvider(new SQLite3Provider_e_sqlite3());
                    _providerSet = true;
                }
            }
            sqlite3 db;
            int rc = raw.sqlite3_open_v2(file, out db, raw.SQLITE_OPEN_READWRITE | raw.SQLITE_OPEN_CREATE | raw.SQLITE_OPEN_FULLMUTEX, null);
            if (rc != raw.SQLITE_OK)
                throw new InvalidOperationException("cannot open " + file + ": " + rc);
            raw.sqlite3_busy_timeout(db, 30000);
            return db;
        }

        public static void Prepare(string file, string schemaFile)
        {
            bool fresh = !File.Exists(file) || new FileInfo(file).Length == 0;
            if (fresh && (schemaFile == null || !File.Exists(schemaFile)))
                throw new FileNotFoundException("schema script not found (third argument)", schemaFile ?? "Schema.sql");
            if (fresh)
            {
                try
                {
                    Create(file, schemaFile);
                }
                catch
                {
                    // A half-built file would be taken as built on the next start.
                    Delete(file);
                    throw;
                }
            }
            using (var s = new Session(file))
                Load(s);
        }

        private static void Create(string file, string schemaFile)
        {
            CreateEmpty(file);
            using (var s = new Session(file))
            {
                raw.sqlite3_exec(s.Db, "BEGIN");
                foreach (var batch in Regex.Split(File.ReadAllText(schemaFile), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (batch.Trim().Length == 0) continue;
                    var w = new TokenWriter();
                    if (!s.ExecuteBatch(batch, null, w, false))
                        throw new InvalidOperationException("schema script failed: " + s.LastError + "\n" + batch);
                }
                raw.sqlite3_exec(s.Db, "COMMIT");
            }
        }

        /// <summary>A database without tables (CREATE DATABASE): only the stand-in's own two.</summary>
        public static void CreateEmpty(string file)
        {
            using (var s = new Session(file))
            {
                raw.sqlite3_exec(s.Db, "PRAGMA journal_mode=WAL");
                raw.sqlite3_exec(s.Db, "CREATE TABLE __standin_columns (tbl TEXT, col TEXT, type TEXT, ident INTEGER, PRIMARY KEY (tbl, col))");
                raw.sqlite3_exec(s.Db, "CREATE TABLE __standin_procs (name TEXT PRIMARY KEY, params TEXT, body TEXT)");
            }
        }

        /// <summary>
        /// A batch that defines a function or a procedure: a function is taken as made (the stand-in
        /// has the schema's functions built in, Translator); a procedure is kept with its parameters.
        /// False for any other batch.
        /// </summary>
        public static bool Define(Session s, string batch)
        {
            if (Regex.IsMatch(batch, @"^(\s*--[^\n]*\n)*\s*CREATE\s+FUNCTION\b", RegexOptions.IgnoreCase))
                return true;
            var m = Regex.Match(batch, @"^(?:\s*--[^\n]*\n)*\s*CREATE\s+PROC(?:EDURE)?\s+(?:\[?dbo\]?\.)?\[?(\w+)\]?(.*?)\bAS\b(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (!m.Success)
                return false;
            s.Exec("INSERT OR REPLACE INTO __standin_procs VALUES (@n, @p, @b)", "@n", m.Groups[1].Value, "@p", m.Groups[2].Value.Trim(), "@b", m.Groups[3].Value);
            lock (Columns)
                AddProcedure(m.Groups[1].Value, m.Groups[2].Value.Trim(), m.Groups[3].Value);
            return true;
        }

        private static void AddProcedure(string name, string parameters, string body)
        {
            var p = new Procedure { Body = body };
            foreach (Match pm in Regex.Matches(parameters, @"(@\w+)\s+[^,=]+?(?:\s*=\s*([^,\s]+))?\s*(?:OUT(?:PUT)?)?\s*(?:,|$)", RegexOptions.IgnoreCase))
                p.Params.Add(new KeyValuePair<string, string>(pm.Groups[1].Value, pm.Groups[2].Success ? pm.Groups[2].Value : null));
            Procedures[name] = p;
        }

        private static void Load(Session s)
        {
            lock (Columns)
            {
                Columns.Clear();
                Identity.Clear();
                foreach (var r in s.Query("SELECT tbl, col, type, ident FROM __standin_columns"))
                    Remember((string)r[0], (string)r[1], (string)r[2], (long)r[3] != 0, null);
                foreach (var r in s.Query("SELECT name, params, body FROM __standin_procs"))
                    AddProcedure((string)r[0], (string)r[1], (string)r[2]);
            }
        }

        public static void Remember(string table, string col, string type, bool identity, Session persistWith)
        {
            lock (Columns)
            {
                Dictionary<string, string> cols;
                if (!Columns.TryGetValue(table, out cols))
                    Columns[table] = cols = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                cols[col] = type;
                if (identity) Identity.Add(table + "." + col);
            }
            persistWith?.Exec("INSERT OR REPLACE INTO __standin_columns VALUES (@t, @c, @y, @i)", "@t", table, "@c", col, "@y", type, "@i", identity ? 1L : 0L);
        }

        public static string TypeOf(string table, string col, out bool identity)
        {
            identity = false;
            if (table == null || col == null) return null;
            lock (Columns)
            {
                Dictionary<string, string> cols;
                string type;
                if (Columns.TryGetValue(table, out cols) && cols.TryGetValue(col, out type))
                {
                    identity = Identity.Contains(table + "." + col);
                    return type;
                }
            }
            return null;
        }
    }
}
