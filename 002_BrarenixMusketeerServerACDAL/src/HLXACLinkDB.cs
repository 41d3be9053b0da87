/*
 * Reads and writes HLX AC link records, each holding an HLX panel, an event type, a destination
 * and camera options. Reads merge three sources: ViewHLXACLink, ViewHLXCameraLink and the
 * tblHLXACLink rows whose eCameraType is HikVision. Each row is mapped through
 * FillHLXACLinkWithDataReader, and writes go to tblHLXACLink through FillHLXACLinkToHashTable.
 * Insert and update read the saved link back through GetHLXACLinkInfoByID and raise an
 * entity-changed event. All deletes share one filter-based path, which also removes the video
 * popups of each deleted link.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Linq;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class HLXACLinkDB : BaseDB<HLXACLinkDB>, IHLXACLink, IGeneralCComm, IACComm
    {
        #region Private Methods
        /** @brief Read one record from data reader and fill to entity
         *	@param dr Data Reader of Hyperion entity
         *	@return A struct which represents the HLX AC Link 
         *	@see HLXACLinkInfo
         *	@date 18/03/2014
         */
        private static HLXACLinkInfo FillHLXACLinkWithDataReader(IDataReader dr)
        {
            // Enum columns are unboxed as Int16 (eCameraType as byte) before the enum cast, so the
            // object GetDataReaderItem returns must be exactly that boxed type or the cast throws.
            // The third argument of each call is the fallback value passed to GetDataReaderItem.
            var res = new HLXACLinkInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdHLXACLink", 0),
                PanelId = (int)GetDataReaderItem(dr, "PanelId", 0, true),
                HLXPanelId = (int)GetDataReaderItem(dr, "HlxPanelId", 0),
                eHlxEventTypeLink = (eHlxEventType)(Int16)GetDataReaderItem(dr, "eHlxEventTypeLink", (Int16)0),
                eHLXACLinkDestinType = (eHLXACLinkDestinationType)(Int16)GetDataReaderItem(dr, "eHLXACLinkDestinType", (Int16)0),
                DestinationId = (int)GetDataReaderItem(dr, "DestinationId", 0),
                DestinationSubId = (int)GetDataReaderItem(dr, "DestinationSubId", 0), 
                eCameraPopupOption = (eCameraPopupOption)(Int16)GetDataReaderItem(dr, "eCameraPopupOption", (Int16)0),
                eCameraCloseWindow = (eCameraCloseWindow)(Int16)GetDataReaderItem(dr, "eCameraCloseWindow", (Int16)0),
                dtCameraTimeClose = (DateTime)GetDataReaderItem(dr, "dtCameraTimeClose", BaseEntityInfo.DEFAULT_DATE),
                wOperation = (byte)GetDataReaderItem(dr, "wOperation", (byte)0),
                tEventDesc= (string)GetDataReaderItem(dr, "tEventDesc", ""),
                // The event description is the link's text in the links grid and tree node.
                tDesc = (string)GetDataReaderItem(dr, "tEventDesc", ""),
                dtTime = (DateTime)GetDataReaderItem(dr, "dtTime", BaseEntityInfo.DEFAULT_DATE),
                bEnabled = (bool)GetDataReaderItem(dr, "bEnabled", false),
                IdTimeZone = (int)GetDataReaderItem(dr, "IdTimezone", 0),
                NetworkId = (int)GetDataReaderItem(dr, "IdNetwork", 0, true),
                dtVallafenRecording = (DateTime)GetDataReaderItem(dr, "dtVallafenRecording", BaseEntityInfo.DEFAULT_DATE.AddSeconds(10)),
                eHLXLinkDestinType = (eHLXLinkDestinationType)(Int16)GetDataReaderItem(dr, "eHLXLinkDestinType", (Int16)0),
                ServerVallafenId = (int)GetDataReaderItem(dr, "ServerVallafenId", 0, true),
                eCameraType = (eCameraType)(byte)GetDataReaderItem(dr, "eCameraType", (byte)0)
            };

            return res;
        }

        /** @brief Preparing a Hashtable for Inserting new HLX AC Link or Updating an existting HLX AC Link
         *	@param info A struct which represents the HLX AC Link 
         *	@return A Hashtable  that can be Insert or Update 
         *	@see HLXACLinkInfo
         *	@date 18/03/2014
         */
        private static Hashtable FillHLXACLinkToHashTable(HLXACLinkInfo info)
        {
            // PanelId and ServerVallafenId are not written. In particular, ServerVallafenId is read
            // but never stored by insert or update.
            Hashtable table = new Hashtable();

            // ID is written on update too, with the same value the update filter uses, so the key
            // keeps its value. NetworkId and tDesc have no entry, and tDesc is rebuilt from
            // tEventDesc on every read.
            AddObj2Hash(table, "IdHLXACLink", info.ID);
            AddObj2Hash(table, "PanelId", info.PanelId);
            AddObj2Hash(table, "HlxPanelId", info.HLXPanelId);
            AddObj2Hash(table, "eHlxEventTypeLink", info.eHlxEventTypeLink);
            AddObj2Hash(table, "eHLXACLinkDestinType", info.eHLXACLinkDestinType);
            AddObj2Hash(table, "DestinationId", info.DestinationId);
            AddObj2Hash(table, "DestinationSubId", info.DestinationSubId);
            AddObj2Hash(table, "eCameraPopupOption", info.eCameraPopupOption);
            AddObj2Hash(table, "eCameraCloseWindow", info.eCameraCloseWindow);
            AddObj2Hash(table, "dtCameraTimeClose", info.dtCameraTimeClose);
            AddObj2Hash(table, "wOperation", info.wOperation);
            AddObj2Hash(table, "tEventDesc", info.tEventDesc);
            AddObj2Hash(table, "dtTime", info.dtTime);
            AddObj2Hash(table, "bEnabled", info.bEnabled);
            AddObj2Hash(table, "IdTimezone", info.IdTimeZone);
            AddObj2Hash(table, "dtVallafenRecording", info.dtVallafenRecording);
            AddObj2Hash(table, "eHLXLinkDestinType", info.eHLXLinkDestinType);
            AddObj2Hash(table, "eCameraType", info.eCameraType);

            return table;
        }
        #endregion

        #region HLXACLink Database 

        public HLXACLinkInfo[] GetHLXACLinkInfoByHlxPanel(int panelid)
        {
            string filter = FilterBuilder("HlxPanelId", panelid, OperatorsEnum.Equal);
            return GetHLXACLinkInfos(filter);
        }

        public HLXACLinkInfo[] GetHLXACLinkInfoByPanel(int panelid)
        {
            string filter = FilterBuilder("PanelId", panelid, OperatorsEnum.Equal);
            return GetHLXACLinkInfos(filter);
        }

        /// <summary>
        /// Passes an empty filter to the merged read, so it adds no condition of its own to any of
        /// the three sources.
        /// </summary>
        public HLXACLinkInfo[] GetHLXACLinkInfos()
        {
            string templatestr = "";
            return GetHLXACLinkInfos(templatestr);
        }


        /// <summary>
        /// Looks in the panel-link view first, then in the camera view, then among the HikVision
        /// camera links.
        /// </summary>
        public HLXACLinkInfo GetHLXACLinkInfoByID(int id)
        {
            // The first source with a match wins and later sources are not queried. If no source
            // has the ID, the result is null.
            HLXACLinkInfo info = GetHLXACLinkInfoPanelByID(id);
            if (info == null)
            {
                info = GetHLXACLinkInfoCameraByID(id);
            }
            if (info == null)
            {
                var hikVision = new List<HLXACLinkInfo>();
                GetHLXACLinkInfosCameraHikVision(hikVision, FilterBuilder("IdHLXACLink", id, OperatorsEnum.Equal));
                info = hikVision.FirstOrDefault();
            }
            return info;
        }

        private HLXACLinkInfo GetHLXACLinkInfoPanelByID(int id)
        {
            var conn = CreateConnection();
            var filter = FilterBuilder("IdHLXACLink", id, OperatorsEnum.Equal);
            var sql = CreateSELECTExpr("ViewHLXACLink", filter);
            var query = CreateCommand(sql, conn);
            IDataReader re = null;
            try
            {
                re = query.ExecuteReader();

                // Only the first matching row is mapped, and null is returned when there is none.
                return re.Read() ? FillHLXACLinkWithDataReader(re) : null;
            }
            finally
            {
                if (re != null)
                    re.Close();
                FreeConnection(conn);
            }
        }

        private HLXACLinkInfo GetHLXACLinkInfoCameraByID(int id)
        {
            var conn = CreateConnection();
            var filter = FilterBuilder("IdHLXACLink", id, OperatorsEnum.Equal);
            var sql = CreateSELECTExpr("ViewHLXCameraLink", filter);
            var query = CreateCommand(sql, conn);
            IDataReader re = null;
            try
            {
                re = query.ExecuteReader();

                return re.Read() ? FillHLXACLinkWithDataReader(re) : null;
            }
            finally
            {
                if (re != null)
                    re.Close();
                FreeConnection(conn);
            }
        }

        private void GetHLXACLinkInfosPanel(string flt, ref List<HLXACLinkInfo> lst)
        {
            var conn = CreateConnection();
            var sql = CreateSELECTExpr("ViewHLXACLink", flt);
            var coll = CreateCommand(sql, conn);
            IDataReader re = null;
            try
            {
                re = coll.ExecuteReader();

                while (re.Read())
                {
                    lst.Add(FillHLXACLinkWithDataReader(re));
                }
            }
            finally
            {
                if (re != null)
                    re.Close();
                FreeConnection(conn);
            }
        }

        private void GetHLXACLinkInfosCameraVallafen(string flt, ref List<HLXACLinkInfo> lst)
        {
            var conn = CreateConnection();
            var sql = CreateSELECTExpr("ViewHLXCameraLink", flt);
            var coll = CreateCommand(sql, conn);
            IDataReader re = null;
            try
            {
                re = coll.ExecuteReader();

                while (re.Read())
                {
                    lst.Add(FillHLXACLinkWithDataReader(re));
                }
            }
            finally
            {
                if (re != null)
                    re.Close();
                FreeConnection(conn);
            }
            return;
        }

        private void GetHLXACLinkInfosCameraHikVision(ICollection<HLXACLinkInfo> lst, string flt)
        {
            var conn = CreateConnection();
            // The caller's filter is joined with the HikVision camera type, so this source only
            // returns HikVision rows, read straight from the table rather than from a view.
            string filter = FilterBuilderConcat(flt, "eCameraType", (int)eCameraType.HikVision, OperatorsEnum.Equal);
            var sql = CreateSELECTExpr("tblHLXACLink", filter);
            var coll = CreateCommand(sql, conn);
            IDataReader re = null;
            try
            {
                re = coll.ExecuteReader();

                while (re.Read())
                {
                    lst.Add(FillHLXACLinkWithDataReader(re));
                }
            }
            finally
            {
                if (re != null)
                    re.Close();
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Results are appended in source order: panel links, then camera-view links, then
        /// HikVision links. The same filter string runs against both views and tblHLXACLink, so
        /// every column it names must exist in all three.
        /// </summary>
        private HLXACLinkInfo[] GetHLXACLinkInfos(string flt)
        {
            var lst = new List<HLXACLinkInfo>();
            GetHLXACLinkInfosPanel(flt , ref lst);
            GetHLXACLinkInfosCameraVallafen(flt, ref lst);
            GetHLXACLinkInfosCameraHikVision(lst, flt);

            return lst.ToArray();
        }

        public int GetFreeID(LastInterfaces lastInterface)
        {
            // lastInterface is not used, and the ID comes from tblHLXACLink alone.
            return GetFreeID();
        }

        public int GetFreeID()
        {
            return GetID("tblHLXACLink", "IdHLXACLink", int.MaxValue);
        }

        public HLXACLinkInfo InsertHLXACLinkInfo(HLXACLinkInfo info)
        {
            var conn = CreateConnection();
            try
            {
                // An ID of 0 asks for a new ID. Any other ID is inserted as given.
                if (info.ID == 0)
                    info.ID = GetFreeID();

                string sql = CreateINSERTExpr("tblHLXACLink", FillHLXACLinkToHashTable(info));
                CreateCommand(sql, conn).ExecuteNonQuery();

                // The event carries the caller's object, not the re-read one.
                RaiseEntityChanged(info, EntityAction.Insert);

                // Reading the row back gives the link as the sources show it, including fields the
                // insert does not write, such as NetworkId. It is null if no source shows the new
                // row.
                return GetHLXACLinkInfoByID(info.ID);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        public HLXACLinkInfo UpdateHLXACLinkInfo(HLXACLinkInfo info)
        {
            var conn = CreateConnection();
            try
            {
                // The filter and the hashtable's IdHLXACLink hold the same ID, so every other
                // mapped column of that one row is overwritten. An ID with no row changes nothing.
                var flt = FilterBuilder("IdHLXACLink", info.ID, OperatorsEnum.Equal);
                string sql = CreateUPDATEExpr("tblHLXACLink", flt, FillHLXACLinkToHashTable(info));
                CreateCommand(sql, conn).ExecuteNonQuery();

                RaiseEntityChanged(info, EntityAction.Update);

                // Returns null when no source has a link with this ID.
                return GetHLXACLinkInfoByID(info.ID);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// This and the three internal wrappers below only build a one-column equality filter for
        /// DeleteHLXAcLinkInfos.
        /// </summary>
        public void DeleteHLXACLinkInfo(int id)
        {
            var flt = FilterBuilder("IdHLXACLink", id, OperatorsEnum.Equal);
            DeleteHLXAcLinkInfos(flt);
        }

        internal void DeleteHLXACLinkInfosByPanel(int pnlid)
        {
            var flt = FilterBuilder("PanelId", pnlid, OperatorsEnum.Equal);
            DeleteHLXAcLinkInfos(flt);
        }

        /// <summary>
        /// The column name is IdTimezone, matching the spelling used by the mapping methods.
        /// </summary>
        internal void DeleteHLXACLinkInfosByTimezone(int tzid)
        {
            var flt = FilterBuilder("IdTimezone", tzid, OperatorsEnum.Equal);
            DeleteHLXAcLinkInfos(flt);
        }

        internal void DeleteHLXACLinkInfosByHlxPanel(int pnlid)
        {
            var flt = FilterBuilder("HlxPanelId", pnlid, OperatorsEnum.Equal);
            DeleteHLXAcLinkInfos(flt);
        }

        private void DeleteHLXAcLinkInfos(string flt)
        {
            // This connection is used only for the DELETE, and the read before it opens
            // connections of its own.
            var conn = CreateConnection();
            string sql = CreateDELETEExpr("tblHLXACLink", flt);
            try
            {
                // Matching links are read before the DELETE, because afterwards no source would
                // return them and their popup IDs would be lost.
                HLXACLinkInfo[] deleted = GetHLXACLinkInfos(flt);
                CreateCommand(sql, conn).ExecuteNonQuery();
                foreach (HLXACLinkInfo info in deleted)
                {
                    // Each deleted link's video popups are removed by its ID after the link rows
                    // are gone.
                    BaseDB<HLXACLinkVideoPopupDB>.Instance.DeleteHLXACLinkVideoPopupInfoLinkId(info.ID);
                }
                // One event covers the whole batch, and no event is raised when nothing matched.
                if (deleted.Length > 0) RaiseEntityChanged(deleted, EntityAction.Delete, false);
            }
            finally
            {
                FreeConnection(conn);
            }
        }
        #endregion
    }
}
