/*
 * Keeps the auto-arming schedules of panels, each row stored under a slot number (AutoArmingNum)
 * equal to its position in the array callers pass. GetHlxAutoArmingInfos reads the rows of a panel
 * back into a seven-slot array and fills gaps with empty objects. Insert and update write the
 * array using the index as slot number, so array order is what ties objects to rows. Of the write
 * methods, only update raises an entity-changed event.
 */
#region - USE -

using System;
using System.Collections;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

#endregion

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class HlxAutoArmingDB : BaseDB<HlxAutoArmingDB>, IHlxAutoArming, IACComm
    {
        /// <summary>
        /// The id is unboxed as long before narrowing to int, since a boxed 64-bit value cannot be
        /// unboxed straight to int; the arm mode is likewise unboxed as byte, then converted to
        /// eArmMode. The slot number is not mapped here, because the caller uses it as the array
        /// index.
        /// </summary>
        private static HlxAutoArmingInfo FillHlxAutoArmingWithDataReader(IDataReader dr)
        {
            HlxAutoArmingInfo tInfo = new HlxAutoArmingInfo
            {
                ID = (int)(long)GetDataReaderItem(dr, HlxAutoArmingInfo.COLUMN_AUTOARMINGID, 0L),
                PanelId = (int)GetDataReaderItem(dr, HlxAutoArmingInfo.COLUMN_PANELID, 0),
                eArmMode = (eArmMode)(byte)GetDataReaderItem(dr, HlxAutoArmingInfo.COLUMN_eArmMode, byte.MinValue),
                dtArmTime = (DateTime)GetDataReaderItem(dr, HlxAutoArmingInfo.COLUMN_dtArmTime, BaseEntityInfo.DEFAULT_DATE),
                iArmDuration = (short)GetDataReaderItem(dr, HlxAutoArmingInfo.COLUMN_iArmDuration, (short)0)
            };
            return tInfo;
        }

        /// <summary>
        /// The slot number comes from the caller's array index rather than from info, and the id is
        /// left out; InsertHlxAutoArmingInfos reads the id back after each insert.
        /// </summary>
        private static Hashtable FillHlxAutoArmingToHashTable(HlxAutoArmingInfo info, byte num)
        {
            Hashtable htVariable = new Hashtable();
            AddObj2Hash(htVariable, HlxAutoArmingInfo.COLUMN_PANELID, info.PanelId);
            AddObj2Hash(htVariable, HlxAutoArmingInfo.COLUMN_AUTOARMINGNUM, num);
            AddObj2Hash(htVariable, HlxAutoArmingInfo.COLUMN_eArmMode, info.eArmMode);
            AddObj2Hash(htVariable, HlxAutoArmingInfo.COLUMN_dtArmTime, info.dtArmTime);
            AddObj2Hash(htVariable, HlxAutoArmingInfo.COLUMN_iArmDuration, info.iArmDuration);
            return htVariable;
        }

        /// <summary>
        /// Gets all the Auto arming entities of a given panel as an array ordered by the ArmingNum index
        /// </summary>
        /// <param name="panelid">The panel id.</param>
        /// <returns>HlxAutoArmingInfo[].</returns>
        public HlxAutoArmingInfo[] GetHlxAutoArmingInfos(int panelid)
        {
            IDbConnection dbConn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            string flt = FilterBuilder(HlxAutoArmingInfo.COLUMN_PANELID, panelid, OperatorsEnum.Equal);
            string strQry = CreateSELECTExpr(HlxAutoArmingInfo.ENTITY_NAME, flt);
            IDbCommand command = CreateCommand(strQry, dbConn);
            // Seven fixed slots indexed by the stored slot number, so stored numbers must lie in 0
            // to 6; a value of 7 or more throws IndexOutOfRangeException.
            HlxAutoArmingInfo[] result = new HlxAutoArmingInfo[7];
            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    // Rows are placed by slot number, not by read order: a row with slot 3 lands
                    // in result[3] wherever it comes in the result set, and a later row with the
                    // same slot overwrites an earlier one.
                    result[(byte)GetDataReaderItem(dr, HlxAutoArmingInfo.COLUMN_AUTOARMINGNUM, (byte)0)] = FillHlxAutoArmingWithDataReader(dr);
                }
                //Fill empty slots
                for (int i = 0; i < result.Length; i++)
                    if (result[i] == null)
                        result[i] = new HlxAutoArmingInfo();
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbConn);
            }
            return result;
        }

        /// <summary>
        /// Inserts an array of HlxAutoArmingInfo
        /// </summary>
        /// <param name="infos">HlxAutoArmingInfo[]</param>
        internal void InsertHlxAutoArmingInfos(HlxAutoArmingInfo[] infos)
        {
            IDbConnection dbConn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            try
            {
                for (int i = 0; i < infos.Length; i++)
                {
                    // Index i becomes the slot number, e.g. infos[2] is stored with AutoArmingNum
                    // 2, matching where GetHlxAutoArmingInfos will place it.
                    string strQry = CreateINSERTExpr(HlxAutoArmingInfo.ENTITY_NAME, FillHlxAutoArmingToHashTable(infos[i], (byte)i), false);
                    CreateCommand(strQry, dbConn).ExecuteNonQuery();
                    // After each insert, reads the highest AutoarmingId in the table and stores it
                    // in infos[i].ID; a null scalar becomes 0 before the long-to-int narrowing.
                    strQry = CreateSELECTExpr(HlxAutoArmingInfo.ENTITY_NAME, "MAX(AutoarmingId)", "", "", 0);
                    infos[i].ID = (int)(long)(CreateCommand(strQry, dbConn).ExecuteScalar() ?? 0L);
                }
            }
            finally
            {
                FreeConnection(dbConn);
            }
        }

        /// <summary>
        /// Updates an array of HlxAutoArmingInfo
        /// </summary>
        /// <param name="infos">Updates an array of HlxAutoArmingInfo</param>
        public void UpdateHlxAutoArmingInfos(HlxAutoArmingInfo[] infos)
        {
            UpdateHlxAutoArmingInfos(infos, false);
        }

        /// <summary>
        /// Updates an array of HlxAutoArmingInfo
        /// </summary>
        /// <param name="infos">Updates an array of HlxAutoArmingInfo</param>
        /// <param name="hidden">if set to <c>true</c> [hidden].</param>
        public void UpdateHlxAutoArmingInfos(HlxAutoArmingInfo[] infos, bool hidden)
        {
            IDbConnection dbConn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            try
            {
                for (int i = 0; i < infos.Length; i++)
                {
                    // Rows are matched by panel and slot, so infos must be in the same slot order
                    // used at insert; the ID field plays no part in the match.
                    string flt = FilterBuilder(HlxAutoArmingInfo.COLUMN_PANELID, infos[i].PanelId, OperatorsEnum.Equal);
                    flt = FilterBuilderConcat(flt, HlxAutoArmingInfo.COLUMN_AUTOARMINGNUM, i, OperatorsEnum.Equal);
                    string strQry = CreateUPDATEExpr(HlxAutoArmingInfo.ENTITY_NAME, flt, FillHlxAutoArmingToHashTable(infos[i], (byte)i));
                    CreateCommand(strQry, dbConn).ExecuteNonQuery();
                }
                // A single event covers the whole array and is raised only after every update has
                // run; hidden is passed straight through to RaiseEntityChanged.
                RaiseEntityChanged(infos, EntityAction.Update, hidden); //no need to check if it corresponds to filter, since it is entity specific
            }
            finally
            {
                FreeConnection(dbConn);
            }
        }

        /// <summary>
        /// Deletes the specified HlxAutoArmingInfo array by panel id
        /// </summary>
        /// <param name="id">The panel id</param>
        internal void DeleteHlxAutoArmingInfos(int id)
        {
            IDbConnection dbConn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            string flt = FilterBuilder(HlxAutoArmingInfo.COLUMN_PANELID, id, OperatorsEnum.Equal);
            // The table name is given here as a literal rather than ENTITY_NAME; every row of the
            // panel is removed and no event is raised.
            string strQry = CreateDELETEExpr("tblHlxAutoArming", flt);
            try
            {
                CreateCommand(strQry, dbConn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(dbConn);
            }
        }
    }
}
