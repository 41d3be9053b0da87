/*
 * Stores and reads rows that link a link id and a PC name to a popup id, mapping each row to an
 * HLXACLinkVideoPopupInfo through the query builders of BaseDB. Reads turn each data-reader row
 * into an object via FillHLXACLinkWithDataReader. Writes turn an object into a column-to-value
 * Hashtable via FillHLXACLinkToHashTable. Every public method opens its own connection and frees
 * it in a finally block, so a failing query still releases it. Insert, update and delete raise an
 * entity-changed event only after their command has run without throwing.
 */
#region - USE -

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

#endregion

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class HLXACLinkVideoPopupDB : BaseDB<HLXACLinkVideoPopupDB>, IHLXACLinkVideoPopup
    {
        
        /// <summary>
        /// Maps the current reader row to an object, passing a fallback (0 or an empty string) for
        /// each column; each cast must match the type GetDataReaderItem returns, or the unboxing
        /// throws InvalidCastException.
        /// </summary>
        private static HLXACLinkVideoPopupInfo FillHLXACLinkWithDataReader(IDataReader dr)
        {
            HLXACLinkVideoPopupInfo tInfo = new HLXACLinkVideoPopupInfo
            {
                IdHLXACLink = (int)GetDataReaderItem(dr, HLXACLinkVideoPopupInfo.COLUMN_IdHLXACLink, 0),
                tPCName = (String) GetDataReaderItem(dr, HLXACLinkVideoPopupInfo.COLUMN_tPCName, string.Empty),
                ID = (int)GetDataReaderItem(dr, HLXACLinkVideoPopupInfo.COLUMN_IdPopup,0)

            };

            return tInfo;

        }

        /// <summary>
        /// Builds the column map used by both INSERT and UPDATE; it carries the popup id, so
        /// info.ID must be set before this is called.
        /// </summary>
        private static Hashtable FillHLXACLinkToHashTable(HLXACLinkVideoPopupInfo info)
        {
            Hashtable htVariable = new Hashtable();
            AddObj2Hash(htVariable, HLXACLinkVideoPopupInfo.COLUMN_IdHLXACLink, info.IdHLXACLink);
            AddObj2Hash(htVariable, HLXACLinkVideoPopupInfo.COLUMN_tPCName, info.tPCName);
            AddObj2Hash(htVariable, HLXACLinkVideoPopupInfo.COLUMN_IdPopup, info.ID);
            

            return htVariable;
        }
        /// <summary>
        ///   Gets the h LXAC link video popup information.
        /// </summary>
        /// <param name = "linkid">The linkid.</param>
        /// <returns>HLXACLinkVideoPopupInfo.</returns>
        public HLXACLinkVideoPopupInfo[] GetHLXACLinkVideoPopupInfoLinkId(int linkid)
        {
            // Filters on link id alone, so the rows of every PC for that link come back; no match
            // gives an empty array, not null.
            string flt = FilterBuilder(HLXACLinkVideoPopupInfo.COLUMN_IdHLXACLink, linkid, OperatorsEnum.Equal);

            IDbConnection dbConn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            string strQry = CreateSELECTExpr(HLXACLinkVideoPopupInfo.ENTITY_NAME, flt);
            IDbCommand command = CreateCommand(strQry, dbConn);
            IDataReader dr = null;

            List<HLXACLinkVideoPopupInfo> listPopups = new List<HLXACLinkVideoPopupInfo>();
            try
            {
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    listPopups.Add(FillHLXACLinkWithDataReader(dr));
                }

                return listPopups.ToArray();
            }
            finally
            {
                // Runs whether the read succeeds or throws: the reader is closed first, then the
                // connection is released.
                if (dr != null) dr.Close();
                FreeConnection(dbConn);

            }
        }
        /// <summary>
        ///   Gets the h LXAC link video popup information.
        /// </summary>
        /// <param name = "linkid">The linkid.</param>
        /// <param name = "pc">The pc.</param>
        /// <returns>HLXACLinkVideoPopupInfo.</returns>
        public HLXACLinkVideoPopupInfo GetHLXACLinkVideoPopupInfoLinkIdPC(int linkid, string pc)
        {
            // Link id and PC name are combined into one filter; the single-row lookup returns the
            // first matching row, or null if none matches.
            string flt = FilterBuilder(HLXACLinkVideoPopupInfo.COLUMN_IdHLXACLink, linkid, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, HLXACLinkVideoPopupInfo.COLUMN_tPCName, pc, OperatorsEnum.Equal);
            return GetHLXACLinkVideoPopupInfo(flt);

        }
        /// <summary>
        ///   Gets the free ID.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public int GetFreeID()
        {
            // Delegates to BaseDB.GetID for an unused popup id; InsertHLXACLinkVideoPopupInfo
            // calls this just before building its INSERT.
            return GetID(HLXACLinkVideoPopupInfo.ENTITY_NAME, HLXACLinkVideoPopupInfo.COLUMN_IdPopup, Int32.MaxValue, string.Empty, false);
        }

        /// <summary>
        ///   Gets the h LXAC link video popup information.
        /// </summary>
        /// <param name = "flt">The FLT.</param>
        /// <returns>HLXACLinkVideoPopupInfo.</returns>
        private HLXACLinkVideoPopupInfo GetHLXACLinkVideoPopupInfo(string flt)
        {

            IDbConnection dbConn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            string strQry = CreateSELECTExpr(HLXACLinkVideoPopupInfo.ENTITY_NAME, flt);
            IDbCommand command = CreateCommand(strQry, dbConn);
            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();
                // Only the first row is mapped; an empty result yields null, which callers must
                // handle.
                return (dr.Read()) ? FillHLXACLinkWithDataReader(dr) : null;
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbConn);

            }

        }
        /// <summary>
        ///   Gets the h LXAC link video popup information.
        /// </summary>
        /// <param name = "flt">The FLT.</param>
        /// <returns>HLXACLinkVideoPopupInfo.</returns>
        private HLXACLinkVideoPopupInfo[] GetHLXACLinkVideoPopupInfos(string flt)
        {
            // Same read loop as the link-id lookup but for any filter;
            // DeleteHLXAcLinkVideoPopupInfos uses it to capture rows before removing them.
            IDbConnection dbConn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            string strQry = CreateSELECTExpr(HLXACLinkVideoPopupInfo.ENTITY_NAME, flt);
            IDbCommand command = CreateCommand(strQry, dbConn);
            IDataReader dr = null;
            List<HLXACLinkVideoPopupInfo> listPopups = new List<HLXACLinkVideoPopupInfo>();
            try
            {
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    listPopups.Add(FillHLXACLinkWithDataReader(dr));
                }
                return listPopups.ToArray(); ;
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbConn);

            }

        }

        #region IHLXACLinkVideoPopup Members

        /// <summary>
        ///   Inserts the h LXAC link video popup information.
        /// </summary>
        /// <param name = "info">The information.</param>
        /// <returns>HLXACLinkVideoPopupInfo.</returns>
        public HLXACLinkVideoPopupInfo InsertHLXACLinkVideoPopupInfo(HLXACLinkVideoPopupInfo info)
        {
            IDbConnection dbConn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            
            try
            {
                // The id must be assigned before FillHLXACLinkToHashTable runs, because the
                // hashtable carries it into the INSERT; the caller's own object is changed and
                // returned.
                info.ID = GetFreeID();
                string strQry = CreateINSERTExpr(HLXACLinkVideoPopupInfo.ENTITY_NAME, FillHLXACLinkToHashTable(info), false);
                CreateCommand(strQry, dbConn).ExecuteNonQuery();
                // Reached only if ExecuteNonQuery did not throw, so listeners never hear of a
                // failed insert.
                RaiseEntityChanged(info, EntityAction.Insert); //no need to check if it corresponds to filter, since it is entity specific
                return info;
            }
            finally
            {
                FreeConnection(dbConn);
            }
        }
        /// <summary>
        ///   Updates the h LXAC link video popup information.
        /// </summary>
        /// <param name = "info">The information.</param>
        public void UpdateHLXACLinkVideoPopupInfo(HLXACLinkVideoPopupInfo info)
        {
            IDbConnection dbConn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            try
            {
                // Rows are matched by popup id, so info.ID must already hold a stored id; the SET
                // list rewrites link id and PC name and writes the popup id back with its own
                // value.
                string flt = FilterBuilder(HLXACLinkVideoPopupInfo.COLUMN_IdPopup, info.ID, OperatorsEnum.Equal);
                string strQry = CreateUPDATEExpr(HLXACLinkVideoPopupInfo.ENTITY_NAME, flt, FillHLXACLinkToHashTable(info));
                CreateCommand(strQry, dbConn).ExecuteNonQuery();
                // The affected-row count is not checked, so the update event is raised even when
                // no row matched the id.
                RaiseEntityChanged(info, EntityAction.Update); //no need to check if it corresponds to filter, since it is entity specific
            }
            finally
            {
                FreeConnection(dbConn);
            }
        }
        /// <summary>
        ///   Deletes the h LXAC link video popup information link identifier.
        /// </summary>
        /// <param name = "id">The identifier.</param>
        public void DeleteHLXACLinkVideoPopupInfoLinkId(int id)
        {
            // Removes every row for the link, whatever the PC.
            string flt = FilterBuilder(HLXACLinkVideoPopupInfo.COLUMN_IdHLXACLink, id, OperatorsEnum.Equal);

            DeleteHLXAcLinkVideoPopupInfos(flt);

        }
        /// <summary>
        ///   Deletes the h LXAC link video popup information link identifier pc.
        /// </summary>
        /// <param name = "id">The identifier.</param>
        /// <param name = "pc">The pc.</param>
        public void DeleteHLXACLinkVideoPopupInfoLinkIdPC(int id, string pc)
        {
            string flt = FilterBuilder(HLXACLinkVideoPopupInfo.COLUMN_IdHLXACLink, id, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, HLXACLinkVideoPopupInfo.COLUMN_tPCName, pc, OperatorsEnum.Equal);
            DeleteHLXAcLinkVideoPopupInfos(flt);
        }

        private void DeleteHLXAcLinkVideoPopupInfos(string flt)
        {
            IDbConnection dbConn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            // Matching rows are read before the delete so the event can carry the removed
            // entities; this read opens and frees its own connection, apart from dbConn.
            HLXACLinkVideoPopupInfo[] infos =GetHLXACLinkVideoPopupInfos(flt);
            string strQry = CreateDELETEExpr(HLXACLinkVideoPopupInfo.ENTITY_NAME, flt);

            try
            {
                CreateCommand(strQry, dbConn).ExecuteNonQuery();
                // No event is raised when nothing matched, e.g. deleting a link id that has no
                // popups.
                if (infos.Length!=0)
                    RaiseEntityChanged(infos, EntityAction.Delete);
            }
            finally
            {
                FreeConnection(dbConn);
            }

        }
        #endregion
    }
}
