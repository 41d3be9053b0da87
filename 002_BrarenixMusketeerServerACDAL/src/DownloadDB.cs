/*
 * Keeps a database queue of pending panel commands, called downloads: one row per command in
 * tblDownload, and for mass commands one row per target item id in tblMassDownload. Reads build
 * SQL and map each row to a DownloadInfo; mass downloads also get their item ids. Inserts check
 * the panel's state, take IdNetwork from the panel and set a priority from the network type's
 * priority table. Each insert then writes the download and its mass rows in one batch and collects
 * or hands off the saved entity. Deletes remove non-failed mass rows together with their
 * downloads, and cleanup removes duplicate mass rows and downloads left without mass rows.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

#endregion

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Sealed data-access class for the download queue; connection, command, parameter and filter
    /// helpers come from BaseDB&lt;DownloadDB&gt;.
    /// </summary>
    public sealed class DownloadDB :BaseDB<DownloadDB>, IDownload, IACComm
    {
        public event EventHandler<EntityEventArgs> DownloadInserted;

        /// <summary>
        /// Static priority tables, one per network type, which SetPriority picks from by the
        /// download's network type; every constructor call replaces both.
        /// </summary>
        public static MessagesPriorityAC825Network MessagesPriorityAC825 { get; private set; }
        public static MessagesPriorityACLegacy MessagesPriorityLegacy { get; private set; }

        #region Constructor Destructor

        /// <summary>
        /// Each new instance builds fresh priority tables and stores them in the shared static
        /// properties, so all instances read the last ones built.
        /// </summary>
        public DownloadDB()
        {
            MessagesPriorityAC825 = new MessagesPriorityAC825Network();
            MessagesPriorityLegacy = new MessagesPriorityACLegacy();
        }
        #endregion

        #region Seek Download

        /// <summary>
        /// Maps the current reader row to a DownloadInfo, with each third argument the fallback for
        /// that column. IdDownload is read as a long and narrowed to int, eCommand as a byte and
        /// iPriority as a short. MassIds is not filled here; callers load it separately.
        /// </summary>
        private static DownloadInfo FillDownloadWithDataReader(IDataReader dr)
        {
            var down = new DownloadInfo
            {
                IdPanel = (int)GetDataReaderItem(dr, "IdPanel", 0),
                dtDate = (DateTime)GetDataReaderItem(dr, "dtDate", default(DateTime)),
                eCommand = (AC215Commands)(byte)GetDataReaderItem(dr, "eCommand", (byte)0),
                ID = (int)(long)GetDataReaderItem(dr, "IdDownload", 0L),
                IdNetwork = (int)GetDataReaderItem(dr, "IdNetwork", 0),
                IdRecord = (int)GetDataReaderItem(dr, "IdRecord", 0),
                iTemp1 = (int)GetDataReaderItem(dr, "iTemp1", 0),
                iPriority = (short)GetDataReaderItem(dr, "iPriority", (short)0)
            };
            return down;
        }
        /// <summary>
        /// Builds a column-name to value table of the insertable fields; IdDownload and MassIds are
        /// not included.
        /// </summary>
        private static Hashtable FillDownloadToHashTable(DownloadInfo ent)
        {
            var hTable = new Hashtable();
            AddObj2Hash(hTable, "IdPanel", ent.IdPanel);
            AddObj2Hash(hTable, "dtDate", ent.dtDate);
            AddObj2Hash(hTable, "eCommand", ent.eCommand);
            AddObj2Hash(hTable, "IdNetwork", ent.IdNetwork);
            AddObj2Hash(hTable, "IdRecord", ent.IdRecord);
            AddObj2Hash(hTable, "iPriority", ent.iPriority);
            AddObj2Hash(hTable, "iTemp1", ent.iTemp1);
            return hTable;
        }
        /// <summary>
        /// Get downloads by filter, with the info ids of mass downloads.
        /// </summary>
        /// <param name="flt">Filter itself</param>
        /// <returns></returns>
        public DownloadInfo[] GetDownloads(string flt)
        {
            IDbConnection Conn = CreateConnection();
            var lst = new List<DownloadInfo>();
            var squery = new StringBuilder();
            try
            {
                // The select list matches the GROUP BY list below, plus the computed IdInfos
                // column.
                squery.Append("SELECT IdDownload, IdPanel, IdNetwork, dtDate, eCommand, IdRecord, iPriority, iTemp1,");
                // The correlated subquery concatenates the IdInfo of each non-failed mass row of
                // this download as ",id". STUFF then drops the leading comma: ids 5 and 9 give
                // ",5,9", which becomes "5,9", and a download with no such rows gets NULL.
                squery.Append(" STUFF((SELECT ',' + CONVERT(VARCHAR(50), IdInfo)");
                squery.Append(" FROM tblMassDownload");
                squery.Append(" WHERE tblMassDownload.IdDownload = tblDownload.IdDownload AND bFailed=0");
                squery.Append(" FOR XML PATH('')), 1, 1, '') [IdInfos]");
                squery.Append(" FROM tblDownload");
                // The filter text is appended as-is as the WHERE clause; an empty filter returns
                // every download.
                if (!Standards.IsEmpty(flt))
                {
                    squery.Append(" WHERE ");
                    squery.Append(flt);
                }
                squery.Append(" GROUP BY IdDownload, IdPanel, IdNetwork, dtDate, eCommand, IdRecord, iPriority, iTemp1");
                squery.Append(" ORDER BY IdDownload");

                var sQ = squery.ToString();
                using (var cmd = CreateCommand(sQ, Conn))
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var res = FillDownloadWithDataReader(dr);
                        // Only mass downloads parse IdInfos; other downloads keep MassIds unset.
                        if(res.IsMassDownload)
                        {
                            var infoIds = GetDataReaderItem(dr, "IdInfos", string.Empty).ToString();
                            if (!string.IsNullOrEmpty(infoIds))
                                res.MassIds = infoIds.Split(',').Select(a => int.Parse(a)).ToArray();
                        }
                        lst.Add(res);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers get whatever rows were read before
                // the failure, possibly none.
                RILCommonDebug.ErrorLog(ex, true);
            }
            finally
            {
                FreeConnection(Conn);
            }
            return lst.ToArray();
        }
        /// <summary>
        /// Get the info ids of a mass download by download id.
        /// </summary>
        /// <param name="IdDownload"></param>
        /// <returns></returns>
        public int[] GetMassDownloadsIDsbyIdDownload(int IdDownload)
        {
            // Unlike GetDownloads, this query does not filter on bFailed, so failed mass rows are
            // returned as well; exceptions propagate to the caller.
            var lst = new List<int>();
            using (var Conn = CreateConnection())
            using (var cmd = CreateCommand(string.Format("SELECT IdInfo FROM tblMassDownload WHERE(IdDownload = {0})", IdDownload), Conn))
            using (var dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                {
                    lst.Add((int)GetDataReaderItem(dr, "IdInfo", 0));
                }
            }
            return lst.ToArray();
        }
        #endregion
        #region IDownload Members

        /// <summary>
        /// Help to distinvish whtere a panel has any more downloads by network id.
        /// </summary>
        /// <param name="IdNetwork"></param>
        /// <returns></returns>
        public bool GetDownloadsExistsByNetwork(int IdNetwork)
        {
            using (var Conn = CreateConnection())
            using (var cmd = Conn.CreateCommand())
            {
                // Counts downloads on the network whose panel has IdHardware 1, or IdHardware
                // above 1 with wStatus other than 2; panels outside these conditions do not count.
                cmd.CommandText = string.Format("SELECT COUNT(*) AS Expr1 FROM dbo.tblPanel INNER JOIN dbo.tblDownload ON dbo.tblPanel.IdPanel = dbo.tblDownload.IdPanel WHERE (((dbo.tblPanel.wStatus <> 2) AND (dbo.tblPanel.IdHardware > 1)) OR (dbo.tblPanel.IdHardware = 1)) AND(dbo.tblDownload.IdNetwork = {0})", IdNetwork);
                // A null scalar becomes 0, so the result is true only for a positive count.
                return (int) (cmd.ExecuteScalar() ?? 0) != 0;
            }
        }
        /// <summary>
        /// Get downloads figures by filter.
        /// </summary>
        /// <param name="flt">Filter itself</param>
        /// <returns></returns>
        public int GetDownloadsNumber(string flt)
        {
            using (var Conn = CreateConnection())
            using (var cmd = Conn.CreateCommand())
            {
                cmd.CommandText = CreateSELECTCOUNTExpr("tblDownload", flt);
                // The count comes back as an int; a null scalar gives 0.
                return (int)(cmd.ExecuteScalar() ?? 0);
            }
        }
        /// <summary>
        /// Get downloads array by panel and command.
        /// </summary>
        /// <param name="IdPanel"></param>
        /// <param name="eCommand"></param>
        /// <returns></returns>
        public DownloadInfo[] GetDownloadsByCommand(int IdPanel, AC215Commands eCommand)
        {
            // Both conditions go into one filter string, so GetDownloads returns only this panel's
            // downloads with this command.
            string flt = FilterBuilder("IdPanel", IdPanel, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "eCommand", eCommand, OperatorsEnum.Equal);
            return GetDownloads(flt);
        }
        /// <summary>
        /// Get downloads array by network id.
        /// </summary>
        /// <param name="IdNetwork"></param>
        /// <returns></returns>
        public DownloadInfo[] GetDownloadsByNetwork(int IdNetwork)
        {
            string flt = FilterBuilder("IdNetwork", IdNetwork, OperatorsEnum.Equal);
            return GetDownloads(flt);
        }
        /// <summary>
        /// Get sums of downloads per panel
        /// </summary>
        /// <returns>Dictionary,int,int of Panel Key and downloads quantity.</returns>
        public Dictionary<int, int> GetSumDownloadsPerPanel()
        {
            // Keyed by panel id, with the number of tblDownload rows for that panel; panels with
            // no downloads are absent.
            var dots = new Dictionary<int, int>();
            using (var Conn = CreateConnection())
            using (var cmd = CreateCommand("SELECT IdPanel, COUNT(IdPanel) AS TotalDownloads FROM tblDownload GROUP BY IdPanel", Conn))
            using (var dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                {
                    var keyPanelId = (int)GetDataReaderItem(dr, "IdPanel", 0);
                    var value = (int)GetDataReaderItem(dr, "TotalDownloads", 0);
                    // GROUP BY yields one row per panel, so each key is set once.
                    dots[keyPanelId] = value;
                }
                return dots;
            }
        }
        /// <summary>
        /// Get the first x commands by panel id and number of commands.
        /// </summary>
        /// <param name="idpan">Panel Id[DWORD]</param>
        /// <param name="count">Number of commands, TOP X</param>
        /// <returns></returns>
        public DownloadInfo[] GetDownloadsPerPanelByCount(int idpan, int count)
        {
            List<DownloadInfo> lst = new List<DownloadInfo>();
            using (var Conn = CreateConnection())
            using (var cmd = CreateCommand(string.Format("SELECT TOP {0} * FROM  tblDownload WHERE IdPanel = {1} ORDER BY iPriority, dtDate ", count, idpan), Conn))
            using (var dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                {
                    lst.Add(FillDownloadWithDataReader(dr));
                }
            }
            // The array is a copy of the list, so each updated entry is written back at its index
            // in lst, which matches its position in array.
            var array = lst.ToArray();
            // Only the two mass delete commands get their ids loaded here; mass add downloads are
            // returned without MassIds.
            foreach (var down in lst.Where(d => d.eCommand == AC215Commands.CmdMassAsyncDel825
                                                || d.eCommand == AC215Commands.CmdMassUsrAsyncDel825
            ))
            {
                var d = down;
                // One extra query per matching download, which includes failed mass rows.
                d.MassIds = GetMassDownloadsIDsbyIdDownload(d.ID);
                array[lst.IndexOf(down)] = d;
            }
            return array;
        }
        /// <summary>
        /// With no collecting list, a successfully inserted download is passed on its own to
        /// RaiseDownloads.
        /// </summary>
        public void InsertDownload(DownloadInfo dwn)
        {
            InsertDownload(dwn, null);
        }

        /// <summary>
        /// Inserts one download unless its panel blocks it, then either appends it to lstdwns or
        /// passes it to RaiseDownloads. Panel may be supplied to avoid a lookup. dtDate is set
        /// locally to the current time, while the stored row takes the database server's GETDATE().
        /// </summary>
        public void InsertDownload(DownloadInfo dwn, List<DownloadInfo> lstdwns, BasePanelInfo Panel = null)
        {
            try
            {
                dwn.dtDate = DateTime.Now;

                // Open-connection, empty-card and retrieve-local-DB commands skip the panel lookup
                // and checks, and keep the IdNetwork the caller set.
                if (dwn.eCommand != AC215Commands.CmdOpenConnection && 
                    dwn.eCommand != AC215Commands.CmdEmptyCrd && dwn.eCommand != AC215Commands.CmdJSRetrieveLocalDB)
                {
                    if (Panel == null) Panel = PanelsDB.Instance.GetPanelsById(dwn.IdPanel);

                    // An unknown panel cancels the insert without any log entry.
                    if (Panel == null) return;
                    dwn.IdNetwork = Panel.IdNetwork;
                    var status = (ePanelStatus)Panel.wStatus;
                    // A panel in any of the three modified states cancels the insert, with only a
                    // debug line recorded.
                    switch (status)
                    {
                        case ePanelStatus.PERIPHERAL_MODIFIED:
                        case ePanelStatus.PANEL_MODIFIED:
                        case ePanelStatus.NETWORK_MODIFIED:
                            RILCommonDebug.DBG(string.Format("{0} to {1} was canceled, panel status is {2}", dwn.eCommand, Panel.tDesc, status));
                            return;
                    }
                    // A disabled panel also cancels the insert silently.
                    if (!Panel.bEnabled) return;
                }

                // Runs after IdNetwork is taken from the panel, because SetPriority looks up the
                // network type and does nothing when IdNetwork is 0.
                SetPriority(dwn);

                var scommand = new StringBuilder();
                // The batch keeps the new identity in a variable so the mass rows and the final
                // result can use it.
                scommand.AppendLine("DECLARE @idDownload bigint;");
                scommand.AppendLine("INSERT tblDownload (dtDate,IdNetwork,eCommand,IdPanel,IdRecord,iPriority,iTemp1) VALUES (GETDATE(),@IdNetwork,@eCommand,@IdPanel,@IdRecord,@iPriority,@iTemp1);");
                // SCOPE_IDENTITY returns the identity created in this batch's scope, so the mass
                // rows attach to this download.
                scommand.AppendLine("SELECT @idDownload = SCOPE_IDENTITY();");

                string msids = null;
                // Only mass downloads with at least one id get mass rows; ids [3, 7, 11] become
                // "3,7,11".
                if (dwn.IsMassDownload && dwn.MassIds != null && dwn.MassIds.Length > 0) {
                    msids = string.Join(",", dwn.MassIds);
                }

                if(!string.IsNullOrEmpty(msids))
                    scommand.AppendLine("INSERT tblMassDownload (bFailed,IdInfo,IdDownload) SELECT 0,ArrayID,@idDownload FROM dbo.SplitArrayIDs(@MassIds);");

                // This is the only statement that returns a result set, so ExecuteScalar below
                // reads the new download id.
                scommand.AppendLine("SELECT @idDownload;");

                using (var Conn = CreateConnection())
                {
                    long insid = -1;
                    using (var cmd = CreateCommand(scommand.ToString(), Conn))
                    {
                        cmd.Parameters.Add(CreateParameter("@IdNetwork", dwn.IdNetwork));
                        cmd.Parameters.Add(CreateParameter("@eCommand", dwn.eCommand));
                        cmd.Parameters.Add(CreateParameter("@IdPanel", dwn.IdPanel));
                        cmd.Parameters.Add(CreateParameter("@IdRecord", dwn.IdRecord));
                        cmd.Parameters.Add(CreateParameter("@iPriority", dwn.iPriority));
                        cmd.Parameters.Add(CreateParameter("@iTemp1", dwn.iTemp1));
                        if (!string.IsNullOrEmpty(msids)) {
                            cmd.Parameters.Add(CreateParameter("@MassIds", msids));
                        }
                        // The id comes back as bigint and is unboxed as long.
                        insid = (long)cmd.ExecuteScalar();
                    }
                    // insid starts at -1, so this branch runs only after a value has been read.
                    if (insid > -1)
                    {
                        // The id is narrowed to int, matching how FillDownloadWithDataReader reads
                        // IdDownload.
                        dwn.ID = (int)insid;
                        // Callers inserting many downloads pass a list so they can hand them to
                        // RaiseDownloads together.
                        if (lstdwns == null) {
                            RaiseDownloads(new List<DownloadInfo>(1) { dwn });
                        } else {
                            lstdwns.Add(dwn);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed; the download is then neither added to
                // lstdwns nor passed to RaiseDownloads.
                RILCommonDebug.ErrorLog(ex, true);
            }
        }
        /// <summary>
        /// Batch insert that resolves all panels first, then inserts each download through the
        /// single-download overload.
        /// </summary>
        internal void InsertDownload(IEnumerable<DownloadInfo> dwns, List<DownloadInfo> lstdwns, IEnumerable<BasePanelInfo> pnlsInfos = null)
        {
            try
            {
                if (dwns != null && dwns.Any())
                {
                    Dictionary<int, BasePanelInfo> pinfos = null;
                    //we can already have the panel entity, so no need to retreive it
                    if (pnlsInfos != null && pnlsInfos.Any()) {
                        pinfos = new Dictionary<int, BasePanelInfo>();
                        foreach (var p in pnlsInfos) {
                            pinfos[p.ID] = p;
                        }
                    } else {
                        // Otherwise all needed panels are fetched in one call, using the distinct
                        // panel ids of the downloads.
                        pinfos = PanelsDB.Instance.GetPanelsByIds(dwns.Select(d => d.IdPanel).Distinct()).ToDictionary(k => k.ID, v => v);
                    }

                    RILCommonDebug.DBG(string.Format("Inserting {0} downloads for {1} panels", dwns.Count(), pinfos.Count));
                    foreach (var dwn in dwns)
                    {
                        // A download whose panel is not in the map gets null, so the single
                        // overload looks the panel up again by id.
                        InsertDownload(dwn, lstdwns, pinfos.ContainsKey(dwn.IdPanel) ? pinfos[dwn.IdPanel] : null);
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }
        /// <summary>
        /// Resets dtDate to the server time on every download, or only on one network's downloads
        /// when netid is positive; 0 or a negative value updates all rows.
        /// </summary>
        public void UpdateDownloadData(int netid = -1)
        {
            using (var Conn = CreateConnection())
            using (var cmd = Conn.CreateCommand())
            {
                cmd.CommandText = "UPDATE tblDownload SET dtDate=GETDATE()";
                if (netid > 0)
                {
                    cmd.CommandText += " WHERE IdNetwork=@IdNetwork";
                    cmd.Parameters.Add(CreateParameter("@IdNetwork", netid));
                }
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Shared runner for the delete batches; errors are logged and swallowed, so callers cannot
        /// tell whether the delete succeeded.
        /// </summary>
        private void DeleteDownloads(string delCmdText, params IDataParameter[] delCmdParams)
        {
            try
            {
                using (var Conn = CreateConnection())
                using (var cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = delCmdText;
                    foreach (var p in delCmdParams)
                    {
                        cmd.Parameters.Add(p);
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }
        public void DeleteDownload(int IdDownload)
        {
            try
            {
                // Mass rows with bFailed set are kept; only non-failed mass rows and the download
                // itself are removed.
                DeleteDownloads(@"DELETE FROM tblMassDownload WHERE bFailed=0 AND IdDownload=@IdDownload;
                              DELETE FROM tblDownload WHERE IdDownload=@IdDownload;", CreateParameter("@IdDownload", IdDownload));
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        public void DeleteDownloadByPanel(int IdPanel)
        {
            try
            {
                // Mass rows go first because their subquery finds the panel's download ids in
                // tblDownload, which the second statement empties.
                DeleteDownloads(@"DELETE FROM tblMassDownload WHERE bFailed=0 AND IdDownload IN (SELECT IdDownload FROM tblDownload WHERE IdPanel=@IdPanel);
                              DELETE FROM tblDownload WHERE IdPanel=@IdPanel;",
                             CreateParameter("@IdPanel", IdPanel));
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }

        }
        public void DeleteDownloadByNetwork(int IdNetwork)
        {
            try
            {
                // Same order as the panel delete: mass rows first, while their downloads can still
                // be selected by network.
                DeleteDownloads(@"DELETE FROM tblMassDownload WHERE bFailed=0 AND IdDownload IN (SELECT IdDownload FROM tblDownload WHERE IdNetwork=@IdNetwork);
                              DELETE FROM tblDownload WHERE IdNetwork=@IdNetwork;",
                             CreateParameter("@IdNetwork", IdNetwork));
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }


        /// <summary>
        /// Removes mass rows listed by ViewDuplicateDownloads, then downloads listed by
        /// ViewDownloadsUnattached; the logged count is what ExecuteNonQuery returns for the whole
        /// batch.
        /// </summary>
        private void DeleteDuplicateMassDownload()
        {
            try
            {
                using (var Conn = CreateConnection())
                using (var cmd = CreateCommand(@"DELETE FROM tblMassDownload WHERE bFailed=0 AND IdMassDownload IN (SELECT IdMassDownload FROM ViewDuplicateDownloads);
                      DELETE FROM tblDownload WHERE IdDownload IN (SELECT IdDownload FROM ViewDownloadsUnattached);", Conn))
                {
                    var i = cmd.ExecuteNonQuery();
                    RILCommonDebug.DBG(string.Format("Deleted {0} duplicate rows from {1}", i, "tblDownload"));
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }
        /// <summary>
        /// Deletes downloads older than dtDate, then the non-failed mass rows whose download no
        /// longer exists. Here the parent delete comes first, because the orphan check needs those
        /// downloads gone.
        /// </summary>
        public void DeleteDownloadsOlderThanDate(DateTime dtDate)
        {
            try
            {
                using (var Conn = CreateConnection())
                using (var cmd = CreateCommand(@"DELETE FROM tblDownload WHERE dtDate < @dtDate;
                      DELETE FROM tblMassDownload WHERE bFailed=0 AND IdDownload NOT IN (SELECT IdDownload FROM tblDownload);", Conn))
                {
                    cmd.Parameters.Add(CreateParameter("@dtDate", dtDate));
                    var i = cmd.ExecuteNonQuery();
                    var inum = string.Format("{0} Rows", i);
                    var sDate = string.Format("older than {0}", dtDate);
                    RILCommonDebug.DBG(string.Format("Delete downloads {0} - {1}", sDate, inum));

                    // Records the deletion in the messages table, passing localized and English
                    // strings with the date text and the row count.
                    BaseDB<MessagesDB>.Instance.InsertMessageForm(
                        Strings.strDelete, Strings.GetEngByName("strDelete"),
                        Strings.strDownloads, Strings.GetEngByName("strDownloads"),
                        sDate, sDate, 0, "", 0, "", inum, inum);
                }
                // Runs only when the batch above did not throw.
                DeleteDuplicateMassDownload();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }


        /// <summary>
        /// Deletes this network's downloads that ViewDownloadsUnattached lists; there is no catch,
        /// so errors propagate to the caller.
        /// </summary>
        public void DeleteMassDownloadEmptyByNetwork(int IdNetwork)
        {
            using (var Conn = CreateConnection())
            using (var cmd = 
                CreateCommand("DELETE FROM tblDownload WHERE IdNetwork = @IdNetwork AND IdDownload IN (SELECT IdDownload FROM ViewDownloadsUnattached)", Conn))
            {
                cmd.Parameters.Add(CreateParameter("@IdNetwork", IdNetwork));
                var i = cmd.ExecuteNonQuery();
                if(i > 0)
                    RILCommonDebug.DBG(string.Format("Delete {0} unattached mass downloads for Network #{1}", i, IdNetwork));
            }
        }
        /// <summary>
        /// Splits the card ids into blocks of up to 1000 and each block into mass downloads of up
        /// to 8 ids. For example, 2000 cards give two blocks of 125 downloads each, and each block
        /// is handed to RaiseDownloads as one list.
        /// </summary>
        internal void AddMassCardDownload(IEnumerable<int> cards, int pnlid, bool delete)
        {
            try
            {
                // An empty sequence returns before the panel lookup.
                if (!cards.Any())
                    return;

                RILCommonDebug.DBG(string.Format("Inserting #{0} card downloads for panel #{1}", cards.Count(), pnlid));
                var pnl = PanelsDB.Instance.GetPanelsById(pnlid);
                // An unknown panel means no downloads are inserted.
                if (pnl != null)
                {
                    foreach (var bigSetInfos in cards.Partition(1000))
                    {
                        var dlst = new List<DownloadInfo>();
                        // The delete flag selects the mass delete or mass add card command.
                        var cmd = delete ? AC215Commands.CmdMassAsyncDel825 : AC215Commands.CmdMassAsyncAdd825;
                        foreach (var infosPartition in bigSetInfos.Partition(8)) //by mass download entity limitation
                        {
                            var dwn = new DownloadInfo(pnl.IdNetwork, pnlid, cmd, 0, 0, 0)
                            {
                                MassIds = infosPartition.ToArray()
                            };
                            // Passing the panel avoids a lookup per download; saved downloads
                            // collect in dlst.
                            InsertDownload(dwn, dlst, pnl);
                        }
                        RaiseDownloads(dlst);
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }
        /// <summary>
        /// Same flow as AddMassCardDownload, but with the user mass commands and at most 4 ids per
        /// download.
        /// </summary>
        internal void AddMassUserDownload(IEnumerable<int> users, int pnlid, bool delete)
        {
            try
            {
                if (!users.Any())
                    return;

                var pnl = PanelsDB.Instance.GetPanelsById(pnlid);
                if (pnl != null)
                {
                    RILCommonDebug.DBG(string.Format("Inserting #{0} user downloads for panel #{1}", users.Count(), pnlid));
                    foreach (var bigSetInfos in users.Partition(1000))
                    {
                        var dlst = new List<DownloadInfo>();
                        var cmd = delete ? AC215Commands.CmdMassUsrAsyncDel825 : AC215Commands.CmdMassUsrAsyncAdd825;
                        // Blocks of up to 1000 users become downloads of up to 4 ids each, so 1000
                        // users give 250 downloads.
                        foreach (var infosPartition in bigSetInfos.Partition(4)) //by mass download entity limitation
                        {
                            var dwn = new DownloadInfo(pnl.IdNetwork, pnlid, cmd, 0, 0, 0)
                            {
                                MassIds = infosPartition.ToArray()
                            };
                            
                            InsertDownload(dwn, dlst, pnl);
                        }
                        RaiseDownloads(dlst);
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        #endregion

        internal void RaiseDownloads(List<DownloadInfo> dwns, [CallerMemberName] string membername = "")
        {
        }

        #region SetPriority
        /// <summary>
        /// Fills iPriority only when it is still 0 or negative and the download has a network. The
        /// network type chooses the priority table, and the command chooses the lookup.
        /// </summary>
        private void SetPriority(DownloadInfo down)
        {
            try
            {
                // A positive priority set by the caller is kept as it is.
                if (down == null || down.iPriority > 0 || down.IdNetwork == 0) return;

                MessagesPriorityBase mpr;
                //Need to look up network ID
                var GetNetType = BaseDB<NetworksDB>.Instance.GetAcNetTypeByNetworkId(down.IdNetwork);
                // Legacy AC networks use the legacy table and AC825 networks the AC825 table; any
                // other type is logged and leaves the priority unchanged.
                switch (GetNetType)
                {
                    case eAcNetType.AC:
                        mpr = MessagesPriorityLegacy;
                        break;
                    case eAcNetType.AC825:
                        mpr = MessagesPriorityAC825;
                        break;
                    default:
                        RILCommonDebug.ErrorLog(new Exception(string.Format(String.Format("Wrong eAcNetType, Network# {0}", down.IdNetwork))), true);
                        return;
                }

                // Open-session and get-card-number take linked-message priorities; every other
                // command is looked up by command.
                switch (down.eCommand)
                {
                    //set by request id
                    case AC215Commands.CmdOpenConnection: //msgid 100
                        down.iPriority = mpr.LinkedMessagePriority(eLinkedMessages.LnkMessageOpenSession);
                        break;
                    //set same as open connection
                    case AC215Commands.CmdGetCrdNumber: //msgid 90
                        down.iPriority = mpr.LinkedMessagePriority(eLinkedMessages.LnkMessageGetCrdNum);
                        break;
                    //set by command id
                    case AC215Commands.CmdRequestFirmwareParameters: //msgid 86
                        // On AC networks firmware-parameter requests use the per-command priority,
                        // while AC825 networks use the get-panel-settings linked priority.
                        down.iPriority = GetNetType == eAcNetType.AC ?
                                    mpr.PriotityByCommand(down.eCommand) : mpr.LinkedMessagePriority(eLinkedMessages.LnkMessageGetPanelSettings);
                        break;
                    default:
                        down.iPriority = mpr.PriotityByCommand(down.eCommand);
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failed lookup is logged, and the insert continues with the priority unchanged.
                RILCommonDebug.ErrorLog(ex, true);
            }
        }
        #endregion
    }
}
