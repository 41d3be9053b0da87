/*
 * Stores and reads rows of tblOutputPanel, each linking a panel, an output and an output group,
 * and queues download records so that controllers receive the changes. Reads build a SELECT from
 * filter and sort strings, map each row through FillOutputPanelWithDataReader, and close the
 * reader and free the connection in a finally block. Writes turn an InOutPanelInfo into a column
 * hashtable, run the statement, then hand DownloadInputOutputGroup downloads to DownloadDB. Panels
 * of type PanelInfo are handled one panel at a time, with groups split at 64 into offsets 0 and
 * 64. Other panels are handled per network through that network's 825-hardware panel, in blocks of
 * five groups.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.Utilities;

#endregion

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Implements IOutputPanel; GetOutputPanel and GetOutputPanelByPanel are implemented explicitly
    /// and only forward to the public GetOutputPanels and GetOutputPanelsByPanel.
    /// </summary>
    sealed public class OutputPanelDB : BaseDB<OutputPanelDB>, IOutputPanel
    {
        #region private static members

        /// <summary>
        /// Each column read passes a fallback value of 0 to GetDataReaderItem. ID is unboxed as
        /// long before narrowing to int, so the ID column must come back as a 64-bit value;
        /// unboxing a boxed int this way throws InvalidCastException. The fallback is also cast to
        /// long so that it unboxes the same way.
        /// </summary>
        private static InOutPanelInfo FillOutputPanelWithDataReader(IDataReader dr)
        {
            var outputPanel = new InOutPanelInfo
            {
                IdPanel = (int)GetDataReaderItem( dr, MSConst.ROW_ID_PANEL, 0 ),
                IdInOut = (int)GetDataReaderItem( dr, MSConst.ROW_ID_OUTPUT, 0 ),
                IdInOutGroup = (int)GetDataReaderItem( dr, MSConst.ROW_ID_OUTPUT_GROUP, 0 ),
                ID = (int)(long)GetDataReaderItem( dr, MSConst.ROW_ID, (long)0 )
            };

            return outputPanel;
        }

        /// <summary>
        /// Fill output panel to hashtable.
        /// </summary>
        /// <param name="outputPanel">outputPanel.</param>
        /// <returns>Hashtable.</returns>
        private static Hashtable FillOutputPanelToHashTable(InOutPanelInfo outputPanel)
        {
            // ID is left out, so an insert built from this hashtable sets only the group, panel
            // and output columns.
            var hashtable = new Hashtable();

            AddObj2Hash(hashtable, MSConst.ROW_ID_OUTPUT_GROUP, outputPanel.IdInOutGroup);
            AddObj2Hash(hashtable, MSConst.ROW_ID_PANEL, outputPanel.IdPanel);
            AddObj2Hash(hashtable, MSConst.ROW_ID_OUTPUT, outputPanel.IdInOut);

            return hashtable;
        }

        #endregion
        #region public members

        #region IOutputPanel Members

        /// <summary>
        /// Get all output panels
        /// </summary>
        /// <returns></returns>
        public InOutPanelInfo[] GetOutputPanels()
        {
            // A null filter selects every row, sorted by output.
            return GetOutputPanels(null, MSConst.ROW_ID_OUTPUT);
        }

        InOutPanelInfo[] IOutputPanel.GetOutputPanel()
        {
            return GetOutputPanels();
        }

        /// <summary>
        /// Shared reader used by the public getters: flt is the WHERE filter (null for none) and
        /// crt is the sort string. Unlike the other readers, it fills tDesc on each row.
        /// </summary>
        private InOutPanelInfo[] GetOutputPanels(string flt, string crt=MSConst.ROW_ID_OUTPUT)
        {
            IDbConnection currentConnection = CreateConnection("GetOutputPanels");
            string sql = CreateSELECTExpr("tblOutputPanel", "", flt, crt);
            IDbCommand command = CreateCommand(sql, currentConnection);

            List<InOutPanelInfo> lstOutputPanels = new List<InOutPanelInfo>();
            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();

                while (dr.Read())
                {

                    InOutPanelInfo pi = FillOutputPanelWithDataReader(dr);
                    // Rows with a group above 0 get their description from OutputDB for that group
                    // and panel; a group of 0 or below gets an empty string. This lookup runs once
                    // per row while the reader is still open.
                    pi.tDesc = pi.IdInOutGroup > 0
                                            ? OutputDB.Instance.GetOutputDescById(
                                                pi.IdInOutGroup, pi.IdPanel)
                                            : "";

                    lstOutputPanels.Add(pi);
                }
            }
            finally
            {
                // The reader is closed and the connection freed even when ExecuteReader or Read
                // throws, so a failed query leaves no connection held.
                if (dr != null)
                    dr.Close();

                FreeConnection(currentConnection);
            }

            return lstOutputPanels.ToArray();
        }

        /// <summary>
        /// Get output panels by panel.
        /// </summary>
        /// <param name="IdPanel">IdPanel.</param>
        /// <param name="idOutputGroup">idOutputGroup.</param>
        /// <returns>InOutPanelInfo[].</returns>
        public InOutPanelInfo[] GetOutputPanelByGroupPanel(int IdPanel, int idOutputGroup)
        {
            // Unlike GetOutputPanels, this reader does not fill tDesc, so the returned items carry
            // no description.
            IDbConnection currentConnection = CreateConnection("GetOutputPanelByGroupPanel");

            // Both conditions are combined, so only rows matching the panel and the group are
            // returned, sorted by output.
            string flt = FilterBuilder(MSConst.ROW_ID_PANEL, IdPanel, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, MSConst.ROW_ID_OUTPUT_GROUP, idOutputGroup, OperatorsEnum.Equal);
            string sql = CreateSELECTExpr("tblOutputPanel", "*", flt, MSConst.ROW_ID_OUTPUT);
            IDbCommand command = CreateCommand(sql, currentConnection);

            List<InOutPanelInfo> lstOutputPanels = new List<InOutPanelInfo>();
            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();

                while (dr.Read())
                {
                    lstOutputPanels.Add(FillOutputPanelWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();

                FreeConnection(currentConnection);
            }

            return lstOutputPanels.ToArray();
        }

        /// <summary>
        /// Get output panels by panel.
        /// </summary>
        /// <param name="idPanel">The panel.</param>
        /// <returns>InOutPanelInfo[].</returns>
        public InOutPanelInfo[] GetOutputPanelsByPanel(int idPanel)
        {
            var flt = FilterBuilder(MSConst.ROW_ID_PANEL, idPanel, OperatorsEnum.Equal);
            // Goes through the shared reader, so results include descriptions, sorted by group and
            // then output.
            return GetOutputPanels(flt, MSConst.ROW_ID_OUTPUT_GROUP + ", " + MSConst.ROW_ID_OUTPUT);
        }

        InOutPanelInfo[] IOutputPanel.GetOutputPanelByPanel(int idPanel)
        {
            return GetOutputPanelsByPanel(idPanel);
        }

        /// <summary>
        /// Get output panels by group id.
        /// </summary>
        /// <param name="idOutputGroup">idOutputGroup.</param>
        /// <returns>InOutPanelInfo[].</returns>
        public InOutPanelInfo[] GetOutputPanelByGroup(int idOutputGroup)
        {
            string flt = FilterBuilder(MSConst.ROW_ID_OUTPUT_GROUP, idOutputGroup, OperatorsEnum.Equal);
            // Sorted by panel and then output, so all rows of one panel come together.
            return GetOutputPanels(flt, MSConst.ROW_ID_PANEL + ", " + MSConst.ROW_ID_OUTPUT);
        }

        /// <summary>
        /// Get output for command.
        /// </summary>
        /// <param name="iTemp">iTemp.</param>
        /// <param name="IdPanel">IdPanel.</param>
        /// <param name="IdRecord">IdRecord.</param>
        /// <returns>InOutPanelInfo[].</returns>
        public InOutPanelInfo[] GetOutputForCommand(int iTemp, int IdPanel, int IdRecord)
        {
            BasePanelInfo pnl = PanelsDB.Instance.GetPanelsById(IdPanel);

            // A PanelInfo panel is queried by panel id and IdRecord is ignored; any other panel,
            // including a null result, takes the network-wide path.
            return pnl is PanelInfo
                ? GetOutputForCommandAC215_525(iTemp, IdPanel)
                : GetOutputForCommandAC825805(iTemp, IdPanel, IdRecord);
        }

        private InOutPanelInfo[] GetOutputForCommandAC825805(int iTemp, int IdPanel, int IdRecord)
        {
            // Works out which block of five groups IdRecord falls in. For example, IdRecord 7
            // gives (7-1)/5 = 1, and the range becomes groups 6 to 10; IdRecord 5 gives 0 and the
            // range 1 to 5.
            var extention = (IdRecord - 1) / 5;
            // The view is filtered by network rather than panel, so rows from every panel in the
            // same network can be returned.
            var idnet = PanelsDB.Instance.GetPanelsById(IdPanel).IdNetwork;

            IDbConnection currentConnection = CreateConnection("GetOutputForCommandAC825805");

            var flt = FilterBuilder(MSConst.ROW_ID_NETWORK, idnet, OperatorsEnum.Equal);
            // A positive iTemp selects the whole block of five groups, from extention*5 exclusive
            // to extention*5+5 inclusive. Otherwise only the group equal to IdRecord is selected.
            if (iTemp > 0)
            {
                flt = FilterBuilderConcat(flt, MSConst.ROW_ID_OUTPUT_GROUP, extention * 5, OperatorsEnum.GreaterThan);
                flt = FilterBuilderConcat(flt, MSConst.ROW_ID_OUTPUT_GROUP, extention * 5 + 5, OperatorsEnum.LessThanOrEqual);
            }
            else
            {
                flt = FilterBuilderConcat(flt, MSConst.ROW_ID_OUTPUT_GROUP, IdRecord, OperatorsEnum.Equal);
            }

            const string sql = "ViewOutputPanelByNetwork";

            // This overload is given no sort string, unlike the tblOutputPanel queries.
            string query = CreateSELECTExpr(sql, flt);

            IDbCommand command = CreateCommand(query, currentConnection);

            List<InOutPanelInfo> lstOutputPanels = new List<InOutPanelInfo>();
            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();

                while (dr.Read())
                {
                    lstOutputPanels.Add(FillOutputPanelWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();

                FreeConnection(currentConnection);
            }

            return lstOutputPanels.ToArray();
        }

        private InOutPanelInfo[] GetOutputForCommandAC215_525(int iTemp, int IdPanel)
        {
            IDbConnection currentConnection = CreateConnection("GetOutputForCommandAC215_525");

            string flt = FilterBuilder(MSConst.ROW_ID_PANEL, IdPanel, OperatorsEnum.Equal);
            // iTemp 0 selects groups 1 to 64 and any other value selects groups above 64, so group
            // 64 always falls in the lower range. For example, group 65 is returned only when
            // iTemp is nonzero.
            var oper = iTemp == 0 ? OperatorsEnum.LessThanOrEqual : OperatorsEnum.GreaterThan;
            flt = FilterBuilderConcat(flt, MSConst.ROW_ID_OUTPUT_GROUP, 64, oper);

            string sql = CreateSELECTExpr("tblOutputPanel", "*", flt, MSConst.ROW_ID_OUTPUT_GROUP + ", " + MSConst.ROW_ID_OUTPUT);

            IDbCommand command = CreateCommand(sql, currentConnection);

            List<InOutPanelInfo> lstOutputPanels = new List<InOutPanelInfo>();
            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();

                while (dr.Read())
                {
                    lstOutputPanels.Add(FillOutputPanelWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();

                FreeConnection(currentConnection);
            }

            return lstOutputPanels.ToArray();
        }

        /// <summary>
        /// Insert output panel.
        /// </summary>
        /// <param name="outputPanel">outputPanel.</param>
        public void InsertOutputPanel(InOutPanelInfo outputPanel)
        {
            IDbConnection currentConnection = CreateConnection("InsertOutputPanel");

            string sql = CreateINSERTExpr("tblOutputPanel", FillOutputPanelToHashTable(outputPanel));
            try
            {
                // A download is queued only when the insert reports at least one affected row.
                if (CreateCommand(sql, currentConnection).ExecuteNonQuery() > 0)
                {
                    // Picks the offset of the group range to re-download: group 70 gives 64 and
                    // group 64 gives 0, matching the 64 split used when reading.
                    var grpExpand = outputPanel.IdInOutGroup > 64
                                        ? 64
                                        : 0;
                    DownloadDB.Instance.InsertDownload(new DownloadInfo(PanelsDB.Instance.GetPanelsById(outputPanel.IdPanel).IdNetwork,
                        outputPanel.IdPanel,
                        AC215Commands.DownloadInputOutputGroup,
                        grpExpand, 0, 0));
                }
            }
            finally
            {
                FreeConnection(currentConnection);
            }
        }

        #region download handling
        /// <summary>
        /// Neither array may be null, because Select is called on both; either may be empty.
        /// Inserts run before deletes on the same connection, and downloads are queued only after
        /// both loops finish.
        /// </summary>
        public void ChangeOutputPanels(InOutPanelInfo[] insert, InOutPanelInfo[] delete)
        {
            IDbConnection currentConnection = CreateConnection("ChangeOutputPanels");
            var lsdwns = new List<DownloadInfo>();
            try
            {
                // Union removes duplicate panel ids, so a panel touched by both inserts and
                // deletes is loaded once.
                var t = insert.Select(i => i.IdPanel).Union(delete.Select(d => d.IdPanel));
                var temppnls = PanelsDB.Instance.GetPanelsByIds(t).ToDictionary(k => k.ID, v => v);

                var igrp = 0;
                
                string sql;
                var lst = new List<DownloadInfo>();
                foreach (var i in insert)
                {
                    sql = CreateINSERTExpr("tblOutputPanel", FillOutputPanelToHashTable(i));
                    CreateCommand(sql, currentConnection).ExecuteNonQuery();
                    // igrp is overwritten on each pass, so after both loops it holds the group of
                    // the last deleted item, else the last inserted one, else 0. Only that single
                    // group is used for the downloads and the message.
                    igrp = i.IdInOutGroup;
                }
                foreach (var d in delete)
                {
                    // Deletes match on the row ID, so each item in delete must carry the ID read
                    // from the table.
                    var flt = FilterBuilder("ID", d.ID, OperatorsEnum.Equal);
                    sql = CreateDELETEExpr("tblOutputPanel", flt);
                    CreateCommand(sql, currentConnection).ExecuteNonQuery();
                    igrp = d.IdInOutGroup;
                }

                // The dictionary is handed to ReplaceExtentionToAc825 before the downloads are
                // built, and the values it then holds are the panels that InsertDownloadMass
                // walks.
                PanelsDB.Instance.ReplaceExtentionToAc825(temppnls);

                var pnls = temppnls.Values.ToArray();
                InsertDownloadMass(lst, pnls, igrp);
                // The edit message is logged only when at least one download was built.
                if (lst.Count > 0)
                {
                    DownloadDB.Instance.InsertDownload(lst.ToArray(), lsdwns, temppnls.Values);
                    MessagesDB.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"), Strings.strOutputGroup + " " + igrp,
                        Strings.GetEngByName("strOutputGroup"), "", "");
                }
            }
            finally
            {
                FreeConnection(currentConnection);
                if (lsdwns != null && lsdwns.Count > 0)
                {
                    // Downloads collected by InsertDownload are raised only after the connection
                    // is freed. This also happens when a later step throws, provided some were
                    // already collected.
                    DownloadDB.Instance.RaiseDownloads(lsdwns);
                }
            }
        }

        /// <summary>
        /// Appends one download per PanelInfo panel, offset by igrp. Every other panel instead adds
        /// one download per network, addressed to that network's 825-hardware panel with igrp as
        /// its parameter. For example, three non-PanelInfo panels on network 2 produce a single
        /// download.
        /// </summary>
        private void InsertDownloadMass(List<DownloadInfo> lst, BasePanelInfo[] pnls, int igrp)
        {
            var idnts = new List<int>();
            foreach (var p in pnls)
            {
                if (p is PanelInfo)
                {
                    // Groups up to and including 64 get offset 0, matching the reads and
                    // InsertOutputPanel, which place group 64 in the lower range.
                    if (igrp <= 64)
                    {
                        lst.Add(new DownloadInfo(p.IdNetwork,
                            p.ID,
                            AC215Commands.DownloadInputOutputGroup,
                            0, 0, 0));
                    }
                    else
                    {
                        lst.Add(new DownloadInfo(p.IdNetwork,
                            p.ID,
                            AC215Commands.DownloadInputOutputGroup,
                            64, 0, 0));
                    }
                }
                else
                {
                    // idnts keeps one download per network, however many of its panels are in
                    // pnls.
                    if (!idnts.Contains(p.IdNetwork))
                    {
                        var id = PanelsDB.Instance.GetPanelByHardware(p.IdNetwork, Ac825PanelInfo.IdHardware825).ID;
                        lst.Add(new DownloadInfo(p.IdNetwork,
                            id,
                            AC215Commands.DownloadInputOutputGroup,
                            igrp, 0, 0));
                        idnts.Add(p.IdNetwork);
                    }
                }
            }
        }
        #endregion download handling

        /// <summary>
        /// Delete output panel by idoutputgroup.
        /// </summary>
        /// <param name="idOutputGroup">idOutputGroup.</param>
        public void DeleteOutputPanel(int idOutputGroup)
        {
            IDbConnection currentConnection = CreateConnection("DeleteOutputPanel");

            string flt = FilterBuilder(MSConst.ROW_ID_OUTPUT_GROUP, idOutputGroup, OperatorsEnum.Equal);
            string sql = CreateDELETEExpr("tblOutputPanel", flt);

            // The affected panels are read before the delete runs, because afterwards no row of
            // this group is left to find them by. This read uses its own connection.
            InOutPanelInfo[] pnls = GetOutputPanelByGroup(idOutputGroup);
            List<DownloadInfo> lsdwns = new List<DownloadInfo>();
            try
            {
                CreateCommand(sql, currentConnection).ExecuteNonQuery();

                var lst = new List<DownloadInfo>();

                // Distinct stops a panel that holds several outputs of the group from being loaded
                // more than once.
                var temppnls = PanelsDB.Instance.GetPanelsByIds( pnls.Select(info => info.IdPanel).Distinct() ).ToDictionary(k => k.ID, v => v);
                PanelsDB.Instance.ReplaceExtentionToAc825(temppnls);
                InsertDownloadMass(lst, temppnls.Values.ToArray(), idOutputGroup);

                if (lst.Count > 0)
                {
                    DownloadDB.Instance.InsertDownload(lst.ToArray(), lsdwns, temppnls.Values);
                }
            }
            finally
            {
                FreeConnection(currentConnection);
                // Collected downloads are raised after the connection is freed, whether or not the
                // delete succeeded.
                DownloadDB.Instance.RaiseDownloads(lsdwns);
            }
        }

        /// <summary>
        /// Delete output panel by panel id.
        /// </summary>
        /// <param name="panelNum">panelNum.</param>
        public void DeleteOutputPanelByPanel(int panelNum)
        {
            // The public form always queues downloads and passes a null list to collect them.
            DeleteOutputPanelByPanel(panelNum, true, null);
        }

        /// <summary>
        /// Delete output panel by panel id.
        /// </summary>
        /// <param name="panelNum">panelNum.</param>
        /// <param name="downToPanel">downToPanel.</param>
        internal void DeleteOutputPanelByPanel(int panelNum, bool downToPanel, List<DownloadInfo> lstdwns)
        {
            // Deletes every output row of the panel. When downToPanel is set, it queues downloads
            // through InsertDownload, which receives lstdwns along with the target panel.
            IDbConnection currentConnection = CreateConnection("DeleteOutputPanelByPanel");

            string flt = FilterBuilder(MSConst.ROW_ID_PANEL, panelNum, OperatorsEnum.Equal);
            string sql = CreateDELETEExpr("tblOutputPanel", flt);
            try
            {
                CreateCommand(sql, currentConnection).ExecuteNonQuery();

                if (downToPanel)
                {
                    var pnl = PanelsDB.Instance.GetPanelsById(panelNum);
                    if (pnl is PanelInfo)
                    {
                        // Both group ranges are queued, offsets 0 and 64, because the panel no
                        // longer has outputs in either range.
                        DownloadDB.Instance.InsertDownload(new DownloadInfo(pnl.IdNetwork, 
                            panelNum,
                            AC215Commands.DownloadInputOutputGroup,
                            0, 0, 0), lstdwns, pnl);
                        DownloadDB.Instance.InsertDownload(new DownloadInfo(pnl.IdNetwork, 
                            panelNum,
                            AC215Commands.DownloadInputOutputGroup,
                            64, 0, 0), lstdwns, pnl);
                    }
                    else
                    {
                        // Downloads go to the network's 825-hardware panel, not to panelNum
                        // itself, and are skipped when the panel has no output groups.
                        var grps = OutputGroupDB.Instance.GetOutputGroupsByPanel(panelNum);
                        var pnl825 = PanelsDB.Instance.GetPanelByHardware(pnl.IdNetwork, Ac825PanelInfo.IdHardware825);
                        if (grps != null && grps.Length > 0)
                        {
                            // Queues blocks of five starting at 1, 6, 11 and so on while the start
                            // is below the group count plus 4. For example, 7 groups give starts 1
                            // and 6. The starts depend only on how many groups there are, not on
                            // their ids.
                            for (int i = 1; i < grps.Count() + 4; i += 5)
                            {
                                DownloadDB.Instance.InsertDownload(new DownloadInfo(pnl.IdNetwork,
                                    pnl825.ID,
                                    AC215Commands.DownloadInputOutputGroup,
                                    i, 5, 0), lstdwns, pnl825);
                            }
                        }
                    }
                }
            }
            finally
            {
                FreeConnection(currentConnection);
            }
        }

        /// <summary>
        /// Runs a delete with a filter the caller has built and queues no downloads. The connection
        /// and command are disposed by using blocks instead of FreeConnection.
        /// </summary>
        internal void DeleteOutputPanelByFilter(string flt)
        {
            string sql = CreateDELETEExpr("tblOutputPanel", flt);

            using (IDbConnection currentConnection = CreateConnection("DeleteOutputPanelByFilter"))
            using (IDbCommand command = CreateCommand(sql, currentConnection))
                command.ExecuteNonQuery();
        }
        #endregion IOutputPanel Members
        #endregion public members
    }
}
