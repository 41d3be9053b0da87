/*
 * Reads and writes status maps, which form a tree through intParentMapID, and the items placed on
 * them. Most methods open a connection with CreateConnection, build SQL text from the filter
 * helpers, and release the connection in a finally block, closing any reader first. Several reads
 * recurse down the tree, each level opening a further connection while the parent's reader is
 * still open. Items are enriched on read with descriptions and flag overrides taken from the door,
 * input, output, panel, reader and camera data classes. Inserting, updating and deleting a map
 * also logs a message and raises an entity-changed event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;

using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Utilities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// The door, input, output, panel, reader and camera data are reached through
    /// BaseDB&lt;T&gt;.Instance of their own classes; the public methods here make up the
    /// IStatusMap contract.
    /// </summary>
    public sealed class StatusMapsDB : BaseDB<StatusMapsDB>, IStatusMap
    {
        /// <summary>
        /// Upper bound handed to GetID when choosing a free ID; map IDs and map-item IDs both use
        /// this same limit.
        /// </summary>
        private const int cMaxId = 10000000;

        /// <summary>
        /// Builds a map from the current reader row. The image column is read only when img is
        /// true, so listings skip the large blob and imgBytes keeps the object's default; only the
        /// compression pass asks for it.
        /// </summary>
        private static StatusMapInfo FillStatusMapWithDataReader(IDataReader dr, bool img = false)
        {
            StatusMapInfo info = new StatusMapInfo
            {
                ID = (int)GetDataReaderItem(dr, "intMapID", 0),
                ParentMapID = (int)GetDataReaderItem(dr, "intParentMapID", 0),
                tDesc = (string)GetDataReaderItem(dr, "tMapDesc", string.Empty)
            };

            if (img)
            {
                info.imgBytes = (byte[])GetDataReaderItem(dr, "imgMapImage", new byte[0]);
            }
            return info;
        }

        /// <summary>
        /// Maps one tblStatusMapItems row to an item. The bit columns bAlarm, bAntipassback and
        /// bStatus become Checked when true and Disable when false; GetStatusMapItems may later
        /// force some of them to Disable by entity type. The defaults passed in are a door type and
        /// black's ARGB value.
        /// </summary>
        private static StatusMapItemInfo FillStatusMapItemWithDataReader(IDataReader dr)
        {
            StatusMapItemInfo info = new StatusMapItemInfo
            {
                ID = (int)GetDataReaderItem(dr, "ItemMapID", 0),
                iAngle = (int)GetDataReaderItem(dr, "iAngle", 0),
                IconSize = (int)GetDataReaderItem(dr, "IconSize", 0),
                Location = new Point((int)GetDataReaderItem(dr, "xLocation", 0), (int)GetDataReaderItem(dr, "yLocation", 0)),
                StatusMapID = (int)GetDataReaderItem(dr, "StatusMapID", 0),
                tFont = (byte[])GetDataReaderItem(dr, "tFont", new byte[0]),
                iColor = (int)GetDataReaderItem(dr, "iColor", Color.Black.ToArgb()),
                eType = (eEntityType)(int)GetDataReaderItem(dr, "eType", (int)eEntityType.SmItemDoor),
                EntityID = (int)GetDataReaderItem(dr, "EntityID", 0),
                tDesc = (string)GetDataReaderItem(dr, "tDesc", string.Empty),
                ByMonitor = (bool)GetDataReaderItem(dr, "bByMonitor", false),
                Alarm = (bool)GetDataReaderItem(dr, "bAlarm", false) ? ShowOnMapStatus.Checked : ShowOnMapStatus.Disable,
                Antipassback = (bool)GetDataReaderItem(dr, "bAntipassback", false) ? ShowOnMapStatus.Checked : ShowOnMapStatus.Disable,
                Status = (bool)GetDataReaderItem(dr, "bStatus", false) ? ShowOnMapStatus.Checked : ShowOnMapStatus.Disable
            };
            return info;
        }

        /// <summary>
        /// Column/value pairs for an insert or update of tblStatusMaps. The image is added only
        /// when it has more than one byte, so a null, empty or one-byte array leaves imgMapImage
        /// out of the statement; otherwise ImageConverter.ConvertFrom turns the bytes into an Image
        /// object before it is stored in the table.
        /// </summary>
        private static Hashtable FillStatusMapToHashTable(StatusMapInfo ent)
        {
            Hashtable hashtable = new Hashtable();
            AddObj2Hash(hashtable, "intMapID", ent.ID);
            AddObj2Hash(hashtable, "intParentMapID", ent.ParentMapID);
            AddObj2Hash(hashtable, "tMapDesc", ent.tDesc);
            if (ent.imgBytes != null && ent.imgBytes.GetLength(0) > 1)
            {
                var imageConverter = new ImageConverter();
                AddObj2Hash(hashtable, "imgMapImage", imageConverter.ConvertFrom(ent.imgBytes));
            }
            return hashtable;
        }

        /// <summary>
        /// Reverse of FillStatusMapItemWithDataReader: each ShowOnMapStatus flag is saved as true
        /// only when it equals Checked, so Disable and any other state are saved as false. Location
        /// is split into the xLocation and yLocation columns.
        /// </summary>
        private static Hashtable FillStatusMapItemToHashTable(StatusMapItemInfo ent)
        {
            Hashtable hashtable = new Hashtable();
            AddObj2Hash(hashtable, "ItemMapID", ent.ID);
            AddObj2Hash(hashtable, "iAngle", ent.iAngle);
            AddObj2Hash(hashtable, "IconSize", ent.IconSize);
            AddObj2Hash(hashtable, "StatusMapID", ent.StatusMapID);
            AddObj2Hash(hashtable, "tFont", ent.tFont);
            AddObj2Hash(hashtable, "iColor", ent.iColor);
            AddObj2Hash(hashtable, "xLocation", ent.Location.X);
            AddObj2Hash(hashtable, "yLocation", ent.Location.Y);
            AddObj2Hash(hashtable, "eType", ent.eType);
            AddObj2Hash(hashtable, "EntityID", ent.EntityID);
            AddObj2Hash(hashtable, "tDesc", ent.tDesc);
            AddObj2Hash(hashtable, "bAlarm", ent.Alarm == ShowOnMapStatus.Checked);
            AddObj2Hash(hashtable, "bAntipassback", ent.Antipassback == ShowOnMapStatus.Checked);
            AddObj2Hash(hashtable, "bStatus", ent.Status == ShowOnMapStatus.Checked);
            AddObj2Hash(hashtable, "bByMonitor", ent.ByMonitor);
            return hashtable;
        }

        /// <summary>
        /// Interface entry point; the maps come back without image bytes.
        /// </summary>
        public StatusMapInfo[] GetStatusMaps()
        {
            return GetStatusMaps(false);
        }

        /// <summary>
        /// Reads every row of tblStatusMaps with no filter; img decides whether each map carries
        /// its image bytes.
        /// </summary>
        private StatusMapInfo[] GetStatusMaps(bool img)
        {
            IDbConnection cn = CreateConnection("GetStatusMaps");
            string exp = CreateSELECTExpr("tblStatusMaps");
            var cm = CreateCommand(exp, cn);
            var ret = new List<StatusMapInfo>();
            IDataReader dr = null;
            try
            {
                dr = cm.ExecuteReader();
                while (dr.Read())
                {
                    ret.Add(FillStatusMapWithDataReader(dr, img));
                }
            }
            finally
            {
                // The reader is closed before the connection is released; every reading method
                // below keeps this order.
                if (dr != null)
                    dr.Close();
                FreeConnection(cn);
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Returns the first map with the given ID, or null when none exists. GetStatusMapsByID
        /// returns an empty object in that case.
        /// </summary>
        public StatusMapInfo GetStatusMap(int mapID)
        {
            IDbConnection cn = CreateConnection("GetStatusMap");
            string filter = FilterBuilder("intMapID", mapID, OperatorsEnum.Equal);
            string exp = CreateSELECTExpr("tblStatusMaps", filter);
            var cm = CreateCommand(exp, cn);
            IDataReader dr = null;
            StatusMapInfo stM = null;
            try
            {
                dr = cm.ExecuteReader();
                if (dr.Read())
                {
                    stM = FillStatusMapWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(cn);
            }
            return stM;
        }

        /// <summary>
        /// Fetches only the image bytes of one map. When no row matches, the empty array set up
        /// front is returned rather than null, unlike GetImage.
        /// </summary>
        public byte[] GetStatusMapBackroundImage(int mapID)
        {
            byte[] res = new byte[0];
            IDbConnection cn = CreateConnection("GetStatusMapBackroundImage");
            string filter = FilterBuilder("intMapID", mapID, OperatorsEnum.Equal);
            string exp = CreateSELECTExpr("tblStatusMaps", filter);
            var cm = CreateCommand(exp, cn);
            IDataReader dr = null;
            try
            {
                dr = cm.ExecuteReader();
                if (dr.Read())
                {
                    res = (byte[])GetDataReaderItem(dr, "imgMapImage", new byte[0]);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(cn);
            }
            return res;
        }

        /// <summary>
        /// Looks the map up through ViewStatusMapByOperator, filtered by both map and operator, so
        /// null comes back when that operator has no row for the map. TOP 1 keeps a single row even
        /// if the view yields several for the pair.
        /// </summary>
        public StatusMapInfo GetStatusMapByOperId(int mapID, int operID)
        {
            IDbConnection cn = CreateConnection("GetStatusMapByOperId");
            string filter = FilterBuilder("intMapID", mapID, OperatorsEnum.Equal);
            filter = FilterBuilderConcat(filter, "OperatorID", operID, OperatorsEnum.Equal);
            string exp = CreateSELECTExpr("ViewStatusMapByOperator", "TOP 1 *", filter, string.Empty, 0);
            var cm = CreateCommand(exp, cn);
            IDataReader dr = null;
            StatusMapInfo stM = null;
            try
            {
                dr = cm.ExecuteReader();
                if (dr.Read())
                {
                    stM = FillStatusMapWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(cn);
            }
            return stM;
        }

        /// <summary>
        /// Same lookup as GetStatusMapByOperId, but against ViewStatusMapByOperatorRenewed; the
        /// view name is the only difference.
        /// </summary>
        public StatusMapInfo GetStatusMapRenewed(int mapID, int operID)
        {
            IDbConnection cn = CreateConnection("GetStatusMapRenewed");
            string filter = FilterBuilder("intMapID", mapID, OperatorsEnum.Equal);
            filter = FilterBuilderConcat(filter, "OperatorID", operID, OperatorsEnum.Equal);
            string exp = CreateSELECTExpr("ViewStatusMapByOperatorRenewed", "TOP 1 *", filter, string.Empty, 0);
            var cm = CreateCommand(exp, cn);
            IDataReader dr = null;
            StatusMapInfo stM = null;
            try
            {
                dr = cm.ExecuteReader();
                if (dr.Read())
                {
                    stM = FillStatusMapWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(cn);
            }
            return stM;
        }

        /// <summary>
        /// Whole subtree below parentID, the same as the detailed variant called with getdetails
        /// false.
        /// </summary>
        public StatusMapInfo[] GetStatusMapsByMapParentID(int parentID)
        {
            return GetStatusMapsAndDetailsByMapParentID(parentID, false);
        }

        /// <summary>
        /// Returns the direct children of parentID, each with ChildMaps filled by a recursive call
        /// on its own ID, so the result is the whole subtree as a nested tree. getdetails is passed
        /// unchanged to every level. Each level opens a new connection while the caller's reader is
        /// still open, so the tree depth sets how many connections are held at once.
        /// </summary>
        public StatusMapInfo[] GetStatusMapsAndDetailsByMapParentID(int parentID, bool getdetails)
        {
            IDbConnection cn = CreateConnection("GetStatusMapsAndDetailsByMapParentID");
            string filter = FilterBuilder("intParentMapID", parentID, OperatorsEnum.Equal);
            string exp = CreateSELECTExpr("tblStatusMaps", filter);
            var cm = CreateCommand(exp, cn);
            var ret = new List<StatusMapInfo>();
            IDataReader dr = null;
            try
            {
                dr = cm.ExecuteReader();
                while (dr.Read())
                {
                    StatusMapInfo map = FillStatusMapWithDataReader(dr);
                    map.ChildMaps = GetStatusMapsAndDetailsByMapParentID(map.ID, getdetails);

                    ret.Add(map);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(cn);
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Operator-filtered child tree: children are read from ViewStatusMapByOperator for this
        /// operator and the recursion keeps the same operID. A child the operator has no row for is
        /// dropped, together with everything below it.
        /// </summary>
        public StatusMapInfo[] GetStatusMapsByMapParentIDByOperId(int parentID, int operID)
        {
            IDbConnection cn = CreateConnection("GetStatusMapsByMapParentIDByOperId");
            string filter = FilterBuilder("intParentMapID", parentID, OperatorsEnum.Equal);
            filter = FilterBuilderConcat(filter, "OperatorID", operID, OperatorsEnum.Equal);
            string exp = CreateSELECTExpr("ViewStatusMapByOperator", filter);
            var cm = CreateCommand(exp, cn);
            // Because in the current database the one MaintMapID can have
            // the same intMapID many times. I will filter them by the implementing this dictionary
            var dic = new Dictionary<int, StatusMapInfo>();
            IDataReader dr = null;
            try
            {
                dr = cm.ExecuteReader();
                while (dr.Read())
                {
                    // Only the first row per intMapID is kept and recursed into; later rows for
                    // the same map are skipped, so each map appears once.
                    int mapId = (int)dr["intMapID"];
                    if (!dic.ContainsKey(mapId))
                    {
                        StatusMapInfo map = FillStatusMapWithDataReader(dr);
                        map.ChildMaps = GetStatusMapsByMapParentIDByOperId(map.ID, operID);
                        dic.Add(mapId, map);
                    }
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(cn);
            }
            return dic.Values.ToArray();
        }

        /// <summary>
        /// Starts with an empty StatusMapInfo, so a missing ID yields that object rather than null;
        /// if several rows match, the last one read wins.
        /// </summary>
        public StatusMapInfo GetStatusMapsByID(int intMapID)
        {
            IDbConnection cn = CreateConnection("GetStatusMapsByID");
            string filter = FilterBuilder("intMapID", intMapID, OperatorsEnum.Equal);
            string exp = CreateSELECTExpr("tblStatusMaps", filter);
            var cm = CreateCommand(exp, cn);
            StatusMapInfo map = new StatusMapInfo();
            IDataReader dr = null;
            try
            {
                dr = cm.ExecuteReader();
                while (dr.Read())
                {
                    map = FillStatusMapWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(cn);
            }
            return map;
        }

        /// <summary>
        /// Flattens the subtree into one array in pre-order: each child is added, followed at once
        /// by all of its descendants. Example: map 1 has children 2 and 3, and 4 sits under 2,
        /// giving [2, 4, 3]. The recursive call reads intMapID from the still-open reader row and
        /// uses a fresh connection.
        /// </summary>
        public StatusMapInfo[] GetStatusMapsReqursiveByMapParentID(int parentID)
        {
            IDbConnection cn = CreateConnection("GetStatusMapsReqursiveByMapParentID");
            string filter = FilterBuilder("intParentMapID", parentID, OperatorsEnum.Equal);
            string exp = CreateSELECTExpr("tblStatusMaps", filter);
            var cm = CreateCommand(exp, cn);
            var ret = new List<StatusMapInfo>();
            IDataReader dr = null;
            try
            {
                dr = cm.ExecuteReader();
                while (dr.Read())
                {
                    ret.Add(FillStatusMapWithDataReader(dr));
                    ret.AddRange(GetStatusMapsReqursiveByMapParentID((int)dr["intMapID"]));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(cn);
            }
            return ret.ToArray();
        }

        public StatusMapItemInfo[] GetStatusMapItemByStatusMapID(int StatusMapID)
        {
            return GetStatusMapItems(StatusMapID, false);
        }

        /// <summary>
        /// Items of the map plus those of its linked maps and child maps, as one flat array; see
        /// GetStatusMapItems.
        /// </summary>
        public StatusMapItemInfo[] GetStatusMapItemRecursive(int StatusMapID)
        {
            return GetStatusMapItems(StatusMapID, true);
        }

        /// <summary>
        /// Live state per item ID for the doors, inputs and outputs on one map; other item types
        /// get no entry. The items come from GetStatusMapItems, so a door whose Status flag is not
        /// Checked is left out.
        /// </summary>
        public Dictionary<int, eInOutStatus> GetStatusMapStatuses(int StatusMapID)
        {
            StatusMapItemInfo[] info = GetStatusMapItems(StatusMapID, false);
            Dictionary<int, eInOutStatus> retVal = new Dictionary<int, eInOutStatus>();
            foreach (StatusMapItemInfo item in info)
            {
                switch (item.eType)
                {
                    case eEntityType.SmItemDoor:
                        if (item.Status == ShowOnMapStatus.Checked)
                        {
                            // With ByMonitor set, the door's state is taken from the input
                            // belonging to that door rather than from the door record itself.
                            if (item.ByMonitor)
                            {
                                retVal.Add(item.ID, (eInOutStatus)BaseDB<InputDB>.Instance.GetInputByDoorId(item.EntityID).wStatus);
                            }
                            else
                            {
                                retVal.Add(item.ID, (eInOutStatus)BaseDB<DoorsDB>.Instance.GetDoorById(item.EntityID).wStatus);
                            }
                        }
                        break;

                    case eEntityType.SmItemInput:
                        retVal.Add(item.ID, (eInOutStatus)BaseDB<InputDB>.Instance.GetInputById(item.EntityID).wStatus);
                        break;

                    case eEntityType.SmItemOutput:
                        retVal.Add(item.ID, (eInOutStatus)BaseDB<OutputDB>.Instance.GetOutputById(item.EntityID).wStatus);
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Reads the items of one map, replacing each item's description with its entity's and
        /// forcing flags that do not apply to its type to Disable. Two connections are opened: cn
        /// carries the item reader through the whole loop, and cn2 runs the per-item link-count
        /// queries while that reader is still open. With recursive set, the items of linked maps
        /// and child maps are collected into the same flat array.
        /// </summary>
        private StatusMapItemInfo[] GetStatusMapItems(int StatusMapID, bool recursive)
        {
            IDbConnection cn = CreateConnection("GetStatusMapItems");
            IDbConnection cn2 = CreateConnection("GetStatusMapItems");
            string filter = FilterBuilder("StatusMapID", StatusMapID, OperatorsEnum.Equal);
            string expItems = CreateSELECTExpr("tblStatusMapItems", filter);
            var cmItems = CreateCommand(expItems, cn);
            var ret = new List<StatusMapItemInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmItems.ExecuteReader();
                while (dr.Read())
                {
                    StatusMapItemInfo tmp = FillStatusMapItemWithDataReader(dr);
                    string cmdCount;
                    // Each case sets cmdCount to a query whose result tells whether the entity has
                    // links. An empty cmdCount skips that check and leaves Alarm as read from the
                    // row.
                    switch (tmp.eType)
                    {
                        case eEntityType.SmItemDoor:
                            tmp.Antipassback = ShowOnMapStatus.Disable;
                            tmp.tDesc = BaseDB<DoorsDB>.Instance.GetDoorById(tmp.EntityID).tDesc;
                            filter = FilterBuilder("IdDoor", tmp.EntityID, OperatorsEnum.Equal);
                            cmdCount = CreateSELECTExpr("ViewDoorLinksCount", filter);
                            break;

                        case eEntityType.SmItemInput:
                            tmp.Antipassback = ShowOnMapStatus.Disable;
                            tmp.tDesc = BaseDB<InputDB>.Instance.GetInputById(tmp.EntityID).tDesc;
                            filter = FilterBuilder("Id", tmp.EntityID, OperatorsEnum.Equal);
                            cmdCount = CreateSELECTExpr("ViewInputLinksCount", filter);
                            break;

                        case eEntityType.SmItemOutput:
                            tmp.Antipassback = ShowOnMapStatus.Disable;
                            tmp.tDesc = BaseDB<OutputDB>.Instance.GetOutputById(tmp.EntityID).tDesc;
                            filter = FilterBuilder("Id", tmp.EntityID, OperatorsEnum.Equal);
                            cmdCount = CreateSELECTExpr("ViewOutputLinksCount", filter);
                            break;

                        // Panels count only those tblLinksPanel rows whose wSource is the
                        // panel-timezone source, using a COUNT query rather than a view.
                        case eEntityType.SmItemPanel:
                            tmp.Antipassback = ShowOnMapStatus.Disable;
                            tmp.Status = ShowOnMapStatus.Disable;
                            tmp.tDesc = BaseDB<PanelsDB>.Instance.GetPanelsById(tmp.EntityID).tDesc;
                            filter = FilterBuilder("IdPanel", tmp.EntityID, OperatorsEnum.Equal);
                            filter = FilterBuilderConcat(filter, "wSource", (int)enSource.eSourcePanelTimezone, OperatorsEnum.Equal);
                            cmdCount = CreateSELECTCOUNTExpr("tblLinksPanel", filter);
                            break;

                        // Readers keep the stored Antipassback flag only when HasAntipass reports
                        // antipassback for the reader; Status is never shown for readers.
                        case eEntityType.SmItemReader:
                            tmp.Status = ShowOnMapStatus.Disable;
                            tmp.tDesc = BaseDB<ReaderDB>.Instance.GetReaderById(tmp.EntityID).tDesc;
                            if (!BaseDB<ReaderDB>.Instance.HasAntipass(tmp.EntityID))
                            {
                                tmp.Antipassback = ShowOnMapStatus.Disable;
                            }
                            filter = FilterBuilder("IdReader", tmp.EntityID, OperatorsEnum.Equal);
                            cmdCount = CreateSELECTExpr("ViewReaderLinksCount", filter);
                            break;

                        // Cameras have no link-count query; Alarm is switched off outright
                        // instead.
                        case eEntityType.SmItemCamera:
                            tmp.Alarm = ShowOnMapStatus.Disable;
                            tmp.Antipassback = ShowOnMapStatus.Disable;
                            tmp.tDesc = BaseDB<CameraVallaFenDB>.Instance.GetCameraVallaFenById(tmp.EntityID).tDesc;
                            cmdCount = string.Empty;
                            break;

                        // An item pointing at another map takes that map's description. In
                        // recursive mode the item itself is not returned: continue replaces it
                        // with the linked map's own items. Those are skipped only when the item
                        // points back at the map being read, which stops a map from expanding
                        // itself directly.
                        case eEntityType.SmItemStatusMap:
                            cmdCount = "";
                            tmp.Status = ShowOnMapStatus.Disable;
                            tmp.tDesc = GetStatusMapsByID(tmp.EntityID).tDesc;
                            if (recursive)
                            {
                                if (tmp.EntityID != StatusMapID)
                                {
                                    StatusMapItemInfo[] subitems = GetStatusMapItems(tmp.EntityID, true);
                                    if (subitems.Length > 0)
                                    {
                                        ret.AddRange(subitems);
                                    }
                                }
                                continue;
                            }
                            break;

                        // Any other type shows none of the three flags and runs no count query.
                        default:
                            cmdCount = "";
                            tmp.Status = ShowOnMapStatus.Disable;
                            tmp.Alarm = ShowOnMapStatus.Disable;
                            tmp.Antipassback = ShowOnMapStatus.Disable;
                            break;
                    }
                    if (!string.IsNullOrEmpty(cmdCount))
                    {
                        // ExecuteScalar gives the first column of the first row, and a missing row
                        // gives null, which is taken as 0. A count of zero means the entity has no
                        // links, so Alarm is switched off.
                        if ((int)(CreateCommand(cmdCount, cn2).ExecuteScalar() ?? 0) == 0)
                        {
                            tmp.Alarm = ShowOnMapStatus.Disable;
                        }
                    }

                    ret.Add(tmp);
                }
                // After the item loop, recursive mode adds the items of every direct child map,
                // each read recursively. Example: map 5 holds a door and an item linking map 7,
                // and has child map 8; with rows read in that order, the result is the door, then
                // map 7's items, then map 8's items.
                if (recursive)
                {
                    StatusMapInfo[] sub = GetStatusMapsAndDetailsByMapParentID(StatusMapID, true);
                    foreach (StatusMapInfo map in sub)
                    {
                        StatusMapItemInfo[] items = GetStatusMapItems(map.ID, true);
                        if (items.Length > 0)
                        {
                            ret.AddRange(items);
                        }
                    }
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                // Both connections are released here, cn2 included even when no count query ran.
                FreeConnection(cn);
                FreeConnection(cn2);
            }
            return ret.ToArray();
        }

        /// <summary>
        /// The next free map ID, from GetID over tblStatusMaps.intMapID bounded by cMaxId; the
        /// GetFreeID overloads also return it.
        /// </summary>
        public int GetFreeIdStatusMap()
        {
            return GetID("tblStatusMaps", "intMapID", cMaxId);
        }

        private int GetFreeIdStatusMapItem()
        {
            return GetID("tblStatusMapItems", "ItemMapID", cMaxId);
        }

        /// <summary>
        /// Overwrites map.ID with a newly chosen ID before building the insert, so the caller's
        /// object carries the new ID afterwards. Returns that ID when a row was inserted, otherwise
        /// 0.
        /// </summary>
        public int InsertStatusMap(StatusMapInfo map)
        {
            IDbConnection cn = CreateConnection("InsertStatusMap");
            map.ID = GetFreeIdStatusMap();
            string exp = CreateINSERTExpr("tblStatusMaps", FillStatusMapToHashTable(map));
            try
            {
                int newId = CreateCommand(exp, cn).ExecuteNonQuery() > 0 ? map.ID : 0;
                // Logs the action with the localized and English texts for the action and the
                // entity type, and the map description as the name in both languages.
                BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strInsert, Strings.GetEngByName("strInsert"),
                    Strings.strStatusMap, Strings.GetEngByName("strStatusMap"), map.tDesc, map.tDesc, 0);
                RaiseEntityChanged(map, EntityAction.Insert, false); //The message is rising for trigger event page
                return newId;
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        public int InsertStatusMapItem(StatusMapItemInfo mapitem)
        {
            IDbConnection cn = CreateConnection("InsertStatusMapItem");
            mapitem.ID = GetFreeIdStatusMapItem();
            // Uses the same free-ID scheme as maps, but raises no message or event.
            string exp = CreateINSERTExpr("tblStatusMapItems", FillStatusMapItemToHashTable(mapitem), false);
            try
            {
                return CreateCommand(exp, cn).ExecuteNonQuery() > 0 ? mapitem.ID : 0;
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        /// <summary>
        /// Replaces the whole item set of mapID: the existing items are deleted, then each given
        /// item gets a new ID and is inserted. Each item's StatusMapID is written as it stands, so
        /// the caller has to set it to mapID for the items to belong to that map. The same array
        /// comes back with its IDs filled in.
        /// </summary>
        public StatusMapItemInfo[] InsertStatusMapItems(StatusMapItemInfo[] mapitems, int mapID)
        {
            IDbConnection cn = CreateConnection("InsertStatusMapItems");
            try
            {
                // The delete runs on its own connection, before any insert; passing an empty array
                // therefore just clears the map.
                DeleteStatusMapItemsByStatusMapID(mapID);
                foreach (StatusMapItemInfo mapitem in mapitems)
                {
                    mapitem.ID = GetFreeIdStatusMapItem();
                    string exp = CreateINSERTExpr("tblStatusMapItems", FillStatusMapItemToHashTable(mapitem), false);
                    CreateCommand(exp, cn).ExecuteNonQuery();
                }
                return mapitems;
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        /// <summary>
        /// Rewrites the row whose intMapID equals map.ID, including the image only when
        /// FillStatusMapToHashTable adds it, then logs an edit message and raises an update event.
        /// </summary>
        public void UpdateStatusMap(StatusMapInfo map)
        {
            IDbConnection cn = CreateConnection("UpdateStatusMap");
            string filter = FilterBuilder("intMapID", map.ID, OperatorsEnum.Equal);
            string exp = CreateUPDATEExpr("tblStatusMaps", filter, FillStatusMapToHashTable(map));
            try
            {
                CreateCommand(exp, cn).ExecuteNonQuery();
                BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"),
                    Strings.strStatusMap, Strings.GetEngByName("strStatusMap"), map.tDesc, map.tDesc, 0);
                RaiseEntityChanged(map, EntityAction.Update, false); //The message is rising for trigger event page
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        /// <summary>
        /// Rewrites every item column of the row whose ItemMapID equals map.ID; no message or event
        /// is raised for items.
        /// </summary>
        public void UpdateStatusMapItem(StatusMapItemInfo map)
        {
            IDbConnection cn = CreateConnection("UpdateStatusMapItem");
            string filter = FilterBuilder("ItemMapID", map.ID, OperatorsEnum.Equal);
            string exp = CreateUPDATEExpr("tblStatusMapItems", filter, FillStatusMapItemToHashTable(map));
            try
            {
                CreateCommand(exp, cn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        /// <summary>
        /// Shrinks every stored map image. Each image is written to a temporary BMP under
        /// StatusMapTmp in the server directory, passed through ImageCompression, and read back
        /// from that file into the bytes that UpdateStatusMap saves. A failure on one map is logged
        /// and the loop moves on to the next; a failure while preparing the folder or reading the
        /// maps is logged by the outer catch.
        /// </summary>
        internal void CompressStatusMapsImageAfterImportOldDatabase()
        {
            try
            {
                string myPathTemp = BaseDB<BackupDB>.Instance.GetServerDirectory() + @"\StatusMapTmp\";
                ImageConverter idc = new ImageConverter();
                DirectoryInfo di = new DirectoryInfo(myPathTemp);
                if (!di.Exists)
                {
                    di.Create();
                }
                // The image-carrying overload, so imgBytes is filled for each map.
                StatusMapInfo[] statusMaps = GetStatusMaps(true);
                foreach (StatusMapInfo statusMap in statusMaps)
                {
                    try
                    {
                        if (statusMap.imgBytes != null && statusMap.imgBytes.Length > 0)
                        {
                            string tempImageFile = myPathTemp + @"map" + statusMap.ID.ToString() + ".BMP";
                            Image imageInDB = null;
                            {
                                // Removes any file left under the same name before saving.
                                DeleteFile(tempImageFile);

                                Image finalImage = (Image)idc.ConvertFrom(statusMap.imgBytes);
                                finalImage.Save(tempImageFile);

                                ICompressingImages compressImage = new ImageCompression();
                                bool saveNeeded = false;

                                // RestrictImageSizeMaximum works on the saved file and sets
                                // saveNeeded; when it is set, UserDecision is called with true on
                                // the file before the file is read back.
                                finalImage = compressImage.RestrictImageSizeMaximum(tempImageFile, ref saveNeeded);

                                if (finalImage != null && !saveNeeded)
                                {
                                    imageInDB = new Bitmap(tempImageFile);
                                }
                                else if (finalImage != null && saveNeeded)
                                {
                                    compressImage.UserDecision(true, tempImageFile);
                                    imageInDB = new Bitmap(tempImageFile);
                                }
                                // When finalImage is null, imageInDB stays null and imgBytes
                                // becomes empty, which FillStatusMapToHashTable then leaves out of
                                // the update.
                                statusMap.imgBytes = (imageInDB == null) ? new byte[0] : (byte[])idc.ConvertTo(imageInDB, typeof(byte[]));

                            }
                            // Goes through UpdateStatusMap, so each processed map also logs an
                            // edit message and raises an update event.
                            UpdateStatusMap(statusMap);
                            DeleteFile(tempImageFile);
                        }
                    }
                    catch (Exception ex)
                    {
                        RILCommonDebug.ErrorLog(ex, true);
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        /// <summary>
        /// Deletes the map row. Only when a row was actually removed does it go on to delete the
        /// map's own items, the items on other maps that link to it, and the operator limits tied
        /// to it, then log the message and raise the delete event.
        /// </summary>
        public void DeleteStatusMap(StatusMapInfo map)
        {
            IDbConnection cn = CreateConnection("DeleteStatusMap");
            string filter = FilterBuilder("intMapID", map.ID, OperatorsEnum.Equal);
            string exp = CreateDELETEExpr("tblStatusMaps", filter);
            try
            {
                if (CreateCommand(exp, cn).ExecuteNonQuery() > 0)
                {
                    DeleteStatusMapItemsByStatusMapID(map.ID);
                    // Removes the SmItemStatusMap items whose EntityID is this map, so no map
                    // keeps an icon pointing at the deleted one.
                    DeleteStatusMapItem(map.ID, eEntityType.SmItemStatusMap);
                    BaseDB<OperatorsDB>.Instance.DeleteOperatorLimitByStatusMap(map.ID);
                    BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strDelete, Strings.GetEngByName("strDelete"),
                        Strings.strStatusMap, Strings.GetEngByName("strStatusMap"), map.tDesc, map.tDesc, 0);
                    RaiseEntityChanged(map, EntityAction.Delete, false); //The message is rising for trigger event page
                }
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        /// <summary>
        /// Deletes a single item by its ItemMapID; nothing else is removed with it.
        /// </summary>
        public void DeleteStatusMapItem(int ItemMapID)
        {
            IDbConnection cn = CreateConnection("DeleteStatusMapItem");
            string filter = FilterBuilder("ItemMapID", ItemMapID, OperatorsEnum.Equal);
            string exp = CreateDELETEExpr("tblStatusMapItems", filter);
            try
            {
                CreateCommand(exp, cn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        /// <summary>
        /// Deletes every item placed on the given map.
        /// </summary>
        public void DeleteStatusMapItemsByStatusMapID(int StatusMapID)
        {
            IDbConnection cn = CreateConnection("DeleteStatusMapItemsByStatusMapID");
            string filter = FilterBuilder("StatusMapID", StatusMapID, OperatorsEnum.Equal);
            string exp = CreateDELETEExpr("tblStatusMapItems", filter);
            try
            {
                CreateCommand(exp, cn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        /// <summary>
        /// Deletes, on all maps, every item of the given type that points at entity id, matching on
        /// eType and EntityID rather than on the item's own ID.
        /// </summary>
        internal void DeleteStatusMapItem(int id, eEntityType etype)
        {
            IDbConnection cn = CreateConnection("DeleteStatusMapItem");
            string filter = FilterBuilder("eType", etype, OperatorsEnum.Equal);
            filter = FilterBuilderConcat(filter, "EntityID", id, OperatorsEnum.Equal);
            string exp = CreateDELETEExpr("tblStatusMapItems", filter);
            try
            {
                CreateCommand(exp, cn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        /// <summary>
        /// Reads only the imgMapImage column. The as-cast turns a missing row or a non-byte value
        /// into null, unlike GetStatusMapBackroundImage.
        /// </summary>
        public byte[] GetImage(int mapID)
        {
            IDbConnection cn = CreateConnection("GetImage");
            string filter = FilterBuilder("intMapID", mapID, OperatorsEnum.Equal);
            string exp = CreateSELECTExpr("tblStatusMaps", "imgMapImage", filter, String.Empty, 0);
            try
            {
                return CreateCommand(exp, cn).ExecuteScalar() as byte[];
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        public int SetImage(int mapID, byte[] buffer)
        {
            IDbConnection cn = CreateConnection("SetImage");
            var cm = CreateCommand("spStatusMapImageUpdate", CommandType.StoredProcedure, cn);
            cm.Parameters.Add(CreateParameter("@intMapID", mapID));
            cm.Parameters.Add(CreateParameter("@imgMapImage", buffer));
            try
            {
                return cm.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        /// <summary>
        /// Returns the next free map ID, the same value as the parameterless overload.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            return GetFreeIdStatusMap();
        }
    }
}
