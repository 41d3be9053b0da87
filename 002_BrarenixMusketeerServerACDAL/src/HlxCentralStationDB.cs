/*
 * Reads and writes a panel's central-station settings: one tblHlxCentralStation row per panel,
 * plus primary and secondary tblHlxCSDetails rows told apart by the IsPrimary column. Static
 * helpers map reader rows to info objects and map info objects to column hashtables for the
 * inherited SQL builders. GetHlxCentralStationInfo reads the station fields from ViewHlxPanel,
 * then GetCSDetails attaches the detail records. Insert writes the station, then the primary, then
 * the secondary, reading each detail ID back. Update finds the detail rows by those IDs, so they
 * must already be set by a get or an insert.
 */
using System;
using System.Collections;
using System.Data;
using System.Xml.Serialization;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Each operation opens its own connection and frees it in a finally block; only the update
    /// raises the entity-changed event.
    /// </summary>
    public sealed class HlxCentralStationDB : BaseDB<HlxCentralStationDB>, IHlxCentralStation, IACComm
    {
    
            #region FillObject Functions

            #region HlxCentralStation
            /// <summary>
            /// dtLineTest is stored as a DateTime but exposed as the offset from
            /// BaseEntityInfo.DEFAULT_DATE. Example: a stored DEFAULT_DATE plus 2 hours 30 minutes
            /// becomes a dtLineTest of 02:30:00.
            /// </summary>
            internal static HlxCentralStationInfo FillHlxCentralStationWithDataReader(IDataReader dr)
            {
                HlxCentralStationInfo centralstationinfo =
                    new HlxCentralStationInfo
                        {
                            ID = (int)BaseDB.GetDataReaderItem(dr, "PanelId", 0, true),
                            eCSConnection = (eCSConnection)(byte)BaseDB.GetDataReaderItem(dr, "eCSConnection", (byte)eCSConnection.PrimaryOnly, true),
                            wDialingAttempts = (byte)BaseDB.GetDataReaderItem(dr, "wDialingAttempts", (byte)3, true),
                            wDaysLineTest = (byte)BaseDB.GetDataReaderItem(dr, "wDaysLineTest", (byte)7, true),
                            dtLineTest = (DateTime)BaseDB.GetDataReaderItem(dr, "dtLineTest", BaseEntityInfo.DEFAULT_DATE, true) - BaseEntityInfo.DEFAULT_DATE,
                            wACFailMinutes = (byte)BaseDB.GetDataReaderItem(dr, "wACFailMinutes", (byte)0, true),
                            eProtocol = (eHlxCSProtocol)(byte)BaseDB.GetDataReaderItem(dr, "eProtocol", (byte)eHlxCSProtocol.CID, true),
                            bBitmapFullDuplex = (bool)BaseDB.GetDataReaderItem(dr, "bBitmapFullDuplex", true, true)
                        };
                return centralstationinfo;
            }

            /// <summary>
            /// The inverse of the reader mapping; PanelId is included, so an update rewrites it
            /// with the same value it was filtered on.
            /// </summary>
            private static Hashtable FillHlxCentralStationToHashTable(HlxCentralStationInfo info)
            {
                Hashtable htPars = new Hashtable();

                BaseDB.AddObj2Hash(htPars, "PanelId", info.ID);
                BaseDB.AddObj2Hash(htPars, "eCSConnection", info.eCSConnection);
                BaseDB.AddObj2Hash(htPars, "wDialingAttempts", info.wDialingAttempts);
                BaseDB.AddObj2Hash(htPars, "wDaysLineTest", info.wDaysLineTest);
                // Adds the offset back onto DEFAULT_DATE, so 02:30:00 is stored as DEFAULT_DATE
                // plus 2 hours 30 minutes and reads back unchanged.
                BaseDB.AddObj2Hash(htPars, "dtLineTest", BaseEntityInfo.DEFAULT_DATE + info.dtLineTest);
                BaseDB.AddObj2Hash(htPars, "wACFailMinutes", info.wACFailMinutes);
                BaseDB.AddObj2Hash(htPars, "eProtocol", info.eProtocol);
                BaseDB.AddObj2Hash(htPars, "bBitmapFullDuplex", info.bBitmapFullDuplex);

                return htPars;
            }
            #endregion

            #region HlxCSDetails
            /// <summary>
            /// Maps one tblHlxCSDetails row. CsDetailsId is unboxed as a 64-bit value and narrowed
            /// to int. IsPrimary is not read, because the caller decides which slot the record
            /// fills.
            /// </summary>
            private static HlxCSDetailsInfo FillHlxCSDetailsWithDataReader(IDataReader dr)
            {
                HlxCSDetailsInfo cSDetailsinfo =
                    new HlxCSDetailsInfo
                        {
                            ID = (int)((long)BaseDB.GetDataReaderItem(dr, "CsDetailsId", 0L, true)),
                            PanelId = (int)BaseDB.GetDataReaderItem(dr, "PanelId", 0, true),
                            tPhoneNumber = (string)BaseDB.GetDataReaderItem(dr, "tPhoneNumber", string.Empty, true),
                            iAccountCode = (int)BaseDB.GetDataReaderItem(dr, "iAccountCode", 0xffff, true),
                            bAlarms = (bool)BaseDB.GetDataReaderItem(dr, "bAlarms", true, true),
                            bTroubles = (bool)BaseDB.GetDataReaderItem(dr, "bTroubles", true, true),
                            bAlerts = (bool)BaseDB.GetDataReaderItem(dr, "bAlerts", false, true),
                            bBypass = (bool)BaseDB.GetDataReaderItem(dr, "bBypass", false, true),
                            bArmDisarm = (bool)BaseDB.GetDataReaderItem(dr, "bArmDisarm", false, true),
                            bRestore = (bool)BaseDB.GetDataReaderItem(dr, "bRestore", false, true),
                            eLinkType = (eLinkType)(byte)BaseDB.GetDataReaderItem(dr, "eLinkType", (byte)eLinkType.PSTN, true),
                            bBitmapCallWaitCancel = (bool)BaseDB.GetDataReaderItem(dr, "bBitmapCallWaitCancel", false, true),
                            iAcknowlegeTimeout = (int)BaseDB.GetDataReaderItem(dr, "iAcknowlegeTimeout",30, true),
                            iSignalGain = (int)BaseDB.GetDataReaderItem(dr,"iSignalGain", 1000, true)
                        };
                return cSDetailsinfo;
            }

            /// <summary>
            /// IsPrimary comes from the isprimary argument rather than the object. CsDetailsId is
            /// left out, so an insert leaves it for the table to assign and an update keeps it.
            /// </summary>
            private static Hashtable FillHlxCSDetailsToHashTable(HlxCSDetailsInfo info, bool isprimary)
            {
                Hashtable htPars = new Hashtable();

                BaseDB.AddObj2Hash(htPars, "PanelId", info.PanelId);
                BaseDB.AddObj2Hash(htPars, "IsPrimary", isprimary);
                BaseDB.AddObj2Hash(htPars, "tPhoneNumber", info.tPhoneNumber);
                BaseDB.AddObj2Hash(htPars, "iAccountCode", info.iAccountCode);
                BaseDB.AddObj2Hash(htPars, "bAlarms", info.bAlarms);
                BaseDB.AddObj2Hash(htPars, "bTroubles", info.bTroubles);
                BaseDB.AddObj2Hash(htPars, "bAlerts", info.bAlerts);
                BaseDB.AddObj2Hash(htPars, "bBypass", info.bBypass);
                BaseDB.AddObj2Hash(htPars, "bArmDisarm", info.bArmDisarm);
                BaseDB.AddObj2Hash(htPars, "bRestore", info.bRestore);
                BaseDB.AddObj2Hash(htPars, "eLinkType", info.eLinkType);
                BaseDB.AddObj2Hash(htPars, "bBitmapCallWaitCancel", info.bBitmapCallWaitCancel);
                BaseDB.AddObj2Hash(htPars, "iAcknowlegeTimeout", info.iAcknowlegeTimeout);
                BaseDB.AddObj2Hash(htPars, "iSignalGain", info.iSignalGain);

                return htPars;
            }

            #endregion

            #endregion

        /// <summary>
        /// Runs two queries on one connection, reusing the PanelId filter with IsPrimary true and
        /// then false. When a query finds no row, the matching CSPrimary or CSSecondary property is
        /// left as it was.
        /// </summary>
        internal void GetCSDetails(HlxCentralStationInfo info)
            {
                IDbConnection myconn = CreateConnection("GetCSDetails");
                string filter = FilterBuilder("PanelId", info.ID, OperatorsEnum.Equal);
                string expr = CreateSELECTExpr("tblHlxCSDetails", FilterBuilderConcat(filter, "IsPrimary", true, OperatorsEnum.Equal, false, null, RelationsEnum.And, true));
                IDbCommand command = CreateCommand(expr, myconn);

                IDataReader dr = null;
                try
                {
                    dr = command.ExecuteReader();
                    if (dr.Read())
                    {
                        info.CSPrimary = FillHlxCSDetailsWithDataReader(dr);
                    }
                    // The first reader must be closed before the second ExecuteReader on the same
                    // connection.
                    dr.Close();
                    expr = CreateSELECTExpr("tblHlxCSDetails", FilterBuilderConcat(filter, "IsPrimary", false, OperatorsEnum.Equal, false, null, RelationsEnum.And, true));
                    command = CreateCommand(expr, myconn);

                    dr = command.ExecuteReader();
                    if (dr.Read())
                    {
                        info.CSSecondary = FillHlxCSDetailsWithDataReader(dr);
                    }
                }
                finally
                {
                    if (dr != null)
                        dr.Close();
                    FreeConnection(myconn);
                }
            }
        /// <summary>
        /// Returns null when no ViewHlxPanel row matches id. GetCSDetails opens its own connection
        /// while this reader is still open.
        /// </summary>
        public HlxCentralStationInfo GetHlxCentralStationInfo(int id)
        {
            IDbConnection myconn = CreateConnection("GetHlxCentralStationInfo");
            string filter = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string expr = CreateSELECTExpr("ViewHlxPanel", filter);
            IDbCommand command = CreateCommand(expr, myconn);

            HlxCentralStationInfo centralstationinfo = null;
            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    centralstationinfo = FillHlxCentralStationWithDataReader(dr);
                    GetCSDetails(centralstationinfo);
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(myconn);
            }
            return centralstationinfo;
        }

        /// <summary>
        /// Inserts the station row, then the primary and the secondary detail rows, reading back
        /// each detail ID as the table's largest CSDetailsId. Any exception is logged and
        /// rethrown to the caller.
        /// </summary>
        internal void InsertHlxCentralStationInfo(HlxCentralStationInfo info)
        {
            IDbConnection myconn = CreateConnection("InsertHlxCentralStationInfo");
            try
            {
                string expr = CreateINSERTExpr("tblHlxCentralStation", FillHlxCentralStationToHashTable(info), true);
                CreateCommand(expr, myconn).ExecuteNonQuery();

                // CSPrimary and CSSecondary must both be set; a null here throws, and the
                // exception is logged and rethrown below.
                expr = CreateINSERTExpr("tblHlxCSDetails", FillHlxCSDetailsToHashTable(info.CSPrimary, true), true);
                CreateCommand(expr, myconn).ExecuteNonQuery();
                // Takes the largest CsDetailsId as the new row's ID, so the row just inserted must
                // hold the largest value. A null result becomes 0.
                expr = CreateSELECTExpr("tblHlxCSDetails", "MAX(CSDetailsId)", "");
                info.CSPrimary.ID = (int)((long)(CreateCommand(expr, myconn).ExecuteScalar() ?? 0L));

                expr = CreateINSERTExpr("tblHlxCSDetails", FillHlxCSDetailsToHashTable(info.CSSecondary, false), true);
                CreateCommand(expr, myconn).ExecuteNonQuery();
                expr = CreateSELECTExpr("tblHlxCSDetails", "MAX(CSDetailsId)", "");
                info.CSSecondary.ID = (int)((long) (CreateCommand(expr, myconn).ExecuteScalar() ?? 0L));
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e, true);
                // A bare throw rethrows the same exception with its original stack trace.
                throw;
            }
            finally
            {
                FreeConnection(myconn);
            }
        }

        /// <summary>
        /// Same as the two-argument overload with hidden set to false.
        /// </summary>
        public void UpdateHlxCentralStationInfo(HlxCentralStationInfo info)
        {
            UpdateHlxCentralStationInfo(info, false);
        }

        /// <summary>
        /// Updates the station row by PanelId and each detail row by its CsDetailsId, rewriting
        /// IsPrimary from the slot the record came from. The event is raised only after all three
        /// statements succeed, with hidden passed through unchanged.
        /// </summary>
        public void UpdateHlxCentralStationInfo(HlxCentralStationInfo info, bool hidden)
        {
            IDbConnection myconn = CreateConnection("UpdateHlxCentralStationInfo");
            string filter = FilterBuilder("PanelId", info.ID, OperatorsEnum.Equal);
            string expr = CreateUPDATEExpr("tblHlxCentralStation", filter, FillHlxCentralStationToHashTable(info));

            try
            {
                CreateCommand(expr, myconn).ExecuteNonQuery();

                expr = CreateUPDATEExpr("tblHlxCSDetails", FilterBuilder("CsDetailsId", info.CSPrimary.ID, OperatorsEnum.Equal), FillHlxCSDetailsToHashTable(info.CSPrimary, true));
                CreateCommand(expr, myconn).ExecuteNonQuery();

                expr = CreateUPDATEExpr("tblHlxCSDetails", FilterBuilder("CsDetailsId", info.CSSecondary.ID, OperatorsEnum.Equal), FillHlxCSDetailsToHashTable(info.CSSecondary, false));
                CreateCommand(expr, myconn).ExecuteNonQuery();
                RaiseEntityChanged(info, EntityAction.Update, hidden);
            }
            finally
            {
                FreeConnection(myconn);
            }
        }

        /// <summary>
        /// Both tables carry PanelId, so the one filter deletes the station row and then both of
        /// its detail rows.
        /// </summary>
        internal void DeleteHlxCentralStationInfo(int id)
        {
            IDbConnection myconn = CreateConnection("DeleteHlxCentralStationInfo");
            string filter = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string expr = CreateDELETEExpr("tblHlxCentralStation", filter); 

            try
            {
                CreateCommand(expr, myconn).ExecuteNonQuery();

                // Reuses the PanelId filter, so both the primary and the secondary rows for the
                // panel are removed in one statement.
                expr = CreateDELETEExpr("tblHlxCSDetails", filter);
                CreateCommand(expr, myconn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(myconn);
            }
        }

    }
}
