/*
 * Reads and writes panel zone records by turning rows of ViewHlxZone into HlxZone20Info or
 * HlxZone40Info objects, chosen by each row's eHlxPanelType, and turning those objects back into
 * column hashtables for tblHlxZone. FillHlxZoneWithDataReader and FillHlxZoneToHashTable are the
 * two halves of that mapping, and the public and internal methods wrap them in SQL built by the
 * base class. A zone's number is its place in the panel's array: reads put each row at its
 * ZoneNum, and bulk writes store the array index as ZoneNum. Updates raise entity-changed events,
 * while inserts and deletes raise none.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class HlxZoneDB : BaseDB<HlxZoneDB>, IHlxZone, IACComm
    {
        /// <summary>
        /// Picks the subclass from the eHlxPanelType column, which defaults to HLX20 when absent.
        /// Any other panel type leaves res null, so the shared columns are skipped and null is
        /// returned.
        /// </summary>
        private static HlxZoneInfo FillHlxZoneWithDataReader(IDataReader dr)
        {
            HlxZoneInfo res = null;
            switch ((eHLXPanelType)(byte)GetDataReaderItem(dr, "eHlxPanelType", (byte)eHLXPanelType.HLX20, true))
            {
                case eHLXPanelType.HLX20:
                    res = new HlxZone20Info()
                    {
                        eZoneType = (eZoneType)(byte)GetDataReaderItem(dr, "eZoneType", (Byte)eZoneType.Interior, true),
                        eChimeType =
                              (eChimeType)(byte)GetDataReaderItem(dr, "eChimeType", (Byte)eChimeType.NoChime, true),
                        bCommon = (Boolean)GetDataReaderItem(dr, "bCommon", false, true),
                        bCamera = (Boolean)GetDataReaderItem(dr, "bCamera", false, true),
                    };
                    // The partition column is a bitmask where bit i holds partition i. For example
                    // 0x05 sets partitions 0 and 2. Bits at or beyond bPartition.Count are
                    // ignored.
                    byte partTemp = (byte)GetDataReaderItem(dr, "bPartition", (byte)00, true);
                    for (int i = 0; i < ((HlxZone20Info)res).bPartition.Count; i++)
                    {
                        ((HlxZone20Info)res).bPartition[i] = (partTemp & (1 << i)) != 0;
                    }
                    break;
                case eHLXPanelType.HLX40:
                    res = new HlxZone40Info()
                    {
                        eZoneType = (eZoneType)(byte)GetDataReaderItem(dr, "eZoneType", (Byte)eZoneType.Interior, true),
                        eChimeType =
                              (eChimeType)(byte)GetDataReaderItem(dr, "eChimeType", (Byte)0, true),
                        wSwingerTrips = (byte)GetDataReaderItem(dr, "wSwingerTrips", (Byte)2, true),
                        wCrossTime = (byte)GetDataReaderItem(dr, "wCrossTime", (Byte)0, true),
                        wCrossZone = (byte)GetDataReaderItem(dr, "wCrossZone", (Byte)30, true),
                    };
                    break;
            }
            // These columns exist for both subclasses, so they are set after the switch instead of
            // in each initializer.
            if (res != null)
            {
                // ZoneId is unboxed as Int64 and then narrowed to Int32, so the column's value
                // must come back as a long.
                res.ID = (Int32)(Int64)GetDataReaderItem(dr, "ZoneId", 0L, true);
                res.PanelId = (Int32)GetDataReaderItem(dr, "PanelId", 0, true);
                res.eZoneDesc = (eZoneDesc)(byte)GetDataReaderItem(dr, "eZoneDesc", (Byte)eZoneDesc.Attic, true);
                res.bActivity = (Boolean)GetDataReaderItem(dr, "bActivity", false, true);
                res.bAbortWindow = (Boolean)GetDataReaderItem(dr, "bAbortWindow", false, true);
            }
            return res;
        }
        /// <summary>
        /// This is the inverse of FillHlxZoneWithDataReader. num is written as ZoneNum, which
        /// readers use as the array index. ID is left out, so inserts let the database assign
        /// ZoneId and updates select the row by filter.
        /// </summary>
        private static Hashtable FillHlxZoneToHashTable(HlxZoneInfo zone, byte num)
        {
            Hashtable hash = new Hashtable();
            AddObj2Hash(hash, "ZoneNum", num);
            AddObj2Hash(hash, "PanelId", zone.PanelId);
            AddObj2Hash(hash, "eZoneDesc", zone.eZoneDesc);
            AddObj2Hash(hash, "bActivity", zone.bActivity);
            AddObj2Hash(hash, "bAbortWindow", zone.bAbortWindow);
            if (zone is HlxZone20Info)
            {
                AddObj2Hash(hash, "eZoneType", ((HlxZone20Info)zone).eZoneType);
                AddObj2Hash(hash, "eChimeType", ((HlxZone20Info)zone).eChimeType);
                AddObj2Hash(hash, "bCommon", ((HlxZone20Info)zone).bCommon);
                AddObj2Hash(hash, "bCamera", ((HlxZone20Info)zone).bCamera);
                // Packs the partition flags back into one byte. For example, with partitions 1 and
                // 3 set, bTemp becomes 0x02 | 0x08 = 0x0A.
                byte bTemp = 0;
                for (int i = 0; i < HlxZone20Info.PARTITIONS; i++)
                {
                    if (((HlxZone20Info)zone).bPartition[i])
                    {
                        bTemp |= (byte)(1 << i);
                    }
                }
                AddObj2Hash(hash, "bPartition", bTemp);
            }
            else if (zone is HlxZone40Info)
            {
                AddObj2Hash(hash, "eZoneType", ((HlxZone40Info)zone).eZoneType);
                AddObj2Hash(hash, "eChimeType", ((HlxZone40Info)zone).eChimeType);
                AddObj2Hash(hash, "wSwingerTrips", ((HlxZone40Info)zone).wSwingerTrips);
                AddObj2Hash(hash, "wCrossTime", ((HlxZone40Info)zone).wCrossTime);
                AddObj2Hash(hash, "wCrossZone", ((HlxZone40Info)zone).wCrossZone);
            }
            return hash;
        }

        #region IHlxZone Members
        /// <summary>
        /// Gets the hlx zones.
        /// </summary>
        /// <typeparam name="HlxZoneType">Type of the hlx zone.</typeparam>
        /// <param name="pnlid">The pnlid.</param>
        /// <param name="size">The size.</param>
        public HlxZoneType[] GetHlxZoneInfosByPanelId<HlxZoneType>(int pnlid, int size) where HlxZoneType : HlxZoneInfo, new()
        {
            // Returns exactly size entries, with each row placed at its ZoneNum. A ZoneNum of size
            // or more throws, and so does a row whose panel type does not match HlxZoneType in the
            // cast. Each connection is freed in the finally block.
            IDbConnection conn = CreateConnection(MethodInfo.GetCurrentMethod().Name);
            string strFilter = FilterBuilder("PanelId", pnlid, OperatorsEnum.Equal);
            string strCmdText = CreateSELECTExpr("ViewHlxZone", strFilter);
            IDbCommand cmd = CreateCommand(strCmdText, conn);
            HlxZoneType[] zones = new HlxZoneType[size];
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // For example, with size 8 and rows at ZoneNum 0 and 3, slots 0 and 3 hold the
                    // rows. Slots 1, 2 and 4 to 7 stay null until the loop below.
                    zones[(byte)GetDataReaderItem(dr, "ZoneNum", (Byte)0, true)] = (HlxZoneType)FillHlxZoneWithDataReader(dr);
                }
                // Fills gaps with default instances, so callers can index every zone number
                // without a null check, but those placeholders carry the default ID.
                for (int i = 0; i < zones.Length; i++)
                {
                    if (zones[i] == null)
                    {
                        zones[i] = new HlxZoneType();
                    }
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }

            return zones;
        }
        /// <summary>
        /// The panel's zones read as the type of hlxInfo (HlxZone20Info or HlxZone40Info); only
        /// hlxInfo's type is used.
        /// </summary>
        public HlxZoneInfo[] GetHlxZoneInfosByPanelId(HlxZoneInfo hlxInfo, int pnlid, int size)
        {
            // If hlxInfo is null or neither subclass, the base-typed overload still stores the
            // real subclass built for each row, and only the gaps become plain HlxZoneInfo.
            if (hlxInfo is HlxZone40Info)
                return GetHlxZoneInfosByPanelId<HlxZone40Info>(pnlid, size);
            if (hlxInfo is HlxZone20Info)
                return GetHlxZoneInfosByPanelId<HlxZone20Info>(pnlid, size);
            return GetHlxZoneInfosByPanelId<HlxZoneInfo>(pnlid, size);
        }
        /// <summary>
        /// Gets the hlx zone info.
        /// </summary>
        /// <param name="id">The id.</param>
        public HlxZoneInfo GetHlxZoneInfo(int id)
        {
            // Returns null when no row has this ZoneId or when the row's panel type is not handled
            // by FillHlxZoneWithDataReader.
            IDbConnection conn = CreateConnection(MethodInfo.GetCurrentMethod().Name);
            string strFilter = FilterBuilder("ZoneId", id, OperatorsEnum.Equal);
            string strCmdText = CreateSELECTExpr("ViewHlxZone", strFilter);
            IDbCommand cmd = CreateCommand(strCmdText, conn);
            HlxZoneInfo zoneInfo = null;
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    zoneInfo = FillHlxZoneWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }
            return zoneInfo;
        }

        /// <summary>
        /// Inserts the hlx zone info.
        /// </summary>
        /// <param name="zones">The zones.</param>
        internal void InsertHlxZoneInfos(HlxZoneInfo[] zones)
        {
            IDbConnection conn = CreateConnection(MethodInfo.GetCurrentMethod().Name);
            try
            {
                // Each array index becomes the zone's ZoneNum, so the array must already be in
                // zone-number order.
                for (int i = 0; i < zones.Length; i++)
                {
                    string strCmdText = CreateINSERTExpr("tblHlxZone", FillHlxZoneToHashTable(zones[i], (byte)i), false);
                    CreateCommand(strCmdText, conn).ExecuteNonQuery();

                    // The new key is read back as MAX(ZoneId) on the same connection right after
                    // the insert. This relies on the inserted row holding the highest ZoneId.
                    strCmdText = CreateSELECTExpr(
                       "tblHlxZone",
                       "MAX(ZoneId)",
                       "",
                       "",
                       0);
                    // The ID is written into the caller's own array elements, so later updates
                    // through UpdateHlxZoneInfos can filter on it. A null scalar gives ID 0.
                    zones[i].ID = (Int32)(Int64)(CreateCommand(strCmdText, conn).ExecuteScalar() ?? 0L);
                }
            }
            finally
            {
                FreeConnection(conn);
            }
        }
        /// <summary>
        /// Updates the hlx zone info.
        /// </summary>
        /// <param name="zone">The zone.</param>
        /// <param name="num">The zone number.</param>
        public void UpdateHlxZoneInfo(HlxZoneInfo zone, int num)
        {
            // Delegates with hidden set to false.
            UpdateHlxZoneInfo(zone, num, false);
        }
        /// <summary>
        /// Updates the hlx zone info.
        /// </summary>
        /// <param name="zone">The zone.</param>
        /// <param name="hidden">Indicates whether it is hidden operation.</param>
        /// <param name="num">The zone number.</param>
        public void UpdateHlxZoneInfo(HlxZoneInfo zone, int num, bool hidden)
        {
            IDbConnection conn = CreateConnection(MethodInfo.GetCurrentMethod().Name);
            // The row is found by zone.ID, while num is written as ZoneNum, so passing a different
            // num renumbers that zone.
            string strFilter = FilterBuilder("ZoneId", zone.ID, OperatorsEnum.Equal);
            string strCmdText = CreateUPDATEExpr("tblHlxZone", strFilter, FillHlxZoneToHashTable(zone, (byte)num));
            try
            {
                CreateCommand(strCmdText, conn).ExecuteNonQuery();
                // Raised only after ExecuteNonQuery returns. If the update throws, no event fires
                // and the finally block still frees the connection.
                RaiseEntityChanged(zone, EntityAction.Update, hidden);
            }
            finally
            {
                FreeConnection(conn);
            }
        }
        /// <summary>
        /// Updates the hlx zone infos.
        /// </summary>
        /// <param name="zone">The zones.</param>
        public void UpdateHlxZoneInfos(HlxZoneInfo[] zone)
        {
            // Delegates with hidden set to false.
            UpdateHlxZoneInfos(zone, false);
        }
        /// <summary>
        /// Updates the hlx zone infos.
        /// </summary>
        /// <param name="zone">The zones.</param>
        /// <param name="hidden">Indicates whether it is hidden operation.</param>
        public void UpdateHlxZoneInfos(HlxZoneInfo[] zone, bool hidden)
        {
            IDbConnection conn = CreateConnection(MethodInfo.GetCurrentMethod().Name);
            try
            {
                // Issues one UPDATE per element with no visible transaction, using the element's
                // index as ZoneNum. An exception midway leaves earlier rows changed.
                for (int i = 0; i < zone.Length; i++)
                {
                    string strFilter = FilterBuilder("ZoneId", zone[i].ID, OperatorsEnum.Equal);
                    string strCmdText = CreateUPDATEExpr("tblHlxZone", strFilter, FillHlxZoneToHashTable(zone[i], (byte)i));
                    CreateCommand(strCmdText, conn).ExecuteNonQuery();
                }
                // One event covers the whole array and is raised only after every UPDATE has
                // succeeded.
                RaiseEntityChanged<HlxZoneInfo>(zone, EntityAction.Update, hidden, false);
            }
            finally
            {
                FreeConnection(conn);
            }
        }
        /// <summary>
        /// Deletes the hlx zone info by panel id.
        /// </summary>
        /// <param name="pnlid">The pnlid.</param>
        internal void DeleteHlxZoneInfoByPanelId(int pnlid)
        {
            // Removes every zone row of the panel in one statement. No entity-changed event is
            // raised.
            IDbConnection conn = CreateConnection(MethodInfo.GetCurrentMethod().Name);
            string strFilter = FilterBuilder("PanelId", pnlid, OperatorsEnum.Equal);
            string strCmdText = CreateDELETEExpr("tblHlxZone", strFilter);
            try
            {
                CreateCommand(strCmdText, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }
        #endregion
    }
}
