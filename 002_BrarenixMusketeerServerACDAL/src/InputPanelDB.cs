/*
 * Stores which inputs and input groups are attached to which panels in tblInputPanel, and after
 * each change queues LocalDataUpToDate downloads so the affected panels pick up the new data.
 * Every read builds a filter with FilterBuilder and FilterBuilderConcat, creates a SELECT, maps
 * each row with FillInputPanelWithDataReader, and then closes the reader and frees the connection
 * in a finally block. Writes split by panel type. A PanelInfo panel gets a download for group bank
 * 0 or 64. Other panels pass through ReplaceExtentionToAc825 and are served by a single download
 * to the network's IdHardware825 panel. Download failures are collected in lstExceptions and
 * raised only after the connection is freed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class InputPanelDB : BaseDB<InputPanelDB>, IInputPanel, IACComm
    {
        /// <summary>
        /// Maps the current reader row, passing 0 as the fallback for each column. ID is read as a
        /// long and then narrowed to int, so that column must come back as a 64-bit value for the
        /// cast to succeed. tDesc is not set here.
        /// </summary>
        private static InOutPanelInfo FillInputPanelWithDataReader(IDataReader dr)
        {
            InOutPanelInfo info = new InOutPanelInfo
            {
                IdPanel = (int)(GetDataReaderItem(dr, "IdPanel", 0)),
                IdInOut = (int)(GetDataReaderItem(dr, "IdInput", 0)),
                IdInOutGroup = (int)(GetDataReaderItem(dr, "IdInputGroup", 0)),
                ID = (int)(long)GetDataReaderItem(dr, "ID", 0L),
            };

            return info;
        }

        /// <summary>
        /// Builds the column-to-value map for INSERT. Only the group, input and panel ids go in, so
        /// ID and tDesc are never written by this class.
        /// </summary>
        private static Hashtable FillInputPanelToHashTable(InOutPanelInfo inputPanel)
        {
            Hashtable hs = new Hashtable();

            AddObj2Hash(hs, "IdInputGroup", inputPanel.IdInOutGroup);
            AddObj2Hash(hs, "IdInput", inputPanel.IdInOut);
            AddObj2Hash(hs, "IdPanel", inputPanel.IdPanel);

            return hs;
        }

        public InOutPanelInfo[] GetInputPanels()
        {
            // The unfiltered read, ordered by IdInput. It is the only public path that fills tDesc
            // for every row.
            return GetInputPanels(null, "IdInput");
        }

        InOutPanelInfo[] IInputPanel.GetInputPanel()
        {
            return GetInputPanels();
        }

        /// <summary>
        /// Unlike the other readers, this one fills tDesc with one InputDB lookup per row whose
        /// group is positive. That costs an extra call per row, and rows with group 0 or less get
        /// an empty string.
        /// </summary>
        private InOutPanelInfo[] GetInputPanels(string flt, string ord = "IdInput")
        {
            IDbConnection dbCon = CreateConnection("GetInputPanels");
            string sqlStr = CreateSELECTExpr("tblInputPanel", "", flt, ord, 0);
            IDbCommand sqlCmd = CreateCommand(sqlStr, dbCon);

            IDataReader dr = null;
            List<InOutPanelInfo> lstInfo = new List<InOutPanelInfo>();
            try
            {
                dr = sqlCmd.ExecuteReader();
                while (dr.Read())
                {
                    InOutPanelInfo info = FillInputPanelWithDataReader(dr);
                    info.tDesc = info.IdInOutGroup > 0 ? InputDB.Instance.GetInputDescById(info.IdInOutGroup, info.IdPanel) : "";

                    lstInfo.Add(info);
                }
            }
            finally
            {
                // dr stays null if ExecuteReader throws, so the check avoids a second exception,
                // and the connection is freed in either case.
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(dbCon);
            }
            return lstInfo.ToArray();
        }

        public InOutPanelInfo[] GetInputPanelByPanel(int idPanel)
        {
            string flt = FilterBuilder("IdPanel", idPanel, OperatorsEnum.Equal);
            return GetInputPanels(flt, "IdInputGroup, IdInput");
        }

        public InOutPanelInfo[] GetInputPanelByGroup(int idInputGroup)
        {
            string flt = FilterBuilder("IdInputGroup", idInputGroup, OperatorsEnum.Equal);
            return GetInputPanels(flt, "IdPanel, IdInput");
        }

        /// <summary>
        /// Filters on both panel and group and orders by IdInput. tDesc is left unset.
        /// </summary>
        public InOutPanelInfo[] GetInputPanelByGroupPanel(int idPanel, int idInputGroup)
        {
            IDbConnection dbCon = CreateConnection("GetInputPanelByGroupPanel");
            string flt = FilterBuilder("IdPanel", idPanel, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "IdInputGroup", idInputGroup, OperatorsEnum.Equal);
            string sqlStr = CreateSELECTExpr("tblInputPanel", "*", flt, "IdInput");
            IDbCommand sqlCmd = CreateCommand(sqlStr, dbCon);
            IDataReader dr = null;
            List<InOutPanelInfo> lstInfo = new List<InOutPanelInfo>();
            try
            {
                dr = sqlCmd.ExecuteReader();
                while (dr.Read())
                {
                    lstInfo.Add(FillInputPanelWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(dbCon);
            }
            return lstInfo.ToArray();
        }

        /// <summary>
        /// Any lookup result that is not a PanelInfo takes the network-wide path, which takes
        /// IdRecord into account. The PanelInfo path ignores IdRecord.
        /// </summary>
        public InOutPanelInfo[] GetInputForCommand(int iTemp, int IdPanel, int IdRecord)
        {
            BasePanelInfo panelInfo = PanelsDB.Instance.GetPanelsById(IdPanel);
            if (panelInfo is PanelInfo)
            {
                return GetInputForCommandAC215_525(iTemp, IdPanel);
            }

            return GetInputForCommandAC825805(iTemp, IdPanel, IdRecord);
        }

        private InOutPanelInfo[] GetInputForCommandAC215_525(int iTemp, int IdPanel)
        {
            IDbConnection dbCon = CreateConnection("GetInputForCommandAC215_525");
            string flt = FilterBuilder("IdPanel", IdPanel, OperatorsEnum.Equal);
            // iTemp chooses the group bank. 0 reads groups up to 64, and any other value,
            // including a negative one, reads groups above 64. This is the same 64 split used by
            // InsertInputPanel and InsertDownloadMass.
            flt = FilterBuilderConcat(flt, "IdInputGroup", 64, iTemp == 0 ? OperatorsEnum.LessThanOrEqual : OperatorsEnum.GreaterThan);
            string sqlStr = CreateSELECTExpr("tblInputPanel", "*", flt, "IdInputGroup, IdInput");
            IDbCommand sqlCmd = CreateCommand(sqlStr, dbCon);
            IDataReader dr = null;
            List<InOutPanelInfo> lstInfo = new List<InOutPanelInfo>();
            try
            {
                dr = sqlCmd.ExecuteReader();
                while (dr.Read())
                {
                    lstInfo.Add(FillInputPanelWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(dbCon);
            }
            return lstInfo.ToArray();
        }

        private InOutPanelInfo[] GetInputForCommandAC825805(int iTemp, int IdPanel, int IdRecord)
        {
            // iGr is the index of the block of five groups that contains IdRecord. For IdRecord 7:
            // (7-1)/5 = 1, so groups 6 through 10 are read. For IdRecord 5: 4/5 = 0, so groups 1
            // through 5 are read.
            int iGr = (IdRecord - 1) / 5;
            int idNetwork = PanelsDB.Instance.GetPanelsById(IdPanel).IdNetwork;

            IDbConnection dbCon = CreateConnection("GetInputForCommandAC825805");
            // Filters by network through ViewInputPanelByNetwork rather than by panel, so rows for
            // every panel on the same network are returned.
            string flt = FilterBuilder("IdNetwork", idNetwork, OperatorsEnum.Equal);
            if (iTemp > 0)
            {
                flt = FilterBuilderConcat(flt, "IdInputGroup", iGr*5, OperatorsEnum.GreaterThan);
                flt = FilterBuilderConcat(flt, "IdInputGroup", iGr*5 + 5, OperatorsEnum.LessThanOrEqual);
            }
            else
            {
                // When iTemp is 0 or negative, only the one group equal to IdRecord is read
                // instead of the block of five.
                flt = FilterBuilderConcat(flt, "IdInputGroup", IdRecord, OperatorsEnum.Equal);
            }
            string sqlStr = CreateSELECTExpr("ViewInputPanelByNetwork", flt);
            IDbCommand sqlCmd = CreateCommand(sqlStr, dbCon);
            IDataReader dr = null;
            List<InOutPanelInfo> lstInfo = new List<InOutPanelInfo>();
            try
            {
                dr = sqlCmd.ExecuteReader();
                while (dr.Read())
                {
                    lstInfo.Add(FillInputPanelWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(dbCon);
            }
            return lstInfo.ToArray();
        }

        public void InsertInputPanel(InOutPanelInfo inputPanel)
        {
            IDbConnection dbCon = CreateConnection("InsertInputPanel");
            string commandText = CreateINSERTExpr("tblInputPanel", FillInputPanelToHashTable(inputPanel), true);
            try
            {
                // A download is queued only if the INSERT reported at least one affected row.
                if (CreateCommand(commandText, dbCon).ExecuteNonQuery() > 0)
                {
                    // Groups above 64 map to bank 64 and all others to bank 0. For example, 70
                    // gives 64 and 64 gives 0.
                    int idGr = inputPanel.IdInOutGroup > 64 ? 64 : 0;

                    DownloadDB.Instance.InsertDownload(new DownloadInfo(
                        PanelsDB.Instance.GetPanelsById(inputPanel.IdPanel).IdNetwork, 
                        inputPanel.IdPanel, 
                        AC215Commands.LocalDataUpToDate, idGr, 0, 0));
                }
            }
            finally
            {
                FreeConnection(dbCon);
            }
        }

        public void ChangeInputPanels(InOutPanelInfo[] insert, InOutPanelInfo[] delete)
        {
            IDbConnection dbCon = CreateConnection("ChangeInputPanels");
            List<DownloadInfo> lstExceptions = new List<DownloadInfo>();
            try
            {
                // Panels named in either list are collected once, so a single batch lookup covers
                // them all.
                List<int> panels = insert.Select(i => i.IdPanel).Union(delete.Select(d => d.IdPanel)).Distinct().ToList();
                Dictionary<int, BasePanelInfo> dicPnls = PanelsDB.Instance.GetPanelsByIds(panels).ToDictionary(k => k.ID, v => v);

                int igrp = 0;
                foreach (InOutPanelInfo info in insert)
                {
                    string commandText = CreateINSERTExpr("tblInputPanel", FillInputPanelToHashTable(info), true);
                    CreateCommand(commandText, dbCon).ExecuteNonQuery();
                    // igrp ends up holding the group of the last processed item: the last delete
                    // if there are any, otherwise the last insert. That single value drives every
                    // download and the message text. With both lists empty, igrp stays 0, dicPnls
                    // is empty and nothing is queued.
                    igrp = info.IdInOutGroup;
                }

                foreach (InOutPanelInfo info in delete)
                {
                    string flt = FilterBuilder("ID", info.ID, OperatorsEnum.Equal);
                    string commandText = CreateDELETEExpr("tblInputPanel", flt);
                    CreateCommand(commandText, dbCon).ExecuteNonQuery();
                    igrp = info.IdInOutGroup;
                }

                // Runs before InsertDownloadMass, which reads the panels from dicPnls as they
                // stand after this call.
                PanelsDB.Instance.ReplaceExtentionToAc825(dicPnls);

                List<DownloadInfo> lstDwn = new List<DownloadInfo>();
                InsertDownloadMass(lstDwn, dicPnls.Values.ToArray(), igrp);

                // The edit message is written only when at least one download was queued.
                if (lstDwn.Count > 0)
                {
                    DownloadDB.Instance.InsertDownload(lstDwn.ToArray(), lstExceptions, dicPnls.Values);

                    MessagesDB.Instance.InsertMessageForm(Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strEdit,
                        Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.GetEngByName("strEdit"),
                        Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strInputGroup + " " + igrp,
                        Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.GetEngByName("strInputGroup"), "", "", 0);
                }
            }
            finally
            {
                FreeConnection(dbCon);
                // Because this sits in finally, it also runs after an exception, but only when
                // failures were actually collected.
                if (lstExceptions.Count > 0)
                {
                    DownloadDB.Instance.RaiseDownloads(lstExceptions, "ChangeInputPanels");
                }
            }
        }

        /// <summary>
        /// Appends one entry to lst for each PanelInfo, choosing bank 0 or 64 from igrp. All other
        /// panels are deduplicated by network through nets, so three such panels on one network add
        /// a single entry. That entry is addressed to the network's IdHardware825 panel and carries
        /// igrp unchanged as its group value.
        /// </summary>
        private void InsertDownloadMass(List<DownloadInfo> lst, BasePanelInfo[] pnls, int igrp)
        {
            List<int> nets = new List<int>();
            foreach (BasePanelInfo panel in pnls)
            {
                if (panel is PanelInfo)
                {
                    // The boundary is inclusive. igrp 64 gives bank 0 and igrp 65 gives bank 64.
                    if(igrp <= 64)
                        lst.Add(new DownloadInfo(panel.IdNetwork, panel.ID, AC215Commands.LocalDataUpToDate, 0, 0, 0));
                    else
                        lst.Add(new DownloadInfo(panel.IdNetwork, panel.ID, AC215Commands.LocalDataUpToDate, 64, 0, 0));
                }
                else
                {
                    if (!nets.Contains(panel.IdNetwork))
                    {
                        int idpnl = PanelsDB.Instance.GetPanelByHardware(panel.IdNetwork, Ac825PanelInfo.IdHardware825).ID;
                        lst.Add(new DownloadInfo(panel.IdNetwork, idpnl, AC215Commands.LocalDataUpToDate, igrp, 0, 0));
                        nets.Add(panel.IdNetwork);
                    }
                }
            }
        }

        /// <summary>
        /// The affected rows are read before the DELETE runs, because afterwards the group filter
        /// would match nothing and no panel would be known to notify.
        /// </summary>
        public void DeleteInputPanelByGroup(int idInputGroup)
        {
            IDbConnection dbCon = CreateConnection("DeleteInputPanelByGroup");
            string flt = FilterBuilder("IdInputGroup", idInputGroup, OperatorsEnum.Equal);
            string commandText = CreateDELETEExpr("tblInputPanel", flt);
            InOutPanelInfo[] pnls = GetInputPanelByGroup(idInputGroup);

            List<DownloadInfo> lstExceptions = new List<DownloadInfo>();
            try
            {
                CreateCommand(commandText, dbCon).ExecuteNonQuery();

                List<DownloadInfo> lstdown = new List<DownloadInfo>();
                var lstpnls = PanelsDB.Instance.GetPanelsByIds(pnls.Select(info => info.IdPanel).Distinct());
                Dictionary<int, BasePanelInfo> dicPnls = lstpnls.ToDictionary(k => k.ID, v => v);

                PanelsDB.Instance.ReplaceExtentionToAc825(dicPnls);
                InsertDownloadMass(lstdown, dicPnls.Values.ToArray(), idInputGroup);

                if (lstdown.Count > 0)
                {
                    DownloadDB.Instance.InsertDownload(lstdown.ToArray(), lstExceptions, dicPnls.Values);
                }
            }
            finally
            {
                FreeConnection(dbCon);
                // Unlike ChangeInputPanels, this is called even when the list is empty.
                DownloadDB.Instance.RaiseDownloads(lstExceptions, "DeleteInputPanelByGroup");
            }
        }

        /// <summary>
        /// The public entry point always queues downloads and passes a null list to the internal
        /// overload.
        /// </summary>
        public void DeleteInputPanelByPanel(int panelNum)
        {
            DeleteInputPanelByPanel(panelNum, true, null);
        }

        /// <summary>
        /// Deletes whatever the caller's filter matches. It queues no downloads and disposes the
        /// connection and command through using blocks instead of FreeConnection.
        /// </summary>
        internal void DeleteInputPanelByFilter(string flt)
        {
            string commandText = CreateDELETEExpr("tblInputPanel", flt);
            using (IDbConnection dbCon = CreateConnection("DeleteInputPanelByFilter"))
            {
                using (IDbCommand cmd = CreateCommand(commandText, dbCon))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// With downToPanel false, only the rows are deleted. When it is true, lstdwns is handed on
        /// to each InsertDownload call.
        /// </summary>
        internal void DeleteInputPanelByPanel(int panelNum, bool downToPanel, List<DownloadInfo> lstdwns)
        {
            IDbConnection dbCon = CreateConnection("DeleteInputPanelByPanel");
            string flt = FilterBuilder("IdPanel", panelNum, OperatorsEnum.Equal);
            string commandText = CreateDELETEExpr("tblInputPanel", flt);
            try
            {
                CreateCommand(commandText, dbCon).ExecuteNonQuery();
                if (downToPanel)
                {
                    BasePanelInfo panel = PanelsDB.Instance.GetPanelsById(panelNum);
                    if (panel is PanelInfo)
                    {
                        // Every input link on this panel was removed, so both group banks, 0 and
                        // 64, are refreshed.
                        DownloadDB.Instance.InsertDownload(new DownloadInfo(panel.IdNetwork, panelNum, AC215Commands.LocalDataUpToDate, 0, 0, 0), lstdwns, panel);
                        DownloadDB.Instance.InsertDownload(new DownloadInfo(panel.IdNetwork, panelNum, AC215Commands.LocalDataUpToDate, 64, 0, 0), lstdwns, panel);
                    }
                    else
                    {
                        // get from groups number of groups
                        GroupInfo[] grps = InputGroupDB.Instance.GetInputGroupsByPanel(panelNum);
                        // The network's IdHardware825 panel receives all of the downloads below,
                        // not the panel whose rows were deleted.
                        BasePanelInfo pnl = PanelsDB.Instance.GetPanelByHardware(panel.IdNetwork, Ac825PanelInfo.IdHardware825);
                        // When the panel has no input groups, nothing is queued for it.
                        if (grps != null && grps.Length > 0)
                        {
                            // One download is queued per block of five groups, starting at i = 1,
                            // 6, 11 and so on. With 7 groups, 7+4 = 11, so i takes the values 1
                            // and 6, giving two downloads of length 5. With 1 group, only i = 1
                            // runs.
                            for (int i = 1; i < grps.Count() + 4; i += 5)
                            {
                                DownloadDB.Instance.InsertDownload(new DownloadInfo(panel.IdNetwork, pnl.ID, AC215Commands.LocalDataUpToDate, i, 5, 0), lstdwns, pnl);
                            }
                        }
                    }
                }
            }
            finally
            {
                FreeConnection(dbCon);
            }
        }
    }
}
