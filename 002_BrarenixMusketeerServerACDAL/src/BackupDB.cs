using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// The server's own database and folder: where the server keeps its files (employee photos,
    /// status-map images), whether a database exists, restoring one from a backup file, and the
    /// watchdog's database work: its name, a copy under another name, its size, its shrink and a
    /// clear database built from the schema.
    /// </summary>
    public sealed class BackupDB : BaseDB<BackupDB>
    {
        /// <summary>The folder of the server program, without a trailing separator.</summary>
        public string GetServerDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        public int GetTableRowNum(string table)
        {
            return GetRowsCounter(table);
        }

        public bool IsDbExists(string dbName)
        {
            using (IDbConnection con = CreateConnectionMaster())
            using (IDbCommand cmd = CreateCommand("SELECT COUNT(*) FROM sys.databases WHERE name = @name", con))
            {
                cmd.Parameters.Add(CreateParameter("@name", dbName));
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// Restores the database from the backup file over any database of that name; false
        /// (and the error logged) when the restore fails.
        /// </summary>
        public bool ImportProcess(string dbName, string backupFile)
        {
            try
            {
                using (IDbConnection con = CreateConnectionMaster())
                using (IDbCommand cmd = CreateCommand("RESTORE DATABASE @name FROM DISK = @file WITH REPLACE", con))
                {
                    cmd.Parameters.Add(CreateParameter("@name", dbName));
                    cmd.Parameters.Add(CreateParameter("@file", backupFile));
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
                return false;
            }
        }

        /// <summary>The name of the server's database: the one its connection string names.</summary>
        public string GetDatabaseName()
        {
            return new SqlConnectionStringBuilder(MyConnectionString).InitialCatalog;
        }

        /// <summary>
        /// Copies the server's database under the new name: a copy-only backup beside its files,
        /// restored as the new database with each file moved to a name of its own
        /// (&lt;new name&gt;_&lt;logical name&gt;). The backup file stays beside them.
        /// </summary>
        public void CopyDBNow(string newName)
        {
            var files = new List<KeyValuePair<string, string>>();
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand("SELECT name, physical_name FROM sys.database_files", con))
            using (IDataReader dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                    files.Add(new KeyValuePair<string, string>(dr.GetString(0), dr.GetString(1)));
            }
            string backup = Path.Combine(Path.GetDirectoryName(files[0].Value), newName + ".bak");
            using (IDbConnection con = CreateConnectionMaster())
            {
                using (IDbCommand cmd = CreateCommand("BACKUP DATABASE @name TO DISK = @file WITH COPY_ONLY, INIT", con))
                {
                    cmd.Parameters.Add(CreateParameter("@name", GetDatabaseName()));
                    cmd.Parameters.Add(CreateParameter("@file", backup));
                    cmd.ExecuteNonQuery();
                }
                string moves = String.Join(", ", files.Select((f, i) => "MOVE @logical" + i + " TO @physical" + i));
                using (IDbCommand cmd = CreateCommand("RESTORE DATABASE @name FROM DISK = @file WITH " + moves, con))
                {
                    cmd.Parameters.Add(CreateParameter("@name", newName));
                    cmd.Parameters.Add(CreateParameter("@file", backup));
                    for (int i = 0; i < files.Count; i++)
                    {
                        string physical = files[i].Value;
                        cmd.Parameters.Add(CreateParameter("@logical" + i, files[i].Key));
                        cmd.Parameters.Add(CreateParameter("@physical" + i, Path.Combine(Path.GetDirectoryName(physical), newName + "_" + files[i].Key + Path.GetExtension(physical))));
                    }
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>The size of the database's files, in MB with two decimals ("16.00 MB").</summary>
        public string GetDBSize()
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand("SELECT SUM(CAST(size AS bigint)) FROM sys.database_files", con))
            {
                // size counts 8 KB pages.
                long pages = Convert.ToInt64(cmd.ExecuteScalar());
                return (pages * 8 / 1024.0).ToString("0.00", CultureInfo.InvariantCulture) + " MB";
            }
        }

        /// <summary>Gives the database's free space back (DBCC SHRINKDATABASE of the current database).</summary>
        public void ShrinkNow()
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand("DBCC SHRINKDATABASE (0)", con))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Builds the server's database again from the schema script (batches split at GO lines):
        /// the database is dropped and created empty, then the script makes its tables, views,
        /// procedures and starting rows, in one transaction.
        /// </summary>
        public void CreateClearDB(string schemaFile)
        {
            string name = "[" + GetDatabaseName().Replace("]", "]]") + "]";
            // The server's own pooled connections would hold the database.
            SqlConnection.ClearAllPools();
            using (IDbConnection con = CreateConnectionMaster())
            {
                using (IDbCommand cmd = CreateCommand("DROP DATABASE IF EXISTS " + name, con))
                    cmd.ExecuteNonQuery();
                using (IDbCommand cmd = CreateCommand("CREATE DATABASE " + name, con))
                    cmd.ExecuteNonQuery();
            }
            using (IDbConnection con = CreateConnection())
            using (IDbTransaction tran = con.BeginTransaction())
            {
                foreach (string batch in Regex.Split(File.ReadAllText(schemaFile), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (batch.Trim().Length == 0)
                        continue;
                    using (IDbCommand cmd = CreateCommand(batch, con))
                    {
                        cmd.Transaction = tran;
                        cmd.ExecuteNonQuery();
                    }
                }
                tran.Commit();
            }
        }
    }
}
