/*
 * Stores and reads the links between an access group, a reader and a time zone, kept in
 * tblAccessTimeReader and read back through ViewAccReaderTZ, and keeps panel data in step when
 * those links change. Read methods build a filter and pass it to the private GetAccReaderTZ, which
 * maps each row through FillAccReaderTZWithDataReader. Insert, update and delete methods first
 * change the table. They then look up the panel of each affected reader and queue follow-up work:
 * user and card slots through InsertPanelSlots, user and card downloads through DownloadDB,
 * biometric downloads through BioDBService, and slot clean-up through SlotDB. Each step opens its
 * own connection, and the row change is made before any follow-up call, so a failing follow-up
 * leaves the change in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class AccReaderTZDB : BaseDB<AccReaderTZDB>, IAccReaderTZ, IACComm
    {
        /// <summary>
        /// Maps the current row to an AccReaderTZInfo. ID is unboxed as long before narrowing to
        /// int, so the value the reader returns for ID must be a boxed Int64, or the cast throws
        /// InvalidCastException. The other columns are read through GetDataReaderItem with the
        /// default shown as the third argument.
        /// </summary>
        static AccReaderTZInfo FillAccReaderTZWithDataReader(IDataReader dr)
        {
            AccReaderTZInfo acc = new AccReaderTZInfo()
            {
                ID = (int)(long)GetDataReaderItem(dr, "ID", 0L),
                IdAccessGroup = (int)GetDataReaderItem(dr, "IdAccessGroup", 1),
                IdReader = (int)GetDataReaderItem(dr, "IdReader", 0),
                tDescReader = (string)GetDataReaderItem(dr, "tDescReader", String.Empty),
                IdTimeZone = (int)GetDataReaderItem(dr, "IdTimezone", 2)
            };
            return acc;
        }

        /// <summary>
        /// Only IdAccessGroup, IdReader and IdTimeZone are written. ID is left out because the
        /// insert paths read the new ID back with SCOPE_IDENTITY, and tDescReader is only read from
        /// the view.
        /// </summary>
        static Hashtable FillAccReaderTZToHashTable(AccReaderTZInfo acc)
        {
            var htCollection = new Hashtable();
            AddObj2Hash(htCollection, "IdAccessGroup", acc.IdAccessGroup);
            AddObj2Hash(htCollection, "IdReader", acc.IdReader);
            AddObj2Hash(htCollection, "IdTimeZone", acc.IdTimeZone);
            return htCollection;
        }

        public AccReaderTZInfo[] GetAccReaderTZ()
        {
            return GetAccReaderTZ(null);
        }

        /// <summary>
        /// The public overload passes null as the filter. bOrder picks the CreateSELECTExpr
        /// overload that orders by tDescReader, and only GetReadresTZByAcc sets it. The dictionary
        /// keeps the first row seen for each ID, so an ID that the view returns more than once
        /// gives one entry.
        /// </summary>
        private AccReaderTZInfo[] GetAccReaderTZ(string flt, bool bOrder = false)
        {
            var dicWorks = new Dictionary<long, AccReaderTZInfo>();
            string sSQLExpr = bOrder ? CreateSELECTExpr("ViewAccReaderTZ", "*", flt, "tDescReader") : CreateSELECTExpr("ViewAccReaderTZ", flt);
            using (IDbConnection conn = CreateConnection("GetAccReaderTZ"))
            {
                using (IDbCommand cmd = CreateCommand(sSQLExpr, conn))
                {
                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // This reads ID directly rather than through GetDataReaderItem, so a
                            // DBNull here throws instead of falling back to a default.
                            var ID = (long)dr["ID"];
                            if (!dicWorks.ContainsKey(ID))
                                dicWorks[ID] = FillAccReaderTZWithDataReader(dr);
                        }
                    }
                }
            }

            return dicWorks.Values.ToArray();
        }

        /// <summary>
        /// Counts matching view rows. If ExecuteScalar yields null, the boxed 0 is unboxed instead;
        /// the unbox to int needs the COUNT result to be a 32-bit integer.
        /// </summary>
        private int GetAccReaderTZNum(string flt)
        {
            string sSQLExpr = CreateSELECTCOUNTExpr("ViewAccReaderTZ", flt);
            using (IDbConnection conn = CreateConnection("GetAccReaderTZNum"))
            {
                using (IDbCommand cmd = CreateCommand(sSQLExpr, conn))
                {
                    return (int)(cmd.ExecuteScalar() ?? 0);
                }
            }
        }

        /// <summary>
        /// This is the only lookup that returns its rows ordered by reader description.
        /// </summary>
        public AccReaderTZInfo[] GetReadresTZByAcc(int IdAccGrp)
        {
            var flt = FilterBuilder("IdAccessGroup", IdAccGrp, OperatorsEnum.Equal);
            return GetAccReaderTZ(flt, true);
        }

        public AccReaderTZInfo[] GetReadresTZByID(int ID)
        {
            var flt = FilterBuilder("ID", ID, OperatorsEnum.Equal);
            return GetAccReaderTZ(flt);
        }

        public AccReaderTZInfo[] GetReadresTZByAccTZ(int IdAccGrp, int IdTZ)
        {
            var flt = FilterBuilder("IdAccessGroup", IdAccGrp, OperatorsEnum.Equal);
            // Adds IdTimeZone to the access-group filter with an AND, so a row must match both
            // values.
            flt = FilterBuilderConcat(flt, "IdTimeZone", IdTZ, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
            return GetAccReaderTZ(flt);
        }

        public AccReaderTZInfo[] GetReadresTZByTZ(int IdTZ)
        {
            var flt = FilterBuilder("IdTimeZone", IdTZ, OperatorsEnum.Equal);
            return GetAccReaderTZ(flt);
        }

        public AccReaderTZInfo[] GetReadresTZByAllParam(int IdAccGrp, int IdTZ, int IdReader)
        {
            var flt = FilterBuilder("IdAccessGroup", IdAccGrp, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "IdTimeZone", IdTZ, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
            flt = FilterBuilderConcat(flt, "IdReader", IdReader, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
            return GetAccReaderTZ(flt);
        }

        public int GetReadresTZNumByAccessGroupReader(int IdAccGrp, int IdReader)
        {
            var flt = FilterBuilder("IdAccessGroup", IdAccGrp, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "IdReader", IdReader, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
            return GetAccReaderTZNum(flt);
        }

        /// <summary>
        /// Keeps the group's rows whose IdTimeZone is anything other than 1.
        /// </summary>
        public AccReaderTZInfo[] GetAccReadresNotNeverByAccTZ(int IdAccGrp)
        {
            var flt = FilterBuilder("IdAccessGroup", IdAccGrp, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "IdTimeZone", 1, OperatorsEnum.NotEqual, false, null, RelationsEnum.And, true);
            return GetAccReaderTZ(flt);
        }

        /// <summary>
        /// Note the argument order: the panel id comes first, the access group second. Reads
        /// ViewFreePanel rows that match both values and returns each reader id once, in the order
        /// first seen.
        /// </summary>
        public int[] GetReadersByAccessGroupIdAndPanelId(int panelId, int accessGrpId)
        {
            var flt = FilterBuilder("IdAccessGroup", accessGrpId, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "IdPanel", panelId, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
            var readers = new List<int>();
            using (var conn = CreateConnection("GetReadersByAccessGroupIdAndPanelId"))
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = CreateSELECTExpr("ViewFreePanel", flt);
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // This is a direct unbox, so a null IdReader throws here and the whole
                            // call fails.
                            int idReader = (int)dr["IdReader"];
                            if (!readers.Contains(idReader))
                                readers.Add(idReader);
                        }

                    }
                }
            }
            return readers.ToArray();
        }

        /// <summary>
        /// Returns a dictionary of reader id's and their panels
        /// </summary>
        /// <param name="artz">Reader time zones to find readers from</param>
        /// <returns></returns>
        Dictionary<int, int> GetReadersPanelIds(AccReaderTZInfo[] artz)
        {
            // Reads every row of ViewNetworkReader and filters in memory against the readers in
            // artz. If a reader appears on several rows, the last panel read wins. A row that
            // fails to convert is logged and skipped, so that reader is missing from the result
            // and callers skip it.
            var result = new Dictionary<int, int>();
            using (var conn = CreateConnection("GetReadersPanelIds"))
            {
                using (var cmd = CreateCommand("SELECT IdReader, IdPanel FROM ViewNetworkReader", conn))
                {
                    using (var dr = cmd.ExecuteReader())
                    {
                        var idReaders = new HashSet<int>(artz.Select(a => a.IdReader));
                        while (dr.Read())
                        {
                            try
                            {
                                var idReader = (int)GetDataReaderItem(dr, "IdReader", 1);
                                if (idReaders.Contains(idReader))
                                {
                                    var idPanel = (int)GetDataReaderItem(dr, "IdPanel", 1);
                                    result[idReader] = idPanel;
                                }
                            }
                            catch (Exception ex)
                            {
                                RILCommonDebug.ErrorLog(ex, true);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The INSERT and a SELECT of the new view row run in one batch. When a row comes back, its
        /// IdPanel is kept and wAccReaderTZ is replaced by the stored row, so the returned ID is
        /// the new identity. When no row comes back, the caller's own ID is returned and no slots
        /// are inserted, but the biometric downloads are still queued.
        /// </summary>
        public int InsertAccReaderTZ(AccReaderTZInfo wAccReaderTZ)
        {
            int idPanel = -1;

            using (var conn = CreateConnection("InsertAccReaderTZ"))
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = CreateINSERTExpr("tblAccessTimeReader", FillAccReaderTZToHashTable(wAccReaderTZ), true);
                    // @@ROWCOUNT here refers to the INSERT just before it, and SCOPE_IDENTITY
                    // gives the identity created in this batch's scope. So the SELECT returns
                    // exactly the new row, or nothing if the insert added no row.
                    cmd.CommandText += ";SELECT * FROM ViewAccReaderTZ WHERE @@ROWCOUNT > 0 AND ID=SCOPE_IDENTITY();";
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // IdPanel is read before wAccReaderTZ is overwritten, because
                            // AccReaderTZInfo has no panel field. The default of -1 stands for no
                            // panel.
                            idPanel = (int)GetDataReaderItem(dr, "IdPanel", -1);
                            wAccReaderTZ = FillAccReaderTZWithDataReader(dr);
                        }
                    }
                }
            }

            if (idPanel > -1)
            {
                InsertPanelSlots(idPanel, wAccReaderTZ.IdAccessGroup);
            }

            // download bio data to new reader for users with same access group
            int[] readers = { wAccReaderTZ.IdReader };
            // The biometric downloads run whether or not a panel was found. The last argument is
            // false on the insert paths and true on the delete paths.
            BioDBService.Instance.InsertDownloadsByAccessGroup(readers, wAccReaderTZ.IdAccessGroup, false);

            return wAccReaderTZ.ID;
        }

        /// <summary>
        /// Gives the access group's employees, and their cards, slots on the panel when they lack
        /// them, and queues downloads. Returns early if the panel cannot be loaded. The query
        /// returns one row for each employee and card pair, and a single row with null card columns
        /// for an employee with no card. So an employee can appear on many rows, which is why both
        /// dictionaries skip ids they already hold.
        /// </summary>
        void InsertPanelSlots(int IdPanel, int IdAccessGroup)
        {
            RILCommonDebug.DBG($"Inserting access group #{IdAccessGroup} slots for panel #{IdPanel}");

            var panel = BaseDB<PanelsDB>.Instance.GetPanelsById(IdPanel);
            if (panel == null)
                return;

            var users = new Dictionary<int, EmployeeInfo>(); // <idEmployee, EmployeeInfo>
            var cards = new Dictionary<int, CardInfo>(); // <idCard, CardInfo>
            using (var conn = CreateConnection("InsertPanelSlots"))
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = @"SELECT e.iEmployeeNum, e.iCounter, e.bEnabledCount, su.IdUserSlot, c.IdCardNum, c.eCardStatus, c.eCardType, sc.IdCardSlot FROM tblEmployees e
                                    LEFT JOIN tblSlotUser su ON e.iEmployeeNum = su.IdUserNum AND su.IdPanel = @IdPanel
                                    LEFT JOIN tblCard c ON e.iEmployeeNum = c.IdEmpNum
                                    LEFT JOIN tblSlotCard sc ON c.IdCardNum = sc.IdCardNum AND sc.IdPanel = @IdPanel
                                    WHERE e.IdAccessGroup = @IdAccessGroup";
                    cmd.Parameters.Add(CreateParameter("@IdAccessGroup", IdAccessGroup));
                    cmd.Parameters.Add(CreateParameter("@IdPanel", IdPanel));
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var userId = (int)GetDataReaderItem(dr, "iEmployeeNum", 0);
                            if (userId > 0)
                            {
                                var idUserSlot = (int)GetDataReaderItem(dr, "IdUserSlot", 0);
                                // With the LEFT JOIN, an employee without a slot on this panel has
                                // a null IdUserSlot, which is read as the default 0. Cards are
                                // only gathered for such employees, so a slotless card of an
                                // employee who already has a user slot is not added here.
                                if (idUserSlot == 0)
                                {// only insert employees without slots
                                    if (!users.ContainsKey(userId))
                                    {
                                        var userInfo = new EmployeeInfo { ID = userId };
                                        userInfo.iCounter = (int)GetDataReaderItem(dr, "iCounter", 0);
                                        userInfo.bEnabledCount = (bool)GetDataReaderItem(dr, "bEnabledCount", false);
                                        users[userId] = userInfo;
                                    }

                                    var cardId = (int)GetDataReaderItem(dr, "IdCardNum", 0);
                                    if (cardId > 0)
                                    { // has idCard
                                        var idCardSlot = (int)GetDataReaderItem(dr, "IdCardSlot", 0);
                                        if (idCardSlot == 0)
                                        { // only insert cards without slots
                                            if (!cards.ContainsKey(cardId))
                                            {
                                                var cardInfo = new CardInfo { ID = cardId, IdEmpNum = userId };
                                                // This is always 0, since only cards whose
                                                // IdCardSlot read as 0 reach this point.
                                                cardInfo.IdCardSlot = idCardSlot;
                                                // Both values are unboxed as byte, so the columns
                                                // must come back as boxed bytes or the cast throws.
                                                cardInfo.wStatus = (byte)GetDataReaderItem(dr, "eCardStatus", (byte)0);
                                                cardInfo.eCardType = (byte)GetDataReaderItem(dr, "eCardType", (byte)1);
                                                cards[cardId] = cardInfo;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }

            if (users.Count > 0)
            {
                RILCommonDebug.DBG($"Inserting #{users.Count} user slots for panel #{IdPanel}");
                SlotDB.Instance.InsertMassSlotsUser(users.Keys, panel);
            }

            // download employees in the access group to panel
            var userIds = GetEmployeeIdsByAccGrp(IdAccessGroup);
            DownloadDB.Instance.AddMassUserDownload(userIds, IdPanel, false);

            if (cards.Count > 0)
            {
                RILCommonDebug.DBG($"Inserting #{cards.Count} card slots for panel #{IdPanel}");
                // Only cards that have an owner and an Active status get slots. When the panel is
                // a PanelInfo, PreAccessCard types are also excluded.
                var validCards = cards.Values.Where(c => c.IdEmpNum > 0 && c.wStatus == (byte)eCardStatus.Active);
                // Not valid for preaccess panel type
                if (panel is PanelInfo)
                    validCards = validCards.Where(c => c.eCardType != (byte)eReaderFormatType.PreAccessCard);

                if (validCards.Any())
                    SlotDB.Instance.InsertMassSlotsCard(validCards.Select(c => c.ID), panel);

                // Downloads are queued for every gathered card, including those filtered out of
                // slot insertion above.
                DownloadDB.Instance.AddMassCardDownload(cards.Keys, IdPanel, false);
            }
        }

        /// <summary>
        /// Inserts each item with one command, replacing its parameters per row, and returns only
        /// the rows the view read back. dicEmails groups the access groups by panel id, so
        /// InsertPanelSlots runs once per panel and group pair. For example, readers 5 and 6 both
        /// on panel 3 in group 9 give {3: {9}} and a single InsertPanelSlots(3, 9) call. A failure
        /// for one pair is logged and the loop goes on. The biometric download uses artz[0]'s group
        /// for all readers, so an empty array throws there after the inserts.
        /// </summary>
        public AccReaderTZInfo[] InsertMassAccReaderTZ(AccReaderTZInfo[] artz)
        {
            RILCommonDebug.DBG($"Inserting #{artz.Length} access reader time zones");
            var dicEmails = new Dictionary<int, HashSet<int>>(); // <panelid, <accessGrpId>>
            var lstArtz = new List<AccReaderTZInfo>();

            using (var conn = CreateConnection("InsertMassAccReaderTZ"))
            {
                using (var cmd = conn.CreateCommand())
                {
                    // MaxDefaultCommandTimeout comes from BaseDB and applies to each execution of
                    // the reused command.
                    cmd.CommandTimeout = MaxDefaultCommandTimeout;
                    cmd.CommandText = "INSERT INTO tblAccessTimeReader (IdAccessGroup, IdTimeZone, IdReader) VALUES (@IdAccessGroup,@IdTimeZone,@IdReader);"
                        + "SELECT * FROM ViewAccReaderTZ WHERE @@ROWCOUNT > 0 AND ID=SCOPE_IDENTITY()";
                    cmd.Prepare();
                    foreach (var a in artz)
                    {
                        // CreateParameter builds new parameter objects, so the previous row's
                        // parameters are cleared before the next row's are added.
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(CreateParameter("@IdAccessGroup", a.IdAccessGroup));
                        cmd.Parameters.Add(CreateParameter("@IdTimeZone", a.IdTimeZone));
                        cmd.Parameters.Add(CreateParameter("@IdReader", a.IdReader));
                        using (var dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                var info = FillAccReaderTZWithDataReader(dr);
                                lstArtz.Add(info);

                                // A value of 0 means the view gave no panel for this reader, so no
                                // slots are inserted for it.
                                var panelId = (int)GetDataReaderItem(dr, "IdPanel", 0);
                                if (panelId > 0)
                                {
                                    if (!dicEmails.ContainsKey(panelId))
                                        dicEmails[panelId] = new HashSet<int>();
                                    dicEmails[panelId].Add(info.IdAccessGroup);
                                }

                            }
                        }
                    }
                }
            }

            RILCommonDebug.DBG($"Adding slots for inserted access reader time zones");
            foreach (var kvp in dicEmails)
            {
                foreach (var accGrpId in kvp.Value)
                {
                    try
                    {
                        InsertPanelSlots(kvp.Key, accGrpId);
                    }
                    catch (Exception ex)
                    {
                        RILCommonDebug.ErrorLog(ex, true);
                    }
                }
            }

            // download bio data to new reader for users with same access group
            BioDBService.Instance.InsertDownloadsByAccessGroup(artz.Select(r => r.IdReader).ToArray(), artz[0].IdAccessGroup, false);

            return lstArtz.ToArray();
        }

        /// <summary>
        /// Updates the row by ID, then selects the panel of the reader now set on it. ExecuteScalar
        /// returns the first column of the first result set, and the UPDATE produces none, so it
        /// returns the panel id, or -1 if that reader has no network row. Only user downloads are
        /// queued here: no slots, no card downloads and no biometric downloads. The row's previous
        /// reader and group are never read.
        /// </summary>
        public void UpdateAccReaderTZ(AccReaderTZInfo wAccReaderTZ)
        {
            int idPanel = -1;
            using (var conn = CreateConnection("UpdateAccReaderTZ"))
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandTimeout = MaxDefaultCommandTimeout;
                    cmd.CommandText = "UPDATE tblAccessTimeReader SET IdAccessGroup = @IdAccessGroup, IdTimeZone = @IdTimeZone ,IdReader = @IdReader WHERE ID=@ID;"
                        + "SELECT IdPanel FROM ViewNetworkReader WHERE IdReader=@IdReader";
                    cmd.Parameters.Add(CreateParameter("@IdAccessGroup", wAccReaderTZ.IdAccessGroup));
                    cmd.Parameters.Add(CreateParameter("@IdTimeZone", wAccReaderTZ.IdTimeZone));
                    cmd.Parameters.Add(CreateParameter("@IdReader", wAccReaderTZ.IdReader));
                    cmd.Parameters.Add(CreateParameter("@ID", wAccReaderTZ.ID));
                    idPanel = (int)(cmd.ExecuteScalar() ?? -1);
                }
            }

            if (idPanel > 0)
            {
                // Download all users that has this access group
                var userIds = GetEmployeeIdsByAccGrp(wAccReaderTZ.IdAccessGroup);
                DownloadDB.Instance.AddMassUserDownload(userIds, idPanel, false);
            }
        }

        /// <summary>
        /// Returns each positive employee number in the group once. The insert, update and delete
        /// paths use this set to queue user downloads.
        /// </summary>
        public HashSet<int> GetEmployeeIdsByAccGrp(int IdAccessGroup)
        {
            HashSet<int> idEmployee = new HashSet<int>();
            using (var conn = CreateConnection("GetEmployeeIdsByAccGrp"))
            {
                using (var cmd = CreateCommand("SELECT iEmployeeNum FROM tblEmployees WHERE IdAccessGroup=@IdAccessGroup", conn))
                {
                    cmd.Parameters.Add(CreateParameter("@IdAccessGroup", IdAccessGroup));
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var id = (int)GetDataReaderItem(dr, "iEmployeeNum", 0);
                            if (id > 0)
                            {
                                idEmployee.Add(id);
                            }
                        }
                    }
                }
            }
            return idEmployee;
        }

        /// <summary>
        /// Employee numbers come from a subquery on the group. Only positive card numbers are kept,
        /// each one once.
        /// </summary>
        HashSet<int> GetCardIdsByAccGrp(int IdAccessGroup)
        {
            HashSet<int> idCards = new HashSet<int>();
            using (var conn = CreateConnection("GetCardIdsByAccGrp"))
            {
                using (var cmd = CreateCommand("SELECT IdCardNum FROM tblCard WHERE IdEmpNum IN(SELECT iEmployeeNum FROM tblEmployees WHERE IdAccessGroup=@IdAccessGroup)", conn))
                {
                    cmd.Parameters.Add(CreateParameter("@IdAccessGroup", IdAccessGroup));
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var id = (int)GetDataReaderItem(dr, "IdCardNum", 0);
                            if (id > 0)
                            {
                                idCards.Add(id);
                            }
                        }
                    }
                }
            }
            return idCards;
        }

        /// <summary>
        /// The UPDATE matches on group and reader, not on ID, so every row with that pair gets the
        /// new time zone. Panels are then looked up once for all readers, and readers without a
        /// panel are dropped. Grouping by access group fetches employees once per group and queues
        /// one download per distinct panel. For example, rows (g1,r1), (g1,r2) and (g2,r1) with r1
        /// and r2 on panel 7 give two AddMassUserDownload calls, one for g1 and one for g2.
        /// </summary>
        public void UpdateMassAccReaderTZ(AccReaderTZInfo[] artz)
        {
            RILCommonDebug.DBG($"Updating #{artz.Length} access reader time zones");
            using (var conn = CreateConnection("UpdateMassAccReaderTZ"))
            {
                using (var cmd = CreateCommand("UPDATE tblAccessTimeReader SET IdTimeZone=@IdTimeZone WHERE IdAccessGroup=@IdAccessGroup AND IdReader=@IdReader", conn))
                {
                    cmd.Prepare();
                    foreach (var a in artz)
                    {
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(CreateParameter("@IdTimeZone", a.IdTimeZone));
                        cmd.Parameters.Add(CreateParameter("@IdAccessGroup", a.IdAccessGroup));
                        cmd.Parameters.Add(CreateParameter("@IdReader", a.IdReader));
                        cmd.ExecuteNonQuery();
                    }
                }
            }

            RILCommonDebug.DBG($"Adding downloads for updated access reader time zones");
            Dictionary<int, int> dicReaderPanels = GetReadersPanelIds(artz);
            // Iterate over access group
            foreach (var artzsWithSameAccGrp in artz.Where(a => dicReaderPanels.ContainsKey(a.IdReader)).GroupBy(a => a.IdAccessGroup))
            {
                var userIds = GetEmployeeIdsByAccGrp(artzsWithSameAccGrp.Key);
                // download to panels of readers
                var panelIds = artzsWithSameAccGrp.Select(w => dicReaderPanels[w.IdReader]).Distinct();
                foreach (var panelId in panelIds)
                {
                    DownloadDB.Instance.AddMassUserDownload(userIds, panelId, false);
                }
            }
        }

        /// <summary>
        /// Indexing [0] throws when no row has this ID.
        /// </summary>
        public void DeleteAccReaderTZById(int id)
        {
            var artz = GetReadresTZByID(id)[0];
            DeleteAccReaderTZByTZ(artz);
        }

        /// <summary>
        /// The DELETE matches group, reader and time zone together. The panels are still found
        /// after the delete because GetReadersPanelIds reads ViewNetworkReader, not
        /// tblAccessTimeReader. For each group and panel, DeleteAccReaderTZ decides whether users
        /// are downloaded again, and one pair failing does not stop the others. The biometric
        /// downloads use artz[0]'s group for all readers, so an empty array throws there after the
        /// deletes. Slot clean-up is not run in that case.
        /// </summary>
        public void DeleteMassAccReaderTZ(AccReaderTZInfo[] artz)
        {
            RILCommonDebug.DBG($"Deleting #{artz.Length} access reader time zones");
            using (var conn = CreateConnection("DeleteMassAccReaderTZ"))
            {
                using (var cmd = CreateCommand("DELETE FROM tblAccessTimeReader WHERE IdAccessGroup=@IdAccessGroup AND IdReader=@IdReader AND IdTimeZone=@IdTimeZone", conn))
                {
                    cmd.Prepare();
                    foreach (var a in artz)
                    {
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(CreateParameter("@IdAccessGroup", a.IdAccessGroup));
                        cmd.Parameters.Add(CreateParameter("@IdReader", a.IdReader));
                        cmd.Parameters.Add(CreateParameter("@IdTimeZone", a.IdTimeZone));
                        cmd.ExecuteNonQuery();
                    }
                }
            }

            Dictionary<int, int> dicReaderPanels = GetReadersPanelIds(artz);
            // Iterate over access group
            foreach (var artzsWithSameAccGrp in artz.Where(a => dicReaderPanels.ContainsKey(a.IdReader)).GroupBy(a => a.IdAccessGroup))
            {
                // get panel ids for reader of each artz
                var panelIds = artzsWithSameAccGrp.Select(w => dicReaderPanels[w.IdReader]).Distinct();
                foreach (var panelId in panelIds)
                {
                    try
                    {
                        DeleteAccReaderTZ(panelId, artzsWithSameAccGrp.Key);
                    }
                    catch (Exception ex)
                    {
                        RILCommonDebug.ErrorLog(ex, true);
                    }
                }
            }


            var majorityAccessGroup = artz[0].IdAccessGroup;
            BioDBService.Instance.InsertDownloadsByAccessGroup(artz.Select(r => r.IdReader).ToArray(), majorityAccessGroup, true);

            // clean user/card slots
            SlotDB.Instance.CleanUserSlots();
            SlotDB.Instance.CleanCardSlots();
        }

        public void DeleteAccReaderTZByTZ(AccReaderTZInfo wAccReaderTZ)
        {
            int idPanel = -1;
            using (var conn = CreateConnection("DeleteAccReaderTZByTZ"))
            {
                using (var cmd = CreateCommand("DELETE FROM tblAccessTimeReader WHERE ID=@ID", conn))
                {
                    cmd.Parameters.Add(CreateParameter("@ID", wAccReaderTZ.ID));
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    cmd.CommandText = "SELECT IdPanel FROM ViewNetworkReader WHERE IdReader=@IdReader";
                    cmd.Parameters.Add(CreateParameter("@IdReader", wAccReaderTZ.IdReader));
                    idPanel = (int)(cmd.ExecuteScalar() ?? -1);
                }
            }

            if (idPanel > 0)
            {
                DeleteAccReaderTZ(idPanel, wAccReaderTZ.IdAccessGroup);

                // clean user/card slots
                SlotDB.Instance.CleanUserSlots();
                SlotDB.Instance.CleanCardSlots();
            }

            // download bio data to reader for users with same access group
            int[] readers = { wAccReaderTZ.IdReader };
            BioDBService.Instance.InsertDownloadsByAccessGroup(readers, wAccReaderTZ.IdAccessGroup, true);
        }

        /// <summary>
        /// CAST(COUNT(...) AS BIT) turns any count above zero into true. For example, two matching
        /// ViewFreePanel rows give 1, which reads as true, and no rows give false. Users are only
        /// queued again when the group still has a row there for this panel. The employee query
        /// runs whether or not that holds.
        /// </summary>
        void DeleteAccReaderTZ(int PanelId, int accGrpId)
        {
            var result = true;
            using (IDbConnection conn = CreateConnection("DeleteAccReaderTZ"))
            {
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT CAST(COUNT(IdPanel) AS BIT) FROM ViewFreePanel WHERE IdAccessGroup=@IdAccessGroup AND IdPanel=@IdPanel";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(CreateParameter("@IdPanel", PanelId));
                    cmd.Parameters.Add(CreateParameter("@IdAccessGroup", accGrpId));
                    result = (bool)(cmd.ExecuteScalar() ?? false);
                }
            }
            var userIds = GetEmployeeIdsByAccGrp(accGrpId);
            if (result)
            {
                DownloadDB.Instance.AddMassUserDownload(userIds, PanelId, false);
            }
        }

        /// <summary>
        /// Removes the links of every reader whose tblReader row points at this panel. Unlike the
        /// other delete paths, it queues no downloads and cleans no slots.
        /// </summary>
        internal void DeleteAccReaderTZByPanel(int IdPanel)
        {
            using (var conn = CreateConnection("DeleteAccReaderTZByPanel"))
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "DELETE FROM tblAccessTimeReader WHERE IdReader IN (SELECT IdReader FROM tblReader WHERE IdPanel=@IdPanel)";
                    cmd.Parameters.Add(CreateParameter("@IdPanel", IdPanel));
                    cmd.ExecuteNonQuery();
                }
            }

        }

        /// <summary>
        /// The rows are read before the delete, because afterwards they can no longer be found by
        /// time zone. They are then grouped by access group, so each group gets one biometric
        /// download call with its own readers. For example, rows (g1,r1), (g1,r2) and (g2,r3) give
        /// calls for [r1,r2] with g1 and [r3] with g2.
        /// </summary>
        internal void DeleteAccReaderTZByTZ(int IdTimeZone)
        {
            // Get details of information to be deleted
            var artz = GetReadresTZByTZ(IdTimeZone);
            using (var conn = CreateConnection("DeleteAccReaderTZByTZ"))
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "DELETE FROM tblAccessTimeReader WHERE IdTimeZone=@IdTimeZone";
                    cmd.Parameters.Add(CreateParameter("@IdTimeZone", IdTimeZone));
                    cmd.ExecuteNonQuery();
                }
            }

            var dictionary = artz.GroupBy(a => a.IdAccessGroup).ToDictionary(k => k.Key, v => v.ToArray());
            foreach (var k in dictionary.Keys)
            {
                BioDBService.Instance.InsertDownloadsByAccessGroup(dictionary[k].Select(r => r.IdReader).ToArray(), k, true);
            }
        }

        /// <summary>
        /// The rows are read before the delete so that the group's readers are known for the
        /// biometric download call that follows.
        /// </summary>
        internal void DeleteAccReaderTZByAccessGroup(int IdAccessGroup)
        {
            var artz = GetReadresTZByAcc(IdAccessGroup);
            using (var conn = CreateConnection("DeleteAccReaderTZByAccessGroup"))
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "DELETE FROM tblAccessTimeReader WHERE IdAccessGroup=@IdAccessGroup";
                    cmd.Parameters.Add(CreateParameter("@IdAccessGroup", IdAccessGroup));
                    cmd.ExecuteNonQuery();
                }
            }

            BioDBService.Instance.InsertDownloadsByAccessGroup(artz.Select(r => r.IdReader).ToArray(), IdAccessGroup, true);
        }

        /// <summary>
        /// Removes links whose reader no longer exists in tblReader. It queues no downloads and
        /// cleans no slots.
        /// </summary>
        internal void ClearInvalidAccReaderTZ()
        {
            using (var conn = CreateConnection("ClearInvalidAccReaderTZ"))
            {
                using (var cmd = CreateCommand("DELETE FROM tblAccessTimeReader WHERE IdReader NOT IN(SELECT IdReader FROM tblReader)", conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
