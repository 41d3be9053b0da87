/*
 * Maps an HLX panel's private-reporting settings between rows of tblHlxPrivateReporting and
 * HlxPrivateReportingInfo objects. Rows are keyed by PanelId together with wTypeReporting, so
 * reads and updates address one reporting type of a panel, while the delete removes every type of
 * that panel. Reads go through FillHlxPrivateReportingWithDataReader, and the insert and the
 * update build their column-to-value map with FillHlxPrivateReportingToHashTable. Each call opens
 * its own connection and frees it in a finally block, and only the update raises an entity-changed
 * event.
 */
using System;
using System.Collections;
using System.Data;

using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Server.ACDAL
{
    ///<summary>
    /// class HlxPrivateReportingDB 
    ///</summary> 
    public sealed class HlxPrivateReportingDB : BaseDB<HlxPrivateReportingDB>, Brarenix.Musketeer.Shared.ACCSInterface.IHlxPrivateReporting
    {
        #region Private methods

        ///<summary>
        /// Method FillHlxPrivateReportingWithDataReader
        ///</summary> 
        private static HlxPrivateReportingInfo FillHlxPrivateReportingWithDataReader(IDataReader dr)
        {
            // Each enum column is unboxed as byte before the enum cast, so the value
            // GetDataReaderItem hands back must be a boxed byte; any other boxed type throws
            // InvalidCastException. PanelId becomes the entity ID.
            HlxPrivateReportingInfo info =
                new HlxPrivateReportingInfo
                {

                    ID = (int)GetDataReaderItem(dr,"PanelId", default(int), true),
                    eAlarms = (eAlarmReporting)(byte)GetDataReaderItem(dr,"eAlarms", default(byte), true),
                    eTroubles = (eAlarmReporting)(byte)GetDataReaderItem(dr,"eTroubles", default(byte), true),
                    eAlerts = (eAlarmReporting)(byte)GetDataReaderItem(dr,"eAlerts", default(byte), true),
                    eArmDisarm = (eAlarmReporting)(byte)GetDataReaderItem(dr,"eArmDisarm", default(byte), true),
                    eRestore = (eAlarmReporting)(byte)GetDataReaderItem(dr,"eRestore", default(byte), true),
                    eBypass = (eAlarmReporting)(byte)GetDataReaderItem(dr,"eBypass", default(byte), true),
                    wDailingAttempts = (Byte)GetDataReaderItem(dr,"wDailingAttempts", default(Byte), true),
                    eLinkType = (eLinkType)(byte)GetDataReaderItem(dr, "eLinkType", default(byte), true)
                };
  
            // Phone columns are numbered from 1: with a list holding 3 entries the loop reads
            // PhoneNumber1, PhoneNumber2 and PhoneNumber3 into slots 0 to 2. How many columns are
            // read depends on the number of entries already in arrPhoneNumber, not on the row.
            for (int i = 0; i < info.arrPhoneNumber.Count; ++i)
            {
                info.arrPhoneNumber[i] =
                   (string)GetDataReaderItem(dr,"PhoneNumber" + (i + 1),string.Empty,true);
            }
            return info;
        }



        ///<summary>
        /// Method FillHlxPrivateReportingToHashTable
        ///</summary> 
        private static Hashtable FillHlxPrivateReportingToHashTable(HlxPrivateReportingInfo info, eHlxReportingType type)
        {
            Hashtable hash = new Hashtable();
            AddObj2Hash(hash, "PanelId", info.ID);
            // Writes the same PhoneNumber1..N names the reader uses, one per list entry, so the
            // table needs a column for each entry.
            for (int i = 0; i < info.arrPhoneNumber.Count; ++i)
            {
                AddObj2Hash(hash, "PhoneNumber" + (i + 1), info.arrPhoneNumber[i]);
            }
            AddObj2Hash(hash, "eAlarms", info.eAlarms);
            AddObj2Hash(hash,"eTroubles", info.eTroubles);
            AddObj2Hash(hash, "eAlerts", info.eAlerts);
            AddObj2Hash(hash, "eArmDisarm", info.eArmDisarm);
            AddObj2Hash(hash, "eRestore", info.eRestore);
            AddObj2Hash(hash, "eBypass", info.eBypass);
            AddObj2Hash(hash, "wDailingAttempts", info.wDailingAttempts);
            AddObj2Hash(hash, "eLinkType", info.eLinkType);
            // The reporting type is not held by the entity, so it is written here from the
            // argument; it is the value that separates the rows of one panel.
            AddObj2Hash(hash, "wTypeReporting", type);
            return hash;
        }

        #endregion

        #region Public methods
        ///<summary>
        /// Method GetHlxPrivateReportingInfo
        ///</summary> 
        public HlxPrivateReportingInfo GetHlxPrivateReportingInfo(int id, eHlxReportingType type)
        {
            IDbConnection conn = CreateConnection("GetHlxPrivateReportingInfo");

            string flt = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            // Adds a condition on wTypeReporting to the PanelId filter, so only the row for this
            // reporting type is read.
            flt = FilterBuilderConcat(flt, "wTypeReporting", type, OperatorsEnum.Equal);
            string sql = CreateSELECTExpr("tblHlxPrivateReporting", flt);

            IDbCommand cmnd = CreateCommand(sql, conn);
            IDataReader dr = null;
            try
            {
                dr = cmnd.ExecuteReader();
                // Only the first matching row is used. When none exists, a fresh entity carrying
                // just the panel ID is returned instead of null, so callers get an object to edit.
                if (dr.Read())
                    return FillHlxPrivateReportingWithDataReader(dr);
                else
                {
                    HlxPrivateReportingInfo info = new HlxPrivateReportingInfo();
                    info.ID = id;  
                    return info;
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(conn);
            }
        }

        ///<summary>
        /// Method InsertHlxPrivateReportingInfo
        ///</summary> 
        internal void InsertHlxPrivateReportingInfo(HlxPrivateReportingInfo info, eHlxReportingType type)
        {
            IDbConnection conn = CreateConnection("InsertHlxPrivateReportingInfo");

            try
            {
                string sql = CreateINSERTExpr("tblHlxPrivateReporting", FillHlxPrivateReportingToHashTable(info, type), true);
                IDbCommand cmnd = CreateCommand(sql, conn);
                cmnd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Any failure of the insert is logged and swallowed, so the caller sees no
                // exception; no entity-changed event is raised in either case.
                RILCommonDebug.ErrorLog(ex);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        ///<summary>
        /// Method UpdateHlxPrivateReportingInfo
        ///</summary> 
        public void UpdateHlxPrivateReportingInfo(HlxPrivateReportingInfo info, eHlxReportingType type)
        {
            this.UpdateHlxPrivateReportingInfo(info, type, false);
        }
        /// <summary>
        /// The hidden flag is passed to RaiseEntityChanged, and the two-argument overload above
        /// passes false. The filter matches PanelId and reporting type, so only that type's row
        /// changes, and the type is also written back into wTypeReporting.
        /// </summary>
        public void UpdateHlxPrivateReportingInfo(HlxPrivateReportingInfo info, eHlxReportingType type, bool hidden)
        {
            IDbConnection conn = CreateConnection("UpdateHlxPrivateReportingInfo");

            string flt = FilterBuilder("PanelId", info.ID, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "wTypeReporting", type, OperatorsEnum.Equal);
            string sql = CreateUPDATEExpr("tblHlxPrivateReporting", flt, FillHlxPrivateReportingToHashTable(info, type));

            try
            {
                IDbCommand cmnd = CreateCommand(sql, conn);
                cmnd.ExecuteNonQuery();
                RaiseEntityChanged(info, EntityAction.Update, hidden);
            }
            finally
            {
                FreeConnection(conn);
            }
        }
  
        ///<summary>
        /// Method DeleteHlxPrivateReportingInfo
        ///</summary> 
        internal void DeleteHlxPrivateReportingInfo(int id)
        {
            IDbConnection conn = CreateConnection("DeleteHlxPrivateReportingInfo");

            // The filter has PanelId only, so rows of every reporting type for the panel are
            // deleted; no entity-changed event is raised.
            string flt = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string sql = CreateDELETEExpr("tblHlxPrivateReporting", flt);

            try
            {
                IDbCommand cmnd = CreateCommand(sql, conn);
                cmnd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }
    }
    #endregion

}
