/*
 * Stores and reads the per-panel slot tables tblSlotUser and tblSlotCard, where each row links a
 * user or card number to a slot number on one panel. Small mapping helpers turn reader rows into
 * SlotInfo and turn SlotInfo into column hashtables. The getters, writers and deleters build SQL
 * from these through the BaseDB helpers and open a fresh connection for each call. In bulk, new
 * slot numbers are the lowest numbers from ViewIdNumbers that are unused on the panel and not
 * above its MaxUsersCards; running out logs the condition, posts a message and raises
 * ArgumentOutOfRangeException. UpdateAllSlots reconciles panels by first deleting the rows listed
 * by the extra-slot views, then inserting slots for the rows listed by the missing-slot views, and
 * queuing downloads to the panels for both.
 */
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// DAL class for slots
    /// </summary>
    public sealed class SlotDB : BaseDB<SlotDB>, ISlot, IACComm
    {
        //////////////////////////////////////////////////////////////////////////			
        /// <summary>
        /// fill a slot from IDataReader
        /// </summary>
        private static SlotInfo FillUserWithDataReader(IDataReader dr)
        {
            // Reads the user-table columns into the shared IdSlot and IdNum properties, so one
            // SlotInfo type serves both slot tables. Each cast to int throws if the value returned
            // is not a boxed int.
            SlotInfo Slot = new SlotInfo()
            {
                IdSlot = (int)GetDataReaderItem(dr, "IdUserSlot"),
                IdPanel = (int)GetDataReaderItem(dr, "IdPanel"),
                IdNum = (int)GetDataReaderItem(dr, "IdUserNum")
            };
            return Slot;
        }
        private static SlotInfo FillCardWithDataReader(IDataReader dr)
        {
            // Card counterpart of FillUserWithDataReader, differing only in the IdCardSlot and
            // IdCardNum column names.
            SlotInfo Slot = new SlotInfo()
            {
                IdSlot = (int)GetDataReaderItem(dr, "IdCardSlot"),
                IdPanel = (int)GetDataReaderItem(dr, "IdPanel"),
                IdNum = (int)GetDataReaderItem(dr, "IdCardNum")
            };
            return Slot;
        }

        private static Hashtable FillUserToHashTable(SlotInfo Slot)
        {
            // Keys are the tblSlotUser column names; this hashtable is what CreateINSERTExpr and
            // CreateUPDATEExpr receive as the column values.
            Hashtable htSlot = new Hashtable();
            AddObj2Hash(htSlot, "IdUserSlot", Slot.IdSlot);
            AddObj2Hash(htSlot, "IdPanel", Slot.IdPanel);
            AddObj2Hash(htSlot, "IdUserNum", Slot.IdNum);
            return htSlot;
        }
        private static Hashtable FillCardToHashTable(SlotInfo Slot)
        {
            // Same three values, keyed by the tblSlotCard column names.
            Hashtable htSlot = new Hashtable();
            AddObj2Hash(htSlot, "IdCardSlot", Slot.IdSlot);
            AddObj2Hash(htSlot, "IdPanel", Slot.IdPanel);
            AddObj2Hash(htSlot, "IdCardNum", Slot.IdNum);
            return htSlot;
        }

        /// <summary>
        /// Retrieves all user slots
        /// </summary>
        public SlotInfo[] GetSlotUsers()
        {
            // Reads every row of tblSlotUser across all panels with no filter; an empty table
            // yields an empty array, not null.
            List<SlotInfo> slots = new List<SlotInfo>();
            string Q = CreateSELECTExpr("tblSlotUser");
            // The current method name is passed to CreateConnection; the nested using blocks close
            // the reader, command and connection even when a read throws.
            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(Q, conn))
                {
                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                            slots.Add(FillUserWithDataReader(dr));
                    }
                }
            }
            return slots.ToArray();
        }
        /// <summary>
        /// Retrieves all card slots
        /// </summary>
        public SlotInfo[] GetSlotCards()
        {
            // Card counterpart of GetSlotUsers over tblSlotCard.
            List<SlotInfo> slots = new List<SlotInfo>();
            string Q = CreateSELECTExpr("tblSlotCard");
            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(Q, conn))
                {
                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                            slots.Add(FillCardWithDataReader(dr));
                    }
                }
            }
            return slots.ToArray();
        }

        private SlotInfo GetUser(string flt)
        {
            // Starts as a fresh SlotInfo, so when the filter matches no row the caller gets that
            // default object rather than null. With TOP 1, only the first matching row is read if
            // several match.
            SlotInfo Slot = new SlotInfo();
            string Q = CreateSELECTExpr("tblSlotUser", "TOP 1 *", flt);
            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(Q, conn))
                {
                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                            Slot = FillUserWithDataReader(dr);
                    }
                }
            }
            return Slot;
        }
        private SlotInfo GetCard(string flt)
        {
            // Same as GetUser, but over tblSlotCard with the card column mapping.
            SlotInfo Slot = new SlotInfo();
            string Q = CreateSELECTExpr("tblSlotCard", "TOP 1 *", flt);
            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(Q, conn))
                {
                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                            Slot = FillCardWithDataReader(dr);
                    }
                }
            }
            return Slot;
        }

        //////////////////////////////////////////////////////////////////////////
        // Getters
        //////////////////////////////////////////////////////////////////////////			
        /// <summary>
        /// Retrieves the card slot for the card
        /// </summary>
        public int GetSlotCardById(int IdCardNum, int IdPanel)
        {
            // Both conditions go into one filter, so the lookup is scoped to a single panel; one
            // card number can have slots on many panels.
            string flt = FilterBuilder("IdCardNum", IdCardNum);
            flt = FilterBuilderConcat(flt, "IdPanel", IdPanel);
            return GetCard(flt).IdSlot;
        }
        /// <summary>
        /// Retrieves the user slot for the user
        /// </summary>
        public int GetSlotUserById(int IdUserNum, int IdPanel)
        {
            // Returns the matched row's IdSlot, or the IdSlot of an empty SlotInfo when the user
            // has no slot on that panel.
            string flt = FilterBuilder("IdUserNum", IdUserNum);
            flt = FilterBuilderConcat(flt, "IdPanel", IdPanel);
            return GetUser(flt).IdSlot;
        }
        /// <summary>
        /// Retrieves the user for the slot
        /// </summary>
        public int GetUserIdBySlot(int IdUserSlot, int IdPanel)
        {
            // Reverse lookup: the filter selects by slot number, and the user number (IdNum) is
            // returned instead.
            string flt = FilterBuilder("IdUserSlot", IdUserSlot);
            flt = FilterBuilderConcat(flt, "IdPanel", IdPanel);
            return GetUser(flt).IdNum;
        }
        /// <summary>
        /// Retrieves the card for the slot
        /// </summary>
        public int GetCardIdBySlot(int IdCardSlot, int IdPanel)
        {

            // Parameterized single-column query, unlike the other getters, which go through
            // FilterBuilder.
            string Q = "SELECT IdCardNum FROM tblSlotCard WHERE IdCardSlot=@IdCardSlot AND IdPanel=@IdPanel";
            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(Q, conn))
                {
                    cmd.Parameters.Add(CreateParameter("@IdCardSlot", IdCardSlot));
                    cmd.Parameters.Add(CreateParameter("@IdPanel", IdPanel));
                    // ExecuteScalar returns null when no row matches, and the ?? turns that into
                    // 0; for example, slot 7 on panel 3 with no row gives 0.
                    return (int)(cmd.ExecuteScalar() ?? 0);
                }
            }
        }

        /// <summary>
        /// Retrieves a free ID for a new user on panel
        /// </summary>
        internal int GetFreeIDUser(BasePanelInfo Panel)
        {
            // The search is limited to this panel's rows and bounded by MaxUsersCards; a result of
            // 0 from GetID is taken to mean no free number is left.
            int id = GetID("tblSlotUser", "IdUserSlot", Panel.MaxUsersCards, "IdPanel = " + Panel.ID.ToString(), false);
            if (id == 0)
                throw CreateMaxUserSlotError(Panel);
            return id;
        }
        /// <summary>
        /// Builds the exception instead of throwing it, after logging it and posting a server
        /// message that names the panel, so each caller writes throw CreateMaxUserSlotError(...).
        /// The same text fills both the localized and the English message fields.
        /// </summary>
        private Exception CreateMaxUserSlotError(BasePanelInfo Panel)
        {
            string msg = string.Format("Reached max users of {0} on panel #{1} - {2}", Panel.MaxUsersCards, Panel.ID, Panel.tDesc);
            ArgumentOutOfRangeException ex = new ArgumentOutOfRangeException("IdUserSlot", Panel.MaxUsersCards, msg);
            RILCommonDebug.ErrorLog(ex);
            MessagesDB.Instance.InsertMessageForm(Strings.strDownload_new_panel, Strings.GetEngByName("strDownload_new_panel"),
            Strings.strUser, Strings.GetEngByName("strUser"), Panel.tDesc, Panel.tDesc, Panel.ID, EventSource.AxTrax.ToString(),
            0, Enums.ComputerName.Server.ToString(), msg, msg);
            return ex;
        }
        /// <summary>
        /// Retrieves a free ID for a new card on panel
        /// </summary>
        internal int GetFreeIDCard(BasePanelInfo Panel)
        {
            // Card counterpart of GetFreeIDUser; cards use the same MaxUsersCards limit as users.
            int id = GetID("tblSlotCard", "IdCardSlot", Panel.MaxUsersCards, "IdPanel = " + Panel.ID.ToString(), false);
            if (id == 0)
                throw CreateMaxCardSlotError(Panel);
            return id;
        }
        /// <summary>
        /// Same as CreateMaxUserSlotError, except the parameter name is IdCardSlot and the message
        /// speaks of cards.
        /// </summary>
        private Exception CreateMaxCardSlotError(BasePanelInfo Panel)
        {
            string msg = string.Format("Reached max cards of {0} on panel #{1} - {2}", Panel.MaxUsersCards, Panel.ID, Panel.tDesc);
            ArgumentOutOfRangeException ex = new ArgumentOutOfRangeException("IdCardSlot", Panel.MaxUsersCards, msg);
            RILCommonDebug.ErrorLog(ex);
            MessagesDB.Instance.InsertMessageForm(Strings.strDownload_new_panel, Strings.GetEngByName("strDownload_new_panel"),
            Strings.strCard, Strings.GetEngByName("strCard"), Panel.tDesc, Panel.tDesc, Panel.ID, EventSource.AxTrax.ToString(),
            0, Enums.ComputerName.Server.ToString(), msg, msg);
            return ex;
        }
        //////////////////////////////////////////////////////////////////////////		
        // Writers
        //////////////////////////////////////////////////////////////////////////
        private HashSet<int> GetExistingSlotIds(string strTable, string strIdCol, string strFilter = "")
        {
            // Collects the distinct values of strIdCol in strTable; strTable, strIdCol and a
            // non-empty strFilter are placed verbatim into the SQL text.
            HashSet<int> ids = new HashSet<int>();

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT DISTINCT {0} FROM {1}", strIdCol, strTable);
            if (!string.IsNullOrEmpty(strFilter))
            {
                sb.AppendFormat(" WHERE {0}", strFilter);
            }
            string strQuery = sb.ToString();

            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(strQuery, conn))
                {
                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Read by column name; the cast expects an int column.
                            int intId = (int)dr[strIdCol];
                            if(!ids.Contains(intId))
                            {
                                ids.Add(intId);
                            }
                        }
                    }
                }
            }

            return ids;
        }

        /// <summary>
        /// Lets InsertSlots take either FillUserToHashTable or FillCardToHashTable, so the same
        /// batch code serves both tables.
        /// </summary>
        private delegate Hashtable FillSlotToHashTableDelegate(SlotInfo info);
        private int InsertSlots(IEnumerable<SlotInfo> slots, string slotTable, string idColName, FillSlotToHashTableDelegate filler)
        {
            // Returns -1 for an empty table name, and below also for an empty slot sequence, so -1
            // means nothing was sent while 0 or more is an affected-row count.
            if (string.IsNullOrEmpty(slotTable))
                return -1;

            StringBuilder sb = new StringBuilder();
            foreach (SlotInfo slot in slots)
            {
                // Each slot becomes one INSERT statement ending in ';', so N slots run as a single
                // batch on one command.
                sb.AppendFormat("{0};", CreateINSERTExpr(slotTable, filler(slot)));
            }
            string strQuery = sb.ToString();
            if (string.IsNullOrWhiteSpace(strQuery))
                return -1;

            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(strQuery, conn))
                {
                    // A batch may hold many statements, hence the longer MaxDefaultCommandTimeout.
                    cmd.CommandTimeout = MaxDefaultCommandTimeout;
                    // ExecuteNonQuery adds up the rows affected by every statement in the batch;
                    // three slots that each insert one row return 3.
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Adds a new user slot
        /// </summary>
        public bool InsertSlotUser(SlotInfo slot)
        {
            // An IdSlot of 0 is the value GetFreeIDUser treats as no free slot, so it is reported
            // as the panel's limit being reached. The panel is loaded only to fill in the error
            // message.
            if (slot.IdSlot == 0)
            {
                BasePanelInfo panel = PanelsDB.Instance.GetPanelsById(slot.IdPanel);
                throw CreateMaxUserSlotError(panel);
            }
            // Wraps the single slot in an array to reuse the batch insert; true means at least one
            // row was inserted.
            int result = InsertSlots(new SlotInfo[] { slot }, "tblSlotUser", "IdUserSlot", FillUserToHashTable);
            return result > 0;
        }

        internal void InsertMassSlotsUser(IEnumerable<int> employees, BasePanelInfo panel)
        {
            // Nothing to allocate for an empty sequence. employees is enumerated by Any, Count and
            // the foreach below, so it must yield the same items each time.
            if (!employees.Any())
                return;

            // Rows are staged in a DataTable whose column names match the SqlBulkCopy mappings
            // below.
            using (DataTable dt = new DataTable())
            {
                dt.Columns.Add(new DataColumn("IdUserNum", typeof(int)));
                dt.Columns.Add(new DataColumn("IdPanel", typeof(int)));
                dt.Columns.Add(new DataColumn("IdUserSlot", typeof(int)));

                using (var conn2 = CreateConnection(MethodBase.GetCurrentMethod().Name))
                {
                    using (var cmd2 = conn2.CreateCommand())
                    {
                        cmd2.CommandTimeout = MaxDefaultCommandTimeout;
                        // Picks as many numbers as there are employees from ViewIdNumbers, keeping
                        // only numbers up to MaxUsersCards that are not already an IdUserSlot on
                        // this panel, lowest first. Example: with limit 5, used slots 1 and 3, and
                        // two employees, the query returns 2 and 4.
                        cmd2.CommandText = "SELECT TOP (@TotalIDs) Number FROM ViewIdNumbers WHERE Number <= @MaxIDs AND Number NOT IN (SELECT DISTINCT IdUserSlot FROM tblSlotUser WHERE IdPanel=@IdPanel) ORDER BY Number";
                        cmd2.Parameters.Add(CreateParameter("@TotalIDs", employees.Count()));
                        cmd2.Parameters.Add(CreateParameter("@IdPanel", panel.ID));
                        cmd2.Parameters.Add(CreateParameter("@MaxIDs", panel.MaxUsersCards));
                        using (var reader2 = cmd2.ExecuteReader())
                        {
                            // Employees are paired with free numbers in enumeration order; in the
                            // example, employees 10 and 20 get slots 2 and 4. If the reader runs
                            // out before the employees do, the max-slot error is thrown before any
                            // row is written, because the bulk copy runs only after this loop.
                            foreach (int IdUserNum in employees)
                            {
                                if (reader2.Read())
                                {
                                    DataRow dr = dt.NewRow();// Adding a new row Record
                                    dr["IdUserNum"] = IdUserNum;
                                    dr["IdPanel"] = panel.ID;
                                    dr["IdUserSlot"] = (int)reader2["Number"];
                                    dt.Rows.Add(dr);
                                }
                                else
                                {
                                    throw CreateMaxUserSlotError(panel);
                                }
                            }
                        }
                    }
                }

                // This early return only keeps the bulk copy from running on an empty table.
                if (dt.Rows.Count == 0)//should not happen
                    return;

                RILCommonDebug.DBG(string.Format("INSERT slots tblSlotUser - {0} rows!", dt.Rows.Count));

                // The reading connection is already closed. The write uses its own connection,
                // which must be a SqlConnection for the cast to succeed.
                using (var conn1 = CreateConnection(MethodBase.GetCurrentMethod().Name))
                {
                    using (SqlBulkCopy sbc = new SqlBulkCopy((SqlConnection)conn1))
                    {
                        // Rows go to the server in batches of 2000, with a 30-second timeout for
                        // the whole copy. Columns are mapped by name, so the DataTable column
                        // order does not matter.
                        sbc.BatchSize = 2000;
                        sbc.BulkCopyTimeout = 30;
                        sbc.NotifyAfter = 1000;
                        sbc.DestinationTableName = "tblSlotUser";
                        sbc.ColumnMappings.Add("IdUserNum", "IdUserNum");
                        sbc.ColumnMappings.Add("IdUserSlot", "IdUserSlot");
                        sbc.ColumnMappings.Add("IdPanel", "IdPanel");
                        sbc.WriteToServer(dt);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a new card slot
        /// </summary>
        public bool InsertSlotCard(SlotInfo Slot)
        {
            // Card counterpart of InsertSlotUser; an IdSlot of 0 is reported as the panel's card
            // limit being reached.
            if (Slot.IdSlot == 0)
            {
                BasePanelInfo panel = PanelsDB.Instance.GetPanelsById(Slot.IdPanel);
                throw CreateMaxCardSlotError(panel);
            }
            // Returns true when the batch inserted at least one row.
            int result = InsertSlots(new SlotInfo[] { Slot }, "tblSlotCard", "tblSlotCard", FillCardToHashTable);
            return result > 0;
        }

        internal void InsertMassSlotsCard(IEnumerable<int> cards, BasePanelInfo panel)
        {
            // Nothing to allocate for an empty sequence; cards is enumerated three times, as in
            // InsertMassSlotsUser.
            if (!cards.Any())
                return;

            using (DataTable dt = new DataTable())
            {
                dt.Columns.Add(new DataColumn("IdCardNum", typeof(int)));
                dt.Columns.Add(new DataColumn("IdPanel", typeof(int)));
                dt.Columns.Add(new DataColumn("IdCardSlot", typeof(int)));

                using (var conn2 = CreateConnection(MethodBase.GetCurrentMethod().Name))
                {
                    using (var cmd2 = conn2.CreateCommand())
                    {
                        cmd2.CommandTimeout = MaxDefaultCommandTimeout;
                        // Same free-number selection as in InsertMassSlotsUser, checked against
                        // IdCardSlot on this panel and bounded by the same MaxUsersCards limit.
                        cmd2.CommandText = "SELECT TOP (@TotalIDs) Number FROM ViewIdNumbers WHERE Number <= @MaxIDs AND Number NOT IN (SELECT DISTINCT IdCardSlot FROM tblSlotCard WHERE IdPanel=@IdPanel) ORDER BY Number";
                        cmd2.Parameters.Add(CreateParameter("@TotalIDs", cards.Count()));
                        cmd2.Parameters.Add(CreateParameter("@IdPanel", panel.ID));
                        cmd2.Parameters.Add(CreateParameter("@MaxIDs", panel.MaxUsersCards));
                        using (var reader2 = cmd2.ExecuteReader())
                        {
                            // Pairs cards with numbers in enumeration order. When numbers run out,
                            // the card limit error is thrown and nothing has been written yet.
                            foreach (int IdCardNum in cards)
                            {
                                if (reader2.Read())
                                {
                                    DataRow dr = dt.NewRow();// Adding a new row Record
                                    dr["IdCardNum"] = IdCardNum;
                                    dr["IdPanel"] = panel.ID;
                                    dr["IdCardSlot"] = (int)reader2["Number"];
                                    dt.Rows.Add(dr);
                                }
                                else
                                {
                                    throw CreateMaxCardSlotError(panel);
                                }
                            }
                        }
                    }
                }

                if (dt.Rows.Count == 0)//should not happen
                    return;

                RILCommonDebug.DBG(string.Format("INSERT slots tblSlotCard - {0} rows!", dt.Rows.Count));

                // Same bulk copy settings as the user version, writing into tblSlotCard.
                using (var conn1 = CreateConnection(MethodBase.GetCurrentMethod().Name))
                {
                    using (SqlBulkCopy sbc = new SqlBulkCopy((SqlConnection)conn1))
                    {
                        sbc.BatchSize = 2000;
                        sbc.BulkCopyTimeout = 30;
                        sbc.NotifyAfter = 1000;
                        sbc.DestinationTableName = "tblSlotCard";
                        sbc.ColumnMappings.Add("IdCardNum", "IdCardNum");
                        sbc.ColumnMappings.Add("IdCardSlot", "IdCardSlot");
                        sbc.ColumnMappings.Add("IdPanel", "IdPanel");
                        sbc.WriteToServer(dt);
                    }
                }
            }
        }

        /// <summary>
        /// Updates an existing user slot
        /// </summary>
        public bool UpdateSlotUser(SlotInfo Slot)
        {
            // The WHERE filter uses the same three values that FillUserToHashTable supplies for
            // the update, so only a row already holding this user, slot and panel is matched. The
            // result tells whether any row was affected.
            string flt = FilterBuilder("IdUserNum", Slot.IdNum);
            flt = FilterBuilderConcat(flt, "IdUserSlot", Slot.IdSlot);
            flt = FilterBuilderConcat(flt, "IdPanel", Slot.IdPanel);
            string Q = CreateUPDATEExpr("tblSlotUser", flt, FillUserToHashTable(Slot));
            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(Q, conn))
                {
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
        }
        /// <summary>
        /// Updates an existing card slot
        /// </summary>
        public bool UpdateSlotCard(SlotInfo Slot)
        {
            // Card counterpart of UpdateSlotUser, with the same matching rule.
            string flt = FilterBuilder("IdCardNum", Slot.IdNum);
            flt = FilterBuilderConcat(flt, "IdCardSlot", Slot.IdSlot);
            flt = FilterBuilderConcat(flt, "IdPanel", Slot.IdPanel);
            string Q = CreateUPDATEExpr("tblSlotCard", flt, FillCardToHashTable(Slot));
            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(Q, conn))
                {
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
        }
        /// <summary>
        /// Cleans user slots that are beyond the MaxUsersCards (for each of the panels)
        /// </summary>
        internal Dictionary<int, List<int>> CleanUserSlots(int IdPanelSel = 0, bool download = true)
        {
            RILCommonDebug.DBG("Cleaning user slots");

            // Two parallel maps keyed by panel: one collects the freed slot numbers, the other the
            // user numbers that held them, in the same order.
            Dictionary<int, List<int>> IdExtraUserSlots = new Dictionary<int, List<int>>();
            Dictionary<int, List<int>> IdExtraUsers = new Dictionary<int, List<int>>();
            int cntRemoved = 0;

            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = conn.CreateCommand())
                {
                    // DELETE with OUTPUT DELETED.* removes the rows listed by ViewExtraSlotUser
                    // and returns them in the same statement, so the deleted rows are read without
                    // a separate query.
                    cmd.CommandText = "DELETE s OUTPUT DELETED.* FROM tblSlotUser s INNER JOIN ViewExtraSlotUser v on s.ID = v.ID"; // if a specific panel was requested 
                    // The panel condition is appended to the join's ON clause; with an inner join
                    // this limits deletion to that panel. An IdPanelSel of 0 or less leaves all
                    // panels in scope.
                    if (IdPanelSel > 0) cmd.CommandText += "  and  v.IdPanel = " + IdPanelSel.ToString();
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int IdPanel = (int)reader["IdPanel"];
                            if (!IdExtraUserSlots.ContainsKey(IdPanel))
                            {
                                IdExtraUserSlots.Add(IdPanel, new List<int>());
                                IdExtraUsers.Add(IdPanel, new List<int>());
                            }
                            IdExtraUserSlots[IdPanel].Add((int)reader["IdUserSlot"]);
                            IdExtraUsers[IdPanel].Add((int)reader["IdUserNum"]);
                            cntRemoved++;
                        }
                    }
                }
            }
            // With download false, the rows are still deleted and returned, but no download is
            // queued and no messages are posted.
            if (cntRemoved > 0 && download)
            {
                RILCommonDebug.DBG(cntRemoved.ToString() + " extra user slots were removed");
                if (IdExtraUserSlots.Count > 0)
                {
                    // The run setting is read once and decides whether a message is posted for
                    // each user whose slot was removed.
                    bool bShowdllSucc = RunDB.Instance.GetRun().bShowdownloadSucceed;
                    foreach (int IdPanel in IdExtraUserSlots.Keys)
                    {
                        if (IdExtraUserSlots[IdPanel].Count > 0)
                        {
                            // Queues a download to the panel for the freed slot numbers, with true
                            // as the last argument; FixUserSlots instead passes user numbers and
                            // false.
                            DownloadDB.Instance.AddMassUserDownload(IdExtraUserSlots[IdPanel], IdPanel, true);
                            if (bShowdllSucc)
                            {
                                // Message failures are logged and swallowed. The download for this
                                // panel is already queued, so a failing lookup stops only the
                                // remaining messages for this panel.
                                try
                                {
                                    foreach (int IdEmp in IdExtraUsers[IdPanel])
                                    {
                                        EmployeeInfo emp = EmployeesDB.Instance.GetEmployeeByNumber(IdEmp, false);
                                        if (emp != null && emp.ID > 0)
                                        {
                                            MessagesDB.Instance.InsertMessageForm(Strings.strDownloading, Strings.GetEngByName("strDownloading"),
                                            emp.tDesc, emp.tDesc, string.Format("# {0}", emp.EmpNumCompany), @"", IdPanel);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    RILCommonDebug.ErrorLog(ex);
                                }
                            }
                        }
                    }
                }
            }
            // Returned whether or not downloads were queued; panels with no removed slots are
            // absent from the map.
            return IdExtraUserSlots;
        }

        /// <summary>
        /// Adds all missing user slots
        /// </summary>
        internal void FixUserSlots(int IdPanelSel = 0, bool download = true)
        {
            RILCommonDebug.DBG("Fixing user slots");

            // A HashSet per panel, so a user listed more than once by the view for the same panel
            // gets only one slot.
            var lstMissing = new Dictionary<int, HashSet<int>>();
            string Q = "SELECT * FROM ViewMissingSlotUser v"; // if a specific panel was requested 
            if (IdPanelSel > 0) Q += "  where  v.IdPanel = " + IdPanelSel.ToString();
            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(Q, conn))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The view exposes the user number as iEmployeeNum, unlike the slot
                            // tables.
                            int IdPanel = (int)reader["IdPanel"];
                            int IdNum = (int)reader["iEmployeeNum"];
                            if (!lstMissing.ContainsKey(IdPanel))
                            {
                                lstMissing[IdPanel] = new HashSet<int>();
                            }
                            lstMissing[IdPanel].Add(IdNum);
                        }
                    }
                }
            }
            // Slot creation itself, not just the download, depends on download being true; with
            // false, the view is read and the result is discarded.
            if (lstMissing.Count > 0 && download)
            {
                foreach (KeyValuePair<int, HashSet<int>> kvp in lstMissing)
                {
                    RILCommonDebug.DBG(string.Format("Found {0} missing user slots on panel #{1}", kvp.Value.Count, kvp.Key));

                    BasePanelInfo panel = PanelsDB.Instance.GetPanelsById(kvp.Key);
                    // Inserts before queuing the download. If the panel has too few free numbers,
                    // the insert throws, so that panel's download is not queued and later panels
                    // are not processed.
                    InsertMassSlotsUser(kvp.Value, panel);
                    DownloadDB.Instance.AddMassUserDownload(kvp.Value, kvp.Key, false);
                }
            }
        }
        private void HandleUserSlots(int IdPanel = 0)
        {
            // Cleaning first matters: removed extra rows no longer count as used numbers in
            // InsertMassSlotsUser's free-number query, so FixUserSlots can reuse them.
            CleanUserSlots(IdPanel);
            FixUserSlots(IdPanel);
        }
        internal void CleanCardSlots(int IdPanelSel = 0, bool download = true)
        {
            RILCommonDebug.DBG("Cleaning card slots");

            // Both views are processed in turn on one command and one connection. A row deleted
            // through the first view is gone from tblSlotCard when the second runs, so it is
            // reported only once.
            var views = new string[] { "ViewExtraSlotCard", "ViewExtraSlotInactiveCard" };
            Dictionary<int, List<int>> IdExtraCardSlots = new Dictionary<int, List<int>>();
            Dictionary<int, List<int>> IdExtraCards = new Dictionary<int, List<int>>();
            int cntRemoved = 0;

            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = conn.CreateCommand())
                {
                    foreach (string view in views)
                    {
                        // if slots were inserted for inactive cards
                        cmd.CommandText = "DELETE c OUTPUT DELETED.* FROM tblSlotCard c INNER JOIN " + view + " v on c.ID = v.ID";
                        // As in CleanUserSlots, the panel condition narrows the join; 0 or less
                        // means every panel.
                        if (IdPanelSel > 0)
                            cmd.CommandText += "  and  v.IdPanel = " + IdPanelSel.ToString();

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                int IdPanel = (int)reader["IdPanel"];
                                if (!IdExtraCardSlots.ContainsKey(IdPanel))
                                {
                                    IdExtraCardSlots.Add(IdPanel, new List<int>());
                                    IdExtraCards.Add(IdPanel, new List<int>());
                                }
                                IdExtraCardSlots[IdPanel].Add((int)reader["IdCardSlot"]);
                                IdExtraCards[IdPanel].Add((int)reader["IdCardNum"]);
                                cntRemoved++;
                            }
                        }
                    }
                }
            }
            // As for users, download false still deletes the rows but queues nothing.
            if (cntRemoved > 0 && download)
            {
                RILCommonDebug.DBG(cntRemoved.ToString() + " extra card slots were removed");
                if (IdExtraCardSlots.Count > 0)
                {
                    bool bShowdllSucc = RunDB.Instance.GetRun().bShowdownloadSucceed;
                    foreach (int IdPanel in IdExtraCardSlots.Keys)
                    {
                        if (IdExtraCardSlots[IdPanel].Count > 0)
                        {
                            // Queues a download of the freed card slots for each panel. The
                            // messages below look each card up by its number and show card.ID;
                            // failures there are only logged.
                            DownloadDB.Instance.AddMassCardDownload(IdExtraCardSlots[IdPanel], IdPanel, true);
                            if (bShowdllSucc)
                            {
                                try
                                {
                                    foreach (int IdCard in IdExtraCards[IdPanel])
                                    {
                                        CardInfo card = CardsDB.Instance.GetCardById(IdCard);
                                        if (card != null && card.ID > 0)
                                        {
                                            MessagesDB.Instance.InsertMessageForm(Strings.strDownloading, Strings.GetEngByName("strDownloading"),
                                            card.tDesc, card.tDesc, string.Format("# {0}", card.ID), @"", IdPanel);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    RILCommonDebug.ErrorLog(ex);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds all missing card slots
        /// </summary>
        internal void FixCardSlots(int IdPanelSel = 0, bool download = true)
        {
            RILCommonDebug.DBG("Fixing card slots");

            var lstMissing = new Dictionary<int, HashSet<int>>();
            // Missing card slots are read only for cards whose eCardStatus is not 2, through a
            // join with tblCard; the panel filter is added to the WHERE clause with AND.
            string Q = "SELECT * FROM ViewMissingSlotCard v INNER JOIN tblCard c ON v.IdCardNum = c.IdCardNum WHERE c.eCardStatus != 2"; // if a specific panel was requested 
            if (IdPanelSel > 0) Q += "  and  v.IdPanel = " + IdPanelSel.ToString();
            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(Q, conn))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int IdPanel = (int)reader["IdPanel"];
                            int IdNum = (int)reader["IdCardNum"];
                            if (!lstMissing.ContainsKey(IdPanel))
                            {
                                lstMissing[IdPanel] = new HashSet<int>();
                            }
                            lstMissing[IdPanel].Add(IdNum);
                        }
                    }
                }
            }
            // As in FixUserSlots, with download false no slots are created.
            if (lstMissing.Count > 0 && download)
            {
                foreach (var kvp in lstMissing)
                {
                    RILCommonDebug.DBG(string.Format("Found {0} missing card slots on panel #{1}", kvp.Value.Count, kvp.Key));

                    BasePanelInfo panel = PanelsDB.Instance.GetPanelsById(kvp.Key);
                    // For each panel, allocates and bulk inserts the slots, then queues the card
                    // download; a panel that runs out of numbers throws and stops the loop.
                    InsertMassSlotsCard(kvp.Value, panel);
                    DownloadDB.Instance.AddMassCardDownload(kvp.Value, kvp.Key, false);
                }
            }
        }
        private void HandleCardSlots(int IdPanel = 0)
        {
            // Cleans before fixing, so numbers freed by removing extra card slots are available to
            // the allocation in FixCardSlots.
            CleanCardSlots(IdPanel);
            FixCardSlots(IdPanel);
        }
        /// <summary>
        /// Update user and card slots on all panels based on the current union settings
        /// </summary>
        public void UpdateAllSlots()
        {
            // 0 selects every panel, since the clean and fix steps add a panel filter only for
            // values above 0.
            UpdateAllSlots(0);
        }
        /// <summary>
        /// Update user and card slots on a panel based on the current union settings
        /// </summary>
        /// <param name="IdPanel">Panel ID to update for, or 0 for all panels</param>
        public void UpdateAllSlots(int IdPanel)
        {
            // Users are reconciled before cards. Each step deletes extras, then inserts missing
            // slots, with download left at true.
            HandleUserSlots(IdPanel);
            HandleCardSlots(IdPanel);
        }
        //////////////////////////////////////////////////////////////////////////		
        // Deleters
        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Deletes the specified user slot
        /// </summary>
        public void DeleteSlotUser(SlotInfo Slot)
        {
            // Matches all three columns, so only the exact user, slot and panel row is deleted;
            // when nothing matches, no error is raised.
            string flt = FilterBuilder("IdUserNum", Slot.IdNum);
            flt = FilterBuilderConcat(flt, "IdUserSlot", Slot.IdSlot);
            flt = FilterBuilderConcat(flt, "IdPanel", Slot.IdPanel);
            string Q = CreateDELETEExpr("tblSlotUser", flt);
            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(Q, conn))
                    cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Deletes the specified user slot
        /// </summary>
        internal void DeleteSlotUserByPanelAndId(int IdPanel, int IdUser)
        {
            // Removes every slot of this user on the panel, whatever its slot number.
            string flt = FilterBuilder("IdUserNum", IdUser);
            flt = FilterBuilderConcat(flt, "IdPanel", IdPanel);
            string Q = CreateDELETEExpr("tblSlotUser", flt);
            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(Q, conn))
                    cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Deletes all user slots for a panel
        /// </summary>
        internal void DeleteSlotUserByPanel(int IdPanel)
        {
            // Clears all user slots of the panel.
            string flt = FilterBuilder("IdPanel", IdPanel);
            string Q = CreateDELETEExpr("tblSlotUser", flt);
            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(Q, conn))
                    cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Deletes all slots of the user
        /// </summary>
        internal void DeleteSlotUserById(int IdUser)
        {
            // Removes the user's slots on every panel.
            string flt = FilterBuilder("IdUserNum", IdUser);
            string Q = CreateDELETEExpr("tblSlotUser", flt);
            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(Q, conn))
                    cmd.ExecuteNonQuery();
            }
        }
        // Deletes the specified card slot
        public void DeleteSlotCard(SlotInfo Slot)
        {
            // Exact-match card counterpart of DeleteSlotUser.
            string flt = FilterBuilder("IdCardNum", Slot.IdNum);
            flt = FilterBuilderConcat(flt, "IdCardSlot", Slot.IdSlot);
            flt = FilterBuilderConcat(flt, "IdPanel", Slot.IdPanel);
            string Q = CreateDELETEExpr("tblSlotCard", flt);
            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(Q, conn))
                    cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Deletes the card slot
        /// </summary>
        internal void DeleteSlotCardById(int IdCardNum)
        {
            // Removes the card's slots on every panel.
            string flt = FilterBuilder("IdCardNum", IdCardNum);
            string Q = CreateDELETEExpr("tblSlotCard", flt);
            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(Q, conn))
                    cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Deletes the card slot
        /// </summary>
        internal void DeleteSlotCardByPanelAndId(int IdPanel, int IdCardNum)
        {
            // Removes every slot of this card on the given panel, whatever its slot number.
            string flt = FilterBuilder("IdPanel", IdPanel);
            flt = FilterBuilderConcat(flt, "IdCardNum", IdCardNum);
            string Q = CreateDELETEExpr("tblSlotCard", flt);
            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(Q, conn))
                    cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Deletes all card slots for the panel
        /// </summary>
        internal void DeleteSlotCardByPanel(int IdPanel)
        {
            // Clears all card slots of the panel.
            string flt = FilterBuilder("IdPanel", IdPanel);
            string Q = CreateDELETEExpr("tblSlotCard", flt);
            using (var conn = CreateConnection(MethodBase.GetCurrentMethod().Name))
            {
                using (var cmd = CreateCommand(Q, conn))
                    cmd.ExecuteNonQuery();
            }
        }
    }
}
