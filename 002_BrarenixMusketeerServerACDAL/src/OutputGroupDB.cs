/*
 * Reads and writes rows of tblOutputGroup, turning each row into a GroupInfo through
 * FillOutputGroupWithDataReader and each GroupInfo back into column/value pairs through
 * FillOutputGroupToHashTable. Each database method opens its own connection with CreateConnection,
 * builds its SQL with the BaseDB expression helpers and frees the connection in a finally block.
 * Insert, update and delete also log a message through MessagesDB and raise an entity-changed
 * event. Delete first removes the group's panel links in OutputPanelDB and, after the row is gone,
 * its auto-open entries. DownloadPanelOutputGroup queues download commands for a panel, but only
 * when at least one output group exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Database connection for Output Group table
    /// </summary>
    public sealed class OutputGroupDB : BaseDB<OutputGroupDB>, IOutputGroup
    {
        /// <summary>
        /// Passed to GetID by GetFreeID together with the table name and key column when a new ID
        /// is picked.
        /// </summary>
        private const int MAX = 2176;

        /// <summary>
        /// Reads only the ID and description columns, so any query feeding this must select both; 0
        /// and an empty string are the fallback arguments given to GetDataReaderItem, and eInfType
        /// is set to Output for every group.
        /// </summary>
        private static GroupInfo FillOutputGroupWithDataReader(IDataReader dr)
        {
            GroupInfo outputGroup = new GroupInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdOutputGroup", 0),
                tDesc = (string)GetDataReaderItem(dr, "tDescOutputGroup", string.Empty),
                eInfType = eInfoType.Output
            };
            
            return outputGroup;
        }


        /// <summary>
        /// Only the ID and description become columns, so inserts and updates built from this table
        /// write just those two fields.
        /// </summary>
        private static Hashtable FillOutputGroupToHashTable(BaseEntityInfo outputGroup)
        {
            Hashtable hash = new Hashtable();

            AddObj2Hash(hash, "IdOutputGroup", outputGroup.ID);
            AddObj2Hash(hash, "tDescOutputGroup", outputGroup.tDesc);

            return hash;
        }


        /// <summary>
        /// Collects one GroupInfo per row returned by the select; an empty table gives an empty
        /// array, and the reader is closed before the connection is freed.
        /// </summary>
        public GroupInfo[] GetOutputGroups()
        {
            IDbConnection dbConnection = CreateConnection("GetOutputGroups");
            string sExpr = CreateSELECTExpr("tblOutputGroup", "", "", "IdOutputGroup", 0);
            IDbCommand command = CreateCommand(sExpr, dbConnection);
            List<GroupInfo> outputGroups = new List<GroupInfo>();
            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    outputGroups.Add(FillOutputGroupWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbConnection);
            }
            return outputGroups.ToArray();
        }
        
        /// <summary>
        /// Explicit interface member that only forwards to GetOutputGroups, so both names return
        /// the same data.
        /// </summary>
        GroupInfo[] IOutputGroup.GetOutputGroup()
        {
            return GetOutputGroups();
        }

        /// <summary>
        /// A null scalar is treated as 0, so DownloadPanelOutputGroup then queues nothing.
        /// </summary>
        private int GetOutputGroupsCounter()
        {
            IDbConnection dbConnection = CreateConnection("GetOutputGroupsCounter");
            string sExpr = CreateSELECTCOUNTExpr("tblOutputGroup");
            IDbCommand command = CreateCommand(sExpr, dbConnection);
            try
            {
                return (int)(command.ExecuteScalar() ?? 0);
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// A group can be linked to the same panel in several tblOutputPanel rows, so the join may
        /// repeat it; the dictionary keyed by group ID keeps the first row for each group.
        /// </summary>
        public GroupInfo[] GetOutputGroupsByPanel(int idPanel)
        {
            IDbConnection dbConnection = CreateConnection("GetOutputGroupsByPanel");
            string strFilter = FilterBuilder("IdPanel", idPanel, OperatorsEnum.Equal);
            string sExpr = CreateSELECTExpr("tblOutputGroup INNER JOIN tblOutputPanel ON " +
                                            "tblOutputGroup.IdOutputGroup = tblOutputPanel.IdOutputGroup",
                "tblOutputGroup.tDescOutputGroup, tblOutputPanel.IdOutputGroup", strFilter,
                "tblOutputGroup.IdOutputGroup", 0);
            IDbCommand command = CreateCommand(sExpr, dbConnection);
            Dictionary<int, GroupInfo> lect = new Dictionary<int, GroupInfo>();
            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    // IdOutputGroup here is the tblOutputPanel column named in the select list.
                    int nOutputGroupId = (int)dr["IdOutputGroup"];
                    if (!lect.ContainsKey(nOutputGroupId))
                        lect.Add(nOutputGroupId, FillOutputGroupWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbConnection);
            }
            return lect.Values.ToArray();
        }
        
        /// <summary>
        /// The lastInterface argument is ignored; the result is the same as GetFreeID().
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            return GetID("tblOutputGroup", "IdOutputGroup", MAX, "", false);
        }


        /// <summary>
        /// When no row matches, a new default GroupInfo is returned rather than null, so callers
        /// cannot detect a missing ID by a null check; only the first matching row is read.
        /// </summary>
        public GroupInfo GetOutputGroupsByID(int idOutputGroup)
        {
            IDbConnection dbConnection = CreateConnection("GetOutputGroupsByID");
            string strFilter = FilterBuilder("IdOutputGroup", idOutputGroup, OperatorsEnum.Equal);
            string sExpr = CreateSELECTExpr("tblOutputGroup", strFilter);
            IDbCommand command = CreateCommand(sExpr, dbConnection);
            GroupInfo group = new GroupInfo();
            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();

                if (dr.Read())
                {
                    group = FillOutputGroupWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbConnection);
            }
            return group;
        }

        /// <summary>
        /// Overwrites the caller's ID with a free one, so the passed object carries the new ID
        /// after the call.
        /// </summary>
        public int InsertOutputGroup(GroupInfo outputGroup)
        {
            outputGroup.ID = GetFreeID();
            return InsertOutputGroupWithID(outputGroup);
        }


        /// <summary>
        /// Inserts using the ID already on the object; the message log and event happen only when
        /// at least one row is affected, and the result is that ID or 0 otherwise.
        /// </summary>
        internal int InsertOutputGroupWithID(GroupInfo outputGroup)
        {
            IDbConnection dbConnection = CreateConnection("InsertOutputGroupWithID");
            var hash = FillOutputGroupToHashTable(outputGroup);
            string sExpr = CreateINSERTExpr("tblOutputGroup", hash, true);         
            try
            {             
                int nResult = CreateCommand(sExpr, dbConnection).ExecuteNonQuery();
                if (nResult > 0)
                {
                    BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strInsert, Strings.GetEngByName("strInsert"),
                        Strings.strOutputGroup, Strings.GetEngByName("strOutputGroup"), outputGroup.tDesc, outputGroup.tDesc, 0);
                    RaiseEntityChanged(outputGroup, EntityAction.Insert);
                    return outputGroup.ID;
                }
                return 0;
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// The message and event are raised after ExecuteNonQuery without checking its row count,
        /// so they also occur when no row matched the ID.
        /// </summary>
        public void UpdateOutputGroup(GroupInfo outputGroup)
        {
            IDbConnection dbConnection = CreateConnection("UpdateOutputGroup");
            string strFilter = FilterBuilder("IdOutputGroup", outputGroup.ID, OperatorsEnum.Equal);
            var hash = FillOutputGroupToHashTable(outputGroup);
            string sExpr = CreateUPDATEExpr("tblOutputGroup", strFilter, hash);         
            try
            {
                CreateCommand(sExpr, dbConnection).ExecuteNonQuery();
                BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"),
                    Strings.strOutputGroup, Strings.GetEngByName("strOutputGroup"), outputGroup.tDesc, outputGroup.tDesc, 0);
                RaiseEntityChanged(outputGroup, EntityAction.Update);
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// Appends download commands to lstdwns; nothing is queued when the group table is empty.
        /// </summary>
        internal void DownloadPanelOutputGroup(BasePanelInfo panelInfo, List<DownloadInfo> lstdwns)
        {
            int outputGroupCounter = GetOutputGroupsCounter();
            if (outputGroupCounter > 0)
            {
                // A PanelInfo gets one CommandInOut starting at 0, plus a second starting at 64
                // when more than 64 groups exist, e.g. 70 groups give starts 0 and 64.
                if (panelInfo is PanelInfo)
                {
                    BaseDB<DownloadDB>.Instance.InsertDownload(
                        new DownloadInfo(panelInfo.IdNetwork, panelInfo.ID, AC215Commands.CommandInOut, 0, 0), lstdwns, panelInfo);
                    if (outputGroupCounter > 64)
                    {
                        BaseDB<DownloadDB>.Instance.InsertDownload(
                            new DownloadInfo(panelInfo.IdNetwork, panelInfo.ID, AC215Commands.CommandInOut, 64, 0),
                            lstdwns, panelInfo);
                    }
                }
                else
                {
                    // Other panels need at least one output-panel link, otherwise the method
                    // returns without queuing anything.
                    InOutPanelInfo[] outPutPanel = BaseDB<OutputPanelDB>.Instance.GetOutputPanelsByPanel(panelInfo.ID);
                    if ((outPutPanel == null) || (outPutPanel.Count() == 0))
                    {
                        return;
                    }

                    // Commands go to the panel found by hardware type on the same network, not to
                    // panelInfo itself.
                    BasePanelInfo ac825Panel = BaseDB<PanelsDB>.Instance.GetPanelByHardware(panelInfo.IdNetwork,
                        Ac825PanelInfo.IdHardware825);
                    // Steps by 5 up to the IdInOutGroup of the last link; with a last value of 12,
                    // i is 0, 5 and 10, giving starts 1, 6 and 11 with a count of 5 each.
                    for (int i = 0; i < outPutPanel[outPutPanel.Count() - 1].IdInOutGroup; i += 5)
                    {
                        BaseDB<DownloadDB>.Instance.InsertDownload(
                            new DownloadInfo(panelInfo.IdNetwork, ac825Panel.ID, AC215Commands.CommandInOut, i + 1, 5), lstdwns,
                            ac825Panel);
                    }
                }
            }
        }

        /// <summary>
        /// Panel links are removed first, through OutputPanelDB and outside this method's
        /// connection, then the group row, then its auto-open entries, and the event is raised
        /// last.
        /// </summary>
        public void DeleteOutputGroup(GroupInfo outputGroup)
        {
            BaseDB<OutputPanelDB>.Instance.DeleteOutputPanel(outputGroup.ID);
            IDbConnection dbConnection = CreateConnection("DeleteOutputGroup");
            string strFilter = FilterBuilder("IdOutputGroup", outputGroup.ID, OperatorsEnum.Equal);
            string sExpr = CreateDELETEExpr("tblOutputGroup", strFilter);
            try
            {
                CreateCommand(sExpr, dbConnection).ExecuteNonQuery();
                BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strDelete, Strings.GetEngByName("strDelete"),
                    Strings.strOutputGroup, Strings.GetEngByName("strOutputGroup"), outputGroup.tDesc, outputGroup.tDesc, 0);
                BaseDB<AutoOpenDB>.Instance.DeleteAutoOpenByOutputGroup(outputGroup.ID);
                RaiseEntityChanged(outputGroup, EntityAction.Delete);
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }
    }
}
