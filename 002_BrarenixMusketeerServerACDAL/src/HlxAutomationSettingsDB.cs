/*
 * Loads, inserts, updates and deletes a panel's automation settings, together with its PGM entries
 * and each PGM's per-zone and per-remote-control trigger values. Static helpers turn a data-reader
 * row into an info object, or turn an info object into a column-name hashtable that the inherited
 * expression builders make into SQL. GetHlxAutomationSettingsInfo reads the panel row from
 * ViewHlxPanel, then FillPGM builds info.PGM from tblHlxPgm and tblHlxPgmTrigger. Insert, update
 * and delete all follow the same settings, then PGM, then trigger order, keyed by PanelId and
 * PgmId. Only the update raises an entity-changed event.
 */
using System.Collections;
using System.Data;
using System.Xml.Serialization;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Every operation here uses the connection, filter and expression helpers inherited from
    /// BaseDB, opens its own connection or connections, and frees them in a finally block.
    /// </summary>
    public sealed class HlxAutomationSettingsDB : BaseDB<HlxAutomationSettingsDB>, IHlxAutomationSettings, IACComm
    {
            #region FillObject Functions

        
            #region GetHlxAutomationSettings

            /// <summary>
            /// Builds the settings object from the current reader row. The constructor gets 20 when
            /// eHlxPanelType equals HLX20 and 40 for any other value, with HLX20 passed as the
            /// fallback argument. Only ID and bPanelKeypadPGM are read here; the PGM list is filled
            /// later by FillPGM.
            /// </summary>
            internal static HlxAutomationSettingsInfo FillHlxAutomationSettingsWithDataReader(IDataReader dr)
            {
                HlxAutomationSettingsInfo automationinfo =
                    new HlxAutomationSettingsInfo((byte)BaseDB.GetDataReaderItem(dr, "eHlxPanelType", (byte)eHLXPanelType.HLX20, true) == (byte)eHLXPanelType.HLX20 ? 20 : 40)
                        {
                            ID = (int)BaseDB.GetDataReaderItem(dr, "PanelId", 0, true),
                            bPanelKeypadPGM = (bool)BaseDB.GetDataReaderItem(dr, "bPanelKeypadPGM", false, true)
                        };
                return automationinfo;
                }

            /// <summary>
            /// Only PanelId and bPanelKeypadPGM go into the hashtable, so the
            /// tblHlxAutomationSettings insert and update write just these two columns; PGM data is
            /// written separately.
            /// </summary>
            private static Hashtable FillHlxAutomationSettingsToHashTable(HlxAutomationSettingsInfo autoset)
            {
                Hashtable htPars = new Hashtable();

                BaseDB.AddObj2Hash(htPars, "PanelId", autoset.ID);
                BaseDB.AddObj2Hash(htPars, "bPanelKeypadPGM", autoset.bPanelKeypadPGM);

                return htPars;
            }
            #endregion

            #region PGM

            /// <summary>
            /// Maps one tblHlxPgm row. PgmId is unboxed as a 64-bit value and narrowed to int. The
            /// zone and remote-control trigger collections are left as the constructor made them,
            /// and FillPGM fills them afterwards.
            /// </summary>
            private static HlxPGMInfo FillHlxPGMWithDataReader(IDataReader dr, int zonenumber)
            {
                HlxPGMInfo PGMinfo =
                    new HlxPGMInfo(zonenumber)
                        {
                            ID = (int)((long)BaseDB.GetDataReaderItem(dr, "PgmId", 0, true)),
                            PanelId = (int)BaseDB.GetDataReaderItem(dr, "PanelId", 0, true),
                            iPulseTime = (int)BaseDB.GetDataReaderItem(dr, "iPulseTime", 5, true),
                            eArmAway = (ePGMArm)(byte)BaseDB.GetDataReaderItem(dr, "eArmAway", (byte)ePGMArm.Ignore, true),
                            eArmHome = (ePGMArm)(byte)BaseDB.GetDataReaderItem(dr, "eArmHome", (byte)ePGMArm.Ignore, true),
                            eDisarm = (ePGMArm)(byte)BaseDB.GetDataReaderItem(dr, "eDisarm", (byte)ePGMArm.Ignore, true),
                            bAlarm = (bool)BaseDB.GetDataReaderItem(dr, "bAlarm", false, true),
                            ePanic = (ePGMAction)(byte)BaseDB.GetDataReaderItem(dr, "ePanic", (byte)ePGMAction.Ignore, true),
                            eTrouble = (ePGMAction)(byte)BaseDB.GetDataReaderItem(dr, "eTrouble", (byte)ePGMAction.Ignore, true),
                            bAcLoss = (bool)BaseDB.GetDataReaderItem(dr, "bAcLoss", false, true),
                            wExitEntryAnnunciation = (byte)BaseDB.GetDataReaderItem(dr, "wExitEntryAnnunciation", (byte)0, true)
                        };
                    
                return PGMinfo;
                }

            /// <summary>
            /// PgmNum comes from the num argument, which is the PGM's list index, not from the
            /// object, so list position decides the stored number. PgmId is not in the hashtable,
            /// so an insert leaves it for the table to assign and an update leaves it unchanged.
            /// </summary>
            private static Hashtable FillHlxPGMToHashTable(HlxPGMInfo info, byte num)
            {
                Hashtable htPars = new Hashtable();

                BaseDB.AddObj2Hash(htPars, "PanelId", info.PanelId);
                BaseDB.AddObj2Hash(htPars, "PgmNum", num);
                BaseDB.AddObj2Hash(htPars, "iPulseTime", info.iPulseTime);
                BaseDB.AddObj2Hash(htPars, "eArmAway", info.eArmAway);
                BaseDB.AddObj2Hash(htPars, "eArmHome", info.eArmHome);
                BaseDB.AddObj2Hash(htPars, "eDisarm", info.eDisarm);
                BaseDB.AddObj2Hash(htPars, "bAlarm", info.bAlarm);
                BaseDB.AddObj2Hash(htPars, "ePanic", info.ePanic);
                BaseDB.AddObj2Hash(htPars, "eTrouble", info.eTrouble);
                BaseDB.AddObj2Hash(htPars, "bAcLoss", info.bAcLoss);
                BaseDB.AddObj2Hash(htPars, "wExitEntryAnnunciation", info.wExitEntryAnnunciation);


                return htPars;
            }

        #region GetHlxPGMTrigger

        /// <summary>
        /// Reads only TriggerValue; the caller decides which slot it fills from the row's
        /// TriggerType and TriggerNum.
        /// </summary>
        private static ePGMTrigger FillHlxPGMTriggerWithDataReader(IDataReader dr)
            {
                ePGMTrigger PGM = (ePGMTrigger)(byte)BaseDB.GetDataReaderItem(dr, "TriggerValue", (byte)ePGMTrigger.Ignore, true);
                return PGM;
            }


            /// <summary>
            /// A trigger row is identified by PgmId, TriggerType and TriggerNum; the update method
            /// filters on these same three columns.
            /// </summary>
            private static Hashtable FillHlxPGMTriggerToHashTable(ePGMTrigger trg, int pgmid, TriggerType type, byte num)
            {
                Hashtable htPars = new Hashtable();

                BaseDB.AddObj2Hash(htPars, "PgmId", pgmid);
                BaseDB.AddObj2Hash(htPars, "TriggerType", type);
                BaseDB.AddObj2Hash(htPars, "TriggerNum", num);
                BaseDB.AddObj2Hash(htPars, "TriggerValue", trg);

                return htPars;
            }
            #endregion
        #endregion

        #endregion

        /// <summary>
        /// Uses two connections because the tblHlxPgm reader stays open on conn1 while each PGM's
        /// trigger query runs on conn2. zonenumber is passed to every HlxPGMInfo created here,
        /// including placeholders.
        /// </summary>
        internal void FillPGM(HlxAutomationSettingsInfo info, int zonenumber)
            {
                IDbConnection conn1 = CreateConnection("FillPGM");
                IDbConnection conn2 = CreateConnection("FillPGM");
                string filter = FilterBuilder("PanelId", info.ID, OperatorsEnum.Equal);
                string expr = CreateSELECTExpr("tblHlxPgm", filter);
                IDbCommand command = CreateCommand(expr, conn1);
                IDataReader dr = null, readerPGMtrigger = null;
                try
                {
                    dr = command.ExecuteReader();
                    while (dr.Read())
                    {
                        // PgmNum is the PGM's index in info.PGM, which starts empty and grows to
                        // hold it.
                        int pgmnum = (byte)BaseDB.GetDataReaderItem(dr, "PgmNum", (byte)0, true); 
                        // Example: with info.PGM empty and a first row having PgmNum 2,
                        // placeholders are added at indexes 0, 1 and 2, and index 2 is then
                        // replaced. Numbers with no row keep their placeholder.
                        while (info.PGM.Count <= pgmnum)
                            info.PGM.Add(new HlxPGMInfo(zonenumber));
                        info.PGM[pgmnum] = FillHlxPGMWithDataReader(dr, zonenumber);

                        string filterPGMtrigger = FilterBuilder("PgmId", info.PGM[pgmnum].ID, OperatorsEnum.Equal);
                        string exprPGMtrigger = CreateSELECTExpr("tblHlxPgmTrigger", filterPGMtrigger);
                        // A fresh trigger command is built per PGM on conn2, filtered by the PgmId
                        // just read.
                        IDbCommand commandPGMtrigger = CreateCommand(exprPGMtrigger, conn2);
                        readerPGMtrigger = commandPGMtrigger.ExecuteReader();
                        while (readerPGMtrigger.Read())
                        {
                            // Trigger types other than eZone and eRemoteControl are skipped.
                            // TriggerNum is used directly as an index into the existing
                            // collection, so it must lie within the size the HlxPGMInfo
                            // constructor gave it.
                            switch ((TriggerType)(byte)BaseDB.GetDataReaderItem(readerPGMtrigger, "TriggerType", (byte)0, true))
                            {
                                case TriggerType.eZone:
                                    info.PGM[pgmnum].eZone[(byte)BaseDB.GetDataReaderItem(readerPGMtrigger, "TriggerNum", (byte)0, true)] = FillHlxPGMTriggerWithDataReader(readerPGMtrigger);
                                    break;
                                case TriggerType.eRemoteControl:
                                    info.PGM[pgmnum].eRemoteControl[(byte)BaseDB.GetDataReaderItem(readerPGMtrigger, "TriggerNum", (byte)0, true)] = FillHlxPGMTriggerWithDataReader(readerPGMtrigger);
                                    break;
                            }
                        }
                        // Closing each trigger reader before the next PGM row frees conn2 for the
                        // next trigger query.
                        readerPGMtrigger.Close();
                    }
                }
                finally
                {
                    if (dr != null)
                        dr.Close();
                    // Covers an exception thrown mid-loop, when the trigger reader may still be
                    // open; on normal exit it was already closed.
                    if (readerPGMtrigger != null)
                        readerPGMtrigger.Close();
                    FreeConnection(conn1);
                    FreeConnection(conn2);
                }
            }
        /// <summary>
        /// Returns null when no ViewHlxPanel row matches id. The panel type is read again to pass
        /// 20 or 40 to FillPGM, using the same rule as the constructor. FillPGM runs while this
        /// reader is still open, on its own connections.
        /// </summary>
        public HlxAutomationSettingsInfo GetHlxAutomationSettingsInfo(int id)
        {
            IDbConnection myconn = CreateConnection("GetHlxAutomationSettingsInfo");
            string filter = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string expr = CreateSELECTExpr("ViewHlxPanel", filter);
            IDbCommand command = CreateCommand(expr, myconn);
            
            HlxAutomationSettingsInfo automationinfo = null;
            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();
                if (dr.Read())
                    {
                        automationinfo = FillHlxAutomationSettingsWithDataReader(dr);
                        FillPGM(automationinfo, (byte)BaseDB.GetDataReaderItem(dr, "eHlxPanelType", (byte)eHLXPanelType.HLX20, true) == (byte)eHLXPanelType.HLX20 ? 20 : 40);
                    }
                
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(myconn);
            }
            return automationinfo;
        }

        /// <summary>
        /// Writes rows parent first: the settings row, then for each PGM its row, its read-back ID,
        /// and its trigger rows. The triggers need that ID as their PgmId.
        /// </summary>
        internal void InsertHlxAutomationSettingsInfo(HlxAutomationSettingsInfo info)
        {
            IDbConnection myconn = CreateConnection("InsertHlxAutomationSettingsInfo");

            string expr = CreateINSERTExpr("tblHlxAutomationSettings", FillHlxAutomationSettingsToHashTable(info), true);
            try
            {
                CreateCommand(expr, myconn).ExecuteNonQuery();
                
                for (int i = 0; i < info.PGM.Count; i++)
                    {
                        expr = CreateINSERTExpr("tblHlxPgm", FillHlxPGMToHashTable(info.PGM[i], (byte)i), true);
                        CreateCommand(expr, myconn).ExecuteNonQuery();
                        // The new PGM's ID is taken as the largest PgmId in the table, so this
                        // relies on the row just inserted holding the largest value. A null result
                        // becomes 0.
                        expr = CreateSELECTExpr("tblHlxPgm", "MAX(PgmId)", "");
                        info.PGM[i].ID = (int)((long)(CreateCommand(expr, myconn).ExecuteScalar() ?? 0L));

                        // Remote-control triggers are written before zone triggers, each with
                        // TriggerNum set to its position j.
                        for (int j = 0; j < info.PGM[i].eRemoteControl.Count; j++)
                        {
                            expr = CreateINSERTExpr("tblHlxPgmTrigger", FillHlxPGMTriggerToHashTable(info.PGM[i].eRemoteControl[j], info.PGM[i].ID, TriggerType.eRemoteControl, (byte)j), false);
                            CreateCommand(expr, myconn).ExecuteNonQuery();
                        }
                        for (int j = 0; j < info.PGM[i].eZone.Count; j++)
                        {
                            expr = CreateINSERTExpr("tblHlxPgmTrigger", FillHlxPGMTriggerToHashTable(info.PGM[i].eZone[j], info.PGM[i].ID, TriggerType.eZone, (byte)j), false);
                            CreateCommand(expr, myconn).ExecuteNonQuery();
                        }
                    }
                
            }
            finally
            {
                FreeConnection(myconn);
            }
        }

        /// <summary>
        /// Same as the two-argument overload with hidden set to false.
        /// </summary>
        public void UpdateHlxAutomationSettingsInfo(HlxAutomationSettingsInfo info)
        {
            UpdateHlxAutomationSettingsInfo(info, false);
        }

        /// <summary>
        /// Updates existing rows in place and does not create missing ones. Each PGM is matched by
        /// its PgmId, with PgmNum rewritten from its list index. Each trigger is matched by PgmId,
        /// TriggerNum j and TriggerType.
        /// </summary>
        public void UpdateHlxAutomationSettingsInfo(HlxAutomationSettingsInfo info, bool hidden)
        {
            IDbConnection myconn = CreateConnection("UpdateHlxAutomationSettingsInfo");
            string filter = FilterBuilder("PanelId", info.ID, OperatorsEnum.Equal);
            string expr = CreateUPDATEExpr("tblHlxAutomationSettings", filter, FillHlxAutomationSettingsToHashTable(info));

            try
            {
                CreateCommand(expr, myconn).ExecuteNonQuery();
                for (int i = 0; i < info.PGM.Count; i++)
                {
                    filter = FilterBuilder("PgmId", info.PGM[i].ID, OperatorsEnum.Equal);
                    expr = CreateUPDATEExpr("tblHlxPgm", filter, FillHlxPGMToHashTable(info.PGM[i], (byte)i));
                    CreateCommand(expr, myconn).ExecuteNonQuery();
                    
                    for (int j = 0; j < info.PGM[i].eRemoteControl.Count; j++)
                    {
                        filter = FilterBuilder("PgmId", info.PGM[i].ID, OperatorsEnum.Equal);
                        filter = FilterBuilderConcat(filter, "TriggerNum", j, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
                        filter = FilterBuilderConcat(filter, "TriggerType", TriggerType.eRemoteControl, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
                        expr = CreateUPDATEExpr("tblHlxPgmTrigger", filter, FillHlxPGMTriggerToHashTable(info.PGM[i].eRemoteControl[j], info.PGM[i].ID, TriggerType.eRemoteControl, (byte)j));
                        CreateCommand(expr, myconn).ExecuteNonQuery();
                    }
                    for (int j = 0; j < info.PGM[i].eZone.Count; j++)
                    {
                        filter = FilterBuilder("PgmId", info.PGM[i].ID, OperatorsEnum.Equal);
                        filter = FilterBuilderConcat(filter, "TriggerNum", j, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
                        filter = FilterBuilderConcat(filter, "TriggerType", TriggerType.eZone, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
                        expr = CreateUPDATEExpr("tblHlxPgmTrigger", filter, FillHlxPGMTriggerToHashTable(info.PGM[i].eZone[j], info.PGM[i].ID, TriggerType.eZone, (byte)j));
                        CreateCommand(expr, myconn).ExecuteNonQuery();
                    }
                }
                // Raised only after every statement has run; an exception before this point skips
                // the event. hidden is passed through unchanged.
                RaiseEntityChanged(info, EntityAction.Update, hidden);
            }
            finally
            {
                FreeConnection(myconn);
            }
        }

        /// <summary>
        /// Deletes the settings row first, then walks the panel's tblHlxPgm rows on myconn. For
        /// each row, it deletes that PGM's triggers and then the PGM row itself through myconn2,
        /// because myconn is busy with the open reader.
        /// </summary>
        internal void DeleteHlxAutomationSettingsInfo(int id)
        {
            IDbConnection myconn = CreateConnection("DeleteHlxAutomationSettingsInfo");
            IDbConnection myconn2 = CreateConnection("DeleteHlxAutomationSettingsInfo");
            IDataReader dr = null;
            string filter = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string expr = CreateDELETEExpr("tblHlxAutomationSettings", filter);

            try
            {
                CreateCommand(expr, myconn).ExecuteNonQuery();

                // filter still holds the PanelId condition here. It is reused for this SELECT
                // before being replaced with a PgmId condition inside the loop.
                expr = CreateSELECTExpr("tblHlxPgm", filter);
                IDbCommand command = CreateCommand(expr, myconn);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    filter = FilterBuilder("PgmId", (int)((long)BaseDB.GetDataReaderItem(dr, "PgmId", 0, true)), OperatorsEnum.Equal);
                    expr = CreateDELETEExpr("tblHlxPgmTrigger", filter);
                    CreateCommand(expr, myconn2).ExecuteNonQuery();

                    expr = CreateDELETEExpr("tblHlxPgm", filter);
                    CreateCommand(expr, myconn2).ExecuteNonQuery();
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(myconn);
                FreeConnection(myconn2);
            }
        }

    }
}
