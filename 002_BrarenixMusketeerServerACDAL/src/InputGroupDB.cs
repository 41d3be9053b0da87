/*
 * Reads and writes input groups in tblInputGroup and queues the download commands that send them
 * to panels. Each database method opens a named connection through the base-class helpers, builds
 * its SQL with the expression and filter builders, and frees the connection in a finally block.
 * Rows become GroupInfo through one reader mapper, and writes go through one hashtable mapper, so
 * those two methods hold the column mapping. Insert, update and delete raise an entity-changed
 * notification after their command runs. Deleting a group removes its input-panel links before the
 * group row itself.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
   public sealed class InputGroupDB : BaseDB<InputGroupDB>, IInputGroup
    {
        /// <summary>
        /// Passed to GetID as the limit when looking for a free id in tblInputGroup.
        /// </summary>
        const int MAX = 2176;

        private static GroupInfo FillInputGroupWithDataReader(IDataReader dr)
        {
            // Every group read here is tagged as eInfoType.Input. Null or missing columns fall
            // back to 0 and an empty description.
            GroupInfo inputGroup = new GroupInfo
                                   {
                                       ID = (int)GetDataReaderItem(dr, "IdInputGroup", 0),
                                       tDesc = (string)GetDataReaderItem(dr, "tDescInputGroup", string.Empty),
                                       eInfType=eInfoType.Input
                                   };

            return inputGroup;
        }

        /// <summary>
        /// Shared by insert and update, so only the ID and description columns are ever written. It
        /// takes BaseEntityInfo, so any entity with an ID and tDesc can be mapped.
        /// </summary>
        private static Hashtable FillInputGroupToHashTable(BaseEntityInfo inputGroup)
        {
            Hashtable hashTable = new Hashtable();

            AddObj2Hash(hashTable, "IdInputGroup", inputGroup.ID);
            AddObj2Hash(hashTable, "tDescInputGroup", inputGroup.tDesc);

            return hashTable;
        }

        public GroupInfo[] GetInputGroups()
        {
            IDbConnection conn = CreateConnection("GetInputGroups");
            // An empty filter selects every row, ordered by IdInputGroup.
            string sql = CreateSELECTExpr("tblInputGroup", "", "", "IdInputGroup", 0);
            IDbCommand command = CreateCommand(sql, conn);

            List<GroupInfo> inputGroups = new List<GroupInfo>();
            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();

               while (dr.Read())
               {
                   inputGroups.Add(FillInputGroupWithDataReader(dr));
               }
            }
            finally
            {
                // dr stays null if ExecuteReader threw, so the null check keeps the finally block
                // from failing before the connection is freed.
                if (dr != null) 
                    dr.Close();
                FreeConnection(conn);
            }

            return inputGroups.ToArray();
        }

        private int GetInputGroupsCounter()
        {
            IDbConnection conn = CreateConnection("GetInputGroupsCounter");
            string sql = CreateSELECTCOUNTExpr("tblInputGroup", "");
            IDbCommand command = CreateCommand(sql, conn);

            try
            {
                // A null scalar result becomes 0, so an empty answer reads as no groups.
                return (int)(command.ExecuteScalar() ?? 0);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        public GroupInfo GetInputGroupsByID(int idInputGroup)
        {
            IDbConnection conn = CreateConnection("GetInputGroupsByID");

            string filter = FilterBuilder("IdInputGroup", idInputGroup, OperatorsEnum.Equal);
            string sql = CreateSELECTExpr("tblInputGroup", filter);

            IDbCommand command = CreateCommand(sql, conn);

            // When no row matches the id, the caller gets this default GroupInfo rather than null.
            GroupInfo inputGroup = new GroupInfo();

            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();

                if (dr.Read())
                {
                    inputGroup = FillInputGroupWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null) 
                    dr.Close();
                FreeConnection(conn);
            }

            return inputGroup;
        }

        public GroupInfo[] GetInputGroupsByPanel(int idPanel)
        {
            IDbConnection conn = CreateConnection("GetInputGroupsByPanel");

            string filter = FilterBuilder("IdPanel", idPanel, OperatorsEnum.Equal);
            // The join yields one row per link in tblInputPanel, and only the description and
            // IdInputGroup are selected, which is all the reader mapper needs.
            string sql = CreateSELECTExpr("tblInputGroup INNER JOIN tblInputPanel ON tblInputGroup.IdInputGroup = tblInputPanel.IdInputGroup", 
                "tblInputGroup.tDescInputGroup, tblInputPanel.IdInputGroup", filter, "tblInputGroup.IdInputGroup", 0);

            IDbCommand command = CreateCommand(sql, conn);

            Dictionary<int, GroupInfo> inputGroups = new Dictionary<int, GroupInfo>();

            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();

                while (dr.Read())
                {
                    int idInpGroup = (int) dr["IdInputGroup"];
                    // A group linked to the panel more than once comes back in several rows, so
                    // only its first row is kept.
                    if (!inputGroups.ContainsKey(idInpGroup))
                    {
                        inputGroups.Add(idInpGroup, FillInputGroupWithDataReader(dr));
                    }
                }
            }
            finally
            {
                if (dr != null) 
                    dr.Close();
                FreeConnection(conn);
            }

            return inputGroups.Values.ToArray();
        }

       /// <summary>
       /// The lastInterface argument is not used, and the result is the same as GetFreeID().
       /// </summary>
       public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

       /// <summary>
        /// Get free id
        /// </summary>
        /// <returns>free id in input group table</returns>
        public int GetFreeID()
        {
            return GetID("tblInputGroup", "IdInputGroup", MAX, "", false);
        }

        public int InsertInputGroup(GroupInfo inputGroup)
        {
            // Any ID already set on the caller's object is overwritten with a free one.
            // InsertInputGroupWithID keeps the given ID instead.
            inputGroup.ID = GetFreeID();
            return InsertInputGroupWithID(inputGroup);
        }

       internal int InsertInputGroupWithID(GroupInfo inputGroup)
        {
            IDbConnection conn = CreateConnection("InsertInputGroupWithID");

            string sql = CreateINSERTExpr("tblInputGroup", FillInputGroupToHashTable(inputGroup), true);
            try
            {
                // Returns the group's ID when a row was inserted and 0 otherwise, and the change
                // event is raised only on success.
                if (CreateCommand(sql, conn).ExecuteNonQuery() > 0)
                {
                    RaiseEntityChanged(inputGroup, EntityAction.Insert, false);
                    return inputGroup.ID;
                }

                return 0;
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        public void UpdateInputGroup(GroupInfo inputGroup)
        {
            IDbConnection conn = CreateConnection("UpdateInputGroup");

            string filter = FilterBuilder("IdInputGroup", inputGroup.ID, OperatorsEnum.Equal);
            string sql = CreateUPDATEExpr("tblInputGroup", filter, FillInputGroupToHashTable(inputGroup));

            try
            {
                // The event is raised whatever the affected-row count is, even when no row matched
                // the ID.
                CreateCommand(sql, conn).ExecuteNonQuery();
                RaiseEntityChanged(inputGroup, EntityAction.Update, false);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

       internal void DownloadPanelInputGroup(BasePanelInfo panelInfo, List<DownloadInfo> lstdwns)
        {
            // Counts every row in tblInputGroup, not just the groups of this panel, and nothing is
            // queued when the table is empty.
            int inpCount = GetInputGroupsCounter();
            if (inpCount > 0)
            {
                // For a PanelInfo, one command with start 0 is queued, and a second with start 64
                // is added when there are more than 64 groups. For example, 100 groups give
                // offsets 0 and 64, while 40 groups give only 0.
                if (panelInfo is PanelInfo)
                {
                    BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(panelInfo.IdNetwork, panelInfo.ID, AC215Commands.cmd59Set880InputGroups, 0, 0, 0),
                                                               lstdwns, panelInfo);
                    if (inpCount > 64)
                    {
                        BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(panelInfo.IdNetwork, panelInfo.ID, AC215Commands.cmd59Set880InputGroups, 64, 0, 0), lstdwns, panelInfo);

                    }
                }
                else
                {
                    // For other panel types, the commands go to the panel found on the same
                    // network with hardware Ac825PanelInfo.IdHardware825, not to panelInfo itself.
                    InOutPanelInfo[] inpanels = BaseDB<InputPanelDB>.Instance.GetInputPanelByPanel(panelInfo.ID);
                    if (inpanels == null || inpanels.Count() == 0)
                        return;
                    BasePanelInfo acInfo825 = BaseDB<PanelsDB>.Instance.GetPanelByHardware(panelInfo.IdNetwork, Ac825PanelInfo.IdHardware825);
                    // The bound is the IdInOutGroup of the last element returned, stepped in
                    // blocks of 5 with 1-based starts. For example, a bound of 12 gives icont 0, 5
                    // and 10, which queue starts 1, 6 and 11, each with count 5.
                    for (int icont = 0; icont < inpanels[inpanels.Count() - 1].IdInOutGroup; icont+=5)
                    {
                        BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(panelInfo.IdNetwork, acInfo825.ID, AC215Commands.cmd59Set880InputGroups, icont+1, 5, 0), lstdwns, acInfo825);
                    }
                }
            }
        }

        public void DeleteInputGroup(int inputGroupId)
        {
            // The group is read before anything is deleted, so the delete event carries its data.
            // An unknown id yields a default GroupInfo.
            GroupInfo grp = this.GetInputGroupsByID(inputGroupId);
            // The links in the input-panel table are removed first, through InputPanelDB on its
            // own connection, and only then is the group row deleted.
            BaseDB<InputPanelDB>.Instance.DeleteInputPanelByGroup(inputGroupId);

            IDbConnection conn = CreateConnection("DeleteInputGroup");

            string filter = FilterBuilder("IdInputGroup", inputGroupId, OperatorsEnum.Equal);
            string sql = CreateDELETEExpr("tblInputGroup", filter);

            try
            {
                CreateCommand(sql, conn).ExecuteNonQuery();
                RaiseEntityChanged(grp, EntityAction.Delete, false);
            }
            finally
            {
                FreeConnection(conn);
            }
        }
        
    }
}
