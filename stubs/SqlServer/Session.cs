// Stand-in for SQL Server: one client connection's SQLite connection. Runs the statements of a
// batch or RPC call (with its parameters and DECLAREd variables), writes their results as TDS
// tokens, and keeps the connection's transaction.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SQLitePCL;

namespace SqlServerStandIn
{
    internal sealed class SqlError : Exception
    {
        public int Number;
        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    internal sealed class Session : IDisposable
    {
        public readonly sqlite3 Db;
        private readonly bool _persistSchema;
        private long _tranId;
        private bool _inTran;
        public string NewDatabase;
        private bool _fmtOnly;
        private int _lastHandle;
        private readonly Dictionary<int, string> _prepared = new Dictionary<int, string>();
        private string _bulkTable;
        public string LastError;

        private sealed class ReturnSignal : Exception { }

        public Session(string file, string database = null)
        {
            Db = Database.Open(file);
            _persistSchema = true;
            // sys.database_files of the connection's database: its one data file, its size in
            // 8 KB pages as SQL Server counts them.
            if (database != null)
            {
                Exec("CREATE TEMP TABLE __standin_database (name TEXT, physical_name TEXT)");
                Exec("INSERT INTO __standin_database VALUES (@n, @f)", "@n", database, "@f", file);
                Exec("CREATE TEMP VIEW __standin_database_files AS SELECT name, physical_name, 0 AS type, 'ROWS' AS type_desc, "
                    + "(SELECT (page_count * page_size + 8191) / 8192 FROM pragma_page_count('main'), pragma_page_size('main')) AS size FROM __standin_database");
            }
        }

        public void Dispose()
        {
            if (_inTran) raw.sqlite3_exec(Db, "ROLLBACK");
            raw.sqlite3_close_v2(Db);
        }

        #region plain helpers
        internal void Exec(string sql, params object[] nameValues)
        {
            var vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i + 1 < nameValues.Length; i += 2) vars[(string)nameValues[i]] = nameValues[i + 1];
            Run(new SqlStmt { Sql = sql }, vars, out _, out _);
        }

        internal List<object[]> Query(string sql)
        {
            List<object[]> rows;
            Run(new SqlStmt { Sql = sql }, new Dictionary<string, object>(), out rows, out _);
            return rows;
        }
        #endregion

        #region batches
        /// <summary>Runs a T-SQL batch; false (and an ERROR token) when a statement failed.</summary>
        public bool ExecuteBatch(string sql, Dictionary<string, object> vars, TokenWriter w, bool inProc)
        {
            vars = vars ?? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            byte done = inProc ? TokenWriter.TOKEN_DONEINPROC : TokenWriter.TOKEN_DONE;
            bool ok = true;
            try
            {
                if (!Database.Define(this, sql))
                    RunList(Translator.Parse(sql), vars, w, done);
            }
            catch (ReturnSignal) { }
            catch (Exception ex)
            {
                ok = false;
                var se = ex as SqlError;
                LastError = ex.Message;
                Console.Error.WriteLine("stand-in: " + ex.Message + (ex is SqlError ? "" : "\n  in: " + sql));
                w.Error(se != null ? se.Number : 50000, 16, ex.Message);
                w.Done(done, TokenWriter.DONE_ERROR | (_inTran ? TokenWriter.DONE_INXACT : 0), 0, 0);
            }
            if (!inProc)
                w.Done(TokenWriter.TOKEN_DONE, _inTran ? TokenWriter.DONE_INXACT : 0, 0, 0);
            return ok;
        }

        private void RunList(List<Stmt> list, Dictionary<string, object> vars, TokenWriter w, byte done)
        {
            foreach (var st in list)
            {
                int more = TokenWriter.DONE_MORE | (_inTran ? TokenWriter.DONE_INXACT : 0);
                switch (st)
                {
                    case SqlStmt s:
                        {
                            List<object[]> rows;
                            long changes;
                            var cols = Run(s, vars, out rows, out changes);
                            if (s.TableColumns != null)
                            {
                                foreach (var c in s.TableColumns)
                                    Database.Remember(s.Table, c.Key, c.Value, s.IdentityColumns.Contains(c.Key), _persistSchema ? this : null);
                                w.Done(done, more, 0, 0);
                            }
                            else if (s.AssignVars != null)
                            {
                                if (rows.Count > 0)
                                {
                                    var last = rows[rows.Count - 1];
                                    for (int i = 0; i < s.AssignVars.Count && i < last.Length; i++)
                                        vars[s.AssignVars[i]] = last[i];
                                }
                            }
                            else if (cols != null)
                            {
                                if (_fmtOnly) rows.Clear();
                                w.ColMetadata(cols);
                                foreach (var r in rows) w.Row(cols, r);
                                w.Done(done, more | TokenWriter.DONE_COUNT, s.CurCmd == 0 ? 0xC1 : s.CurCmd, rows.Count);
                            }
                            else
                                w.Done(done, more | TokenWriter.DONE_COUNT, s.CurCmd, changes);
                            break;
                        }
                    case IfStmt f:
                        {
                            bool cond = true;
                            if (f.CondSql != null)
                            {
                                List<object[]> rows;
                                Run(new SqlStmt { Sql = f.CondSql }, vars, out rows, out _);
                                cond = rows.Count > 0 && rows[0][0] is long l && l != 0;
                            }
                            RunList(cond ? f.Then : f.Else, vars, w, done);
                            break;
                        }
                    case DeclareStmt d:
                        foreach (var v in d.Vars)
                        {
                            object val = null;
                            if (v.Value != null)
                            {
                                List<object[]> rows;
                                Run(new SqlStmt { Sql = v.Value }, vars, out rows, out _);
                                val = rows.Count > 0 ? rows[0][0] : null;
                            }
                            vars[v.Key] = val;
                        }
                        break;
                    case TranStmt t:
                        if (t.Kind == "BEGIN") Begin(w);
                        else if (t.Kind == "COMMIT") Commit(w);
                        else Rollback(w);
                        w.Done(done, TokenWriter.DONE_MORE | (_inTran ? TokenWriter.DONE_INXACT : 0), 0, 0);
                        break;
                    // USE accepts any name without checking that the database exists, unlike SQL
                    // Server, which raises error 911 for an unknown database.
                    case UseStmt u:
                        w.EnvChange(1, u.Database, "");
                        NewDatabase = u.Database;
                        break;
                    case ReturnStmt _:
                        throw new ReturnSignal();
                    case NoopStmt n:
                        if (n.FmtOnly.HasValue) _fmtOnly = n.FmtOnly.Value;
                        break;
                    case BulkStmt b:
                        _bulkTable = b.Table;
                        w.Done(done, more, 0, 0);
                        break;
                    case ExecStmt e:
                        Exec(e, vars, w, done);
                        break;
                    case DatabaseStmt d:
                        DatabaseWork(d, vars);
                        w.Done(done, more, 0, 0);
                        break;
                }
            }
        }

        /// <summary>Prepares, binds and steps one statement; the result columns (null when it returns none).</summary>
        private List<Column> Run(SqlStmt s, Dictionary<string, object> vars, out List<object[]> rows, out long changes)
        {
            rows = new List<object[]>();
            changes = 0;
            sqlite3_stmt stmt;
            int rc = raw.sqlite3_prepare_v2(Db, s.Sql, out stmt);
            if (rc != raw.SQLITE_OK)
                throw Error(s.Sql);
            try
            {
                int pc = raw.sqlite3_bind_parameter_count(stmt);
                for (int i = 1; i <= pc; i++)
                {
                    string name = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string();
                    object v;
                    vars.TryGetValue(name ?? "", out v);
                    Bind(stmt, i, v);
                }
                int n = raw.sqlite3_column_count(stmt);
                while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
                {
                    var r = new object[n];
                    for (int i = 0; i < n; i++)
                    {
                        switch (raw.sqlite3_column_type(stmt, i))
                        {
                            case raw.SQLITE_INTEGER: r[i] = raw.sqlite3_column_int64(stmt, i); break;
                            case raw.SQLITE_FLOAT: r[i] = raw.sqlite3_column_double(stmt, i); break;
                            case raw.SQLITE_TEXT: r[i] = raw.sqlite3_column_text(stmt, i).utf8_to_string(); break;
                            case raw.SQLITE_BLOB: r[i] = raw.sqlite3_column_blob(stmt, i).ToArray(); break;
                            default: r[i] = null; break;
                        }
                    }
                    rows.Add(r);
                }
                if (rc != raw.SQLITE_DONE)
                    throw Error(s.Sql);
                changes = raw.sqlite3_changes(Db);
                if (n == 0)
                    return null;
                var cols = new List<Column>();
                for (int i = 0; i < n; i++)
                    cols.Add(ResolveColumn(stmt, s, i, rows));
                return cols;
            }
            finally
            {
                raw.sqlite3_finalize(stmt);
            }
        }

        private SqlError Error(string sql)
        {
            string msg = raw.sqlite3_errmsg(Db).utf8_to_string();
            int number = 50000;
            // Every other SQLite error gets 50000, and a unique violation always gets 2627, unlike
            // SQL Server, which gives its own number for each error and 2601 for a duplicate key
            // in a unique index.
            if (msg.Contains("UNIQUE constraint") || msg.Contains("PRIMARY KEY")) number = 2627;
            else if (msg.Contains("FOREIGN KEY")) number = 547;
            else if (msg.Contains("no such table")) number = 208;
            else if (msg.Contains("no such column")) number = 207;
            else if (msg.Contains("syntax error")) number = 102;
            else if (msg.Contains("NOT NULL constraint")) number = 515;
            // The message is SQLite's own text with the failing SQL appended, not the message SQL
            // Server would send for the same error number.
            return new SqlError(number, msg + " [" + sql + "]");
        }

        private static void Bind(sqlite3_stmt stmt, int i, object v)
        {
            switch (v)
            {
                case null: raw.sqlite3_bind_null(stmt, i); break;
                case long l: raw.sqlite3_bind_int64(stmt, i, l); break;
                case int n: raw.sqlite3_bind_int64(stmt, i, n); break;
                case bool b: raw.sqlite3_bind_int64(stmt, i, b ? 1 : 0); break;
                case double d: raw.sqlite3_bind_double(stmt, i, d); break;
                case byte[] bl: raw.sqlite3_bind_blob(stmt, i, bl); break;
                case DateTime dt: raw.sqlite3_bind_text(stmt, i, Values.FormatDate(dt)); break;
                default: raw.sqlite3_bind_text(stmt, i, Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)); break;
            }
        }

        private static Column ResolveColumn(sqlite3_stmt stmt, SqlStmt s, int i, List<object[]> rows)
        {
            string name = raw.sqlite3_column_name(stmt, i).utf8_to_string() ?? "";
            string table = raw.sqlite3_column_table_name(stmt, i).utf8_to_string();
            string origin = raw.sqlite3_column_origin_name(stmt, i).utf8_to_string();
            string hint = null;
            if (!s.HintByName.TryGetValue(name, out hint))
                s.HintByIndex.TryGetValue(i, out hint);
            bool identity = false;
            string type = hint ?? Database.TypeOf(table, origin, out identity) ?? Database.TypeOf(s.Table, name, out identity);
            if (type == null)
            {
                string decl = raw.sqlite3_column_decltype(stmt, i).utf8_to_string();
                if (decl != null) type = decl;
            }
            Column c = type != null ? Column.FromSqlType(name, type) : Column.FromValues(name, rows, i);
            c.Identity = identity;
            if (origin == null && (name.IndexOf('(') >= 0 || name.IndexOf(' ') >= 0))
                c.Name = ""; // SQL Server names no unaliased expression
            return c;
        }
        #endregion

        private void Exec(ExecStmt e, Dictionary<string, object> vars, TokenWriter w, byte done)
        {
            var args = new List<KeyValuePair<string, object>>();
            foreach (var a in e.Args)
            {
                List<object[]> rows;
                Run(new SqlStmt { Sql = a.Value }, vars, out rows, out _);
                args.Add(new KeyValuePair<string, object>(a.Key, rows.Count > 0 ? rows[0][0] : null));
            }
            if (e.Name.Equals("sp_tablecollations_100", StringComparison.OrdinalIgnoreCase))
            {
                // What SqlBulkCopy asks before a bulk load: the table's columns and their collations.
                string table = ((string)args[0].Value).Split('.').Last().Trim('[', ']');
                var cols = new List<Column>
                {
                    new Column { Name = "colid", Kind = ColKind.Int, Size = 4 },
                    new Column { Name = "name", Kind = ColKind.String },
                    new Column { Name = "tds_collation_100", Kind = ColKind.Binary },
                    new Column { Name = "collation_name", Kind = ColKind.String },
                };
                w.ColMetadata(cols);
                var info = Query("PRAGMA table_info(\"" + table.Replace("\"", "") + "\")");
                foreach (var r in info)
                {
                    bool text = Column.FromSqlType("", Database.TypeOf(table, (string)r[1], out _) ?? (string)r[2]).Kind == ColKind.String;
                    // Every text column reports one fixed collation, whatever the table declares,
                    // unlike SQL Server, which reports each column's own collation.
                    w.Row(cols, new object[] { (long)r[0] + 1, r[1], text ? new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 } : null, text ? "SQL_Latin1_General_CP1_CI_AS" : null });
                }
                w.Done(done, TokenWriter.DONE_MORE | TokenWriter.DONE_COUNT, 0xC1, info.Count);
                return;
            }
            Database.Procedure proc;
            if (!Database.Procedures.TryGetValue(e.Name, out proc))
                throw new SqlError(2812, "Could not find stored procedure '" + e.Name + "'.");
            var pvars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (var p in proc.Params)
                pvars[p.Key] = p.Value == null || p.Value.Equals("NULL", StringComparison.OrdinalIgnoreCase) ? null : (object)p.Value.Trim('\'');
            for (int i = 0; i < args.Count; i++)
                pvars[args[i].Key ?? (i < proc.Params.Count ? proc.Params[i].Key : "@" + i)] = args[i].Value;
            RunList(Translator.Parse(proc.Body), pvars, w, done);
        }

        /// <summary>
        /// CREATE, DROP, BACKUP and RESTORE DATABASE on the databases' files: a backup is a copy of
        /// the file (VACUUM INTO), a restore puts that copy in the database's place.
        /// </summary>
        private void DatabaseWork(DatabaseStmt d, Dictionary<string, object> vars)
        {
            string name = d.Name ?? Convert.ToString(Value(d.NameSql, vars));
            string file = Database.FileOf(name);
            if (file == null)
                throw new SqlError(15010, "The database '" + name + "' cannot be changed on this server.");
            bool exists = System.IO.File.Exists(file);
            switch (d.Kind)
            {
                case "CREATE":
                    if (exists) throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
                    Database.CreateEmpty(file);
                    break;
                // The file is deleted even while other sessions have it open, unlike SQL Server,
                // which refuses to drop a database in use (error 3702).
                case "DROP":
                    if (!exists && d.IfExists) break;
                    if (!exists) throw new SqlError(3701, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.");
                    Database.Delete(file);
                    break;
                case "BACKUP":
                    {
                        if (!exists) throw new SqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
                        string to = Convert.ToString(Value(d.FileSql, vars));
                        if (System.IO.File.Exists(to)) System.IO.File.Delete(to);
                        using (var source = new Session(file))
                            source.Exec("VACUUM INTO @to", "@to", to);
                        break;
                    }
                case "RESTORE":
                    {
                        string from = Convert.ToString(Value(d.FileSql, vars));
                        if (!System.IO.File.Exists(from)) throw new SqlError(3201, "Cannot open backup device '" + from + "'.");
                        // Error 3154 is raised here for any existing target without REPLACE,
                        // whatever the backup holds. SQL Server raises it only when the backup set
                        // is of a different database.
                        if (exists && !d.Replace) throw new SqlError(3154, "The backup set holds a backup of a database other than the existing '" + name + "' database.");
                        Database.Delete(file);
                        System.IO.File.Copy(from, file);
                        break;
                    }
            }
        }

        private object Value(string sql, Dictionary<string, object> vars)
        {
            List<object[]> rows;
            Run(new SqlStmt { Sql = sql }, vars, out rows, out _);
            return rows.Count > 0 ? rows[0][0] : null;
        }

        #region RPC
        public void ExecuteRpc(int procId, string name, List<RpcParam> pars, TokenWriter w)
        {
            var vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            string sql;
            int firstValue = 0;
            string pname = (name ?? "").Trim('[', ']');
            if (pname.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) pname = pname.Substring(4).Trim('[', ']');
            int handleOut = -1;
            if (procId == 10 || pname.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                sql = (string)pars[0].Value;
                firstValue = 2;
            }
            else if (procId == 11 || procId == 13 || pname.Equals("sp_prepare", StringComparison.OrdinalIgnoreCase) || pname.Equals("sp_prepexec", StringComparison.OrdinalIgnoreCase))
            {
                // sp_prepare / sp_prepexec: @handle OUTPUT, @params, @stmt[, values...]
                sql = (string)pars[2].Value;
                int handle = ++_lastHandle;
                _prepared[handle] = sql;
                pars[0].Value = (long)handle;
                handleOut = 0;
                firstValue = 3;
                if (procId == 11 || pname.Equals("sp_prepare", StringComparison.OrdinalIgnoreCase))
                {
                    w.ReturnStatus(0);
                    w.ReturnValue(0, pars[0].Name, ParamColumn(pars[0]), pars[0].Value);
                    w.Done(TokenWriter.TOKEN_DONEPROC, 0, 0, 0);
                    return;
                }
            }
            else if (procId == 12 || pname.Equals("sp_execute", StringComparison.OrdinalIgnoreCase))
            {
                _prepared.TryGetValue(Convert.ToInt32(pars[0].Value), out sql);
                if (sql == null)
                {
                    w.Error(8179, 16, "Could not find prepared statement with handle " + pars[0].Value + ".");
                    w.Done(TokenWriter.TOKEN_DONEPROC, TokenWriter.DONE_ERROR, 0, 0);
                    return;
                }
                firstValue = 1;
            }
            else if (procId == 15 || pname.Equals("sp_unprepare", StringComparison.OrdinalIgnoreCase))
            {
                _prepared.Remove(Convert.ToInt32(pars[0].Value));
                w.ReturnStatus(0);
                w.Done(TokenWriter.TOKEN_DONEPROC, 0, 0, 0);
                return;
            }
            else
            {
                Database.Procedure proc;
                if (!Database.Procedures.TryGetValue(pname, out proc))
                {
                    w.Error(2812, 16, "Could not find stored procedure '" + pname + "'.");
                    w.Done(TokenWriter.TOKEN_DONEPROC, TokenWriter.DONE_ERROR, 0, 0);
                    return;
                }
                sql = proc.Body;
                foreach (var p in proc.Params)
                    vars[p.Key] = p.Value == null || p.Value.Equals("NULL", StringComparison.OrdinalIgnoreCase) ? null : (object)p.Value.Trim('\'');
                // Parameters without a name take the procedure's order.
                for (int i = 0; i < pars.Count; i++)
                    if (string.IsNullOrEmpty(pars[i].Name) && i < proc.Params.Count) pars[i].Name = proc.Params[i].Key;
            }
            for (int i = firstValue; i < pars.Count; i++)
                if (!string.IsNullOrEmpty(pars[i].Name)) vars[pars[i].Name] = pars[i].Value;
            bool ok = ExecuteBatch(sql, vars, w, true);
            w.ReturnStatus(ok ? 0 : -6);
            if (handleOut >= 0)
                w.ReturnValue(0, pars[0].Name, ParamColumn(pars[0]), pars[0].Value);
            for (int i = firstValue; i < pars.Count; i++)
            {
                if (!pars[i].Output) continue;
                object v;
                vars.TryGetValue(pars[i].Name, out v);
                w.ReturnValue(i, pars[i].Name, ParamColumn(pars[i]), v);
            }
            w.Done(TokenWriter.TOKEN_DONEPROC, ok ? 0 : TokenWriter.DONE_ERROR, 0, 0);
        }

        private static Column ParamColumn(RpcParam p)
        {
            switch (p.TdsType)
            {
                case 0x26: case 0x38: return new Column { Kind = ColKind.Int, Size = p.MaxLen == 0 ? 4 : p.MaxLen };
                case 0x30: return new Column { Kind = ColKind.Int, Size = 1 };
                case 0x34: return new Column { Kind = ColKind.Int, Size = 2 };
                case 0x7F: return new Column { Kind = ColKind.Int, Size = 8 };
                case 0x68: case 0x32: return new Column { Kind = ColKind.Bit };
                case 0x6D: case 0x3E: return new Column { Kind = ColKind.Float, Size = 8 };
                case 0x6A: case 0x6C: return new Column { Kind = ColKind.Decimal, Precision = 38, Scale = p.Scale };
                case 0x6F: case 0x3D: case 0x28: case 0x2A: return new Column { Kind = ColKind.DateTime };
                case 0x24: return new Column { Kind = ColKind.Guid };
                case 0xA5: case 0xAD: case 0x22: return new Column { Kind = ColKind.Binary };
                default: return new Column { Kind = ColKind.String };
            }
        }
        #endregion

        /// <summary>The session as a new connection finds it (sp_reset_connection).</summary>
        public void Reset(TokenWriter w)
        {
            // This resets only the transaction, FMTONLY and the prepared handles. SQL Server's
            // sp_reset_connection also drops the connection's temporary tables and restores its
            // SET options.
            Rollback(w);
            _fmtOnly = false;
            _prepared.Clear();
        }

        #region transactions
        public void Begin(TokenWriter w)
        {
            // A BEGIN inside an open transaction changes nothing here, so the first COMMIT or
            // ROLLBACK ends the whole transaction. SQL Server instead raises @@TRANCOUNT on each
            // nested BEGIN TRANSACTION, and only the outermost COMMIT commits.
            if (!_inTran)
            {
                Check(raw.sqlite3_exec(Db, "BEGIN IMMEDIATE"));
                _inTran = true;
                _tranId++;
            }
            w.EnvChangeBytes(8, BitConverter.GetBytes(_tranId), new byte[0]);
        }

        public void Commit(TokenWriter w)
        {
            // A COMMIT without an open transaction is silently ignored here, unlike SQL Server,
            // which raises error 3902.
            if (!_inTran) return;
            Check(raw.sqlite3_exec(Db, "COMMIT"));
            _inTran = false;
            w.EnvChangeBytes(9, new byte[0], BitConverter.GetBytes(_tranId));
        }

        public void Rollback(TokenWriter w)
        {
            // A ROLLBACK without an open transaction is silently ignored here, unlike SQL Server,
            // which raises error 3903.
            if (!_inTran) return;
            raw.sqlite3_exec(Db, "ROLLBACK");
            _inTran = false;
            w.EnvChangeBytes(10, new byte[0], BitConverter.GetBytes(_tranId));
        }

        private void Check(int rc)
        {
            if (rc != raw.SQLITE_OK) throw Error("transaction");
        }
        #endregion

        /// <summary>The rows of a bulk load (after "insert bulk table"): COLMETADATA, ROW tokens, DONE.</summary>
        public void BulkLoad(byte[] msg, TokenWriter w)
        {
            bool own = false;
            try
            {
                if (_bulkTable == null)
                    throw new SqlError(4860, "Bulk load without insert bulk");
                var r = new TdsReader(msg, 0);
                var cols = new List<RpcParam>();
                own = !_inTran && raw.sqlite3_exec(Db, "BEGIN IMMEDIATE") == raw.SQLITE_OK;
                long count = 0;
                string insert = null;
                while (!r.End)
                {
                    byte token = r.Byte();
                    if (token == 0x81)
                    {
                        int n = r.UInt16();
                        for (int i = 0; i < n; i++)
                        {
                            r.UInt32(); r.UInt16();
                            var c = new RpcParam();
                            r.ReadTypeInfo(c);
                            if (c.TdsType == 0x22 || c.TdsType == 0x23 || c.TdsType == 0x63)
                                for (int parts = r.Byte(); parts > 0; parts--) r.Chars(r.UInt16());
                            c.Name = r.BVarChar();
                            cols.Add(c);
                        }
                        insert = "INSERT INTO \"" + _bulkTable + "\" (" + string.Join(", ", cols.Select(c => "\"" + c.Name + "\"")) + ") VALUES ("
                            + string.Join(", ", cols.Select((c, i) => "@p" + i)) + ")";
                    }
                    else if (token == 0xD1)
                    {
                        var vars = new Dictionary<string, object>();
                        for (int i = 0; i < cols.Count; i++)
                            vars["@p" + i] = r.Value(cols[i]);
                        Run(new SqlStmt { Sql = insert }, vars, out _, out _);
                        count++;
                    }
                    else
                        break; // DONE
                }
                if (own) { raw.sqlite3_exec(Db, "COMMIT"); own = false; }
                w.Done(TokenWriter.TOKEN_DONE, TokenWriter.DONE_COUNT | (_inTran ? TokenWriter.DONE_INXACT : 0), 0xC3, count);
            }
            catch (Exception ex)
            {
                w.Error(ex is SqlError se ? se.Number : 50000, 16, ex.Message);
                w.Done(TokenWriter.TOKEN_DONE, TokenWriter.DONE_ERROR, 0, 0);
            }
            finally
            {
                if (own) raw.sqlite3_exec(Db, "ROLLBACK");
                _bulkTable = null;
            }
        }
    }
}
