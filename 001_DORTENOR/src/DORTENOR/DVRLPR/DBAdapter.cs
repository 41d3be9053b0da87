/*
 * Stores licence-plate recognition results (the history) and a list of trigger plates in a SQLite
 * database or an OleDb source. It also creates the schema, checks its version and upgrades it step
 * by step. All methods share one connection object. CreateConnection rebuilds it from saved
 * settings whenever SetConnectionParameters has flagged a change, and each operation opens and
 * closes it around its own work. Most work is handed to the ThreadJobHelper base as a delegate.
 * DoJobAsync calls return at once and log their errors. DoJobWaitResult calls hand back a result
 * or exception. SQL dialect differences are chosen by connection type and by "MySQL" or "Oracle"
 * in the connection string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DORTENOR.DVRLPR
{
	/// <summary>
	/// Single-connection adapter. Callers never open the connection themselves. Every public
	/// operation calls CreateConnection first, so settings saved by SetConnectionParameters take
	/// effect on the next call.
	/// </summary>
	public class DBAdapter : ThreadJobHelper
	{
		/// <summary>
		/// The pattern is 23 characters long. That length is also the parameter size and the
		/// VARCHAR width used for frame_time when it is stored as text.
		/// </summary>
		private const string StringTimeFormat = "yyyy-MM-dd HH:mm:ss.fff";
		/// <summary>
		/// Count queries wrap the history filter in a row limit of this size, so ReadHistoryCount
		/// never returns more than 5001.
		/// </summary>
		public const int MaxCountRows = 5001;
		/// <summary>
		/// ReadTriggerTable fills a DataTable from every column of trigentry, so the table's
		/// columns match the schema built in CreateDatabaseStructure.
		/// </summary>
		private const string ReadTriggerTableQuery = "SELECT * FROM trigentry";
		/// <summary>
		/// Set in CreateConnection, true only for an OleDb provider whose connection string
		/// contains "MySQL". GetFrameTimeParameter then writes frame_time as formatted text and
		/// GetRecognitionEntry parses it back. The two sides must agree, or reads fail.
		/// </summary>
		private bool _storeFrameTimeAsString;

		/// <summary>
		/// Inverse of String2Time. Both use the same exact pattern, so a value keeps its
		/// millisecond precision on the round trip.
		/// </summary>
		static string Time2String(DateTime t)
		{
			return t.ToString(StringTimeFormat);
		}
		/// <summary>
		/// ParseExact with the fixed pattern; any text not in exactly that shape raises
		/// FormatException while a row is being read.
		/// </summary>
		static DateTime String2Time(string s)
		{
			return DateTime.ParseExact(s, StringTimeFormat, null);
		}


        /// <summary>
        /// The one connection shared by every method. It is replaced by CreateConnection and is
        /// null when the configured provider has no mapping (DBProvider.None). Methods open it only
        /// for the length of one operation and close it in a finally block.
        /// </summary>
        IDbConnection _connection = null;
        DBProvider _dbProvider;
        string _dbConnectionString;
        int _dbDaysQuota;
        int _dbMBytesQuota;
        /// <summary>
        /// Guards the AppSettings database values and the rebuild of _connection, so a rebuild
        /// never sees half-written settings.
        /// </summary>
        readonly object _conectionParametersLock = new object();
        /// <summary>
        /// Raised by SetConnectionParameters and cleared at the end of CreateConnection. While it
        /// is set, the next CreateConnection closes and replaces the connection.
        /// </summary>
        bool _connectionParametersChanged = false;
        readonly object _refreshTriggerNumbersLock = new object();
        /// <summary>
        /// Re-entry guard for RefreshTriggerNumbers: a second call made while a refresh runs
        /// returns at once instead of loading the source twice.
        /// </summary>
        bool _refreshTriggerNumbersInProgress = false;
        readonly object _deleteOldRecordsLock = new object();
        /// <summary>
        /// Re-entry guard for DeleteOldRecords, with the same skip-if-busy behaviour as the trigger
        /// refresh flag.
        /// </summary>
        bool _deleteOldRecordsInProgress = false;

        /// <summary>
        /// DeleteOldRecords removes records in pages of this size and keeps going only while a page
        /// comes back full.
        /// </summary>
        const int DeletePageSize = 10;
        /// <summary>
        /// Written into params as DB_VERSION when a database is created. CheckDatabaseVersion
        /// refuses larger values, and UpgradeDatabase must end exactly at this number.
        /// </summary>
        const int DatabaseVersion = 11; //added direction, trend_x, trend_y

        /// <summary>
        /// These widths appear both in the CREATE TABLE statements and as parameter sizes, so
        /// changing one without the other makes parameters and columns disagree.
        /// </summary>
        const int PlateNumberMaxLen = 25;
        const int CountryCodeMaxLen = 2; //2-chars code as http://ru.wikipedia.org/wiki/ISO_3166-1
        const int TriggerPlateTagLen = 50;

        public DBAdapter() : base("DB")
        {
            // Builds, but does not open, the connection from the saved settings, so _dbProvider,
            // _dbConnectionString and the quotas are loaded from the start.
            CreateConnection();
		}

		public bool IsDatabaseOk()
		{
			// Rebuilds the connection through the job queue when it is missing or stale. The
			// result only says that a connection object exists; it does not prove the database can
			// be opened.
			if (_connection == null || _connectionParametersChanged)
                DoJobWaitResult(new Action(CreateConnection));

		    return _connection != null;
		}

		public void SetConnectionParameters(DBProvider dbProvider, string dbConString, int dbDaysQuota, int dbMbytesQuota)
		{
			// Persists the new values and only raises the change flag. The live connection is
			// replaced lazily by the next CreateConnection call.
			lock (_conectionParametersLock)
			{
				AppSettings.Default.DatabaseProvider = dbProvider;
				AppSettings.Default.DatabaseConectionString = dbConString;
				AppSettings.Default.DBDaysQuota = dbDaysQuota;
				AppSettings.Default.DBMbytesQuota = dbMbytesQuota;
				AppSettings.Default.Save();

				// Raised inside the same lock as the settings write, so a concurrent
				// CreateConnection sees either the old values with no flag or the new values with
				// the flag.
				_connectionParametersChanged = true;
			}
		}

        public void GetConnectionParameters(out DBProvider dbProvider, out string dbConString, out int dbDaysQuota, out int dbMbytesQuota)
		{
			lock (_conectionParametersLock)
			{
				dbProvider = AppSettings.Default.DatabaseProvider;
				dbConString = AppSettings.Default.DatabaseConectionString;
				dbDaysQuota = AppSettings.Default.DBDaysQuota;
				dbMbytesQuota = AppSettings.Default.DBMbytesQuota;
			}
		}

        /// <summary>
        /// Double-checked rebuild: the condition is tested again under the lock, so two callers
        /// racing here replace the connection only once.
        /// </summary>
        private void CreateConnection()
        {
            lock (_conectionParametersLock)
            {
                if (_connection == null || _connectionParametersChanged)
                {
                    // Closes the old connection before it is replaced.
                    if (_connection != null)
                        _connection.Close();

                    // Copies the settings into the fields that the rest of the class reads
                    // (provider, string, day and size quotas). DeleteOldRecords and Insert rely on
                    // these copies rather than on AppSettings.
                    this.GetConnectionParameters(out _dbProvider, out _dbConnectionString, out _dbDaysQuota, out _dbMBytesQuota);

					_connection = CreateConnection(_dbProvider, _dbConnectionString);
					
					//http://code.google.com/p/connector-net/issues/detail?id=1126
					_storeFrameTimeAsString = (_dbProvider == DBProvider.Oledb &&
                                               _dbConnectionString.Contains("MySQL"));

					Log.Debug(this, string.Format("Connection created: Provider={0}, ConnectionString=\"{1}\", Quotas={2}d,{3}Mb",
						_dbProvider, _dbConnectionString, _dbDaysQuota, _dbMBytesQuota));

                    // Cleared only after the new connection and the frame-time mode are both set,
                    // so a stale flag can never leave a half-configured adapter.
                    _connectionParametersChanged = false;
                }
            }
        }

		/// <summary>
		/// Checks for database connection availability.
		/// If there is no connection, on_error is called and an exception is thrown.
		/// Returns: true if database connection is OK, false if database is not used.
		/// </summary>
        private bool CheckConnection(Action on_error)
        {
			// Reads the setting directly rather than the cached field. An empty connection string
			// means no database is in use: the method returns false and callers quietly skip their
			// work.
			string dbConectionString = AppSettings.Default.DatabaseConectionString;
			if (string.IsNullOrEmpty(dbConectionString))
				return false;

			// A connection object exists, so the caller may proceed; whether it can actually open
			// is found out later by the caller's Open call.
			if (_connection != null)
				return true;

            // Insert passes a callback that resets the entry Id to 0 here, so Update later refuses
            // that entry. Other callers pass an empty callback.
            if (on_error != null)
                on_error();

			throw new InvalidOperationException("No database connection");
        }

        /// <summary>
        /// Maps the provider enum to a concrete ADO.NET connection. DBProvider.None and any unknown
        /// value give null, which callers must check before use.
        /// </summary>
        static IDbConnection CreateConnection(DBProvider dbProvider, string dbConString)
        {
            switch (dbProvider)
            {
                case DBProvider.SQLite:
                    return new SQLiteConnection(dbConString);
                case DBProvider.Oledb:
                    return new OleDbConnection(dbConString);
                default:
                    return null;
            }
        }

		/// <summary>
		/// Opens a throwaway connection with the given settings and disposes it. Any provider error
		/// reaches the caller as the provider's own exception, which is how the check reports
		/// failure.
		/// </summary>
		public static void TestConnection(DBProvider dbProvider, string dbConnectionString)
		{
			using (var cnt = CreateConnection(dbProvider, dbConnectionString))
				cnt.Open();
		}

		#region Handle transactions
		/// <summary>
		/// Rollback errors are logged and swallowed, so the exception that callers rethrow
		/// afterwards is the original failure, not the rollback's.
		/// </summary>
		void CheckedRollback(IDbTransaction trn)
		{
			try
			{
				if (trn != null)
					trn.Rollback();
			}
			catch (Exception ex)
			{
				Log.Warning(this, "Rollback failed: " + ex);
			}
		}
		#endregion

        /// <summary>
        /// Builds the frame_time parameter in whichever form CreateConnection selected. In text
        /// mode the size is the pattern length, 23. Otherwise it is a plain DateTime parameter.
        /// </summary>
        private DBParam GetFrameTimeParameter(string name_, RecognitionEntry re)
		{
			// Both Insert and Update go through here, so the stored frame_time form stays the same
			// for every row written through this connection.
			if(_storeFrameTimeAsString)
			{
				return new DBParam
				{
					name = name_,
					type = System.Data.DbType.String,
					size = StringTimeFormat.Length,
					value = Time2String(re.FrameTime)
				};
			}
			else
			{
				return new DBParam
				{
					name = name_,
					type = System.Data.DbType.DateTime,
					value = re.FrameTime
				};
			}
		}
        void CreateInsertCmdParameters(IDbCommand cmd, RecognitionEntry re)
        {
            // Only a warning: the two times are written to separate columns whatever their values.
            if (re.FrameTime != re.FromTime)
                Log.Warning(this, String.Format("FrameTime != FromTime: {0}, {1}", re.FrameTime, re.FromTime));

            // The DBParam list below follows the column list exactly. A null TriggerId becomes
            // DBNull so trig_type stays NULL in the row.
            cmd.SetParmQ("\r\n\t\t\t\t\r\n\t\t\t\tINSERT INTO history(id, server_camera_id,\r\n                from_time, to_time, plate_num, norm_plate_num, confidence_level, country_code, trig_type, \r\n                frame_time, corner1x, corner1y, corner2x, corner2y, corner3x, corner3y, corner4x, corner4y,\r\n\t\t\t\thistory_frame_id, trend_x, trend_y, direction)\r\n                VALUES(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)",
                new DBParam
                {
                    name = "@id",
                    type = System.Data.DbType.Int32
                },
                new DBParam
                {
                    name = "@server_camera_id",
                    type = System.Data.DbType.Int32
                },
                new DBParam
                {
                    name = "@from_time",
                    type = System.Data.DbType.DateTime,
                    value = re.FromTime
                },
                new DBParam
                {
                    name = "@to_time",
                    type = System.Data.DbType.DateTime,
                    value = re.ToTime
                },
                new DBParam
                {
                    name = "@plate_num",
                    type = System.Data.DbType.String,
                    size = PlateNumberMaxLen,
                    value = re.PlateNumber
                },
                new DBParam
                {
                    name = "@norm_plate_num",
                    type = System.Data.DbType.String,
                    size = PlateNumberMaxLen,
                    value = re.NormalizedPlateNumber
                },
                new DBParam
                {
                    name = "@confidence_level",
                    type = System.Data.DbType.Int32,
                    value = re.ConfidenceLevel
                },
                new DBParam
                {
                    name = "@country_code",
                    type = System.Data.DbType.String,
                    size = CountryCodeMaxLen,
                    value = re.CountryCode
                },
                new DBParam
                {
                    name = "@trig_type",
                    type = System.Data.DbType.Int32,
                    value = re.TriggerId ?? (object)DBNull.Value
                },
                GetFrameTimeParameter("@frame_time", re),
                new DBParam
                {
                    name = "@corner1x",
                    type = System.Data.DbType.Int32,
                    value = re.Corner1X
                },
                new DBParam
                {
                    name = "@corner1y",
                    type = System.Data.DbType.Int32,
                    value = re.Corner1Y
                },
                new DBParam
                {
                    name = "@corner2x",
                    type = System.Data.DbType.Int32,
                    value = re.Corner2X
                },
                new DBParam
                {
                    name = "@corner2y",
                    type = System.Data.DbType.Int32,
                    value = re.Corner2Y
                },
                new DBParam
                {
                    name = "@corner3x",
                    type = System.Data.DbType.Int32,
                    value = re.Corner3X
                },
                new DBParam
                {
                    name = "@corner3y",
                    type = System.Data.DbType.Int32,
                    value = re.Corner3Y
                },
                new DBParam
                {
                    name = "@corner4x",
                    type = System.Data.DbType.Int32,
                    value = re.Corner4X
                },
                new DBParam
                {
                    name = "@corner4y",
                    type = System.Data.DbType.Int32,
                    value = re.Corner4Y
                },
                new DBParam
                {
                    name = "@history_frame_id",
                    type = System.Data.DbType.Int32
                },
				new DBParam
				{
					name = "@trend_x",
					type = System.Data.DbType.Int32,
					value = re.TrendX
				},
				new DBParam
				{
					name = "@trend_y",
					type = System.Data.DbType.Int32,
					value = re.TrendY
				},
				new DBParam
				{
					name = "@direction",
					type = System.Data.DbType.Int32,
					value = re.Direction
				}
            );
        }

		/// <summary>
		/// Chooses the DROP INDEX form for the live connection. SQLite gets IF EXISTS, so dropping
		/// a missing index is not an error. OleDb with "Oracle" in the string gets the bare form.
		/// Every other case falls through to the form with an ON table clause.
		/// </summary>
		string GetDropIndexSqlCommand(string indexName, string tableName)
		{
			//https://www.sqlite.org/lang_dropindex.html
			if (_connection is SQLiteConnection)
				return "DROP INDEX IF EXISTS {0}".FormatWith(indexName);

			//http://ru.wikibooks.org/wiki/Справочник_SQL_для_MySQL/DROP_INDEX
			if (_connection is OleDbConnection)
				if (_connection.ConnectionString.Contains("Oracle"))
				return "DROP INDEX {0}".FormatWith(indexName); //http://www.oracle-base.com/articles/misc/indexes.php#DroppingIndexes

			// Reached for OleDb strings without "Oracle" and for any other connection type, for
			// example "DROP INDEX hisnorm ON history".
			return "DROP INDEX {0} ON {1}".FormatWith(indexName, tableName);
		}

		/// <summary>
		/// Wipes every stored frame and every record. The archive folders on all disks are removed
		/// first. For SQLite the database file is then deleted and rebuilt from scratch. For other
		/// providers the rows of the five data tables are deleted and params is kept, so the app
		/// name, version and trigger revision survive.
		/// </summary>
		public void DeleteAllData()
		{
			//Delete all files from the FrameArchive:
			foreach (var di in Globals.FrameArchive.DiskInfos)
			{
				// Plain string concatenation with no separator added, so the archive path must
				// already fit onto the disk name as it stands.
				var fullarchivepath = di.Name + di.ArchivePath;

				if (Directory.Exists(fullarchivepath))
				{
					Log.Debug(this, "Deleting folder: " + fullarchivepath);

					Directory.Delete(fullarchivepath, true);
				}
				else
					Log.Warning(this, "Folder not exists: " + fullarchivepath);
			}

			// Uses the provider cached by the last CreateConnection or CheckDatabase, not a fresh
			// read of the settings.
			if (_dbProvider == DBProvider.SQLite)
			{
				// The file path comes from the Data Source part of the connection string.
				// CreateDatabaseStructure then builds all tables, indexes and params rows in a new
				// file.
				string dbFile = new SQLiteConnectionStringBuilder(_dbConnectionString).DataSource;
				File.Delete(dbFile);

				CreateDatabaseStructure(_dbProvider, _dbConnectionString);
			}
            else
			{
				// Each DELETE below runs on its own with no transaction, so a failure part-way
				// leaves the earlier tables already empty.
				this.CreateConnection();

                // Returns quietly when no database is configured. A configured but missing
                // connection throws from CheckConnection instead.
                if (!CheckConnection(() => { }))
					return;

				try
				{
				_connection.Open();
				var cmd = _connection.CreateCommand();
				// idents is emptied too. GetNewId then finds no row for a table, inserts lastid 1,
				// and ids start again from 1.
				foreach (string table in new string[] { "history", "history_frame", "server_camera", "trigentry", "idents" })
				{
					Log.Debug(this, "Delete all records from table: "+ table);

					cmd.CommandText = "DELETE FROM " + table;
					cmd.ExecuteNonQuery();
				}
				}
				finally
				{
					_connection.Close();
				}
			}
		}

		/// <summary>
		/// Prepares for bulk loading by dropping the five history indexes, so InsertBatch does not
		/// maintain them row by row. StopBatchInserting recreates the same five afterwards; calling
		/// one without the other leaves history unindexed.
		/// </summary>
		public void StartBatchInserting(Action<string> setProgress)
		{
			this.CreateConnection();
			if (!CheckConnection(() => { }))
				return;

			try
			{
				_connection.Open();
				var cmd = _connection.CreateCommand();

				// Each pair is index name then table, because the generic DROP INDEX form needs
				// the table name.
				var indices_and_tables = new string[][]
				{
					new[]{"hisservcamid", "history"},
					new[]{"hisfromtime", "history"},
					new[]{"histotime", "history"},
					new[]{"hisnorm", "history"},
					new[]{"hiscountry", "history"},
				};
				int n = indices_and_tables.Length;
				for (int i = 0; i < n; ++i)
				{
					cmd.CommandText = GetDropIndexSqlCommand(indices_and_tables[i][0], indices_and_tables[i][1]);
					cmd.ExecuteNonQuery();
					// Progress uses integer steps of 100 / n. With five indexes each step is 20,
					// giving 20%, 40%, 60%, 80% and 100%. With three it would give 33%, 66% and
					// 99%.
					setProgress("{0}%".FormatWith((i + 1) * (100 / n)));
				}
			}
			finally
			{
				_connection.Close();
			}
		}

		/// <summary>
		/// Recreates the indexes dropped by StartBatchInserting, reporting progress the same way.
		/// </summary>
		public void StopBatchInserting(Action<string> setProgress)
		{
			this.CreateConnection();
			if (!CheckConnection(() => { }))
				return;

			try
			{
				_connection.Open();
				var cmd = _connection.CreateCommand();
				// A timeout of 0 lets each CREATE INDEX run without a time limit, since building
				// an index over a large history table can take long.
				cmd.CommandTimeout = 0;

				var commands = new string[]
				{
					"CREATE INDEX hisservcamid ON history(server_camera_id)",
					"CREATE INDEX hisfromtime ON history(from_time)",
					"CREATE INDEX histotime ON history(to_time)",
					"CREATE INDEX hisnorm ON history(norm_plate_num)",
					"CREATE INDEX hiscountry ON history(country_code)"
				};
				int n = commands.Length;
				for (int i = 0; i < n; ++i)
				{
					cmd.CommandText = commands[i];
					cmd.ExecuteNonQuery();
					// Same 20% steps as StartBatchInserting for the five indexes.
					setProgress("{0}%".FormatWith((i + 1) * (100 / n)));
				}
			}
			finally
			{
				_connection.Close();
			}
		}

		/// <summary>
		/// Writes a list of entries whose Id and ServerCameraId are already set, all in one
		/// transaction. Each history row is followed by its frame through InsertFrame. The idents
		/// counter for history is then moved to the Id of the last entry in the list.
		/// </summary>
		public void InsertBatch(List<RecognitionEntry> entries)
		{
			Log.Trace(this, "InsertBatch.begin");

			this.CreateConnection();
			if (!CheckConnection(() => { }))
				return;

			var cmd = _connection.CreateCommand();
			try
			{
				_connection.Open();
				// A single transaction covers every row, so the commit at the end makes the whole
				// batch visible at once.
				cmd.Transaction = _connection.BeginTransaction();

				foreach (var entry in entries)
				{
					// The insert text and parameters are rebuilt for every entry, because
					// InsertFrame may have rewritten the same command for the history_frame insert
					// on the previous pass.
					CreateInsertCmdParameters(cmd, entry);

					cmd.SetParamValue("@id", entry.Id);
					cmd.SetParamValue("@server_camera_id", entry.ServerCameraId);
					// A frame shares its history row's Id, so history_frame_id equals the entry Id
					// when a frame exists and is NULL otherwise.
					cmd.SetParamValue("@history_frame_id", entry.Frame != null ? entry.Id : DBNull.Value);

					Log.Trace(this, string.Format("Insert: " + entry.Id));
					cmd.ExecuteNonQuery();

					// Runs on the same command and transaction, so a frame stored in history_frame
					// commits together with its history row.
					InsertFrame(entry, cmd);
				}
				Log.Trace(this, string.Format("Update last Id"));
				// The counter takes the last entry's Id, not the largest one, so entries should be
				// in ascending Id order. Otherwise GetNewId can later hand out an Id already used.
				// An empty list throws ArgumentOutOfRangeException here, and nothing is committed.
				cmd.CommandText = "UPDATE idents SET lastid = {0} WHERE tabname = 'history'".FormatWith(entries[entries.Count - 1].Id);
				cmd.ExecuteNonQuery();

				cmd.Transaction.Commit();
			}
			finally
			{
				_connection.Close();
			}
			Log.Trace(this, "InsertBatch.end");
		}

		/// <summary>
		/// Queues the insert and returns at once; failures are logged, not thrown. The job assigns
		/// the camera id and a new history Id inside one transaction and writes both back to the
		/// caller's entry object. A later Update can then find the row.
		/// </summary>
		public void Insert(RecognitionEntry entry)
		{
			// The clone is what the queued job writes, so changes the caller makes to entry after
			// this call do not leak into the stored row.
			var clonedEntry = entry.Clone();

            DoJobAsync(new Action(() =>
	        {
		        try
		        {
			        CreateConnection();

			        // If a connection string is set but no connection exists, entry.Id is reset to
			        // 0 and CheckConnection throws. The outer catch then logs the error.
			        if (!CheckConnection(() => entry.Id = 0))
				        return;

			        Log.Trace(this, string.Format("Insert entry: {0}", clonedEntry));

			        // The size quota applies to SQLite only. Before inserting, one oldest history
			        // record is deleted if the file is over quota. For example, a quota of 100 MB
			        // means a limit of 100 × 1024 × 1024 = 104857600 bytes.
			        if (_dbMBytesQuota > 0 && _dbProvider == DBProvider.SQLite)
			        {
				        string dbFile = new SQLiteConnectionStringBuilder(_dbConnectionString).DataSource;
				        long dbFileSize = new FileInfo(dbFile).Length;

						// This runs before the connection is opened below, because
						// DeleteLastHistoryRecords opens and closes the same shared connection
						// itself.
						if (dbFileSize > (long)_dbMBytesQuota * 1024L * 1024L)
							DeleteLastHistoryRecords(1, false);
			        }

			        var cmd = _connection.CreateCommand();
			        // Built before the transaction starts; the three key parameters are filled in
			        // once the ids are known.
			        CreateInsertCmdParameters(cmd, clonedEntry);

			        IDbTransaction trn = null;
			        try
			        {
				        _connection.Open();
				        trn = _connection.BeginTransaction();
				        cmd.Transaction = trn;

				        // Both lookups run inside trn, so a newly created server_camera row and
				        // the idents increment are undone together with the history row on
				        // failure.
				        clonedEntry.ServerCameraId = GetServerCameraId(clonedEntry, trn);
				        clonedEntry.Id = GetNewId("history", _connection, trn);

						LocalHelpers._g.Log(DatabaseVersion, "DB: Insert {0}, Id = {1}", clonedEntry.PlateDesc, clonedEntry.Id);

				        // The caller's entry gets its ids before the insert runs, so they stay on
				        // it even if a later step rolls back.
				        entry.ServerCameraId = clonedEntry.ServerCameraId;
				        entry.Id = clonedEntry.Id;

				        cmd.SetParamValue("@id", clonedEntry.Id);
				        cmd.SetParamValue("@server_camera_id", clonedEntry.ServerCameraId);
						// As in InsertBatch, history_frame_id is the entry's own Id when a frame
						// exists, otherwise NULL.
						cmd.SetParamValue("@history_frame_id", clonedEntry.Frame != null ? clonedEntry.Id : DBNull.Value);

						cmd.ExecuteNonQuery();

						// Stores the frame in the archive or in history_frame after the history
						// row exists, and before the commit.
						DBAdapter.InsertFrame(clonedEntry, cmd);

				        trn.Commit();
			        }
			        catch
			        {
				        CheckedRollback(trn);
				        throw;
			        }
			        finally
			        {
				        _connection.Close();
			        }
		        }
		        catch (Exception ex)
		        {
					Log.Error(this, Properties.Resources.MsgCaptionDatabaseError, ex);
		        }
	        }));
		}

        /// <summary>
        /// Stores a frame under the entry Id. It goes to the frame archive when archive writing is
        /// enabled and at least one archive disk exists; otherwise it goes into history_frame
        /// through the given command. An entry without a frame is skipped.
        /// </summary>
        static void InsertFrame(RecognitionEntry entry, IDbCommand cmd)
        {
            if (entry.Frame == null)
                return;

            bool wrote_to_archive = false;

			// The archive object is also the lock for every archive read, write and delete in this
			// class, so these calls never overlap.
			lock (Globals.FrameArchive)
			{
                // The flag is checked under the lock together with the disk list. That lets the
                // code after the lock know for certain where the frame went.
                if (AppSettings.Default.FrameArchiveWriteEnabled &&
					Globals.FrameArchive.DiskInfos.Length > 0)
                {
					Globals.FrameArchive.WriteFrame(entry.Id, entry.FromTime, entry.Frame, false);
                    wrote_to_archive = true;
                }
			}

            // Store the frame in the database if it was not written to the FrameArchive.
            if (!wrote_to_archive)
            {
                // Rewrites cmd for this insert. Callers that loop must rebuild their own statement
                // before reusing the command, as InsertBatch does.
                cmd.SetParmQ("INSERT INTO history_frame (id, frame) VALUES (?, ?)",
                             new DBParam { name = "@id", type = System.Data.DbType.Int32, value = entry.Id },
                             new DBParam { name = "@frame", type = System.Data.DbType.Binary, size = entry.Frame.Length, value = entry.Frame }
                             );
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the id of the server_camera row for the entry's server and camera names,
        /// creating the row with a fresh id from idents when the pair is new. All commands use the
        /// caller's transaction.
        /// </summary>
        int GetServerCameraId(RecognitionEntry entry, IDbTransaction trn)
        {
            var cmd = _connection.CreateCommand();
            cmd.Transaction = trn;
            cmd.SetParmQ("SELECT id FROM server_camera WHERE dvr_server = ? AND dvr_camera = ?",
                         new DBParam {name = "@ServerName", type = System.Data.DbType.String, size = 120, value = entry.ServerName},
                         new DBParam {name = "@CameraName", type = System.Data.DbType.String, size = 120, value = entry.CameraName}
                );

            // A null or DBNull result means no row matches the name pair.
            object res = cmd.ExecuteScalar();
            if (res == null || res == DBNull.Value)
            {
                // The new id is taken from idents, not from the database, which keeps id
                // assignment the same on every provider.
                int insertedId = GetNewId("server_camera", _connection, trn);

                cmd = _connection.CreateCommand();
                cmd.Transaction = trn;
                cmd.SetParmQ("INSERT INTO server_camera (id, dvr_server, dvr_camera) VALUES (?, ?, ?)",
                             new DBParam { name = "@id", type = System.Data.DbType.Int32, value = insertedId },
                             new DBParam { name = "@ServerName", type = System.Data.DbType.String, value = entry.ServerName },
                             new DBParam { name = "@CameraName", type = System.Data.DbType.String, value = entry.CameraName }
                    );
                cmd.ExecuteNonQuery();

                return insertedId;
            } else
                return Convert.ToInt32(res);
        }

        /// <summary>
        /// Takes the next id for a table from idents: it increments lastid and then reads it back.
        /// For example, lastid 41 becomes 42 and 42 is returned. Passing a null transaction runs
        /// the commands outside any transaction, as the trigger methods do.
        /// </summary>
        int GetNewId(string tabname, IDbConnection connection, IDbTransaction trans)
        {
            var cmd1 = connection.CreateCommand();
            // The increment comes before the read. Within one transaction, two ids taken for the
            // same table therefore never repeat.
            cmd1.SetParmQ("UPDATE idents SET lastid = lastid + 1 WHERE tabname = ?",
                          new DBParam { name = "@tabname", type = System.Data.DbType.String, size = 50, value = tabname });
            cmd1.Transaction = trans;
            cmd1.ExecuteNonQuery();

            var cmd = connection.CreateCommand();
            cmd.SetParmQ("SELECT lastid FROM idents WHERE tabname = ?",
                         new DBParam { name = "@tabname", type = System.Data.DbType.String, size = 50, value = tabname });
            cmd.Transaction = trans;
            object id = cmd.ExecuteScalar();

            // No idents row yet: the UPDATE changed nothing and the SELECT found nothing, so a row
            // starting at 1 is inserted and 1 is returned.
            if (id == DBNull.Value || id == null)
            {
                var cmd2 = connection.CreateCommand();
                cmd2.SetParmQ("INSERT INTO idents(tabname, lastid) VALUES (?, 1)",
                              new DBParam { name = "@tabname", type = System.Data.DbType.String, size = 50, value = tabname });
                cmd2.Transaction = trans;
                cmd2.ExecuteNonQuery();
                id = 1;
            }
            return Convert.ToInt32(id);
        }

        /// <summary>
        /// Queues an UPDATE of an existing history row and returns at once. The position columns
        /// are always written. To_time, the frame-related columns and the trigger id are written
        /// only when their flags are set. With updateFrame the new frame replaces the stored one,
        /// either in history_frame or in the archive.
        /// </summary>
        public void Update(RecognitionEntry entry, bool updateToTime, bool updateFrame, bool updateTriggerId)
        {
            // Cloned before queueing, so the job writes the values as they were at call time.
            var clonedEntry = entry.Clone();

            LocalHelpers._g.Assert(clonedEntry.Id != 0).Invoke();
            // Id 0 marks an entry whose insert failed or never ran; with no row to match, the
            // update is skipped with a warning.
            if (clonedEntry.Id == 0)
            {
                Log.Warning(this, "Unable to update entry with id of 0");
                return;
            }

			if (updateFrame)
			{
				LocalHelpers._g.Assert(!entry.FrameSavedInDatabase && entry.Frame != null).Invoke();
			}
			
            // Errors inside the job are logged through the outer catch and never reach the caller.
            DoJobAsync(new Action(() =>
            {
	            try
	            {
		            CreateConnection();
		            if (!CheckConnection(() => { }))
			            return;

		            Log.Trace(this, string.Format("updateToTime={0}, updateFrame={1}, entry: {2}",
			            updateToTime, updateFrame, clonedEntry));

		            var cmd = _connection.CreateCommand();
		            // The SET list is built piece by piece. For example, with only updateTriggerId
		            // set the text becomes "UPDATE history SET trend_x = ?, trend_y = ?, direction
		            // = ?, trig_type = ? WHERE id = ?" with five parameters in that order.
		            cmd.CommandText = "UPDATE history SET ";

		            //To Time:
		            if (updateToTime)
		            {
			            cmd.AppendParmQ("to_time = ?",
			                            new DBParam
			                            {
				                            name = "@to_time", type = System.Data.DbType.DateTime, value = clonedEntry.ToTime
			                            });
		            }

					//Position
					if (cmd.Parameters.Count > 0) cmd.CommandText += ", ";
		            // The position columns are always added. From here on the parameter count is
		            // non-zero, so every later part is preceded by a comma.
		            cmd.AppendParmQ("trend_x = ?, trend_y = ?, direction = ?",
							new DBParam { name = "@trend_x", type = System.Data.DbType.Int32, value = clonedEntry.TrendX },
							new DBParam { name = "@trend_y", type = System.Data.DbType.Int32, value = clonedEntry.TrendY },
							new DBParam { name = "@direction", type = System.Data.DbType.Int32, value = clonedEntry.Direction });

		            //Update On Frame:
		            if (updateFrame)
		            {
			            // The comma test uses the parameter count as a way to tell whether the SET
			            // list already has entries.
			            if (cmd.Parameters.Count > 0) cmd.CommandText += ", ";
			            cmd.AppendParmQ(@"
							
							frame_time = ?,
                            corner1x = ?, corner1y = ?,
                            corner2x = ?, corner2y = ?,
                            corner3x = ?, corner3y = ?,
                            corner4x = ?, corner4y = ?,
                            history_frame_id = ?,
							plate_num = ?, norm_plate_num = ?",
			                            GetFrameTimeParameter("@frame_time", clonedEntry),
                                        new DBParam
                                            {
                                                name = "@corner1x",
                                                type = System.Data.DbType.Int32,
                                                value = clonedEntry.Corner1X
                                            },
                                        new DBParam
                                        {
                                            name = "@corner1y",
                                            type = System.Data.DbType.Int32,
                                            value = clonedEntry.Corner1Y
                                        },
                                        new DBParam
                                        {
                                            name = "@corner2x",
                                            type = System.Data.DbType.Int32,
                                            value = clonedEntry.Corner2X
                                        },
                                        new DBParam
                                        {
                                            name = "@corner2y",
                                            type = System.Data.DbType.Int32,
                                            value = clonedEntry.Corner2Y
                                        },
                                        new DBParam
                                        {
                                            name = "@corner3x",
                                            type = System.Data.DbType.Int32,
                                            value = clonedEntry.Corner3X
                                        },
                                        new DBParam
                                        {
                                            name = "@corner3y",
                                            type = System.Data.DbType.Int32,
                                            value = clonedEntry.Corner3Y
                                        },
                                        new DBParam
                                        {
                                            name = "@corner4x",
                                            type = System.Data.DbType.Int32,
                                            value = clonedEntry.Corner4X
                                        },
                                        new DBParam
                                        {
                                            name = "@corner4y",
                                            type = System.Data.DbType.Int32,
                                            value = clonedEntry.Corner4Y
                                        },
                                        new DBParam
                                        {
                                            name = "@history_frame_id",
                                            type = System.Data.DbType.Int32,
                                            value = clonedEntry.Frame != null ? clonedEntry.Id : DBNull.Value
                                        },
                                       new DBParam
                                       {
                                           name = "@plate_num",
                                           type = System.Data.DbType.String,
                                           size = PlateNumberMaxLen,
                                           value = clonedEntry.PlateNumber
                                       },
                                       new DBParam
                                       {
                                           name = "@norm_plate_num",
                                           type = System.Data.DbType.String,
                                           size = PlateNumberMaxLen,
                                           value = clonedEntry.NormalizedPlateNumber
                                       }
                                      );
		            }

		            //Update Trigger Id:
		            if (updateTriggerId)
		            {
			            if (cmd.Parameters.Count > 0) cmd.CommandText += ", ";
			            cmd.AppendParmQ("trig_type = ?",
			                            new DBParam
			                            {
				                            name = "@trig_type", type = System.Data.DbType.Int32, value = clonedEntry.TriggerId
			                            });
		            }

		            // The id condition comes last, so its parameter is last in the positional
		            // list.
		            cmd.AppendParmQ(" WHERE id = ?",
		                            new DBParam { name = "@id", type = System.Data.DbType.Int32, value = clonedEntry.Id });

		            LocalHelpers._g.Assert(cmd.Parameters.Count == cmd.CommandText.CharCount('?')).Invoke();

		            IDbTransaction trn = null;
		            try
		            {
			            _connection.Open();
			            trn = _connection.BeginTransaction();
			            cmd.Transaction = trn;

						cmd.ExecuteNonQuery();

                        //Write Frame: 
					    if (updateFrame && clonedEntry.Frame != null)
					    {
						    // A history_frame row with this Id means the frame was first stored in
						    // the database, so it is updated there; otherwise the frame is sent to
						    // the archive.
						    cmd.CommandText = "SELECT COUNT(*) FROM history_frame WHERE id = " + clonedEntry.Id;
						    bool insertFrame = (Convert.ToInt32(cmd.ExecuteScalar()) == 1);

						    // An UPDATE that does not report exactly one row is only logged; the
						    // transaction still commits.
						    if (insertFrame)
						    {
							    cmd.SetParmQ("UPDATE history_frame SET frame = ? WHERE id = ?",
											 new DBParam {name = "@frame", type = System.Data.DbType.Binary, size = clonedEntry.Frame.Length, value = clonedEntry.Frame},
											 new DBParam {name = "@id", type = System.Data.DbType.Int32, value = clonedEntry.Id });

							    int rows = cmd.ExecuteNonQuery();
							    if (rows != 1)
								    Log.Warning(this, "Frame not updated in database");
						    }
						    else
						    {
							    // This branch checks only that an archive disk exists, not
							    // FrameArchiveWriteEnabled. With no disks the new frame is not
							    // stored anywhere.
							    lock (Globals.FrameArchive)
							    {
								    if (Globals.FrameArchive.DiskInfos.Length > 0)
									    Globals.FrameArchive.WriteFrame(clonedEntry.Id, clonedEntry.FromTime, clonedEntry.Frame, true);
							    }
						    }
					    }

			            trn.Commit();
		            }
		            catch
		            {
			            CheckedRollback(trn);
			            throw;
		            }
		            finally
		            {
			            _connection.Close();
		            }
	            }
	            catch (Exception ex)
	            {
		            Log.Error(this, Properties.Resources.MsgCaptionDatabaseError, ex);
	            }
            }));
        }

		/// <summary>
		/// Returns the earliest from_time in history, or today's date at midnight when history is
		/// empty and MIN gives NULL.
		/// </summary>
		public DateTime FindMinFromTime()
		{
			return (DateTime)DoJobWaitResult(new Func<DateTime>(() =>
			{
				// The default used when there are no rows.
				DateTime minTime = DateTime.Today;

				this.CreateConnection();
				CheckConnection(() => { });

				var cmd = _connection.CreateCommand();
				cmd.CommandText = "SELECT MIN(from_time) FROM history";
				try
				{
					_connection.Open();
					var rd = cmd.ExecuteReader();
					rd.Read();
					// MIN over an empty table gives one row holding NULL, so the value is checked
					// before GetDateTime is called.
					if (rd.GetValue(0) != DBNull.Value && rd.GetValue(0) != null)
						minTime = rd.GetDateTime(0);
					// A reader left open keeps SQLite's read lock after Close, and later writes fail.
					rd.Close();
				}
				finally
				{
					_connection.Close();
				}

				return minTime;
			}));
		}

        /// <summary>
        /// Reads entries from the last 24 hours, newest first, up to the HistoryPanelRows setting.
        /// ReadList logs its own errors and returns whatever it read, possibly an empty list.
        /// </summary>
        public List<RecognitionEntry> ReadLastEntries()
        {
            return (List<RecognitionEntry>)DoJobWaitResult(new Func<List<RecognitionEntry>>(() =>
            {
                this.CreateConnection();
                CheckConnection(() => { });
                var cmd = _connection.CreateCommand();

                var dbParams = new IDbDataParameter[1];
                dbParams[0] = cmd.CreateParameter();
                dbParams[0].ParameterName = "@FromTime";
                dbParams[0].DbType = System.Data.DbType.DateTime;
                // Relative to the local clock at the moment the job runs, not when the call was
                // made.
                dbParams[0].Value = DateTime.Now.AddHours(-24);

                // The single parameter fills the only ? in this condition.
                return ReadList("from_time >= ? ORDER BY from_time DESC", dbParams, AppSettings.Default.HistoryPanelRows);
            }));
        }
        /// <summary>
        /// Lists every server and camera pair, sorted by server and then camera name. This is the
        /// data a caller needs to offer the serverCameraId filter of ReadHistory.
        /// </summary>
        public List<ServerCameraDBRow> ReadServerCameras()
        {
            return (List<ServerCameraDBRow>)DoJobWaitResult(new Func<List<ServerCameraDBRow>>(() =>
            {
                var list = new List<ServerCameraDBRow>();

                this.CreateConnection();
                CheckConnection(() => { });
                var cmd = _connection.CreateCommand();
                cmd.CommandText = "SELECT id, dvr_server, dvr_camera FROM server_camera ORDER BY dvr_server, dvr_camera";
                try
                {
                    _connection.Open();
                    var rdr = cmd.ExecuteReader();

                    while (rdr.Read())
                    {
                        var rec = new ServerCameraDBRow
									{
										ID = Convert.ToInt32(rdr.GetValue(rdr.GetOrdinal("id"))),
										ServerName = rdr.GetString(rdr.GetOrdinal("dvr_server")),
										CameraName = rdr.GetString(rdr.GetOrdinal("dvr_camera"))
									};
                        list.Add(rec);
                    }
                }
                finally
                {
                    _connection.Close();
                }
                return list;
            }));
        }

		/// <summary>
		/// Public page read. Note that the private overload takes orderBy before the skip and read
		/// counts.
		/// </summary>
		public List<RecognitionEntry> ReadHistory(int? serverCameraId, string plateNumberMask, string countryCode, DateTime? fromTime, DateTime? toTime, object[] occurence_args, int[] directions, int skipRows, int rowsToRead, string orderBy)
		{
			return (List<RecognitionEntry>) ReadHistory(serverCameraId, plateNumberMask, countryCode, fromTime, toTime, occurence_args, directions, orderBy, skipRows, rowsToRead, false);
		}

        /// <summary>
        /// Public count, capped at MaxCountRows by the count query; skip and read counts do not
        /// apply, so zeros are passed.
        /// </summary>
        public int ReadHistoryCount(int? serverCameraId, string plateNumberMask, string countryCode, DateTime? fromTime, DateTime? toTime, object[] occurence_args, int[] directions)
        {
			return Convert.ToInt32(ReadHistory(serverCameraId, plateNumberMask, countryCode, fromTime, toTime, occurence_args, directions, null, 0, 0, true));
        }

        /// <summary>
        /// Builds one filtered history query and runs it through the job queue. It returns either a
        /// capped row count or a page of entries joined with their camera names. Each non-null
        /// filter adds a condition with a ? placeholder and appends its parameter in the same
        /// order, since parameters bind by position. Directions are written into the text as
        /// integers.
        /// </summary>
        object ReadHistory(int? serverCameraId, string plateNumberMask, string countryCode, DateTime? fromTime, DateTime? toTime, object[] occurence_args, int[] directions, string orderBy, int skipRecords, int recordsToRead, bool returnCount)
        {
            return DoJobWaitResult(new Func<object>(() =>
                {
					this.CreateConnection();
					CheckConnection(()=> { });

                    //Prepare command:
					var cmd = _connection.CreateCommand();
					string strWhere = string.Empty;

					// Only filters that are set add a condition, joined with AND; with no filters
					// strWhere stays empty and no WHERE part is added.
					if (serverCameraId != null)
					{
						if (strWhere != "") strWhere += " AND ";
						strWhere += "server_camera_id = ?";
						cmd.AppendParmQ(new DBParam {name = "@ServCamID", type = System.Data.DbType.UInt32, value = serverCameraId.Value });
					}

					if (!string.IsNullOrEmpty(plateNumberMask))
					{
						if (strWhere != "") strWhere += " AND ";

						// Wildcards switch the match to LIKE. For example, "AB*1?" becomes
						// "AB%1_". A mask without wildcards is an exact match on norm_plate_num.
						if (plateNumberMask.Contains("*") || plateNumberMask.Contains("?"))
						{
							// The mask variable itself is rewritten here, so the copy of this
							// filter inside the occurrence subquery later gets the same LIKE
							// pattern.
							plateNumberMask = plateNumberMask.Replace('*', '%');
							plateNumberMask = plateNumberMask.Replace('?', '_');
							strWhere += "norm_plate_num LIKE ?";
						}
						else
							strWhere += "norm_plate_num = ?";

						// The stored column holds normalized numbers, so the mask is normalized
						// with the same MiscFuncs routine before comparing.
						cmd.AppendParmQ(new DBParam { name = "@NumbMask", type = DbType.String, size = PlateNumberMaxLen, value = MiscFuncs.NormalizePlateNumber(plateNumberMask, true) });
					}

					if (!string.IsNullOrEmpty(countryCode))
					{
						if (strWhere != "") strWhere += " AND ";
						strWhere += "country_code = ?";
						cmd.AppendParmQ(new DBParam { name = "@Country", type = DbType.String, size = CountryCodeMaxLen, value = countryCode });
					}

					if (fromTime != null)
					{
						if (strWhere != "") strWhere += " AND ";
						strWhere += "from_time >= ?";
                        cmd.AppendParmQ(new DBParam { name = "@fromTime", type = DbType.DateTime, value = fromTime.Value });
					}

					if (toTime != null)
					{
						if (strWhere != "") strWhere += " AND ";
						strWhere += "to_time <= ?";
                        cmd.AppendParmQ(new DBParam { name = "@toTime", type = DbType.DateTime, value = toTime.Value });
					}

					// Integers are joined into the text. For example, { 1, 3 } gives "direction IN
					// (1, 3)", which needs no parameters.
					if (directions != null  &&  directions.Length > 0)
					{
						if (strWhere != "") strWhere += " AND ";
						strWhere += "direction IN (";
						strWhere += string.Join(", ", directions.Select(x => x.ToString()).ToArray());
						strWhere += ")";
					}

					// occurence_args holds the count at index 0 and the comparison operator at
					// index 1. The filter keeps plates whose number of rows, under the same
					// filters, compares to that count.
					if (occurence_args != null && (int)occurence_args[0] > 0)
					{
                        // The subquery repeats every filter collected so far, because the
                        // conditions built above are copied into it as its own WHERE part.
                        var whereInteral = string.Empty;
                        if (strWhere != "")
                        {
                            whereInteral = "WHERE " + strWhere;
                            strWhere += " AND ";
                        }
                        // For example, a camera filter with ">" and 2 gives "server_camera_id = ?
                        // AND norm_plate_num IN ( SELECT norm_plate_num FROM history WHERE
                        // server_camera_id = ? GROUP BY norm_plate_num HAVING
                        // COUNT(norm_plate_num) > ? )" with parameters camera, camera, 2.
                        strWhere += "norm_plate_num IN ( SELECT norm_plate_num FROM history " + whereInteral +  " GROUP BY norm_plate_num HAVING COUNT(norm_plate_num) ";

                        // Any operator other than the four listed falls into the default case and
                        // is treated as "=".
                        switch((string)occurence_args[1])
						{
                            case "=":
                            default:
                                strWhere += "= ? )";
                                break;
                            case ">":
                                strWhere += "> ? )";
                                break;
                            case "<":
                                strWhere += "< ? )";
                                break;
                            case ">=":
                                strWhere += ">= ? )";
                                break;
                            case "<=":
                                strWhere += "<= ? )";
                                break;
						}
                        // The subquery's placeholders come after the outer ones in the text, so
                        // each filter's value is appended a second time in the same order,
                        // followed by the count.
                        if (serverCameraId != null)
                            cmd.AppendParmQ(new DBParam { name = "@ServCamID2", type = System.Data.DbType.Int32, value = serverCameraId.Value });
                        if (!string.IsNullOrEmpty(plateNumberMask))
                            cmd.AppendParmQ(new DBParam { name = "@NumbMask2", type = DbType.String, size = PlateNumberMaxLen, value = MiscFuncs.NormalizePlateNumber(plateNumberMask, true) });
                        if (!string.IsNullOrEmpty(countryCode))
                            cmd.AppendParmQ(new DBParam { name = "@Country2", type = DbType.String, size = CountryCodeMaxLen, value = countryCode });
                        if (fromTime != null)
                            cmd.AppendParmQ(new DBParam { name = "@fromTime2", type = DbType.DateTime, value = fromTime.Value });
                        if (toTime != null)
                            cmd.AppendParmQ(new DBParam { name = "@toTime2", type = DbType.DateTime, value = toTime.Value });

                        cmd.AppendParmQ(new DBParam { name = "@occurences", type = DbType.Int32, value = (int)occurence_args[0] }
                                );
					}

					// Count mode wraps the filtered rows in a dialect-specific row limit of
					// MaxCountRows and counts them, so large result sets stop at 5001.
					if (returnCount)
					{
						// SQLite takes LIMIT inside a subquery. MySQL needs the "AS tmp" alias on
						// a derived table. SQL Server uses TOP. Oracle has no such wrapper, so a
						// ROWNUM condition is added to the WHERE part instead.
						if (_connection is SQLiteConnection)
							cmd.CommandText = "SELECT COUNT(*) FROM (SELECT * FROM history $WHERE LIMIT {0})".FormatWith(MaxCountRows);
						else if (_connection is OleDbConnection)
						{
                            if (_connection.ConnectionString.Contains("MySQL"))
                                cmd.CommandText = "SELECT COUNT(*) FROM (SELECT * FROM history $WHERE LIMIT {0}) AS tmp".FormatWith(MaxCountRows);
							else if (_connection.ConnectionString.Contains("Oracle"))
							{
								// strWhere is extended after this text is set, but the $WHERE
								// replacement below reads the extended value, so ROWNUM is
								// included.
								cmd.CommandText = "SELECT COUNT(*) FROM history $WHERE";
								if (strWhere != "") strWhere += " AND ";
								strWhere += string.Format("ROWNUM <= {0}", MaxCountRows);
							}
							else //SQL Server
								cmd.CommandText = "SELECT COUNT(*) FROM (SELECT TOP {0} * FROM history $WHERE) AS tmp".FormatWith(MaxCountRows);
						}
						// $WHERE becomes an empty string when no filter is set, which counts rows
						// up to the cap across the whole table.
						cmd.CommandText = cmd.CommandText.Replace("$WHERE", strWhere != "" ? "WHERE " + strWhere : "");
					}
					else
					{
						// Row mode joins history with server_camera so each entry carries its
						// server and camera names. The $TOP, $ROWNUM_AND and $LIMIT markers are
						// filled in by SetRowLimit.
						cmd.CommandText = "SELECT $TOP history.id, server_camera_id, dvr_server, dvr_camera, \r\n                    from_time, to_time, frame_time,\r\n                    corner1x, corner1y,\r\n                    corner2x, corner2y,\r\n                    corner3x, corner3y,\r\n                    corner4x, corner4y,\r\n                    plate_num, norm_plate_num, confidence_level, country_code, trig_type,\r\n					trend_x, trend_y, direction\r\n                    FROM history, server_camera";

                        cmd.CommandText += "\r\n                    WHERE $ROWNUM_AND history.server_camera_id = server_camera.id";

						if (strWhere != "")
							cmd.CommandText += " AND " + strWhere;

						if (!string.IsNullOrEmpty(orderBy))
							cmd.CommandText += " ORDER BY " + orderBy;

						cmd.CommandText += " $LIMIT";

						// The limit covers skipped plus read rows, because skipping is done by
						// reading rows and discarding them. For example, skip 100 and read 50
						// gives a limit of 150.
						cmd.CommandText = SetRowLimit(cmd.CommandText, skipRecords + recordsToRead);
					}

                    try
                    {
	                    _connection.Open();

						if (returnCount)
							return Convert.ToInt32(cmd.ExecuteScalar());
                        
                        var list = new List<RecognitionEntry>();

						Log.Trace(this, string.Format("Start reading of {0} records", recordsToRead));
                        using (var rdr = cmd.ExecuteReader())
                        {
							// Stops early if the result ends before the skip count is reached; the
							// read loop then adds nothing.
							for (int i = 0; i < skipRecords; i++)
								if (!rdr.Read())
									break;

							Log.Trace(this, string.Format("Skipped {0} records", skipRecords));

							// Reads at most recordsToRead rows, fewer if the result runs out.
							for (int i = 0; i < recordsToRead; i++)
							{
								if (!rdr.Read())
									break;
								list.Add(GetRecognitionEntry(rdr));
							}
                        }
						Log.Trace(this, string.Format("Read {0} records", recordsToRead));

                        return list;
                    }
                    finally
                    {
                        _connection.Close();
                    }
                }));
        }

		/// <summary>
		/// Fills the row-limit markers for the live dialect: LIMIT for SQLite and MySQL, a ROWNUM
		/// condition for Oracle, and TOP for the remaining OleDb case. Unused markers become empty.
		/// For any other connection type the markers are left in the text.
		/// </summary>
		string SetRowLimit(string cmd, int rows)
		{
			if (_connection is SQLiteConnection)
			{
				cmd = cmd.Replace("$LIMIT", "LIMIT " + rows);
				cmd = cmd.Replace("$TOP", "");
				cmd = cmd.Replace("$ROWNUM_AND", "");
			}
			else if (_connection is OleDbConnection)
			{
                if (_connection.ConnectionString.Contains("MySQL"))
                {
                    cmd = cmd.Replace("$LIMIT", "LIMIT " + rows);
                    cmd = cmd.Replace("$TOP", "");
                    cmd = cmd.Replace("$ROWNUM_AND", "");
                }
				else if (_connection.ConnectionString.Contains("Oracle"))
				{
					cmd = cmd.Replace("$ROWNUM_AND", string.Format("ROWNUM <= {0} AND", rows));
					cmd = cmd.Replace("$LIMIT", "");
					cmd = cmd.Replace("$TOP", "");
				}
				else //SQL Server
				{
					cmd = cmd.Replace("$TOP", "TOP " + rows);
					cmd = cmd.Replace("$LIMIT", "");
					cmd = cmd.Replace("$ROWNUM_AND", "");
				}
			}
			return cmd;
		}

        /// <summary>
        /// Maps one joined row to an entry by column name. Corner and confidence values go through
        /// Convert.ToInt32 so any numeric column type works. NULL trend and direction values read
        /// as 0, and NULL trig_type stays null. frame_time is read as text or as a date to match
        /// _storeFrameTimeAsString.
        /// </summary>
        RecognitionEntry GetRecognitionEntry(IDataReader rdr)
        {
            // The row must contain dvr_server and dvr_camera; ReadFrameAndReloadEntry supplies
            // dummy values for them when it reads history alone.
            return new RecognitionEntry
                        {
                            Id = rdr.GetInt32(rdr.GetOrdinal("id")),
                            ServerCameraId = rdr.GetInt32(rdr.GetOrdinal("server_camera_id")),
                            ServerName = rdr.GetString(rdr.GetOrdinal("dvr_server")),
                            CameraName = rdr.GetString(rdr.GetOrdinal("dvr_camera")),
                            FromTime = rdr.GetDateTime(rdr.GetOrdinal("from_time")),
                            ToTime = rdr.GetDateTime(rdr.GetOrdinal("to_time")),
                            FrameTime = _storeFrameTimeAsString ?
                                    String2Time(rdr.GetString(rdr.GetOrdinal("frame_time")))
                                    : rdr.GetDateTime(rdr.GetOrdinal("frame_time")),
                            Corner1X = Convert.ToInt32(rdr.GetValue(rdr.GetOrdinal("corner1x"))),
                            Corner1Y = Convert.ToInt32(rdr.GetValue(rdr.GetOrdinal("corner1y"))),
                            Corner2X = Convert.ToInt32(rdr.GetValue(rdr.GetOrdinal("corner2x"))),
                            Corner2Y = Convert.ToInt32(rdr.GetValue(rdr.GetOrdinal("corner2y"))),
                            Corner3X = Convert.ToInt32(rdr.GetValue(rdr.GetOrdinal("corner3x"))),
                            Corner3Y = Convert.ToInt32(rdr.GetValue(rdr.GetOrdinal("corner3y"))),
                            Corner4X = Convert.ToInt32(rdr.GetValue(rdr.GetOrdinal("corner4x"))),
                            Corner4Y = Convert.ToInt32(rdr.GetValue(rdr.GetOrdinal("corner4y"))),
                            ConfidenceLevel = (DTKANPRLib.ConfidenceLevelEnum)Convert.ToInt32(rdr.GetValue(rdr.GetOrdinal("confidence_level"))),
                            CountryCode = rdr.GetString(rdr.GetOrdinal("country_code")),
                            PlateNumber = rdr.GetString(rdr.GetOrdinal("plate_num")),
                            NormalizedPlateNumber = rdr.GetString(rdr.GetOrdinal("norm_plate_num")),
                            TriggerId = rdr.IsDBNull(rdr.GetOrdinal("trig_type")) ? null
                                                          : rdr.GetInt32(rdr.GetOrdinal("trig_type")),
							TrendX = rdr.IsDBNull(rdr.GetOrdinal("trend_x")) ? 0 : rdr.GetInt32(rdr.GetOrdinal("trend_x")),
							TrendY = rdr.IsDBNull(rdr.GetOrdinal("trend_y")) ? 0 : rdr.GetInt32(rdr.GetOrdinal("trend_y")),
							Direction = rdr.IsDBNull(rdr.GetOrdinal("direction")) ? 0 : rdr.GetInt32(rdr.GetOrdinal("direction")),
                        };
        }

        /// <summary>
        /// Runs a history query with the caller's extra condition and parameters, limited to
        /// maxEntries. It expects CreateConnection to have run already. Errors are logged and
        /// whatever was read so far is returned.
        /// </summary>
        List<RecognitionEntry> ReadList(string sqlWhere, IEnumerable<IDbDataParameter> dbParams, int maxEntries)
        {
            var list = new List<RecognitionEntry>();
            try
            {
                _connection.Open();

                var cmd = _connection.CreateCommand();
                cmd.CommandText = "SELECT $TOP history.id, server_camera_id, dvr_server, dvr_camera,\r\n                    from_time, to_time, frame_time,\r\n                    corner1x, corner1y,\r\n                    corner2x, corner2y,\r\n                    corner3x, corner3y,\r\n                    corner4x, corner4y,\r\n                    plate_num, norm_plate_num, confidence_level, country_code, trig_type,\r\n					trend_x, trend_y, direction\r\n                    FROM history, server_camera \r\n                    WHERE $ROWNUM_AND history.server_camera_id = server_camera.id AND " +
                                  sqlWhere +
                                  " $LIMIT";

                // The caller's condition is placed after the join condition, so its ? placeholders
                // line up with dbParams.
                cmd.CommandText = SetRowLimit(cmd.CommandText, maxEntries);

                // The parameters are added in the caller's order, matching the order of their
                // placeholders.
                if (dbParams != null)
                {
                    foreach (var p in dbParams)
                        cmd.Parameters.Add(p);
                }

                var rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
					list.Add(GetRecognitionEntry(rdr));

                    // A second guard on the count, so the cap holds even if the dialect's limit
                    // marker was left unchanged.
                    if (list.Count == maxEntries)
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Error(this, Properties.Resources.MsgCaptionDatabaseError, ex);
            }
            finally
            {
                _connection.Close();
            }
            return list;
        }

        /// <summary>
        /// Reloads a history row into the given entry and returns its frame bytes. The entry object
        /// itself is updated. The result is null when the Id is 0 or less, when there is no
        /// connection, when the row is missing, or when history_frame_id is NULL.
        /// </summary>
        public byte[] ReadFrameAndReloadEntry(RecognitionEntry entry)
        {
            return (byte[])DoJobWaitResult(new Func<byte[]>(() =>
			{
				byte[] frame = null;

				this.CreateConnection();
				if (_connection != null && entry.Id > 0)
				{
					var cmd = _connection.CreateCommand();
					// history is read without the join, so constant 'dummy' names fill the columns
					// GetRecognitionEntry expects. Those names are not copied back to the entry.
					cmd.CommandText = @"SELECT id, server_camera_id, 'dummy' as dvr_server, 'dummy' as dvr_camera,
                        from_time, to_time, frame_time,
                        corner1x, corner1y,
                        corner2x, corner2y,
                        corner3x, corner3y,
                        corner4x, corner4y,
                        plate_num, norm_plate_num, confidence_level, country_code, trig_type, history_frame_id,
						trend_x, trend_y, direction
                        FROM history
                        WHERE id = ?";
					var param = cmd.CreateParameter();
					param.ParameterName = "@id";
					param.DbType = System.Data.DbType.Int32;
					param.Value = entry.Id;
					cmd.Parameters.Add(param);

					try
					{
						_connection.Open();

						var rdr = cmd.ExecuteReader();

						if (rdr.Read())
						{
							// The id and camera checks only log a warning. The time, position,
							// plate, country and trigger fields below are always copied; trend and
							// direction are not copied back.
							var reloadEntry = GetRecognitionEntry(rdr);
							if (entry.Id != reloadEntry.Id)
								Log.Warning(this, "entry.Id changed");
							if (entry.ServerCameraId != reloadEntry.ServerCameraId)
								Log.Warning(this, "entry.ServerCameraId changed");
							// From here the caller's entry is overwritten in place with the stored
							// values.
							entry.FromTime = reloadEntry.FromTime;
							entry.ToTime = reloadEntry.ToTime;
							entry.FrameTime = reloadEntry.FrameTime;
							entry.Corner1X = reloadEntry.Corner1X;
							entry.Corner1Y = reloadEntry.Corner1Y;
							entry.Corner2X = reloadEntry.Corner2X;
							entry.Corner2Y = reloadEntry.Corner2Y;
							entry.Corner3X = reloadEntry.Corner3X;
							entry.Corner3Y = reloadEntry.Corner3Y;
							entry.Corner4X = reloadEntry.Corner4X;
							entry.Corner4Y = reloadEntry.Corner4Y;
							entry.PlateNumber = reloadEntry.PlateNumber;
							entry.NormalizedPlateNumber = reloadEntry.NormalizedPlateNumber;
							entry.ConfidenceLevel = reloadEntry.ConfidenceLevel;
							entry.CountryCode = reloadEntry.CountryCode;
							entry.TriggerId = reloadEntry.TriggerId;

                            // A non-null history_frame_id means a frame was stored, either in the
                            // archive or in history_frame.
                            var o = rdr.GetValue(rdr.GetOrdinal("history_frame_id"));
                            if (o != DBNull.Value)
                            {
								lock (Globals.FrameArchive)
		                        {
									// The archive is tried first, keyed by the frame id and the
									// row's from_time, matching how InsertFrame wrote it.
									if (Globals.FrameArchive.DiskInfos.Length > 0)
										frame = Globals.FrameArchive.ReadFrame((int)o, reloadEntry.FromTime);
								}

                                // Falls back to history_frame when the archive has no disks or
                                // returned nothing.
                                if (frame == null)
                                { 
                                    // Retrieve the image from the database table                                    
                                    var cmd2 = _connection.CreateCommand();
                                    cmd2.CommandText = "SELECT frame FROM history_frame WHERE id = " + ((int)o).ToString();
                                    frame = (byte[])cmd2.ExecuteScalar();
                                }
                            }							
						}
						rdr.Close();
					}
					finally
					{
						_connection.Close();
					}
				}

				return frame;
            }));
        }

        /// <summary>
        /// Provider-specific SQL fragments. SQLOLEDB uses IMAGE and sp_RENAME. MySQL stores
        /// frame_time as text and declares the primary key as a separate clause, so exactly one of
        /// primaryKeyColumnClause or primaryKeyTableClause is non-empty.
        /// </summary>
        private static void GetDatabaseSpecificStrings(
			IDbConnection connection, 
			out string blobType, 
			out string frameTimeType, 
			out string primaryKeyColumnClause, 
			out string primaryKeyTableClause, 
			out string renameTableCmd
			)
        {
            // These defaults are used for SQLite and for any OleDb connection that is neither
            // SQLOLEDB nor has "MySQL" in its string.
            blobType = "BLOB";
            frameTimeType = "DATETIME";
            primaryKeyColumnClause = "PRIMARY KEY";
            primaryKeyTableClause = "";
            renameTableCmd = "ALTER TABLE {0} RENAME TO {1}";

			if (connection is OleDbConnection)
			{
                var conn = (OleDbConnection) connection;
				// SQL Server is recognised by the OleDb Provider property, while MySQL is
				// recognised by the connection string text.
				if (conn.Provider == "SQLOLEDB")
				{
					blobType = "IMAGE";
					//http://technet.microsoft.com/en-us/library/ms187755.aspx - FOR SQL Server
					renameTableCmd = "sp_RENAME '{0}','{1}'";
				}
                else if (connection.ConnectionString.Contains("MySQL"))
                {
                    blobType = "LONGBLOB";
					frameTimeType = "VARCHAR({0})".FormatWith(StringTimeFormat.Length);
                    primaryKeyColumnClause = "";
                    primaryKeyTableClause = ",PRIMARY KEY (id)";
                    //http://dev.mysql.com/doc/refman/5.5/en/rename-table.html
                    renameTableCmd = "RENAME TABLE {0} TO {1}";
                }
			}
        }

		/// <summary>
		/// Creates all tables, indexes and starting params rows on a fresh connection built from
		/// the given settings, independent of _connection. It runs through the job queue and waits.
		/// </summary>
		public void CreateDatabaseStructure(DBProvider dbProvider, string dbConnectionString)
		{
			Log.Debug(this, "Creating database");

			DoJobWaitResult(new Action(() =>
			{
				// A separate connection lets this run against a new database (for example a
				// just-deleted SQLite file) before the shared connection is used.
				using (var connection = CreateConnection(dbProvider, dbConnectionString))
				using (var cmd = connection.CreateCommand())
				{
					String blobType, frameTimeType, primaryKeyColumnClause, primaryKeyTableClause, renameTableCmd;
					GetDatabaseSpecificStrings(connection, out blobType, out frameTimeType, out primaryKeyColumnClause, out primaryKeyTableClause, out renameTableCmd);

					connection.Open();
					// All DDL runs inside one transaction, committed only after the last params
					// row is inserted.
					using (var trn = connection.BeginTransaction())
					{
						cmd.Transaction = trn;

						// The provider clauses put the primary key either after the id column or
						// as a closing table clause, never both.
						cmd.CommandText = @"CREATE TABLE server_camera(
                            id INT {0},
                            dvr_server VARCHAR(120) NOT NULL,
                            dvr_camera VARCHAR(120) NOT NULL
                            {1})".FormatWith(primaryKeyColumnClause, primaryKeyTableClause);
						cmd.ExecuteNonQuery();

						cmd.CommandText = @"CREATE TABLE history(
                            id INT {0},
                            server_camera_id INT NOT NULL,
                            from_time DATETIME NOT NULL,
                            to_time DATETIME NOT NULL, 
                            plate_num VARCHAR({1}) NOT NULL,
                            norm_plate_num VARCHAR({1}) NOT NULL,
                            confidence_level INT NOT NULL,
                            country_code VARCHAR({2}),
                            frame_time {3} NOT NULL,
                            corner1x INT NOT NULL, corner1y INT NOT NULL,
                            corner2x INT NOT NULL, corner2y INT NOT NULL,
                            corner3x INT NOT NULL, corner3y INT NOT NULL,
                            corner4x INT NOT NULL, corner4y INT NOT NULL,
                            history_frame_id INT,
                            trig_type INT,
							trend_x INT,
							trend_y INT,
							direction INT
                            {4})".FormatWith(primaryKeyColumnClause, PlateNumberMaxLen, CountryCodeMaxLen, frameTimeType, primaryKeyTableClause);
						cmd.ExecuteNonQuery();

						cmd.CommandText = "CREATE TABLE history_frame (id INT {0}, frame {1}{2})"
                            .FormatWith(primaryKeyColumnClause, blobType, primaryKeyTableClause);
						cmd.ExecuteNonQuery();

						cmd.CommandText = @"CREATE TABLE trigentry(
                                id INT {0},
                                rev INT NOT NULL,
                                plate_num VARCHAR({1}) NOT NULL, 
                                norm_plate_num VARCHAR({1}) NOT NULL,
                                plate_tag VARCHAR({2})
                                {3})".FormatWith(primaryKeyColumnClause, PlateNumberMaxLen, TriggerPlateTagLen, primaryKeyTableClause);
						cmd.ExecuteNonQuery();

						// Indexes, idents, params and the seed rows follow the four main tables.
						// idents starts empty; GetNewId adds each table's row on first use.
						var commands = new string[]
                            {
                                "CREATE INDEX hisservcamid ON history(server_camera_id)",
                                "CREATE INDEX hisfromtime ON history(from_time)",
                                "CREATE INDEX histotime ON history(to_time)",
                                "CREATE INDEX hisnorm ON history(norm_plate_num)",
                                "CREATE INDEX hiscountry ON history(country_code)",

                                "CREATE INDEX trignorm ON trigentry(norm_plate_num)",
                                "CREATE INDEX trigrev ON trigentry(rev)",

                                "CREATE TABLE idents(tabname VARCHAR(50) {0} NOT NULL, lastid INT NOT NULL{1})"
                                          .FormatWith(primaryKeyColumnClause,
											 primaryKeyTableClause.Replace("id", "tabname")),

                                "CREATE TABLE params(pname VARCHAR(32) {0}, pvalue VARCHAR(32){1})"
                                          .FormatWith(primaryKeyColumnClause,
											 primaryKeyTableClause.Replace("id", "pname")),

                                "INSERT INTO params(pname, pvalue) VALUES('APP_NAME', '{0}')".FormatWith(AppController.AppName),
                                "INSERT INTO params(pname, pvalue) VALUES('DB_VERSION', '{0}')".FormatWith(DatabaseVersion),
                                "INSERT INTO params(pname, pvalue) VALUES('TRIG_REV', '0')",
                            };

						foreach (string sql in commands)
						{
							LocalHelpers._g.Assert(sql != string.Empty).Invoke();
							cmd.CommandText = sql;
							cmd.ExecuteNonQuery();
						}

						trn.Commit();
					}
				}
			}));

			Log.Trace(this, "Database creation finished");
		}

		/// <summary>
		/// Probes for the params table with a query that returns no rows. Any error from that query
		/// counts as missing tables. An error while opening the connection is outside the try and
		/// reaches the caller.
		/// </summary>
		private bool CheckTablesExist(DBProvider dbProvider, string dbConnectionString)
		{
			//http://www.sqlite.org/faq.html#q7

			using (var connection = CreateConnection(dbProvider, dbConnectionString))
			using (var cmd = connection.CreateCommand())
			{
				// Opened outside the try, so connection failures are not mistaken for an empty
				// database.
				connection.Open();

				try
				{
					// WHERE 1 = 0 returns nothing, so the query costs nothing but still fails when
					// params does not exist.
					cmd.CommandText = "SELECT 1 FROM params WHERE 1 = 0";
					cmd.ExecuteScalar();
				}
				catch (Exception) //http://stackoverflow.com/questions/1493439/sqliteexception-no-such-table
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Reloads the saved settings into the cached fields, then checks that database.
		/// </summary>
		public bool CheckDatabase()
		{
			this.GetConnectionParameters(out _dbProvider, out _dbConnectionString, out _dbDaysQuota, out _dbMBytesQuota);

			return CheckDatabase(_dbProvider, _dbConnectionString);
		}

		/// <summary>
		/// Makes sure a usable database exists. With no provider it does nothing and returns true.
		/// Otherwise it creates the schema when none exists, or checks the version of an existing
		/// one. Errors are shown in a message box and return false.
		/// </summary>
		public bool CheckDatabase(DBProvider dbProvider, string dbConnectionString)
		{
			Log.Debug(this, string.Format("Checking database: Provider={0}, ConnectionString=\"{1}\"",
	            _dbProvider, _dbConnectionString));

			switch (dbProvider)
			{
				// No database configured: nothing to check, reported as success.
				case DBProvider.None:
					break;
				case DBProvider.SQLite:
					{
						string filename = new SQLiteConnectionStringBuilder(dbConnectionString).DataSource;
						try
						{
							// For SQLite the file's existence decides between checking the version
							// and creating everything.
							if (File.Exists(filename))
								return CheckDatabaseVersion(dbProvider, dbConnectionString);
							else
							    CreateDatabaseStructure(dbProvider, dbConnectionString);
						}
						catch (Exception ex)
						{
							Log.Warning(this, ex.Message);
							MessageBox.Show(ex.Message, Properties.Resources.MsgCaptionDatabaseError, MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
							return false;
						}
					}
					break;
                case DBProvider.Oledb:
                default:
					try
					{
						// For OleDb, whose database cannot be tested as a file, the params probe
						// decides instead.
						if (CheckTablesExist(dbProvider, dbConnectionString))
							return CheckDatabaseVersion(dbProvider, dbConnectionString);
						else
							CreateDatabaseStructure(dbProvider, dbConnectionString);
					}
					catch (Exception ex)
					{
						Log.Warning(this, ex.Message);
						MessageBox.Show(ex.Message, Properties.Resources.MsgCaptionDatabaseError, MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
						return false;
					}
					break;
            }

			return true;
		}

		/// <summary>
		/// Reads APP_NAME and DB_VERSION from params and checks that the application name matches
		/// and the version lies between 1 and DatabaseVersion. An older database is upgraded after
		/// the user agrees. Every failure is logged, shown in a message box and returns false.
		/// </summary>
		bool CheckDatabaseVersion(DBProvider dbProvider, string dbConnectionString)
		{
			using (IDbConnection cnt = CreateConnection(dbProvider, dbConnectionString))
			using (IDbCommand cmd = cnt.CreateCommand())
			{
				object appVer = null;
				string appName = null;
				object _dbVer = null;
				int dbVer;

				try
				{
					cnt.Open();

					cmd.CommandText = "SELECT pvalue FROM params WHERE pname = 'APP_NAME'";
					appVer = cmd.ExecuteScalar();

					// A missing row or a non-string value is turned into an ApplicationException,
					// which the general catch shows as a message.
					if (appVer == null) throw new ApplicationException("APP_NAME database record missing");
					if (appVer.GetType() != typeof(string)) throw new ApplicationException("Bad APP_NAME database record");

					appName = (string)appVer;

					cmd.CommandText = "SELECT pvalue FROM params WHERE pname = 'DB_VERSION'";
					_dbVer = cmd.ExecuteScalar();

					if (_dbVer == null) throw new ApplicationException("DB_VERSION database record missing");
					if (_dbVer.GetType() != typeof(string)) throw new ApplicationException("Bad DB_VERSION database record");

					// A non-numeric DB_VERSION throws FormatException, which is also handled by
					// the general catch.
					dbVer = int.Parse((string)_dbVer);

					// A database created by another application is refused even if its version
					// would otherwise fit.
					if (appName != AppController.AppName) throw new MessageException(
						"The database is for another application: " + appName,
						Properties.Resources.Error_DatabaseIsForAnotherApp + appName);

					// Version 0 or below is treated as invalid.
					if (dbVer < 1) throw new MessageException(
						"Bad database version: " + dbVer,
						Properties.Resources.Error_BadDatabaseVersion + dbVer);

					if (dbVer > DatabaseVersion) throw new MessageException(
						string.Format("Database version ({0}) is newer then application uses ({1})", MiscFuncs.AnnotateDbVersion(dbVer), MiscFuncs.AnnotateDbVersion(DatabaseVersion)),
						String.Format(Properties.Resources.Error_DatabaseVersionIsNewer, MiscFuncs.AnnotateDbVersion(dbVer), MiscFuncs.AnnotateDbVersion(DatabaseVersion)));
				}
				catch (SQLiteException ex)
				{
					Log.Error(this, ex);

					// A file that is not a SQLite database, or a corrupt one, gets a dedicated
					// message; other SQLite errors show their own text.
					if (ex.ResultCode == SQLiteErrorCode.NotADb || ex.ResultCode == SQLiteErrorCode.Corrupt)
					{
						MessageBox.Show(
							Properties.Resources.CheckDBNotADatabase,
							Properties.Resources.MsgCaptionCheckDBVersionFailed, MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
					}
					else
					{
						MessageBox.Show(
							ex.Message,
							Properties.Resources.MsgCaptionCheckDBVersionFailed, MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
					}
					return false;
				}
				catch (Exception ex)
				{
					Log.Error(this, ex);
					MessageBox.Show(ex.Message,
						Properties.Resources.MsgCaptionCheckDBVersionFailed, MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					return false;
				}

				// For example, DB_VERSION 9 leads to a confirmation and then to the upgrade steps
				// 9 to 10 and 10 to 11.
				if (dbVer < DatabaseVersion)
				{
					Log.Debug(this, "Database needs upgrade: v" + dbVer + " -> v" + DatabaseVersion);

					if (MessageBox.Show(Properties.Resources.CheckDBNeedUpgrade, Properties.Resources.MsgCaptionConfirmation,
						MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
						return false;

					// The connection opened for the check is passed on and stays open during the
					// upgrade, until the using block ends.
					return UpgradeDatabase(cnt, dbVer);
				}
			} //using cnt, cmd

			Log.Trace(this, "Database version is OK");

			return true;
		}

		/// <summary>
		/// Looks up trigger plates whose normalized number equals the entry's, in the background.
		/// The callback gets the original entry and the list of distinct plate and tag pairs.
		/// Errors are logged and the list read so far (possibly empty) is passed on.
		/// </summary>
		public void BeginFindTriggerNumbers(RecognitionEntry entryP, Action<RecognitionEntry, List<TriggerPlate>> endFindTriggerNumbers)
        {
            DoJobAsync(new Func<RecognitionEntry, List<TriggerPlate>>(entry =>
            {
                var result = new List<TriggerPlate>();
                try
                {
                    this.CreateConnection();
                    if (_connection != null)
                    {
                        var cmd = _connection.CreateCommand();
                        // The parameter has no name and is bound by position to the single ?.
                        cmd.CommandText = "SELECT distinct plate_num, plate_tag from trigentry WHERE norm_plate_num = ?";
                        var param = cmd.CreateParameter();
                        param.DbType = System.Data.DbType.String;
                        param.Size = PlateNumberMaxLen;
                        param.Value = entry.NormalizedPlateNumber;
                        cmd.Parameters.Add(param);

                        try
                        {
                            _connection.Open();
                            var rdr = cmd.ExecuteReader();
                            while (rdr.Read())
                            {
                                var tp = new TriggerPlate {Number = rdr.GetString(rdr.GetOrdinal("plate_num"))};
                                var tagOrdinal = rdr.GetOrdinal("plate_tag");
                                if (!rdr.IsDBNull(tagOrdinal))
                                    tp.Tag = rdr.GetString(tagOrdinal);
                                result.Add(tp);
                            }
                        }
                        finally
                        {
                            _connection.Close();
                        }
                    }
                }
                catch (Exception ex) { Log.Error(this, Properties.Resources.MsgCaptionDatabaseError, ex); }

                // Returned to the job helper, which passes it to the completion delegate together
                // with the stored entry argument.
                return result;
            }), new object[] {entryP}, new Action<object[], object>((parameters, result) => endFindTriggerNumbers((RecognitionEntry) parameters[0], (List<TriggerPlate>)result)));
        }

        /// <summary>
        /// Reads TRIG_REV from params, using 0 when the row is missing. The connection must already
        /// be open.
        /// </summary>
        int GetTriggerTableRevision()
        {
            var cmd = _connection.CreateCommand();
            cmd.CommandText = "SELECT pvalue FROM params WHERE pname = 'TRIG_REV'";
            string _dbVer = (string)cmd.ExecuteScalar();
            // The stored value is text; int.Parse throws FormatException if it is not a number.
            return _dbVer != null ? int.Parse(_dbVer) : 0;
        }

        /// <summary>
        /// Stores the new revision. Like the read, it needs an open connection and runs outside any
        /// transaction.
        /// </summary>
        void SetTriggerTableRevision(int revision)
        {
            var cmd = _connection.CreateCommand();
            cmd.CommandText = "UPDATE params SET pvalue = {0} WHERE pname = 'TRIG_REV'".FormatWith(revision);
            cmd.ExecuteNonQuery();
        }

		/// <summary>
		/// Uses the connection string and SELECT text from the current trigger configuration.
		/// </summary>
		public void RefreshTriggerNumbers()
		{
			RefreshTriggerNumbers(
				TriggerConfig.Current.DbConnectionString,
				TriggerConfig.Current.SqlSelectCommand
				);
		}

		/// <summary>
		/// Reloads all trigger plates from an external OleDb source. Every row is inserted under a
		/// new revision (TRIG_REV + 1), TRIG_REV is then set to it, and rows with any other
		/// revision are deleted. For example, TRIG_REV 4 loads rows as revision 5, sets TRIG_REV to
		/// 5 and deletes every row whose rev is not 5.
		/// </summary>
		public void RefreshTriggerNumbers(string dbConnectionString, string sqlSelectCommand)
		{
			Log.Debug(this, "Begin");
			{
				// Only one refresh runs at a time; a call made during another refresh returns
				// without doing anything.
				lock (_refreshTriggerNumbersLock)
				{
					if (_refreshTriggerNumbersInProgress)
					{
						Log.Debug(this, "End (another refresh is in progress)");
						return;
					}
					_refreshTriggerNumbersInProgress = true;
				}

				// The whole load runs as one job so it does not overlap other database work. No
				// transaction is used, so an error before the revision update leaves the old rows
				// in place.
				Action fillAction = () =>
				{
					//Load source:
					using (var cliamDataConn = new OleDbConnection(dbConnectionString))
				{
						this.CreateConnection();
						if (this._connection != null)
						{
							this._connection.Open();
					    
							try
				{
								// Read before loading starts; every row of this run carries the
								// same new revision.
								int rev = GetTriggerTableRevision() + 1;

								var insertCmd = _connection.CreateCommand();
								insertCmd.CommandText = "INSERT INTO trigentry(id, rev, plate_num, norm_plate_num, plate_tag) VALUES(?,?,?,?,?)";

								var paramId = insertCmd.CreateParameter();
								paramId.DbType = System.Data.DbType.Int32;
								paramId.ParameterName = "@id";
								insertCmd.Parameters.Add(paramId);

								var paramRev = insertCmd.CreateParameter();
								paramRev.DbType = System.Data.DbType.Int32;
								paramRev.ParameterName = "@rev";
								paramRev.Value = rev;
								insertCmd.Parameters.Add(paramRev);

								var paramNumber = insertCmd.CreateParameter();
								paramNumber.DbType = System.Data.DbType.String;
								paramNumber.ParameterName = "@plate_num";
								paramNumber.Size = PlateNumberMaxLen;
								insertCmd.Parameters.Add(paramNumber);

								var paramNormNumber = insertCmd.CreateParameter();
								paramNormNumber.DbType = System.Data.DbType.String;
								paramNormNumber.ParameterName = "@norm_plate_num";
								paramNormNumber.Size = PlateNumberMaxLen;
								insertCmd.Parameters.Add(paramNormNumber);

								var paramTag = insertCmd.CreateParameter();
								paramTag.DbType = System.Data.DbType.String;
								paramTag.ParameterName = "@plate_tag";
								paramTag.Size = TriggerPlateTagLen;
								insertCmd.Parameters.Add(paramTag);

								Log.Debug(this, "Loading started");

									// The source connection is opened only after the insert
									// command is ready, and is disposed by the using block.
									cliamDataConn.Open();

								var selectCmd = cliamDataConn.CreateCommand();
										selectCmd.CommandText = sqlSelectCommand;
								var rdr = selectCmd.ExecuteReader();
								if (rdr == null) throw new ApplicationException("rdr is null");

								var cnt = 0;

								string plate;
								bool getNoTag;

								// Column 0 of the source query is the plate number. Column 1, if
								// present, is the tag.
								while (rdr.Read())
								{
									// Rows with a NULL plate are skipped and not counted.
									if (rdr.IsDBNull(0))
										continue;

									// Ids come from idents with no transaction, one GetNewId round
									// trip per row.
									paramId.Value = GetNewId("trigentry", _connection, null);
									plate = rdr.GetString(0);
									paramNumber.Value = plate;
									paramNormNumber.Value = MiscFuncs.NormalizePlateNumber(plate);
									// A tag is stored only when NoTags is off and the source row
									// has a non-null second column; otherwise plate_tag is NULL.
									getNoTag = !TriggerConfig.Current.NoTags;
									if (getNoTag && rdr.FieldCount > 1 && !rdr.IsDBNull(1))
									{
										paramTag.Value = rdr.GetString(1);
									}
									else
									{
										paramTag.Value = DBNull.Value;
									}

									insertCmd.ExecuteNonQuery();

									++cnt;
				}

								Log.Debug(this, string.Format("Loaded {0} new records", cnt));

							    // The new revision is recorded before the old rows are deleted, so
							    // the delete below keeps exactly the rows just loaded.
							    SetTriggerTableRevision(rev);

								//Clear Old:
					    	    var delCmd = _connection.CreateCommand();
								// This also removes rows added through UpdateTriggerTable under
								// the previous revision.
								delCmd.CommandText = "DELETE FROM trigentry WHERE rev <> " + rev;
								int deleted = delCmd.ExecuteNonQuery();

								Log.Debug(this, string.Format("Deleted {0} old records", deleted));
							}
							finally
							{
                                this._connection.Close();
							}
						}
					}
				};

				// The busy flag is cleared even if the load throws; the exception still reaches
				// the caller.
				try
				{
					DoJobWaitResult(fillAction);
				}
				finally
				{
					_refreshTriggerNumbersInProgress = false;
				}
			}
			Log.Debug(this, "End");
		}

		/// <summary>
		/// Runs the source query against the external database and returns the first five non-null
		/// plate numbers, so a user can check the settings. Nothing is written locally.
		/// </summary>
		public List<string> TestTriggerNumbers(string dbConnectionString, string sqlSelectCommand)
		{
			//Load source:
			using (var cliamdDataConn = new OleDbConnection(dbConnectionString))
			{
				cliamdDataConn.Open();
				var selectCmd = cliamdDataConn.CreateCommand();
				selectCmd.CommandText = sqlSelectCommand;
				var rdr = selectCmd.ExecuteReader();
				if (rdr == null) throw new ApplicationException("rdr is null");
				var cnt = 0;
				var res = new List<string>();
				// NULL plates are skipped without counting, so up to five real numbers are
				// returned when the source has that many.
				while (rdr.Read() && cnt < 5)
				{
					if (rdr.IsDBNull(0))
						continue;
					res.Add(rdr.GetString(0));
					++cnt;
				}

				return res;
			}
		}

		/// <summary>
		/// Deletes history older than the day quota in pages of DeletePageSize. A quota of 0
		/// disables it. The check uses the quota cached by the last CreateConnection.
		/// </summary>
		public void DeleteOldRecords()
		{
			Log.Debug(this, "Begin");
			// The quota is read before CreateConnection runs, so a quota saved since then is
			// noticed only on a later call.
			if (_dbDaysQuota == 0)
			{
				Log.Debug(this, "End (no quota)");
				return;
			}

			// Skip-if-busy: a second caller returns at once instead of waiting for the running
			// delete.
			lock (_deleteOldRecordsLock)
			{
				if (_deleteOldRecordsInProgress)
				{
					Log.Debug(this, "End (another delete is in progress)");
					return;
				}
				_deleteOldRecordsInProgress = true;
			}

			try
			{
				int deletedRows = 0;
				Action doAction = () =>
				{
					this.CreateConnection();

					if (this._connection == null)
						return;

					deletedRows = DeleteLastHistoryRecords(DeletePageSize, true);
				};

				// Keeps deleting while a page comes back full. For example, 25 old records are
				// removed as 10, 10 and 5; exactly 20 take three rounds, the last deleting 0.
				do
				{
					DoJobWaitResult(doAction);
				} while (deletedRows == DeletePageSize); //Continue while we have too many records
			}
			finally
			{
				_deleteOldRecordsInProgress = false;
			}

			Log.Debug(this, "End");
		}

		/// <summary>
		/// Deletes up to rowLimit history records with the oldest to_time, inside one transaction.
		/// With useDayQuota only records older than today minus _dbDaysQuota days qualify. Archive
		/// frames are deleted with their rows. It opens and closes the shared connection itself, so
		/// it must be called while the connection is closed, and it returns the number of history
		/// rows deleted.
		/// </summary>
		int DeleteLastHistoryRecords(int rowLimit, bool useDayQuota)
		{
			Log.Trace(this, string.Format("Deleting {0} history last records", rowLimit));

			int deletedRows = 0;

			var selCmd = _connection.CreateCommand();

			// Three dialect forms: TOP for SQL Server, LIMIT for MySQL and SQLite, ROWNUM for
			// Oracle. The day condition is added only in day-quota mode.
			string query = "SELECT TOP {0} id FROM history {1} ORDER BY to_time".FormatWith(rowLimit, useDayQuota ? "WHERE to_time < ?" : "");
			string query4mysql = "SELECT id FROM history {1} ORDER BY to_time LIMIT {0}".FormatWith(rowLimit, useDayQuota ? "WHERE to_time < ?" : "");
			string query4oracle = "SELECT id FROM history WHERE ROWNUM <= {0} {1} ORDER BY to_time".FormatWith(rowLimit, useDayQuota ? "AND to_time < ?" : "");

			// SQLite accepts the same LIMIT syntax, so it uses the MySQL form.
			if (_connection is SQLiteConnection)
			{
				selCmd.CommandText = query4mysql;
			}
			else if (_connection is OleDbConnection)
			{
                if (_connection.ConnectionString.Contains("MySQL"))
                    selCmd.CommandText = query4mysql;
                else if (_connection.ConnectionString.Contains("Oracle"))
                	selCmd.CommandText = query4oracle;
                else //SQL Server
					selCmd.CommandText = query;
			}

			// The only ? in the query is the cutoff, present only when the day condition was
			// added.
			if (useDayQuota)
			{
				var minTime = selCmd.CreateParameter();
				minTime.ParameterName = "@min_time";
				minTime.DbType = System.Data.DbType.DateTime;
				// The cutoff is midnight today minus the quota days. For example, a quota of 30
				// removes records whose to_time is before midnight 30 days ago.
				minTime.Value = DateTime.Today.AddDays(-_dbDaysQuota);
				selCmd.Parameters.Add(minTime);
			}

			IDbTransaction trn = null;
			try
			{
				_connection.Open();

				trn = _connection.BeginTransaction();
				selCmd.Transaction = trn;

				// All ids are collected first and the reader is closed, because the same command
				// and connection are reused for the deletes below.
				var rdr = selCmd.ExecuteReader();
				List<int> ids = new List<int>(rowLimit);

				while (rdr.Read()) //make list:
					ids.Add(rdr.GetInt32(0));

				// Closing the reader before running other commands on the connection keeps the
				// later statements from being blocked by it.
				rdr.Close();

				foreach (int id in ids)
				{
					// Archive frames are located by id and from_time, so the row's from_time is
					// read before the row is deleted.
					lock (Globals.FrameArchive)
					{
						if (Globals.FrameArchive.DiskInfos.Length > 0)
						{
							selCmd.CommandText = "SELECT from_time FROM history WHERE id = " + id;
							DateTime d = (DateTime) selCmd.ExecuteScalar();

							Globals.FrameArchive.DeleteFrame(id, d);
						}
					}

					// The history delete is counted; the history_frame delete is not.
					selCmd.SetParmQ("DELETE FROM history WHERE id = ?",
					                new DBParam {name = "@id", type = System.Data.DbType.Int32, value = id});
					deletedRows += selCmd.ExecuteNonQuery();

					// Only the text changes, so the @id parameter bound just above is reused for
					// this placeholder. A missing history_frame row simply deletes nothing.
					selCmd.CommandText = "DELETE FROM history_frame WHERE id = ?";
					selCmd.ExecuteNonQuery();
				}

                Log.Debug(this, "Rows deleted: " + deletedRows);

				trn.Commit();
			}
			catch
			{
				CheckedRollback(trn);
				throw;
			}
			finally
			{
				_connection.Close();
			}

			// Equals rowLimit when a full page was removed, which is the test DeleteOldRecords
			// uses to continue.
			return deletedRows;
		}

        /// <summary>
        /// Loads the whole trigentry table into a DataTable for editing. It returns null when there
        /// is no connection and throws for an unknown connection type. Fill opens and closes the
        /// closed connection by itself.
        /// </summary>
        public DataTable ReadTriggerTable()
        {
            return (DataTable) DoJobWaitResult(new Func<DataTable>(() =>
            {
                this.CreateConnection();

                if (_connection == null)
                    return null;

                var result = new DataTable();

                // A provider-specific data adapter is needed because the shared connection is only
                // known through IDbConnection.
                if (_connection is SQLiteConnection)
                {
                    var adapter = new SQLiteDataAdapter(ReadTriggerTableQuery, (SQLiteConnection)_connection);
                    adapter.Fill(result);
                }
                else if (_connection is OleDbConnection)
                {
                    var adapter = new OleDbDataAdapter(ReadTriggerTableQuery, (OleDbConnection)_connection);
                    adapter.Fill(result);
                }
                else
                    throw new ApplicationException("Unknown connection type");

                return result;
            }));
        }

        /// <summary>
        /// Writes an edited trigger DataTable back in the background. The first pass validates
        /// rows, gives added rows ids and the current revision, and normalizes plate numbers. The
        /// second pass turns each row state into an INSERT, UPDATE or DELETE, and all statements
        /// run in one transaction.
        /// </summary>
        public void UpdateTriggerTable(DataTable triggerPlates)
        {
            DoJobAsync(new Action(() =>
                {
                    this.CreateConnection();

                    if (_connection == null)
                        return;

                    _connection.Open();

                    try
                    {
                        // Rows written here keep the current revision, so the next
                        // RefreshTriggerNumbers run deletes them along with the other old rows.
                        int rev = GetTriggerTableRevision();
                        int rowsCount = triggerPlates.Rows.Count;
                        for (int i = 0; i < rowsCount; i++ )
                        {
                            DataRow row = triggerPlates.Rows[i];
                                bool change = false;
                                // Added rows need a non-empty plate_tag. A DBNull tag makes the
                                // string cast throw, which also lands in the catch and rejects the
                                // row.
                                if (row.RowState == DataRowState.Added)
                                {
                                    try
                                    {
                                        // An empty tag is turned into an exception so that both
                                        // failure kinds share the same rejection path.
                                        if (String.IsNullOrEmpty((string)row["plate_tag"]))
                                            throw new InvalidOperationException();

                                        row["id"] = GetNewId("trigentry", _connection, null);
                                        row["rev"] = rev;
                                        change = true;
                                    }
                                    catch
                                    {
                                        // Deleting an Added row detaches it and removes it from
                                        // Rows, so the index and count are stepped back to visit
                                        // the row that moved into this slot.
                                        row["id"] = 0;
                                        row.Delete();
                                        // Detached rows generate no statement, and their ids
                                        // (already taken from idents, outside any transaction) are
                                        // not reused.
                                        if (row.RowState == DataRowState.Detached) { i--; rowsCount--; continue; }
                                    }
                                }
                                // A Modified row with no tag is marked Deleted here and becomes a
                                // DELETE in the second pass.
                                if (row.RowState == DataRowState.Modified)
                                {
                                    try
                                    {
										if (String.IsNullOrEmpty((string)row["plate_tag"]))
											throw new InvalidOperationException();
										change = true;
                                    }
                                    catch
                                    {
                                        // The row keeps its original id, which the second pass
                                        // reads through DataRowVersion.Original.
                                        row.Delete();
                                    }
                                }

								//Plate numbers may be imported in lower case, so normalize them:
								if (change)
								{
									// Only changed rows are normalized; unchanged rows keep their
									// stored norm_plate_num.
									row["norm_plate_num"] = 
										MiscFuncs.NormalizePlateNumber((string) row["plate_num"]);
								}
                        }

                        // Each statement is paired with its positional parameters; names without
                        // '@' have no effect because binding is by order.
                        List<KeyValuePair<string, DBParam[]>> queries = new List<KeyValuePair<string, DBParam[]>>();

                        rowsCount = triggerPlates.Rows.Count;
                        for (int i = 0; i < rowsCount; i++)
                        {
                            DataRow row = triggerPlates.Rows[i];
                            // Unchanged rows produce no statement.
                            if (row.RowState == DataRowState.Unchanged)
                                continue;

							if (row.RowState == DataRowState.Modified)
							{
								queries.Add(new KeyValuePair<string, DBParam[]>(
									"UPDATE trigentry SET rev = ?, plate_num = ?, norm_plate_num = ?, plate_tag = ? WHERE id = ? ",
									new[]
									{
										new DBParam {name = "rev", type = DbType.Int32, value = rev},
										new DBParam {name = "plate_num", type = DbType.String, value = row["plate_num"]},
										new DBParam
										{name = "norm_plate_num", type = DbType.String, value = row["norm_plate_num"]},
										new DBParam {name = "plate_tag", type = DbType.String, value = row["plate_tag"]},
										new DBParam {name = "id", type = DbType.Int32, value = row["id"]}
									}
									));
							}
                            else if (row.RowState == DataRowState.Added)
                            {
                                queries.Add(new KeyValuePair<string, DBParam[]>(
                                    "INSERT INTO trigentry (id, rev, plate_num, norm_plate_num, plate_tag) VALUES (?,?,?,?,?)",
                                    new[]
                                    {
                                        new DBParam {name = "id", type = DbType.Int32, value = row["id"]},
                                        new DBParam {name = "rev", type = DbType.Int32, value = rev},
                                        new DBParam {name = "plate_num", type = DbType.String, value = row["plate_num"]},
                                        new DBParam {name = "norm_plate_num", type = DbType.String, value = row["norm_plate_num"]},
                                        new DBParam {name = "plate_tag", type = DbType.String, value = row["plate_tag"]}
                                    }
                                    ));
                            }
                            else if (row.RowState == DataRowState.Deleted)
                            {
                                // A deleted row's current values cannot be read, so the original
                                // id is used. Ids of 0 or below belong to rows never stored and
                                // are skipped.
                                int id = (int)row["id", DataRowVersion.Original];
                                if (id > 0)
                                {
                                    queries.Add(new KeyValuePair<string, DBParam[]>(
                                        "DELETE FROM trigentry WHERE id = ?",
                                        new[]
                                        {
                                            new DBParam {name = "id", type = DbType.Int32, value = id}
                                        }
                                        ));
                                }
                            }
                        }

                        // All statements share one transaction; any failure rolls back every
                        // change and is rethrown, then logged by the job helper.
                        var cmd = _connection.CreateCommand();
                        IDbTransaction trn = _connection.BeginTransaction();
                        cmd.Transaction = trn;

                        try
                        {
                            foreach (var query in queries)
                            {
                                cmd.SetParmQ(query.Key, query.Value);
                                int res = cmd.ExecuteNonQuery();
                            }
                            trn.Commit();
                        }
                        catch
                        {
                            CheckedRollback(trn);
                            throw;
                        }
                    }
                    finally
                    {
                        _connection.Close();
                    }
                }));
        }

		/// <summary>
		/// Upgrades the schema on the open connection from dbVersion to DatabaseVersion. Each
		/// version block ends by raising dbVersion by one, so the following block runs next. For
		/// example, version 8 runs the 8, 9 and 10 blocks in turn. Errors and an unexpected final
		/// version are shown to the user and return false.
		/// </summary>
		bool UpgradeDatabase(IDbConnection connection, int dbVersion)
		{
			Log.Debug(this, string.Format("Upgrading database: v{0} -> v{1}", dbVersion, DatabaseVersion));

			// Versions below 3 have no upgrade path and are refused.
			if (dbVersion < 3)
			{
				Log.Error(this, "Migration is not implemented for this Beta version database.");
				MessageBox.Show("Migration is not implemented for this Beta version database.", AppController.AppName,
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// dbVersion is captured by this delegate and increased inside it, so the check after
			// the job sees the final value.
			Action doIt = () =>
			{
				IDbCommand cmd;

				// Blocks 3, 4, 5 and 10 each run in their own transaction. Blocks 6 to 9 run their
				// statements one by one.
				if (dbVersion == 3)
				{
					cmd = connection.CreateCommand();
					cmd.Transaction = connection.BeginTransaction();
					cmd.CommandText = "CREATE INDEX histotime ON history(to_time)";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "UPDATE params SET pvalue = {0} WHERE pname = 'DB_VERSION'".FormatWith(++dbVersion);
					cmd.ExecuteNonQuery();

					cmd.Transaction.Commit();
				}

				// Adds the trigger column; existing rows get NULL, which GetRecognitionEntry keeps
				// as a null TriggerId.
				if (dbVersion == 4)
				{
					cmd = connection.CreateCommand();
					cmd.Transaction = connection.BeginTransaction();
					cmd.CommandText = "ALTER TABLE history ADD trig_type INT";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "UPDATE params SET pvalue = {0} WHERE pname = 'DB_VERSION'".FormatWith(++dbVersion);
					cmd.ExecuteNonQuery();

					cmd.Transaction.Commit();
				}

				// Rebuilds params from scratch with the three rows that CheckDatabaseVersion and
				// the trigger code read.
				if (dbVersion == 5)
				{
					cmd = connection.CreateCommand();
					cmd.Transaction = connection.BeginTransaction();
					cmd.CommandText = "DROP TABLE params";
					cmd.ExecuteNonQuery();

					//http://ru.wikibooks.org/wiki/Справочник_SQL_для_MySQL/Оператор_create: VARCHAR(n) - variable-length character data, n between 0 and 255 inclusive
					if (connection.ConnectionString.Contains("MySQL"))
						cmd.CommandText = "CREATE TABLE params(pname VARCHAR(32), pvalue VARCHAR(32), PRIMARY KEY(pname))";
					else
						cmd.CommandText = "CREATE TABLE params(pname VARCHAR(32) PRIMARY KEY, pvalue VARCHAR(32))";

					cmd.ExecuteNonQuery();

					cmd.CommandText = "INSERT INTO params(pname, pvalue) VALUES('APP_NAME', 'DVRLPR')";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "INSERT INTO params(pname, pvalue) VALUES('DB_VERSION', '{0}')".FormatWith(++dbVersion);
					cmd.ExecuteNonQuery();

					cmd.CommandText = "INSERT INTO params(pname, pvalue) VALUES('TRIG_REV', '0')";
					cmd.ExecuteNonQuery();

					cmd.Transaction.Commit();
				}

                // Upper-cases stored normalized numbers in history and trigentry, so they compare
                // equal to newly normalized input.
                if (dbVersion == 6)
			    {
				    //Upgrade for DB version 6
			        cmd = connection.CreateCommand();
			        cmd.CommandText = "UPDATE history SET norm_plate_num = UPPER(norm_plate_num)";
			        cmd.ExecuteNonQuery();
			        cmd.CommandText = "UPDATE trigentry SET norm_plate_num = UPPER(norm_plate_num)";
			        cmd.ExecuteNonQuery();


			        cmd.CommandText = "UPDATE params SET pvalue = {0} WHERE pname = 'DB_VERSION'".FormatWith(++dbVersion);
			        cmd.ExecuteNonQuery();
			    }

				// The dialect strings are computed once and used by the table rebuilds of versions
				// 7 and 9.
				String blobType, frameTimeType, primaryKeyColumnClause, primaryKeyTableClause, renameTableCmd;
				GetDatabaseSpecificStrings(connection, out blobType, out frameTimeType, out primaryKeyColumnClause, out primaryKeyTableClause, out renameTableCmd);

				//http://code.google.com/p/connector-net/issues/detail?id=561 - databaseVersion 7
				if (dbVersion == 7)
				{
					// Moves frames out of history: the old table is renamed, history and
					// history_frame are created, and the data is copied across. history_frame_id
					// is then set to the row id wherever a frame existed.
					cmd = connection.CreateCommand();
					cmd.CommandText = renameTableCmd.FormatWith("history", "history_old");
					cmd.ExecuteNonQuery();

					//creation of new tables
					cmd.CommandText = @"CREATE TABLE history(
                                    id INT {0},
                                    server_camera_id INT NOT NULL,
                                    from_time DATETIME NOT NULL,
                                    to_time DATETIME NOT NULL, 
                                    plate_num VARCHAR(50) NOT NULL,
                                    norm_plate_num VARCHAR(50) NOT NULL,
                                    confidence_level INT NOT NULL,
                                    country_code VARCHAR(50),
                                    frame_time {1} NOT NULL,
                                    corner1x INT NOT NULL, corner1y INT NOT NULL,
                                    corner2x INT NOT NULL, corner2y INT NOT NULL,
                                    corner3x INT NOT NULL, corner3y INT NOT NULL,
                                    corner4x INT NOT NULL, corner4y INT NOT NULL,
                                    history_frame_id INT,
                                    trig_type INT
                                    {2})".FormatWith(primaryKeyColumnClause, frameTimeType, primaryKeyTableClause);
					cmd.ExecuteNonQuery();

					cmd.CommandText = "CREATE TABLE history_frame (id INT {0}, frame {1}{2})"
						.FormatWith(primaryKeyColumnClause, blobType, primaryKeyTableClause);
					cmd.ExecuteNonQuery();


					// The copy below lists columns by position into the new table. It takes the
					// old id_server_camera column into server_camera_id and NULL into
					// history_frame_id, then sets trig_type.
					int oldCommandTimeout = cmd.CommandTimeout;
					cmd.CommandTimeout = 0; //disable timeout. Wait while upgrade finished
					//copying data from old tables to new
					cmd.CommandText = @"INSERT INTO history SELECT id, id_server_camera, from_time, to_time, 
                                        plate_num, norm_plate_num, confidence_level, country_code, frame_time, 
                                        corner1x, corner1y, corner2x, corner2y, corner3x, corner3y, corner4x, corner4y,
                                        NULL, trig_type FROM history_old";
					cmd.ExecuteNonQuery();

					cmd.CommandText = @"INSERT INTO history_frame SELECT id, frame FROM history_old WHERE frame IS NOT NULL";
					cmd.ExecuteNonQuery();

					//generating history_frame_id
					cmd.CommandText = @"UPDATE history SET history_frame_id = id WHERE (SELECT id FROM history_old WHERE history_old.id = history.id AND history_old.frame IS NOT NULL) IS NOT NULL";
					// Sets history_frame_id only for rows whose old record carried a frame, so
					// NULL keeps meaning "no frame".
					cmd.ExecuteNonQuery();

					//removing old table
					cmd.CommandText = "DROP TABLE history_old";
					cmd.ExecuteNonQuery();

					//...and finally indexes for new table
					cmd.CommandText = "CREATE INDEX hisservcamid ON history(server_camera_id)";
					cmd.ExecuteNonQuery();
					cmd.CommandText = "CREATE INDEX hisfromtime ON history(from_time)";
					cmd.ExecuteNonQuery();
					cmd.CommandText = "CREATE INDEX hisnorm ON history(norm_plate_num)";
					cmd.ExecuteNonQuery();

					// SQLite gets a VACUUM afterwards to reclaim the space left by the dropped
					// table.
					if (connection is SQLiteConnection)
					{
						//see http://sqlite.org/lang_altertable.html - VACUUM should be called at the end of the alter table solutions
						cmd.CommandText = "VACUUM";
						cmd.ExecuteNonQuery();
					}

					cmd.CommandTimeout = oldCommandTimeout;

					cmd.CommandText = "UPDATE params SET pvalue = {0} WHERE pname = 'DB_VERSION'".FormatWith(++dbVersion);
					cmd.ExecuteNonQuery();
				}//version 7

				// Adds the to_time and country_code indexes that the version 7 rebuild did not
				// recreate.
				if (dbVersion == 8)
				{
					cmd = connection.CreateCommand();
					cmd.CommandText = "CREATE INDEX histotime ON history(to_time)";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "CREATE INDEX hiscountry ON history(country_code)";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "UPDATE params SET pvalue = {0} WHERE pname = 'DB_VERSION'".FormatWith(++dbVersion);
					cmd.ExecuteNonQuery();
				}

				// Narrows plate columns to 25 and country_code to 2. SQLite cannot change column
				// types, so it renames, recreates, copies and drops; OleDb alters the columns in
				// place.
				if (dbVersion == 9)
				{
					cmd = connection.CreateCommand();

					// The SQLite copy uses SELECT *, which relies on the old and new trigentry
					// having the same columns in the same order.
					if (connection is SQLiteConnection)
					{
						cmd.CommandText = renameTableCmd.FormatWith("trigentry", "trigentry_old");
						cmd.ExecuteNonQuery();

						//creation of new tables
						cmd.CommandText = @"CREATE TABLE trigentry(
                                        id INT {0},
                                        rev INT NOT NULL,
                                        plate_num VARCHAR(25) NOT NULL, 
                                        norm_plate_num VARCHAR(25) NOT NULL,
                                        plate_tag VARCHAR(50)
                                        {1})".FormatWith(primaryKeyColumnClause, primaryKeyTableClause);
						cmd.ExecuteNonQuery();

						int oldCommandTimeout = cmd.CommandTimeout;
						cmd.CommandTimeout = 0; //disable timeout. Wait while upgrade finished
						//copying data from old tables to new
						cmd.CommandText = @"INSERT INTO trigentry SELECT * FROM trigentry_old";
						cmd.ExecuteNonQuery();

						//removing old table
						cmd.CommandText = "DROP TABLE trigentry_old";
						cmd.ExecuteNonQuery();

						//...and finally indexes for new table
						cmd.CommandText = "CREATE INDEX trignorm ON trigentry(norm_plate_num)";
						cmd.ExecuteNonQuery();
						cmd.CommandText = "CREATE INDEX trigrev ON trigentry(rev)";
						cmd.ExecuteNonQuery();

						cmd.CommandTimeout = oldCommandTimeout;
					}
					else //OLEDB
					{
						//Insted of creating new table we will alter existing table, as we do not need copy our data with insert script
						//http://msdn.microsoft.com/en-us/library/ff848799.aspx

						int oldCommandTimeout = cmd.CommandTimeout;
						cmd.CommandTimeout = 0; //disable timeout. Wait while upgrade finished
						
						//http://dev.mysql.com/doc/refman/5.6/en/drop-index.html
						cmd.CommandText = "DROP INDEX trignorm ON trigentry";
						// The index on norm_plate_num is dropped before the column is changed and
						// recreated afterwards.
						cmd.ExecuteNonQuery();

					    //http://www.orafaq.com/wiki/ORA-00904
						if (_connection.ConnectionString.Contains("MySQL") || _connection.ConnectionString.Contains("Oracle"))
						{
							cmd.CommandText = @"ALTER TABLE trigentry MODIFY( 
                                                        plate_num VARCHAR(25),
                                                        norm_plate_num VARCHAR(25))";
							cmd.ExecuteNonQuery();
						}
					    else
					    {
							cmd.CommandText = "ALTER TABLE trigentry ALTER COLUMN plate_num VARCHAR(25)";
							cmd.ExecuteNonQuery();
							cmd.CommandText = "ALTER TABLE trigentry ALTER COLUMN norm_plate_num VARCHAR(25)";
							cmd.ExecuteNonQuery();
					    }

					    cmd.CommandText = "CREATE INDEX trignorm ON trigentry(norm_plate_num)";
						cmd.ExecuteNonQuery();

						cmd.CommandTimeout = oldCommandTimeout;
					}

					// history goes through the same rebuild; the new table has no trend or
					// direction columns, which the version 10 block adds.
					if (connection is SQLiteConnection)
					{
						cmd.CommandText = renameTableCmd.FormatWith("history", "history_old");
						cmd.ExecuteNonQuery();

						//creation of new tables
						cmd.CommandText = @"CREATE TABLE history(
                                        id INT {0},
                                        server_camera_id INT NOT NULL,
                                        from_time DATETIME NOT NULL,
                                        to_time DATETIME NOT NULL, 
                                        plate_num VARCHAR(25) NOT NULL,
                                        norm_plate_num VARCHAR(25) NOT NULL,
                                        confidence_level INT NOT NULL,
                                        country_code VARCHAR(2),
                                        frame_time {1} NOT NULL,
                                        corner1x INT NOT NULL, corner1y INT NOT NULL,
                                        corner2x INT NOT NULL, corner2y INT NOT NULL,
                                        corner3x INT NOT NULL, corner3y INT NOT NULL,
                                        corner4x INT NOT NULL, corner4y INT NOT NULL,
                                        history_frame_id INT,
                                        trig_type INT
                                        {2})".FormatWith(primaryKeyColumnClause, frameTimeType, primaryKeyTableClause);
						cmd.ExecuteNonQuery();

						int oldCommandTimeout = cmd.CommandTimeout;
						cmd.CommandTimeout = 0; //disable timeout. Wait while upgrade finished
						//copying data from old tables to new
						cmd.CommandText = @"INSERT INTO history SELECT * FROM history_old";
						cmd.ExecuteNonQuery();

						//removing old table
						cmd.CommandText = "DROP TABLE history_old";
						cmd.ExecuteNonQuery();

						//...and finally indexes for new table
						cmd.CommandText = "CREATE INDEX hisservcamid ON history(server_camera_id)";
						cmd.ExecuteNonQuery();
						cmd.CommandText = "CREATE INDEX hisfromtime ON history(from_time)";
						cmd.ExecuteNonQuery();
						cmd.CommandText = "CREATE INDEX histotime ON history(to_time)";
						cmd.ExecuteNonQuery();
						cmd.CommandText = "CREATE INDEX hisnorm ON history(norm_plate_num)";
						cmd.ExecuteNonQuery();
						cmd.CommandText = "CREATE INDEX hiscountry ON history(country_code)";
						cmd.ExecuteNonQuery();

						//see http://sqlite.org/lang_altertable.html - VACUUM should be called at the end of the alter table solutions
						cmd.CommandText = "VACUUM";
						cmd.ExecuteNonQuery();

						cmd.CommandTimeout = oldCommandTimeout;
					}
					else //OLEDB
					{
						//Insted of creating new table we will alter existing table, as we do not need copy our data with insert script
						//http://msdn.microsoft.com/en-us/library/ff848799.aspx

						int oldCommandTimeout = cmd.CommandTimeout;
						cmd.CommandTimeout = 0; //disable timeout. Wait while upgrade finished

						//Drop existing:
						cmd.CommandText = "DROP INDEX hisnorm ON history";
						cmd.ExecuteNonQuery();

						cmd.CommandText = "DROP INDEX hiscountry ON history";
						cmd.ExecuteNonQuery();

					    //http://www.orafaq.com/wiki/ORA-00904
						if (_connection.ConnectionString.Contains("MySQL") || _connection.ConnectionString.Contains("Oracle"))
						{
							cmd.CommandText = @"ALTER TABLE history MODIFY( 
                                                        plate_num VARCHAR(25),
                                                        norm_plate_num VARCHAR(25)
                                                        country_code VARCHAR(2))";
							cmd.ExecuteNonQuery();
						}
					    else
					    {
							cmd.CommandText = "ALTER TABLE history ALTER COLUMN plate_num VARCHAR(25)";
							cmd.ExecuteNonQuery();
							cmd.CommandText = "ALTER TABLE history ALTER COLUMN norm_plate_num VARCHAR(25)";
							cmd.ExecuteNonQuery();
							cmd.CommandText = "ALTER TABLE history ALTER COLUMN country_code VARCHAR(2)";
							cmd.ExecuteNonQuery();
					    }

					    cmd.CommandText = "CREATE INDEX hisnorm ON history(norm_plate_num)";
						cmd.ExecuteNonQuery();

						cmd.CommandText = "CREATE INDEX hiscountry ON history(country_code)";
						cmd.ExecuteNonQuery();

						cmd.CommandTimeout = oldCommandTimeout;
					}

					//Prepare old:
					cmd.CommandText = renameTableCmd.FormatWith("idents", "idents_old");
					cmd.ExecuteNonQuery();

					//Create new:
					cmd.CommandText = "CREATE TABLE idents(tabname VARCHAR(50) {0} NOT NULL, lastid INT NOT NULL{1})"
						.FormatWith(primaryKeyColumnClause, primaryKeyTableClause.Replace("id", "tabname"));
					cmd.ExecuteNonQuery();

					//Move data:
					cmd.CommandText = "INSERT INTO idents SELECT * FROM idents_old";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "DROP TABLE idents_old";
					cmd.ExecuteNonQuery();

					//Update version:
					cmd.CommandText = "UPDATE params SET pvalue = {0} WHERE pname = 'DB_VERSION'".FormatWith(++dbVersion);
					cmd.ExecuteNonQuery();
				}

				// Adds the three position columns; existing rows keep NULL there, which
				// GetRecognitionEntry reads as 0.
				if (dbVersion == 10)
				{
					cmd = connection.CreateCommand();
					cmd.Transaction = connection.BeginTransaction();
					cmd.CommandText = "ALTER TABLE history ADD trend_x INT";
					cmd.ExecuteNonQuery();
					cmd.CommandText = "ALTER TABLE history ADD trend_y INT";
					cmd.ExecuteNonQuery();
					cmd.CommandText = "ALTER TABLE history ADD direction INT";
					cmd.ExecuteNonQuery();
					cmd.CommandText = "UPDATE params SET pvalue = {0} WHERE pname = 'DB_VERSION'".FormatWith(++dbVersion);
					cmd.ExecuteNonQuery();
					cmd.Transaction.Commit();
				}
			};

			// The whole chain runs as one waited job; a failure part-way leaves the database at
			// the version reached by the last completed block.
			try
			{
				DoJobWaitResult(doIt);
			}
			catch (Exception ex)
			{
				Log.Error(null, "Database migration failed", ex);
				MessageBox.Show("Database migration failed: " + ex.Message, AppController.AppName,
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// Sanity check
			if (dbVersion != DatabaseVersion)
			{
				// Reached when the chain ended at a version other than DatabaseVersion, for
				// example when a block for some version is absent.
				Log.Error(null, "Unknown database version after upgrading: " + dbVersion);
				MessageBox.Show("Unknown database version after upgrading: " + dbVersion, AppController.AppName,
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			Log.Debug(this, "Database upgrade finished");
			return true;
		}
	}
}
