/*
 * Reads and writes access-control reader records in tblReader and a few reader views, and keeps
 * related data in step when readers change. Reads go through GetReaders(filter) for lists and
 * GetReader(filter) for a single reader. Each row is mapped by FillReaderWithDataReader and then
 * given its site codes from SiteCodeDB. Inserts and full updates build a column-to-value Hashtable
 * with FillReaderToHashTable and turn it into SQL through the BaseDB builders. Updates then queue
 * an EC_CMND_PNL215_ADDQRYRDR download for the reader's panel, log an edit message and raise an
 * entity-changed event. Most methods open a connection with CreateConnection and release it in a
 * finally block or a using block. Deletes cascade into several other DB singletons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.SharedResources.Resources;


namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Serves the reader, communication and alarm interfaces over the reader tables. It reaches
    /// other tables only through the Instance members of their own DB classes.
    /// </summary>
    public sealed class ReaderDB : BaseDB<ReaderDB>
                                        ,IReaders
                                        ,IGeneralCComm
                                        ,IACComm
                                        ,IHasAlarm
    {
        #region TableColumns

        /// <summary>
        /// Passes a null filter to the filtered overload, so this list uses the same ordering,
        /// mapping and site-code loading as every other reader list.
        /// </summary>
        public Brarenix.Musketeer.Shared.ACEntities.ReaderInfo[] GetReaders()
        {
            return GetReaders(null); 
        }

        public int GetReadersNum()
        {
            return GetRowsCounter("tblReader");
        }

        /// <summary>
        /// Answers whether the panel has at least one reader with bCounter set. UpdateReader and
        /// DeleteReadersBoard base their user-count work on the same flag.
        /// </summary>
        internal bool GetReadersWithCountByPanel(int idPanel)
        {
            string flt = BaseDB.FilterBuilder("IdPanel", idPanel, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "bCounter", true, OperatorsEnum.Equal);

            IDbConnection conn = CreateConnection("GetReadersWithCountByPanel");

            // Only a COUNT is selected, so no reader rows are mapped or enriched here.
            string sqlExpr = BaseDB.CreateSELECTCOUNTExpr("tblReader", flt);
            IDbCommand cmd = CreateCommand(sqlExpr, conn);
            try
            {

                // Any positive count means the panel has a counting reader.
                return ((int)cmd.ExecuteScalar()) > 0;
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// All readers wired to one panel, ordered by slot through GetReaders.
        /// </summary>
        public Brarenix.Musketeer.Shared.ACEntities.ReaderInfo[] GetReadersByPanel(int idPanel)
        {
            string flt = BaseDB.FilterBuilder("IdPanel", idPanel,
                                       OperatorsEnum.Equal);
            return GetReaders(flt);
        }

        public Brarenix.Musketeer.Shared.ACEntities.ReaderInfo[] GetReadersByDoor(int idDoor)
        {
            string flt = BaseDB.FilterBuilder("IdDoor", idDoor,
                                       OperatorsEnum.Equal);
            return GetReaders(flt);
        }

        /// <summary>
        /// Goes through GetReader, which reads ViewNetworkReader and also loads the two reader
        /// formats. A missing ID yields a blank ReaderInfo rather than null.
        /// </summary>
        public Brarenix.Musketeer.Shared.ACEntities.ReaderInfo GetReaderById(int idReader)
        {
            string flt = BaseDB.FilterBuilder("IdReader", idReader,
                                       OperatorsEnum.Equal);
            return GetReader(flt);
        }

        /// <summary>
        /// Matches readers that use the format in either the first or the second format column,
        /// which is why the second condition is joined with Or. Example: rdrFormatId 3 returns a
        /// reader with eReader 3 and also one with eReader 1 and eReader2 3.
        /// </summary>
        public ReaderInfo[] GetReadersByReaderFormat(int rdrFormatId)
        {
            string flt = BaseDB.FilterBuilder("eReader", rdrFormatId, OperatorsEnum.Equal);
            flt = BaseDB.FilterBuilderConcat(flt, "eReader2", rdrFormatId, RelationsEnum.Or);
            return GetReaders(flt);

        }

        /// <summary>
        /// Looks up a reader by its slot number on a panel. When the slot is empty, GetReader
        /// returns a blank ReaderInfo, and callers such as UpdateDoorAntipassEnabled test its ID
        /// against 0 to detect that case.
        /// </summary>
        public ReaderInfo GetReaderBySlot(byte wReader, int idPanel)
        {
            string flt = BaseDB.FilterBuilder("wReader", wReader, OperatorsEnum.Equal);
            flt = BaseDB.FilterBuilderConcat(flt, "IdPanel", idPanel, OperatorsEnum.Equal);
            return GetReader(flt);
        }


        #endregion

        #region Methods for Commands

        /// <summary>
        /// Lists readers on panels of type AC215 or AC215B, read from ViewReaderByPanelType. Unlike
        /// GetReaders, it asks for no ordering.
        /// </summary>
        internal IEnumerable<ReaderInfo> GetReaders215()
        {
            IDbConnection conn = CreateConnection("GetReaders215");
            string flt = BaseDB.FilterBuilder("wACType", eACType.AC215, OperatorsEnum.Equal);
            // The Or relation widens the filter to both panel types. Example: a panel typed AC215B
            // is included along with plain AC215 panels.
            flt = BaseDB.FilterBuilderConcat(flt, "wACType", eACType.AC215B, RelationsEnum.Or);
            string sqlExpr = BaseDB.CreateSELECTExpr("ViewReaderByPanelType", "", flt);

            IDbCommand cmd = CreateCommand(sqlExpr, conn);

            List<ReaderInfo> readers = new List<ReaderInfo>();
            IDataReader reader = null;
            try
            {

                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    ReaderInfo read = FillReaderWithDataReader(reader);
                    // Site codes are fetched with one extra query per reader row, while this data
                    // reader is still open.
                    var siteCodeInfos = SiteCodeDB.Instance.GetSiteByReader(read.ID);
                    if (!Standards.IsEmpty(siteCodeInfos, true))
                    {
                        read.SiteCodes.AddRange(siteCodeInfos);
                    }
                    readers.Add(read);
                }

            }
            finally
            {
                // The data reader is closed before the connection is released, and both happen
                // even when mapping a row throws.
                if (reader != null) reader.Close();
                this.FreeConnection(conn);
            }
            return readers.ToArray();
        }

        /// <summary>
        /// Takes the lowest free ID from GetFreeID, up to MAX_READERS, and writes it back into the
        /// caller's object before inserting it.
        /// </summary>
        internal void InsertReader(ReaderInfo read)
        {
            read.ID = GetFreeID();

            InsertReaderWithID(read);

        }

        /// <summary>
        /// The caller must already have set read.ID. Site-code links and the insert event only
        /// follow when the INSERT reports at least one affected row.
        /// </summary>
        internal void InsertReaderWithID(ReaderInfo read)
        {
            IDbConnection conn = CreateConnection("InsertReaderWithID");
            string sqlExpr = BaseDB.CreateINSERTExpr("tblReader", FillReaderToHashTable(read), true);

            try
            {

                IDbCommand cmd = CreateCommand(sqlExpr, conn);
                // Uses the larger command timeout for this insert.
                cmd.CommandTimeout = MaxDefaultCommandTimeout;
                if (cmd.ExecuteNonQuery() > 0)
                {
                    // Each site code is copied with IdReader set to the new reader's ID, so the
                    // links point at this reader whatever IdReader the incoming objects held.
                    foreach (var siteCodeInfo in read.SiteCodes.Select(info => new SiteCodeInfo() { IdSiteCode = info.IdSiteCode, IdReader = read.ID }))
                    {

                        SiteCodeDB.Instance.InsertSiteCode(siteCodeInfo);
                    }
                    RaiseEntityChanged(read, EntityAction.Insert, false);
                }
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Writes every reader column, replaces its site codes, queues a download of the reader to
        /// its panel and logs an edit message. It rebuilds user counts when the panel gains its
        /// first counting reader or loses its last one.
        /// </summary>
        public void UpdateReader(ReaderInfo reader)
        {
            // This snapshot must be taken before the UPDATE runs, because the counter checks below
            // compare against the readers' previous bCounter values.
            ReaderInfo[] _readers = GetReadersByPanel(reader.IdPanel);
            IDbConnection conn = CreateConnection("UpdateReader");
            string flt = FilterBuilder("IDReader", reader.ID,
                                       OperatorsEnum.Equal);
            // The row is matched by ID, and all mapped columns are written, including IdReader
            // itself with the same value.
            string sqlExpr = CreateUPDATEExpr("tblReader", flt, FillReaderToHashTable(reader));
            try
            {

                IDbCommand cmd = CreateCommand(sqlExpr, conn);
                cmd.ExecuteNonQuery();
                // Site codes are fully replaced, not merged: all existing links are deleted, then
                // the current list is inserted. An empty SiteCodes list therefore clears every
                // link.
                SiteCodeDB.Instance.DeleteSiteByReader(reader.ID);
                foreach (var siteCodeInfo in reader.SiteCodes.Select(info => new SiteCodeInfo() { IdSiteCode = info.IdSiteCode, IdReader = reader.ID }))
                {

                    SiteCodeDB.Instance.InsertSiteCode(siteCodeInfo);
                }

                // Queues the add/query-reader command so the panel receives the changed reader
                // settings.
                DownloadDB.Instance.InsertDownload(new DownloadInfo(0, reader.IdPanel, AC215Commands.EC_CMND_PNL215_ADDQRYRDR,
                                                                    reader.ID, 0, 0));
                MessagesDB.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"), Strings.strReader,
                                                                        Strings.GetEngByName("strReader"), reader.tDesc,
                                                                        reader.tDesc, reader.ID);
                if (reader.bCounter)
                {
                    
                    // The old snapshot having no counter reader means this update adds the panel's
                    // first one. Example: readers 3 and 5 both had bCounter false and reader 3 is
                    // now set, so the counts are rebuilt and users downloaded. If reader 5 already
                    // counted, nothing extra happens.
                    if (!_readers.Any(r => r.bCounter))
                    {
                        UserStatusDB.Instance.UpdateUserCountTable();
                        EmployeesDB.Instance.DownloadPanelUsersWithUserCounterByPanel(reader.IdPanel);
                    }
                }
                else if (!reader.bCounter &&
                        _readers.Where(r => r.ID == reader.ID).ToArray()[0].bCounter &&
                         _readers.Where(r => r.bCounter).Count() == 1)
                {
                    // Reached when this reader counted before and was the only counting reader in
                    // the snapshot, so clearing it leaves the panel with none. Example: reader 3
                    // was the sole counter and is now cleared, so counts are rebuilt.
                    UserStatusDB.Instance.UpdateUserCountTable();
                    EmployeesDB.Instance.DownloadPanelUsersWithUserCounterByPanel(reader.IdPanel); 
                }
                RaiseEntityChanged(reader, EntityAction.Update, false);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Writes only the two status columns, so other reader settings and site codes are
        /// untouched. No download or message is queued here.
        /// </summary>
        public void UpdateReaderStatus(ReaderInfo reader)
        {
            IDbConnection conn = CreateConnection("UpdateReaderStatus");
            string flt = FilterBuilder("IDReader", reader.ID,
                                       OperatorsEnum.Equal);
            Hashtable hshRead = new Hashtable();
            AddObj2Hash(hshRead, "wReaderStatus", reader.wStatus);
            AddObj2Hash(hshRead, "wReaderStatusManual", reader.wStatusManual);

            string sqlExpr = CreateUPDATEExpr("tblReader", flt, hshRead);
            try
            {

                IDbCommand cmd = CreateCommand(sqlExpr, conn);
                cmd.ExecuteNonQuery();
                RaiseEntityChanged(reader, EntityAction.Update, true);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Changes one slot's antipass flag only when the stored value differs and the slot holds a
        /// reader (ID not 0). Otherwise it does nothing, not even queue a download.
        /// </summary>
        public void UpdateDoorAntipassEnabled(Int32 wReader, Int32 idPanel, Boolean bAntipassEnabled)
        {
            ReaderInfo reader = GetReaderBySlot((byte)wReader, idPanel);
            if ((reader.bAntipassEnabled != bAntipassEnabled) && (reader.ID != 0))
            {
                IDbConnection conn = CreateConnection("UpdateDoorAntipassEnabled");
                // The UPDATE is keyed by slot and panel rather than by reader ID, matching the
                // lookup made above.
                string flt = FilterBuilder("wReader", wReader,
                                           OperatorsEnum.Equal);
                flt = FilterBuilderConcat(flt, "IdPanel", idPanel, OperatorsEnum.Equal);
                Hashtable hshRead = new Hashtable();
                AddObj2Hash(hshRead, "bAntipassEnabled", bAntipassEnabled);
                string sqlExpr = CreateUPDATEExpr("tblReader", flt, hshRead);
                try
                {

                    IDbCommand cmd = CreateCommand(sqlExpr, conn);
                    cmd.ExecuteNonQuery();
                    RaiseEntityChanged(reader, EntityAction.Update, true);
                }
                finally
                {
                    FreeConnection(conn);
                }
                // The download and message are issued after the connection is released, and only
                // on the path where the flag changed.
                DownloadDB.Instance.InsertDownload(new DownloadInfo(0, reader.IdPanel, AC215Commands.EC_CMND_PNL215_ADDQRYRDR,
                                                                    reader.ID, 0, 0));
                MessagesDB.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"), Strings.strReader,
                                                                        Strings.GetEngByName("strReader"), reader.tDesc,
                                                                        reader.tDesc, reader.ID);
            }
        }

        /// <summary>
        /// Public entry point, with no outer download list to add to.
        /// </summary>
        public void UpdateDoorsAntipassEnabled(int idPanel, bool[] bAntipassEnabled)
        {
            UpdateDoorsAntipassEnabled(idPanel, bAntipassEnabled, null);
        }

        /// <summary>
        /// Each array index i maps to slot i + 1. Example: bAntipassEnabled[0] controls slot 1, and
        /// a four-element array covers slots 1 to 4. Slots beyond the array length are left as they
        /// are.
        /// </summary>
        internal void UpdateDoorsAntipassEnabled(int idPanel, bool[] bAntipassEnabled, List<DownloadInfo> lstdwns)
        {
            // One connection is shared by all slot updates in the loop, while each GetReaderBySlot
            // lookup runs its own query.
            IDbConnection conn = CreateConnection("UpdateDoorsAntipassEnabled");
            try
            {
                var downloadGuiLst = new List<DownloadInfo>();
                for (int i = 0; i < bAntipassEnabled.Length; i++)
                {
                    ReaderInfo reader = GetReaderBySlot((byte)(i + 1), idPanel);
                    // Slots whose value already matches, or that have no reader, are skipped, so
                    // only real changes produce downloads, messages and events.
                    if ((reader.bAntipassEnabled != bAntipassEnabled[i]) && (reader.ID != 0))
                    {

                        string flt = FilterBuilder("wReader", i + 1,
                                                   OperatorsEnum.Equal);
                        flt = FilterBuilderConcat(flt, "IdPanel", idPanel, OperatorsEnum.Equal);
                        Hashtable hshRead = new Hashtable();
                        AddObj2Hash(hshRead, "bAntipassEnabled", bAntipassEnabled[i]);
                        string sqlExpr = CreateUPDATEExpr("tblReader", flt, hshRead);

                        IDbCommand cmd = CreateCommand(sqlExpr, conn);
                        cmd.ExecuteNonQuery();

                        // Downloads are collected rather than inserted one by one, so they can be
                        // handed over in a single call after the loop.
                        downloadGuiLst.Add(new DownloadInfo(0, reader.IdPanel, AC215Commands.EC_CMND_PNL215_ADDQRYRDR, reader.ID,
                                                         0, 0));

                        MessagesDB.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"), Strings.strReader,
                                                                        Strings.GetEngByName("strReader"), reader.tDesc,
                                                                        reader.tDesc, reader.ID);

                        RaiseEntityChanged(reader, EntityAction.Update, true);

                    }
                }

                // All collected commands go to DownloadDB in one call, together with the caller's
                // list lstdwns.
                DownloadDB.Instance.InsertDownload(downloadGuiLst.ToArray(), lstdwns, null);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Fills dTimeAntipDelay from iTimeAntipassMinutes for readers whose antipass timezone ID
        /// is above 1 and whose delay is still zero. Example: reader 12 with 30 minutes and delay 0
        /// ends up with dTimeAntipDelay 30, while a reader with 0 minutes is left unchanged.
        /// </summary>
        public void  UpdateConvertTimeAntipassMinutesTo24HoursFormat()
        {
            // IDs are gathered first and updated after the data reader and its connection are
            // closed, so no UPDATE runs while rows are still being read.
            var readersToFix = new Dictionary<int, short>();

            using (var conn = CreateConnection("UpdateConvertTimeAntipassMinutesTo24HoursFormat"))
            {
                // The condition is passed as a literal filter string to the select builder.
                string sqlExpr = BaseDB.CreateSELECTExpr("tblReader", "IdTimezoneAntipass >1");
                using (var cmd = CreateCommand(sqlExpr, conn))
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Zero is the default passed for this column, so rows that fall back to it
                        // are also collected.
                        var dTimeAntipDelay = Convert.ToDouble((decimal)BaseDB.GetDataReaderItem(reader, "dTimeAntipDelay", decimal.Zero, true));
                        if (dTimeAntipDelay == 0.0)
                        {
                            // Dictionary.Add throws on a repeated key, so each IdReader is
                            // expected to appear once in the result.
                            readersToFix.Add(
                                (int)BaseDB.GetDataReaderItem(reader, "IdReader", 0, true),
                                (short)BaseDB.GetDataReaderItem(reader, "iTimeAntipassMinutes", (short)0, true));
                        }
                    }
                }
            }

            foreach (var item in readersToFix)
            {

                using (var conn = CreateConnection("UpdateConvertTimeAntipassMinutesTo24HoursFormat"))
                using (var cmd = conn.CreateCommand())
                {
                    // Readers collected with 0 minutes get no UPDATE, though a connection is still
                    // opened for them.
                    if (item.Value > 0)
                    {
                        // The values are sent as parameters, and the short minutes value is
                        // written into the decimal delay column.
                        cmd.CommandText = "UPDATE tblReader SET dTimeAntipDelay=@dTimeAntipDelay WHERE IdReader=@IdReader";
                        cmd.Parameters.Add(CreateParameter("@IdReader", item.Key));
                        cmd.Parameters.Add(CreateParameter("@dTimeAntipDelay", item.Value));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        #endregion
        
        #region Private\Internal\Helper Methods
        /// <summary>
        /// Queues one add/query-reader command for every reader on the panel. They are passed to
        /// DownloadDB in a single call, along with the caller's list and the panel itself.
        /// </summary>
        internal void DownloadPanelReader(BasePanelInfo panelInfo, List<DownloadInfo> lstdwns)
        {
            var readers = GetReadersByPanel(panelInfo.ID);
            var downloadGuiLst = new List<DownloadInfo>();
            foreach (ReaderInfo rdr in readers)
            {
                downloadGuiLst.Add(new DownloadInfo(0, rdr.IdPanel, AC215Commands.EC_CMND_PNL215_ADDQRYRDR, rdr.ID,
                                                    0, 0)); 
            }

            DownloadDB.Instance.InsertDownload(downloadGuiLst.ToArray(), lstdwns, new[] { panelInfo });
        }

        /// <summary>
        /// Used after a reader format changes: every reader referring to it in either format column
        /// is queued for a fresh download. Each command is inserted separately.
        /// </summary>
        public void UpdateReadersByReaderFormat(int rdrFormatId)
        {
            var readers = GetReadersByReaderFormat(rdrFormatId);
            foreach (ReaderInfo rdr in readers)
            {
                DownloadDB.Instance.InsertDownload(new DownloadInfo(0, rdr.IdPanel, AC215Commands.EC_CMND_PNL215_ADDQRYRDR, rdr.ID,
                                                                    0, 0));
            }
        }


        /// <summary>
        /// Upper bound handed to GetID when searching for a free reader ID.
        /// </summary>
        private const int MAX_READERS = 8192;

        /// <summary>
        /// Maps only the five columns needed for access-group listings. Every other ReaderInfo
        /// field keeps its constructor value.
        /// </summary>
        private static ReaderInfo FillReaderWithDataReaderForAccess(IDataReader dr)
        {
            ReaderInfo info = new ReaderInfo()
            {
                ID = (Int32)GetDataReaderItem(dr, "IdReader", 0, true),
                IdDoor = (Int32)GetDataReaderItem(dr, "IdDoor", 0, true),
                IdPanel = (Int32)GetDataReaderItem(dr, "IdPanel", 0, true),
                tDesc = (string)GetDataReaderItem(dr, "tDescReader", string.Empty, true),
                bReaderOut = (bool)GetDataReaderItem(dr, "bReaderOut", false, true),
            };

            return info;
        }

        /// <summary>
        /// Maps a full reader row, giving a default for each column. For example, bOpenDoor
        /// defaults to true, eOperationTZ to 5, dTimeAntipDelay to 1, and dtVallafenRecording to
        /// DEFAULT_DATE plus 10 seconds. Site codes and reader formats are not filled here; callers
        /// add them.
        /// </summary>
        private static ReaderInfo FillReaderWithDataReader(IDataReader dr)
        {
            ReaderInfo info = new ReaderInfo()
            {
                ID = (Int32)GetDataReaderItem(dr, "IdReader", 0, true),
                IdDoor = (Int32)GetDataReaderItem(dr, "IdDoor", 0, true),
                IdPanel = (Int32)GetDataReaderItem(dr, "IdPanel", 0, true),
                tDesc = (string)GetDataReaderItem(dr, "tDescReader", string.Empty, true),
                bCheckSite = (bool)GetDataReaderItem(dr, "bCheckSite", false, true),
                bCounter = (bool)GetDataReaderItem(dr, "bCounter", false, true),
                bOpenDoor = (bool)GetDataReaderItem(dr, "bOpenDoor", true, true),
                bReaderOut = (bool)GetDataReaderItem(dr, "bReaderOut", false, true),
                wReader = (byte)GetDataReaderItem(dr, "wReader", (byte)1, true),
                eOperation = (eOperationMode)(byte)GetDataReaderItem(dr, "eOperation", (byte)1, true),
                eOperationTZ = (eOperationMode)(byte)GetDataReaderItem(dr, "eOperationTZ", (byte)5, true),
                eReader = (byte)GetDataReaderItem(dr, "eReader", (byte)1, true),
                eReader2 = (byte)GetDataReaderItem(dr, "eReader2", (byte)0, true),
                eKeypad = (eKeypadType)(byte)GetDataReaderItem(dr, "eKeypad", (byte)0, true),
                IdTimezone = (byte)GetDataReaderItem(dr, "IdTimezone", (byte)1, true),
                IdTimezoneAntipass = (int)GetDataReaderItem(dr, "IdTimezoneAntipass", 1, true),
                bAntipassSoft = (bool)GetDataReaderItem(dr, "bAntipassSoft", false, true),
                wStatus = (byte)GetDataReaderItem(dr, "wReaderStatus", (byte)0, true),
                wStatusManual = (byte)GetDataReaderItem(dr, "wReaderStatusManual", (byte)0, true),
                bFingerprint = (bool)GetDataReaderItem(dr, "bFingerprint", false, true),
                bAntipassEnabled = (bool)GetDataReaderItem(dr, "bAntipassEnabled", false, true),
                bCameraDenied = (bool)GetDataReaderItem(dr, "bCameraDenied", false, true),
                bCameraGranted = (bool)GetDataReaderItem(dr, "bCameraGranted", false, true),
                bCameraRecorded = (bool)GetDataReaderItem(dr, "bCameraRecorded", false, true),
                bCameraLogged = (bool)GetDataReaderItem(dr, "bCameraLogged", false, true),
                iCamera = (int)GetDataReaderItem(dr, "iCamera", 0, true),
                iCameraOption = (int)GetDataReaderItem(dr, "iCameraOption", 0, true),
                dtVallafenRecording = (DateTime)GetDataReaderItem(dr, "dtVallafenRecording", BaseEntityInfo.DEFAULT_DATE.AddSeconds(10), true),
                wTK_AccessControl = (byte)GetDataReaderItem(dr, "wTK_AccessControl", (byte)0, true),
                wTK_TimeAttendance = (byte)GetDataReaderItem(dr, "wTK_TimeAttendance", (byte)0, true),
                eCameraType = (eCameraType)(byte)GetDataReaderItem(dr, "eCameraType", (byte)0, true),
                bRLed = (bool)GetDataReaderItem(dr, "bRLed", false, true),
                eCardAndCardUser = (eCardAndCardUsers)(byte)GetDataReaderItem(dr, "eCardAndCardUser", (byte)eCardAndCardUsers.None, true),
                bIsMuster = (bool)GetDataReaderItem(dr, "bMuster", false, true),
                dTimeAntipDelay = Convert.ToDouble((decimal)GetDataReaderItem(dr, "dTimeAntipDelay", decimal.One, true)),
                DualAuthenticationSession = (byte)GetDataReaderItem(dr, "DualAuthenticationSession", (byte)0, true),
                DualAuthenticationTimeout = (byte)GetDataReaderItem(dr, "DualAuthenticationTimeout", (byte)0, true),
                DualAuthenticationIsEnabled = (bool)GetDataReaderItem(dr, "DualAuthenticationIsEnabled", false, true),

            };


            return info;
        }

        /// <summary>
        /// Builds the column-to-value map used by both INSERT and full UPDATE. Several column names
        /// differ from their property names (tDesc to tDescReader, wStatus to wReaderStatus,
        /// bIsMuster to bMuster). They must stay in line with FillReaderWithDataReader, or a round
        /// trip will lose values.
        /// </summary>
        private static Hashtable FillReaderToHashTable(ReaderInfo read)
        {
            Hashtable hshCardUsers = new Hashtable();
            AddObj2Hash(hshCardUsers, "IdReader", read.ID);
            AddObj2Hash(hshCardUsers, "IdDoor", read.IdDoor);
            AddObj2Hash(hshCardUsers, "IdPanel", read.IdPanel);
            AddObj2Hash(hshCardUsers, "tDescReader", read.tDesc);
            AddObj2Hash(hshCardUsers, "bCheckSite", read.bCheckSite);
            AddObj2Hash(hshCardUsers, "bCounter", read.bCounter);
            AddObj2Hash(hshCardUsers, "bOpenDoor", read.bOpenDoor);
            AddObj2Hash(hshCardUsers, "bReaderOut", read.bReaderOut);
            AddObj2Hash(hshCardUsers, "wReader", read.wReader);
            AddObj2Hash(hshCardUsers, "eOperationTZ", read.eOperationTZ);
            AddObj2Hash(hshCardUsers, "eOperation", read.eOperation);
            AddObj2Hash(hshCardUsers, "eReader", read.eReader);
            AddObj2Hash(hshCardUsers, "eReader2", read.eReader2);
            AddObj2Hash(hshCardUsers, "eKeypad", read.eKeypad);
            AddObj2Hash(hshCardUsers, "IdTimezone", read.IdTimezone);
            AddObj2Hash(hshCardUsers, "bAntipassSoft", read.bAntipassSoft);
            AddObj2Hash(hshCardUsers, "IdTimezoneAntipass", read.IdTimezoneAntipass);
            AddObj2Hash(hshCardUsers, "wReaderStatus", read.wStatus);
            AddObj2Hash(hshCardUsers, "wReaderStatusManual", read.wStatusManual);
            AddObj2Hash(hshCardUsers, "bFingerprint", read.bFingerprint);
            AddObj2Hash(hshCardUsers, "bCameraGranted", read.bCameraGranted);
            AddObj2Hash(hshCardUsers, "bCameraDenied", read.bCameraDenied);
            AddObj2Hash(hshCardUsers, "bCameraRecorded", read.bCameraRecorded);
            AddObj2Hash(hshCardUsers, "bCameraLogged", read.bCameraLogged);
            AddObj2Hash(hshCardUsers, "iCamera", read.iCamera);
            AddObj2Hash(hshCardUsers, "iCameraOption", read.iCameraOption);
            AddObj2Hash(hshCardUsers, "dtVallafenRecording", read.dtVallafenRecording);
            AddObj2Hash(hshCardUsers, "wTK_AccessControl", read.wTK_AccessControl);
            AddObj2Hash(hshCardUsers, "wTK_TimeAttendance", read.wTK_TimeAttendance);
            AddObj2Hash(hshCardUsers, "eCameraType", read.eCameraType);
            AddObj2Hash(hshCardUsers, "bRLed", read.bRLed);
            AddObj2Hash(hshCardUsers, "eCardAndCardUser", read.eCardAndCardUser);
            AddObj2Hash(hshCardUsers, "bMuster", read.bIsMuster);
            AddObj2Hash(hshCardUsers, "dTimeAntipDelay", read.dTimeAntipDelay);
            AddObj2Hash(hshCardUsers, "DualAuthenticationTimeout", read.DualAuthenticationTimeout);
            AddObj2Hash(hshCardUsers, "DualAuthenticationSession", read.DualAuthenticationSession);
            AddObj2Hash(hshCardUsers, "DualAuthenticationIsEnabled", read.DualAuthenticationIsEnabled);

            return hshCardUsers;
        }

        /// <summary>
        /// The shared list query behind the panel, door, format and unfiltered lookups. It selects
        /// from tblReader ordered by wReader and attaches site codes, but leaves ReaderFormats
        /// unfilled, unlike GetReader.
        /// </summary>
        internal ReaderInfo[] GetReaders(string flt)
        {
            IDbConnection conn = CreateConnection("GetReaders");
            string sqlExpr = BaseDB.CreateSELECTExpr("tblReader", "", flt, "wReader", 0);
            IDbCommand cmd = CreateCommand(sqlExpr, conn);

            List<ReaderInfo> readers = new List<ReaderInfo>();
            IDataReader reader = null;
            try
            {

                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    ReaderInfo read = FillReaderWithDataReader(reader);
                    var siteCodeInfos = SiteCodeDB.Instance.GetSiteByReader(read.ID);
                    if (!Standards.IsEmpty(siteCodeInfos, true))
                    {
                        read.SiteCodes.AddRange(siteCodeInfos);
                    }
                    readers.Add(read);
                }

            }
            finally
            {
                if (reader != null) reader.Close();
                FreeConnection(conn);
            }
            return readers.ToArray();
        }

        /// <summary>
        /// Runs the spGetReadersFreeByAcc stored procedure for one access group. Rows get the
        /// reduced mapping, so they carry no site codes or settings.
        /// </summary>
        public ReaderInfo[] GetReadersFreeByAcc(int idAccGrp)
        {
            IDbConnection conn = CreateConnection("GetReadersFreeByAcc");
            IDbCommand cmd = CreateCommand("spGetReadersFreeByAcc", CommandType.StoredProcedure, conn);

            var prmReader = CreateParameter("@AccGroup", idAccGrp);

            cmd.Parameters.Add(prmReader);

            IDataReader reader = null;
            List<ReaderInfo> readers = new List<ReaderInfo>();
            try
            {

                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    readers.Add(FillReaderWithDataReaderForAccess(reader));
                }

            }
            finally
            {
                if (reader != null) reader.Close();
                FreeConnection(conn);
            }
            return readers.ToArray();
        }

        /// <summary>
        /// Loads name lookups for access groups, timezones and readers, plus a nested map of access
        /// group to reader to timezone for every group other than IdAccGrp. All four queries run on
        /// one connection.
        /// </summary>
        public AccessGroupReadersInfo GetAllReadersAndAccessGroups(int IdAccGrp)
        {
            var acrTimeInfo = new AccessGroupReadersInfo();

            var conn = CreateConnection("GetAllReadersAndAccessGroups");
            try
            {
                var query = "SELECT IdAccessGroup, tDescAccessGroup FROM dbo.tblAccessGroup";
                using (var cmd = CreateCommand(query, conn))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // DBNull turns into an empty string through ToString, which int.Parse
                            // rejects. Any such row lands in the catch block below.
                            var idaccgrp = int.Parse(reader["IdAccessGroup"].ToString());
                            var acgroup = reader["tDescAccessGroup"].ToString();
                            // A repeated ID overwrites the earlier name rather than throwing.
                            acrTimeInfo.AccessGroupsInfo[idaccgrp] = acgroup;
                        }
                    }
                }
                query = "SELECT IdTimeZone, tDescTimezone FROM dbo.tblTimezone";
                using (var cmd = CreateCommand(query, conn))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var idtz = int.Parse(reader["IdTimeZone"].ToString());
                            var tz = reader["tDescTimezone"].ToString();
                            acrTimeInfo.TimeZonesInfo[idtz] = tz;
                        }
                    }
                }
                query = "SELECT IdReader, tDescReader FROM dbo.tblReader";
                using (var cmd = CreateCommand(query, conn))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var idrdr = int.Parse(reader["IdReader"].ToString());
                            var rdr = reader["tDescReader"].ToString();
                            acrTimeInfo.ReadersInfo[idrdr] = rdr;                       
                        }
                    }
                }

              
                // Excluding the requested group leaves only the other groups' reader and timezone
                // assignments.
                query = "SELECT IdAccessGroup, IdReader, IdTimeZone FROM dbo.tblAccessTimeReader WHERE IdAccessGroup != @AcgId";
                using (var cmd = CreateCommand(query, conn))
                { cmd.Parameters.Add(CreateParameter("AcgId", IdAccGrp));
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var idaccgrp = int.Parse(reader["IdAccessGroup"].ToString());
                            var idrder = int.Parse(reader["IdReader"].ToString());
                            var idtz = int.Parse(reader["IdTimeZone"].ToString());

                            // The inner map is created the first time a group appears. Example:
                            // rows (2,7,1) and (2,9,3) produce {2: {7:1, 9:3}}.
                            if (!acrTimeInfo.AccessGroupReaderTimeZoneInfo.ContainsKey(idaccgrp))
                            {
                                acrTimeInfo.AccessGroupReaderTimeZoneInfo[idaccgrp] = new Dictionary<int, int>();
                            }
                            acrTimeInfo.AccessGroupReaderTimeZoneInfo[idaccgrp][idrder] = idtz;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and the whole result becomes null, so callers must handle
                // a null return rather than partly filled maps.
                RILCommonDebug.ErrorLog(ex, true);
                acrTimeInfo = null;

            }
            finally
            {
                FreeConnection(conn);
            }
            return acrTimeInfo;
        }

        #endregion


        #region Methods for readall SP

        /// <summary>
        /// The interface argument is ignored, so this gives the same ID as the parameterless
        /// overload.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        /// <summary>
        /// Asks GetID for an unused IdReader in tblReader, bounded by MAX_READERS.
        /// </summary>
        public int GetFreeID()
        {
            return GetID("tblReader", "IdReader", MAX_READERS, "", false);
        }

        /// <summary>
        /// Counts readers on one network that have dual authentication enabled. The integer network
        /// ID is formatted straight into the SQL text.
        /// </summary>
        public int GetReadersDualAuthenticationCountByNetwork(int netid)
        {
            var sql = string.Format("SELECT COUNT(*) FROM ViewNetworkReader WHERE IdNetwork= {0} AND DualAuthenticationIsEnabled=1",
                netid);

            using (var conn = CreateConnection("GetReadersDualAuthenticationCountByNetwork"))
            using (var cmp = CreateCommand(sql, conn))
            {
                return (int)(cmp.ExecuteScalar() ?? 0);
            }
        }

        /// <summary>
        /// Reads only the first matching row of ViewNetworkReader. When none matches, a blank
        /// ReaderInfo is returned, and its ID is still used for the site-code lookup.
        /// </summary>
        private ReaderInfo GetReader(string tflt)
        {
            IDbConnection conn = CreateConnection("GetReader");
            string sqlExpr = BaseDB.CreateSELECTExpr("ViewNetworkReader", tflt);
            IDbCommand cmd = CreateCommand(sqlExpr, conn);
            IDataReader reader = null;
            try
            {

                reader = cmd.ExecuteReader();

                var info = reader.Read() ? FillReaderWithDataReader(reader) : new ReaderInfo();
                var siteCodeInfos = SiteCodeDB.Instance.GetSiteByReader(info.ID);
                if (!Standards.IsEmpty(siteCodeInfos, true))
                {
                    info.SiteCodes.AddRange(siteCodeInfos);
                }
                // Slot 0 takes the format of eReader and slot 1 that of eReader2, but only for
                // rule-type readers. Example: eReader 3 and eReader2 4 load formats 3 and 4. A
                // reader that is not rule type gets two empty formats with no rules.
                for (int i = 0; i < 2; i++)
                {
                    info.ReaderFormats[i] = info.IsRuleType ?
                        ReaderFormatDB.Instance.GetReaderFormatByID(i == 0 ? info.eReader : info.eReader2)
                                                :
                        new ReaderFormatInfo
                        {
                            Formats = new ReaderFormatRuleInfo[] { }
                        };
                }
                return info;
            }
            finally
            {
                if (reader != null) reader.Close();
                FreeConnection(conn);
            }
        }
        #endregion


        /// <summary>
        /// The interface argument is ignored.
        /// </summary>
        public bool HasAlarms(long id, Brarenix.Musketeer.Shared.ACCSInterface.LastInterfaces lastInterfaceENum)
        {
            return HasAlarms(id);
        }

        /// <summary>
        /// Reads the first column of ViewReaderLinksCount for this reader. A missing row gives
        /// null, which becomes 0 and so false.
        /// </summary>
        public bool HasAlarms(long id)
        {
            IDbConnection conn = CreateConnection("HasAlarms");
            string flt = BaseDB.FilterBuilder("IdReader", id, OperatorsEnum.Equal);
            string sqlExpr = BaseDB.CreateSELECTExpr("ViewReaderLinksCount", flt);
            try
            {
                var condition = Convert.ToInt32(CreateCommand(sqlExpr, conn).ExecuteScalar() ?? 0) > 0;
                return condition;
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// True when the reader has an antipass row and either its antipass timezone is set,
        /// antipass is enabled, or the global antipass counter is above zero.
        /// </summary>
        public bool HasAntipass(long id)
        {
            IDbConnection conn = CreateConnection("HasAntipass");
            string flt = BaseDB.FilterBuilder("IdReader", id, OperatorsEnum.Equal);
            string sqlExpr = BaseDB.CreateSELECTExpr("ViewAntipReader", flt);
            IDbCommand cmd = CreateCommand(sqlExpr, conn);

            IDataReader reader = null;
            try
            {
                reader = cmd.ExecuteReader();
                return (reader.Read() && ((reader["IdTimezoneAntipass"] is DBNull == false || ((bool)reader["bAntipassEnabled"] == true))
                                            || (int)(reader["GlobalAntipCounter"] ?? 0) > 0));
            }
            finally
            {
                if (reader != null) reader.Close();
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Combines the link count with antipass in one byte: the count from ViewReaderLinksCount,
        /// plus 2 when the antipass test of HasAntipass holds. Example: count 1 with antipass gives
        /// 3, and count 0 with antipass gives 2.
        /// </summary>
        public byte HasAlarmsOrAntipass(long id)
        {
            IDbConnection conn = CreateConnection("HasAlarmsOrAntipass");
            string flt = BaseDB.FilterBuilder("IdReader", id, OperatorsEnum.Equal);
            string sqlExpr = BaseDB.CreateSELECTExpr("ViewReaderLinksCount", flt);
            IDataReader reader = null;
            try
            {
                // The same filter string is reused for both views, since both are keyed by
                // IdReader.
                byte res = Convert.ToByte(CreateCommand(sqlExpr, conn).ExecuteScalar() ?? 0);
                sqlExpr = BaseDB.CreateSELECTExpr("ViewAntipReader", flt);
                IDbCommand cmd = CreateCommand(sqlExpr, conn);

                reader = cmd.ExecuteReader();
                if (reader.Read() && ((reader["IdTimezoneAntipass"] is DBNull == false || ((bool)reader["bAntipassEnabled"] == true))
                                            || (int)(reader["GlobalAntipCounter"] ?? 0) > 0))
                {
                    res += 2;

                }
                return res;
            }
            finally
            {
                if (reader != null) reader.Close();
                FreeConnection(conn);
            }
        }



        #region Delete Methods
        /// <summary>
        /// Deletes every reader on a panel, then removes each reader's status-map items, reader
        /// access, area links, remote activations and auto-open entries, and raises one delete
        /// event for the whole list.
        /// </summary>
        internal void DeleteReaderByPanel(int id)
        {
            // The reader list is read before the DELETE because the rows, and their IDs for the
            // cascades, are gone afterwards.
            var readers = GetReadersByPanel(id);
            string tflt = BaseDB.FilterBuilder("IdPanel", id, OperatorsEnum.Equal);
            string sqlExpr = CreateDELETEExpr("tblReader", tflt);
            using (IDbConnection conn = CreateConnection("DeleteReaderByPanel"))
            {
                using (IDbCommand cmd = CreateCommand(sqlExpr, conn))
                {
                    cmd.ExecuteNonQuery();
                    foreach (ReaderInfo item in readers)
                    {
                        StatusMapsDB.Instance.DeleteStatusMapItem(item.ID, eEntityType.SmItemReader);
                        ReaderAccessDB.Instance.DeleteReaderAccessByReader(item.ID);
                        AccAreaReaderDB.Instance.DeleteAreaReaderByReaderID(item.ID);
                        HLXReaderRemoteActivationDB.Instance.DeleteHLXReaderRemoteActivationInfoReaderId(item.ID);
                        AutoOpenDB.Instance.DeleteAutoOpenByReader(item.ID);
                    }
                    RaiseEntityChanged(readers, EntityAction.Delete, false, false);
                }
            }
            // Runs after the connection is disposed, once all reader rows and links are removed.
            BioDBService.Instance.ResetInvalidTerminalACReaders();
        }

        /// <summary>
        /// Cuts a panel back to the number of slots its model provides by default. Example: a
        /// default of 4 readers keeps slots 1 to 4 and deletes slot 5 and up. The cleanup that
        /// follows runs in sequence, and any exception is logged and swallowed, so a failure
        /// partway leaves the later steps undone.
        /// </summary>
        public void DeleteReadersBoard(PanelInfo panelInfo)
        {
            try
            {
                string tflt;
                var maxSlot = 0;
                maxSlot = ReaderInfo.GetReadersDefaultAC215to525(panelInfo).Length;               
                var readers = GetReadersByPanel(panelInfo.ID);
                // Both lists are taken before deletion so the removed readers can still be cleaned
                // up and their counter flags compared.
                var extraReaders = readers.Where(r => r.wReader > maxSlot).ToArray();
                var defaultReaders = readers.Where(r => r.wReader <= maxSlot).ToArray();
                tflt = BaseDB.FilterBuilder("IdPanel", panelInfo.ID, OperatorsEnum.Equal);
                tflt = BaseDB.FilterBuilderConcat(tflt, "wReader", maxSlot, OperatorsEnum.GreaterThan);
                // A bare delete with no cascades; only the status-map and auto-open cleanup below
                // is done per reader.
                DeleteReadersByFilter(tflt);

                foreach (ReaderInfo item in extraReaders)
                {
                    StatusMapsDB.Instance.DeleteStatusMapItem(item.ID, eEntityType.SmItemReader);
                    AutoOpenDB.Instance.DeleteAutoOpenByReader(item.ID);
                }

                AccAreaReaderDB.Instance.ClearInvalidAreaReader();

                LinksPanelDB.Instance.DeleteLegacyLinkByComponentType(panelInfo.ID, maxSlot, eDeviceType.Readers);


                // User status for the panel is dropped only when no kept reader counts but at
                // least one removed reader did, meaning the panel has lost all its counting
                // readers.
                if ((defaultReaders.Where(r => r.bCounter) != null) && (defaultReaders.Where(r => r.bCounter).Count() == 0) && (extraReaders.Where(r => r.bCounter).Count() > 0))
                    UserStatusDB.Instance.DeleteUserStatusByPanel(panelInfo.ID);


                // Clears timezone assignments left invalid by the removed readers, then cleans and
                // fixes the panel's user and card slots.
                AccReaderTZDB.Instance.ClearInvalidAccReaderTZ();
                SlotDB.Instance.CleanUserSlots(panelInfo.ID);
                SlotDB.Instance.CleanCardSlots(panelInfo.ID);
                SlotDB.Instance.FixUserSlots(panelInfo.ID);
                SlotDB.Instance.FixCardSlots(panelInfo.ID);
                PanelFilterDB.Instance.DeleteReaderBoordFilter(panelInfo.ID, maxSlot);
                BioDBService.Instance.ResetInvalidTerminalACReaders();

                RILCommonDebug.DBG(string.Format("Delete Readers Board from {0} #{1} complete", panelInfo.tDesc, panelInfo.ID));
            }
            catch (Exception ex)
            {

                RILCommonDebug.ErrorLog(ex, true);
            }
        }



        /// <summary>
        /// Deletes the matching tblReader rows only. It raises no events and touches no linked
        /// tables, so callers must do that cleanup themselves, as DeleteReadersBoard does.
        /// </summary>
        public void DeleteReadersByFilter(string flt)
        {
            string sqlExpr = BaseDB.CreateDELETEExpr("tblReader", flt);
            using (IDbConnection conn = CreateConnection("DeleteReadersByFilter"))
            {
                using (IDbCommand cmd = CreateCommand(sqlExpr, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        #endregion
    }
}
