using System;
using System.Data;
using System.IO;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// The server's own database and folder: where the server keeps its files (employee photos,
    /// status-map images), whether a database exists, and restoring one from a backup file.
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
    }
}
