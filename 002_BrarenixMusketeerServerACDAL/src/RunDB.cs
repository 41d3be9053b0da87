/*
 * Handles the system-wide settings row (IdRun = 1) in tblRun and the per-PC overrides in
 * tblLocalRun. GetRun loads and maps the settings row, falls back to a fresh RunInfo, and saves a
 * resolved language when the stored one says to follow Windows. Several readers and writers call
 * GetRun again to get the current state for their results and events. UpdateRun writes the
 * editable columns and raises the generic entity event, and it raises RunInfoChanged only when the
 * saved values differ from those read just before the write. Each method uses its own disposable
 * connection and command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class RunDB : BaseDB<RunDB>, IRun
    {
        /// <summary>
        /// Raised through RaiseRunInfoChanged, which UpdateRun calls only when GetDifferences
        /// reports at least one changed value.
        /// </summary>
        public event EventHandler<EntityEventArgs> RunInfoChanged;

        /// <summary>
        /// Added to DateTime.MinValue as the fallback for a missing dtValidUntilTime, which gives
        /// 23:59:59 on that first day instead of midnight.
        /// </summary>
        private static readonly TimeSpan END_OF_DAY = new TimeSpan(23, 59, 59);

        #region Fill Data Methods

        /// <summary>
        /// Maps the current reader row into a RunInfo. The language column is read as an int and
        /// cast to eLanguage, and that cast does not check the value, so a stored number outside
        /// the enum still converts without error.
        /// </summary>
        private static RunInfo FillRunWithDataReader(IDataReader dr)
        {
            return new RunInfo()
            {
                ID = (int)GetDataReaderItem(dr, "IdRun", default(int)),
                iVersionDB = (int)GetDataReaderItem(dr, "iVersionDB", default(int)),
                iVersionServer = (int)GetDataReaderItem(dr, "iVersionServer", 1800, true),
                tDBName = (String)GetDataReaderItem(dr, "tDBName", default(string)),
                bShowdownloadSucceed = (bool)GetDataReaderItem(dr, "bShowdownloadSucceed", default(bool)),

                bExternalPhotos = (bool)GetDataReaderItem(dr, "bExternalPhotos", default(bool)),
                iLanguage = (eLanguage)(int)GetDataReaderItem(dr, "iLanguage", default(int)),
                dtValidFromTime = (DateTime)GetDataReaderItem(dr, "dtValidFromTime", DateTime.MinValue),
                dtValidUntilTime = (DateTime)GetDataReaderItem(dr, "dtValidUntilTime", DateTime.MinValue.Add(END_OF_DAY)),

                bSavePanelFailedMessages = (bool)GetDataReaderItem(dr, "bSavePanelFailedMessages", default(bool), true),
                bTimeKeeper = (bool)GetDataReaderItem(dr, "bTimeKeeper", default(bool), true),
                bHEXACardsPresentation = (bool)GetDataReaderItem(dr, "bHEXACardsPresentation", default(bool), true),
                bPopupOnCommunicationLost = (bool)GetDataReaderItem(dr, "bPopupOnCommunicationLost", default(bool), true),
                bExternalDatabase = (bool)GetDataReaderItem(dr, "bExternalDatabase", default(bool), true),

            };
        }

        /// <summary>
        /// Only the editable settings are written. IdRun, iVersionDB, iVersionServer, tDBName and
        /// bHideForeignMessages are absent, so UpdateRun never changes them; the versions go
        /// through UpdateDbVersion and UpdateServerVersion, and the per-PC flag goes through
        /// tblLocalRun.
        /// </summary>
        private static Hashtable FillRunToHashTable(RunInfo run)
        {
            Hashtable h = new Hashtable();
            AddObj2Hash(h, "bShowdownloadSucceed", run.bShowdownloadSucceed);

            AddObj2Hash(h, "bExternalPhotos", run.bExternalPhotos);
            AddObj2Hash(h, "dtValidFromTime", run.dtValidFromTime);
            AddObj2Hash(h, "dtValidUntilTime", run.dtValidUntilTime);

            AddObj2Hash(h, "iLanguage", run.iLanguage);

            AddObj2Hash(h, "bSavePanelFailedMessages", run.bSavePanelFailedMessages);
            AddObj2Hash(h, "bTimeKeeper", run.bTimeKeeper);
            AddObj2Hash(h, "bHEXACardsPresentation", run.bHEXACardsPresentation);
            AddObj2Hash(h, "bPopupOnCommunicationLost", run.bPopupOnCommunicationLost);
            AddObj2Hash(h, "bExternalDatabase", run.bExternalDatabase);

            return h;
        }

        #endregion

        #region Run

        #region Interface implementation

        public RunInfo GetRun()
        {
            RunInfo run = null;
            using (var con = CreateConnection())
            using (var cmd = con.CreateCommand())
            {
                // Only the row with IdRun 1 is read; any other rows in tblRun are ignored here.
                cmd.CommandText = "SELECT * FROM tblRun WHERE IdRun=1";
                using (var dr = cmd.ExecuteReader())
                    if (dr.Read())
                    {
                        run = FillRunWithDataReader(dr);
                    }
            }

            //Default run
            if (run == null)
            {
                // When the row is missing, a default RunInfo is returned and nothing is inserted.
                run = new RunInfo();
            }

            //prevents Language=NotSet
            if (run.iLanguage == eLanguage.ByWindowsDefinition)
            {
                // When the stored language means "follow Windows", the concrete language is
                // resolved and, if it differs, saved through UpdateLanguage so later reads find a
                // fixed value. UpdateLanguage raises no entity event.
                var l = RunInfo.LanguageByWindowsDefinition();
                if (run.iLanguage != l)
                {
                    run.iLanguage = l;
                    UpdateLanguage((int)l);
                }
            }

            return run ?? new RunInfo();
        }

        public RunInfo GetRunWithPcName(string tPCName)
        {
            RunInfo run = GetRun();

            using (var con = CreateConnection())
            using (var cmd = con.CreateCommand())
            {
                cmd.CommandText = "SELECT bHideForeignMessages FROM tblLocalRun WHERE tPCName=@tPCName";
                // The PC name is bound as a parameter instead of being formatted into the SQL
                // text.
                cmd.Parameters.Add(CreateParameter("@tPCName", tPCName));

                object obj = cmd.ExecuteScalar();
                // ExecuteScalar yields null when no row matches this PC, and in that case the flag
                // value from GetRun is kept.
                if (obj != null)
                {
                    run.bHideForeignMessages = (bool)obj;
                }
            }
            return run;
        }

        public Dictionary<string, bool> GetLocalRuns()
        {
            var lr = new Dictionary<string, bool>();

            using (var con = CreateConnection())
            using (var cmd = con.CreateCommand())
            {
                cmd.CommandText = CreateSELECTExpr("tblLocalRun");
                using (var dr = cmd.ExecuteReader())
                    while (dr.Read())
                    {
                        // Dictionary.Add throws ArgumentException if two rows share the same PC
                        // name.
                        lr.Add((string)dr["tPCName"], (bool)dr["bHideForeignMessages"]);
                    }
            }

            return lr;
        }

        private eLanguage GetLanguage()
        {
            return GetRun().iLanguage;
        }

        public int GetDataBaseVersion()
        {
            return GetRun().iVersionDB;
        }

        internal void UpdateDbVersion(int ver)
        {
            using (var con = CreateConnection())
            using (var cmd = con.CreateCommand())
            {
                // The version is formatted into the SQL text as an integer. The event is raised
                // only when the row existed, and it carries a freshly reloaded RunInfo.
                cmd.CommandText = String.Format("UPDATE tblRun SET iVersionDB={0} WHERE IdRun=1", ver);
                if (cmd.ExecuteNonQuery() > 0)
                {
                    RaiseEntityChanged(GetRun(), EntityAction.Update, true);
                }
            }
        }

        public void UpdateRunPopupsEnabled()
        {
            using (var con = CreateConnection())
            using (var cmd = con.CreateCommand())
            {
                // The statement has no WHERE clause, so both flags are set on every row of tblRun,
                // not only on IdRun 1.
                cmd.CommandText = string.Format("UPDATE dbo.tblRun SET bPopupOnCommunicationLost = 1, bSavePanelFailedMessages = 1");
                if (cmd.ExecuteNonQuery() > 0)
                {
                    RaiseEntityChanged(GetRun(), EntityAction.Update, true);
                }
            }
        }

        private void UpdateLanguage(int iLanguage)
        {
            using (var con = CreateConnection())
            using (var cmd = con.CreateCommand())
            {
                cmd.CommandText = String.Format("UPDATE tblRun SET iLanguage={0} WHERE IdRun=1", iLanguage);
                cmd.ExecuteNonQuery();
            }
        }

        internal void UpdateServerVersion(int ver)
        {
            using (var con = CreateConnection())
            using (var cmd = con.CreateCommand())
            {
                cmd.CommandText = String.Format("UPDATE tblRun SET iVersionServer={0} WHERE IdRun=1", ver);
                if (cmd.ExecuteNonQuery() > 0)
                {
                    RaiseEntityChanged(GetRun(), EntityAction.Update, true);
                }
            }
        }

        internal void UpdateRun(RunInfo run)
        {
            // The snapshot is taken before the write so the later GetDifferences comparison sees
            // the old values; read after the write, it would hold the new ones.
            RunInfo saveRun = GetRun();

            using (var con = CreateConnection())
            using (var cmd = con.CreateCommand())
            {
                string Filter = FilterBuilder("IdRun", 1, OperatorsEnum.Equal);
                string ExprStr = CreateUPDATEExpr("tblRun", Filter, FillRunToHashTable(run));
                cmd.CommandText = ExprStr;
                if (cmd.ExecuteNonQuery() > 0)
                {
                    // The generic Update event follows any affected row, while RunInfoChanged
                    // below depends on actual value differences. A save with unchanged values
                    // therefore raises only this one.
                    RaiseEntityChanged(run, EntityAction.Update, false);
                }
            }
            if (run.GetDifferences(saveRun).Length > 0)
                RaiseRunInfoChanged(run);
        }

        public void UpdateRun(RunInfo run, String tPCName)
        {
            using (var con = CreateConnection())
            using (var cmd = con.CreateCommand())
            {
                // Deleting and then inserting in one batch leaves a single tblLocalRun row for
                // this PC whether or not one existed before. The shared settings are then saved by
                // UpdateRun.
                cmd.CommandText = @"DELETE FROM tblLocalRun WHERE tPCName=@tPCName;
                                   INSERT INTO tblLocalRun(tPCName, bHideForeignMessages) VALUES (@tPCName,@bHideForeignMessages);";
                cmd.Parameters.Add(CreateParameter("@tPCName", tPCName));
                cmd.Parameters.Add(CreateParameter("@bHideForeignMessages", run.bHideForeignMessages));
                cmd.ExecuteNonQuery();
            }
            UpdateRun(run);
        }

        public void RaiseRunInfoChanged(RunInfo run)
        {
            try
            {
                // The handler is copied to a local first, so a subscriber removed between the null
                // check and the call cannot cause a null invocation. Subscriber exceptions are
                // logged and swallowed, so UpdateRun still completes. The arguments report
                // EntityAction.Insert.
                var handler = RunInfoChanged;
                if (handler != null)
                    handler(this, new EntityEventArgs(run, EntityAction.Insert));
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        public void RunScript(string script)
        {
            using (var con = CreateConnection())
            using (var cmd = con.CreateCommand())
            {
                // The script text runs as given in a single ExecuteNonQuery call, and its
                // affected-row count is discarded.
                cmd.CommandText = script;
                cmd.ExecuteNonQuery();
            }
        }
        #endregion

        #endregion
    }
}
