/*
 * Reads and writes access-area rows in tblAccessArea and related views. Each row becomes an
 * AccAreaInfo through one reader-mapping helper, and insert and update column maps are built by
 * hashtable helpers. Loaders attach child areas by recursing on IdParent, and they pull readers
 * and group parking entries from the AccAreaReaderDB and UserGroupCarParkingDB singletons. Every
 * query opens a connection tagged with its method's name and frees it in a finally block, closing
 * any open reader first. Writes raise entity-changed events; insert, update and delete also log a
 * message form, and delete cascades down to child areas.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class AccAreaDB : BaseDB<AccAreaDB>,
                                    IAccessArea,
                                    IGeneralCComm,
                                    IACComm
    {
        /// <summary>
        /// Passed to GetID together with the table and key column whenever a new area id is picked.
        /// </summary>
        private const int cMaxId = 10000000;

        /// <summary>
        /// Maps the current reader row to an AccAreaInfo, giving each missing column a default of
        /// 0, false or empty. The tDescAccessArea column fills both tDesc and tDescAccessArea.
        /// IsParking is not read from the row but computed: max counter 20 with group flag false
        /// gives true, and max counter 0 with group flag false gives false.
        /// </summary>
        private static AccAreaInfo FillDepWithDataReader(IDataReader dr)
        {
            AccAreaInfo dep = new AccAreaInfo {
                ID = (int)GetDataReaderItem(dr, "IdAccessArea", 0, true),
                tDesc = (string)GetDataReaderItem(dr, "tDescAccessArea", string.Empty, true),
                IdParent = (int)GetDataReaderItem(dr, "IdParent", 0, true),
                IdLevel = (int)GetDataReaderItem(dr, "IdLevel", 0, true),
                iCarParkingCurrCounter = (int)GetDataReaderItem(dr, "iCarParkingCurrCounter", 0, true),
                iCarParkingMaxCounter = (int)GetDataReaderItem(dr, "iCarParkingMaxCounter", 0, true),
                bCarParkingByGroup = (bool)GetDataReaderItem(dr, "bCarParkingByGroup", false, true),
                tDescAccessArea = (string)GetDataReaderItem(dr, "tDescAccessArea", string.Empty, true),
                tDescCarParking = (string)GetDataReaderItem(dr, "tDescCarParking", string.Empty, true)
                };
            // A car parking is an area with a parking limit or one counted by its user groups.
            dep.IsParking = dep.iCarParkingMaxCounter > 0 || dep.bCarParkingByGroup;
            // Runs only after every field, IsParking included, has been set from the row.
            dep.LocalizeDescription();
            return dep;
        }

        /// <summary>
        /// Builds the column map used by both insert and update. It leaves out both parking
        /// counters, so saving an area never overwrites them; they change only through the two
        /// counter updaters. IsParking is not stored either, because it is recomputed on every
        /// read.
        /// </summary>
        private static Hashtable FillDepToHashTable(AccAreaInfo dep)
        {
            Hashtable result = new Hashtable();

            AddObj2Hash(result, "IdAccessArea", dep.ID);
            // tDesc is what gets written to the tDescAccessArea column; the separate
            // tDescAccessArea property is not written back.
            AddObj2Hash(result, "tDescAccessArea", dep.tDesc);
            AddObj2Hash(result, "IdParent", dep.IdParent);
            AddObj2Hash(result, "IdLevel", dep.IdLevel);
            AddObj2Hash(result, "bCarParkingByGroup", dep.bCarParkingByGroup);
            AddObj2Hash(result, "tDescCarParking", dep.tDescCarParking);
            return result;
        }

        /// <summary>
        /// Holds only the key and the max counter, so UpdateAccessAreaMaxCounter touches no other
        /// column.
        /// </summary>
        private static Hashtable FillDepMaxCounterToHashTable(AccAreaInfo dep)
        {
            Hashtable result = new Hashtable();

            AddObj2Hash(result, "IdAccessArea", dep.ID);
            AddObj2Hash(result, "iCarParkingMaxCounter", dep.iCarParkingMaxCounter);

            return result;
        }

        /// <summary>
        /// Holds only the key and the current counter, for UpdateAccessAreaCounter.
        /// </summary>
        private static Hashtable FillDepCurrCounterToHashTable(AccAreaInfo dep)
        {
            Hashtable result = new Hashtable();

            AddObj2Hash(result, "IdAccessArea", dep.ID);
            AddObj2Hash(result, "iCarParkingCurrCounter", dep.iCarParkingCurrCounter);

            return result;
        }

        #region IAccessArea Members

        /// <summary>
        /// Ignores lastInterface and gives the same id as the parameterless overload.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            return GetID("tblAccessArea", "IdAccessArea", cMaxId, "");
        }

        /// <summary>
        /// Loads every row of tblAccessArea, not just roots. Each area therefore appears once at
        /// the top level and again inside its parent's ChildAreas. Readers here come from
        /// GetAreaReaderByIdAccessArea, while the other loaders call
        /// GetAreaReaderReqursiveByAreaID.
        /// </summary>
        public AccAreaInfo[] GetAccessArea()
        {
            IDbConnection conn = CreateConnection("GetAccessArea");
            string strSQL = CreateSELECTExpr("tblAccessArea");
            IDbCommand com = CreateCommand(strSQL, conn);
            List<AccAreaInfo> accInfo = new List<AccAreaInfo>();
            IDataReader dr = null;

            try
            {
                dr = com.ExecuteReader();

                while (dr.Read())
                {
                    AccAreaInfo dep = FillDepWithDataReader(dr);
                    // The child lookup runs while this reader is still open, so it opens its own
                    // connection for each level of nesting.
                    dep.ChildAreas = GetAccessAreaByParentID(dep.ID);
                    dep.AreaReaders = BaseDB<AccAreaReaderDB>.Instance.GetAreaReaderByIdAccessArea(dep.ID);
                    dep.UserGroupCarParkings = BaseDB<UserGroupCarParkingDB>.Instance.GetUserGroupCarParkingByAccAreaId(dep.ID);
                    accInfo.Add(dep);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(conn);
            }

            return accInfo.ToArray();
        }

        /// <summary>
        /// Gives the direct children of IdParent, each filled with its own children through
        /// recursion, so the whole subtree is returned nested. A leaf gives an empty array.
        /// </summary>
        public AccAreaInfo[] GetAccessAreaByParentID(int IdParent)
        {
            IDbConnection conn = CreateConnection("GetAccessAreaByParentID");
            string strFilter = FilterBuilder("IdParent", IdParent);
            string strSQL = CreateSELECTExpr("tblAccessArea", strFilter);
            IDbCommand com = CreateCommand(strSQL, conn);
            List<AccAreaInfo> accInfo = new List<AccAreaInfo>();
            IDataReader dr = null;

            try
            {
                dr = com.ExecuteReader();
                while (dr.Read())
                {
                    AccAreaInfo dep = FillDepWithDataReader(dr);
                    dep.ChildAreas = GetAccessAreaByParentID(dep.ID);
                    dep.AreaReaders = BaseDB<AccAreaReaderDB>.Instance.GetAreaReaderReqursiveByAreaID(dep.ID);
                    dep.UserGroupCarParkings = BaseDB<UserGroupCarParkingDB>.Instance.GetUserGroupCarParkingByAccAreaId(dep.ID);
                    accInfo.Add(dep);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(conn);
            }

            return accInfo.ToArray();
        }

        /// <summary>
        /// If no row matches, the result is a freshly constructed AccAreaInfo and not null. Callers
        /// such as DeleteAccessArea and IsOccupiedByGlobalApOrCarParking go on using it.
        /// </summary>
        public AccAreaInfo GetAccessAreaByID(int IdAccessArea)
        {
            IDbConnection conn = CreateConnection("GetAccessAreaByID");
            string strFilter = FilterBuilder("IdAccessArea", IdAccessArea);
            string strSQL = CreateSELECTExpr("tblAccessArea", strFilter);
            IDbCommand com = CreateCommand(strSQL, conn);
            AccAreaInfo accInfo = new AccAreaInfo();
            IDataReader dr = null;

            try
            {
                dr = com.ExecuteReader();
                if (dr.Read())
                {
                    accInfo = FillDepWithDataReader(dr);
                    accInfo.ChildAreas = GetAccessAreaByParentID(accInfo.ID);
                    accInfo.AreaReaders = BaseDB<AccAreaReaderDB>.Instance.GetAreaReaderReqursiveByAreaID(accInfo.ID);
                    accInfo.UserGroupCarParkings = BaseDB<UserGroupCarParkingDB>.Instance.GetUserGroupCarParkingByAccAreaId(accInfo.ID);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(conn);
            }

            return accInfo;
        }

        /// <summary>
        /// Builds the full area list with all its lookups before filtering, so the cost equals that
        /// of GetAccessArea.
        /// </summary>
        public AccAreaInfo[] GetCarParkingAccessAreas()
        {
            return GetAccessArea().Where(a => a.IsParking).ToArray();
        }

        /// <summary>
        /// Counts rows of ViewCarParkingGroupByUser for the area and is true when there is at least
        /// one; a null scalar counts as zero.
        /// </summary>
        public bool GetUsersByCarParking(int IdAccessArea)
        {
            IDbConnection conn = CreateConnection("GetUsersByCarParking");
            string strFilter = FilterBuilder("IdAccessArea", IdAccessArea);
            string strSQL = CreateSELECTCOUNTExpr("ViewCarParkingGroupByUser", strFilter);
            IDbCommand com = CreateCommand(strSQL, conn);

            try
            {
                return ((int)(com.ExecuteScalar() ?? 0)) > 0;
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Gives a flat list of all descendants in depth-first order, each parent just before its
        /// own descendants. Each entry also carries its nested ChildAreas, so deeper areas appear
        /// both in the flat list and inside their parents.
        /// </summary>
        public AccAreaInfo[] GetAccessAreaReqursiveByParentID(int IdParent)
        {
            IDbConnection conn = CreateConnection("GetAccessAreaReqursiveByParentID");
            string strFilter = FilterBuilder("IdParent", IdParent);
            string strSQL = CreateSELECTExpr("tblAccessArea", strFilter);
            IDbCommand com = CreateCommand(strSQL, conn);
            List<AccAreaInfo> accInfo = new List<AccAreaInfo>();
            IDataReader dr = null;

            try
            {
                dr = com.ExecuteReader();
                while (dr.Read())
                {
                    AccAreaInfo dep = FillDepWithDataReader(dr);
                    dep.ChildAreas = GetAccessAreaByParentID(dep.ID);
                    dep.AreaReaders = BaseDB<AccAreaReaderDB>.Instance.GetAreaReaderReqursiveByAreaID(dep.ID);
                    dep.UserGroupCarParkings = BaseDB<UserGroupCarParkingDB>.Instance.GetUserGroupCarParkingByAccAreaId(dep.ID);
                    accInfo.Add(dep);

                    //Recursive
                    accInfo.AddRange(GetAccessAreaReqursiveByParentID((int)dr["IdAccessArea"]));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(conn);
            }

            return accInfo.ToArray();
        }

        /// <summary>
        /// The view can give the same area id on several rows; the dictionary keeps the first one
        /// and skips the rest. Areas for which AccessAreaWithEnterEndExit is false are also
        /// skipped, before any lookup work is done.
        /// </summary>
        internal AccAreaInfo[] GetAvailableAccessAreas()
        {
            IDbConnection conn = CreateConnection("GetAvailableAccessAreas");
            string strSQL = CreateSELECTExpr("ViewAvailableAreas");
            IDbCommand com = CreateCommand(strSQL, conn);
            Dictionary<int, AccAreaInfo> accInfo = new Dictionary<int, AccAreaInfo>();
            IDataReader dr = null;

            try
            {
                dr = com.ExecuteReader();
                while (dr.Read())
                {
                    int key = (int)dr["IdAccessArea"];
                    if (accInfo.ContainsKey(key) || !BaseDB<AccAreaReaderDB>.Instance.AccessAreaWithEnterEndExit(key))
                        continue;

                    AccAreaInfo dep = FillDepWithDataReader(dr);
                    dep.ChildAreas = GetAccessAreaByParentID(dep.ID);
                    dep.AreaReaders = BaseDB<AccAreaReaderDB>.Instance.GetAreaReaderReqursiveByAreaID(dep.ID);
                    dep.UserGroupCarParkings = BaseDB<UserGroupCarParkingDB>.Instance.GetUserGroupCarParkingByAccAreaId(dep.ID);
                    accInfo.Add(key, dep);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(conn);
            }

            return accInfo.Values.ToArray();
        }

        /// <summary>
        /// Keeps only areas that have readers and none of whose readers is in use for parking. A
        /// reader counts as in use if it belongs to any parking area, if it is in the GetReaders215
        /// id list, or if it sits on a panel used by a parking area with a fixed limit that is not
        /// counted by group. Example: parking area P has max 50, is not by group and has a reader
        /// on panel 3, so any other area with a reader on panel 3 is dropped.
        /// </summary>
        public AccAreaInfo[] GetAvailableAccessAreasForCarParking()
        {
            AccAreaInfo[] allAreas = GetAccessArea();
            //Readers of parking with fixed/sum limit.
            int[] pans = allAreas.Where(a => a.iCarParkingMaxCounter > 0 && !a.bCarParkingByGroup)
                .SelectMany(a => a.AreaReaders).Select(rdr => rdr.IdPanel).Distinct().ToArray();

            //Readers of parking with limit by group.
            int[] parkingrdrs = allAreas.Where(a => a.IsParking)
                .SelectMany(a => a.AreaReaders).Select(rdr => rdr.IdReader).ToArray();

            // Reader ids taken from ReaderDB and compared against each area reader's IdReader
            // below.
            int[] rdrs215 = BaseDB<ReaderDB>.Instance.GetReaders215().Select(rdr => rdr.ID).ToArray();

            return allAreas.Where(area => area.AreaReaders.Length > 0 && !area.AreaReaders.Any(rdr =>
                ((parkingrdrs.Contains(rdr.IdReader) || rdrs215.Contains(rdr.IdReader))//all parking readers and the readers of panels 215
                || pans.Contains(rdr.IdPanel)))).ToArray();//all readers of fixed/sum parking
        }

        /// <summary>
        /// Maps rows of ViewAreaReaders for the panel and keeps only the parking ones. ChildAreas,
        /// AreaReaders and UserGroupCarParkings are not loaded here.
        /// </summary>
        public AccAreaInfo[] GetAccessAreaCarParkingByPanel(int IdPanel)
        {
            IDbConnection conn = CreateConnection("GetAccessAreaCarParkingByPanel");
            string strFilter = FilterBuilder("IdPanel", IdPanel);
            IDbCommand com = CreateCommand(CreateSELECTExpr("ViewAreaReaders", strFilter), conn);
            IDataReader dr = null;
            List<AccAreaInfo> accInfo = new List<AccAreaInfo>();

            try
            {
                dr = com.ExecuteReader();
                while (dr.Read())
                {
                    AccAreaInfo dep = FillDepWithDataReader(dr);
                    if (dep.IsParking)
                        accInfo.Add(dep);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(conn);
            }

            return accInfo.ToArray();
        }

        /// <summary>
        /// Stops at the first parking row it finds; the finally block still closes the reader and
        /// frees the connection on that early return.
        /// </summary>
        public bool GetAccessAreaCarParkingExist()
        {
            IDbConnection conn = CreateConnection("GetAccessAreaCarParkingExist");
            IDbCommand com = CreateCommand(CreateSELECTExpr("ViewAreaReaders"), conn);
            IDataReader dr = null;

            try
            {
                dr = com.ExecuteReader();
                while (dr.Read())
                {
                    AccAreaInfo dep = FillDepWithDataReader(dr);

                    if (dep.IsParking)
                        return true;
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(conn);
            }
            return false;
        }

        /// <summary>
        /// True when the view has at least one row for the area whose wACType is 11 or more.
        /// </summary>
        public bool IsAccessAreaWithOldPanel(int IdAccessArea)
        {
            IDbConnection conn = CreateConnection("IsAccessAreaWithOldPanel");
            string strFilter = FilterBuilder("IdAccessArea", IdAccessArea);
            strFilter = FilterBuilderConcat(strFilter, "wACType", 11.ToString(), OperatorsEnum.GreaterThanOrEqual);
            string strSQL = CreateSELECTCOUNTExpr("ViewAreaReaders", strFilter);
            IDbCommand com = CreateCommand(strSQL, conn);

            try
            {
                return ((int)(com.ExecuteScalar() ?? 0)) > 0;
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Overwrites any id already on dep with a fresh one before inserting.
        /// </summary>
        public int InsertAccessArea(AccAreaInfo dep)
        {
            dep.ID = GetFreeID();
            return InsertAccessAreaWithID(dep);
        }

        /// <summary>
        /// Inserts dep under its current ID and gives that ID back, or 0 when no row was affected.
        /// The change event is raised only on success. The message form is logged in finally, so it
        /// is written even if the insert fails or throws.
        /// </summary>
        internal int InsertAccessAreaWithID(AccAreaInfo dep)
        {
            IDbConnection conn = CreateConnection("InsertAccessAreaWithID");
            string strSQL = CreateINSERTExpr("tblAccessArea", FillDepToHashTable(dep), true);

            try
            {
                if ((CreateCommand(strSQL, conn).ExecuteNonQuery() > 0))
                {
                    RaiseEntityChanged(dep, EntityAction.Insert, false);
                    return dep.ID;
                }
            }
            finally
            {
                FreeConnection(conn);
                BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strInsert, Strings.GetEngByName("strInsert"), Strings.strAccessArea,
                    Strings.GetEngByName("strAccessArea"), dep.tDesc, dep.tDesc);
            }

            return 0;
        }

        public void UpdateAccessArea(AccAreaInfo dep)
        {
            UpdateAccessArea(dep, false);
        }

        /// <summary>
        /// The hidden flag is only passed on to the change event. The event and message follow even
        /// when no row matches dep.ID.
        /// </summary>
        public void UpdateAccessArea(AccAreaInfo dep, bool hidden)
        {
            IDbConnection conn = CreateConnection("UpdateAccessArea");
            string strFilter = FilterBuilder("IdAccessArea", dep.ID);
            string strSQL = CreateUPDATEExpr("tblAccessArea", strFilter, FillDepToHashTable(dep));

            try
            {
                CreateCommand(strSQL, conn).ExecuteNonQuery();
                RaiseEntityChanged(dep, EntityAction.Update, hidden);
            }
            finally
            {
                FreeConnection(conn);
                BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"), Strings.strAccessArea,
                    Strings.GetEngByName("strAccessArea"), dep.tDesc, dep.tDesc);
            }
        }

        public void UpdateAccessAreaCounter(AccAreaInfo dep)
        {
            UpdateAccessAreaCounter(dep, false);
        }

        /// <summary>
        /// Writes only iCarParkingCurrCounter. It raises the event through the overload that takes
        /// EntityType.AccessArea and logs no message form.
        /// </summary>
        public void UpdateAccessAreaCounter(AccAreaInfo dep, bool hidden)
        {
            IDbConnection conn = CreateConnection("UpdateAccessAreaCounter");
            string strFilter = FilterBuilder("IdAccessArea", dep.ID);
            string strSQL = CreateUPDATEExpr("tblAccessArea", strFilter, FillDepCurrCounterToHashTable(dep));

            try
            {
                CreateCommand(strSQL, conn).ExecuteNonQuery();
                RaiseEntityChanged(dep, EntityType.AccessArea, EntityAction.Update, hidden);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Writes only iCarParkingMaxCounter and raises a plain update event with no hidden flag
        /// and no message form.
        /// </summary>
        public void UpdateAccessAreaMaxCounter(AccAreaInfo dep)
        {
            IDbConnection conn = CreateConnection("UpdateAccessAreaMaxCounter");
            string strFilter = FilterBuilder("IdAccessArea", dep.ID);
            string strSQL = CreateUPDATEExpr("tblAccessArea", strFilter, FillDepMaxCounterToHashTable(dep));

            try
            {
                CreateCommand(strSQL, conn).ExecuteNonQuery();
                RaiseEntityChanged(dep, EntityAction.Update);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Reads the area first so its description is still there for the event and log after the
        /// row is gone. If the id does not exist, a default AccAreaInfo is used for both.
        /// </summary>
        public void DeleteAccessArea(int id)
        {
            AccAreaInfo entity = GetAccessAreaByID(id);
            IDbConnection conn = CreateConnection("DeleteAccessArea");
            string strFilter = FilterBuilder("IdAccessArea", id);
            string strSQL = CreateDELETEExpr("tblAccessArea", strFilter);

            try
            {
                // Deletes the area row, then its tblAreaReaders rows, then asks AccAreaReaderDB to
                // remove readers by area id.
                CreateCommand(strSQL, conn).ExecuteNonQuery();

                strFilter = FilterBuilder("IdAccessArea", id);
                strSQL = CreateDELETEExpr("tblAreaReaders", strFilter);
                CreateCommand(strSQL, conn).ExecuteNonQuery();

                BaseDB<AccAreaReaderDB>.Instance.DeleteAreaReaderByAreaID(id);

                // Children are still found by IdParent after the parent row is removed. Each child
                // is deleted through the same method, so the whole subtree goes, and each deleted
                // area raises its own event and message before its parent does.
                AccAreaInfo[] childAreas = GetAccessAreaByParentID(id);
                foreach (AccAreaInfo childArea in childAreas)
                    DeleteAccessAreaWithAccInfo(childArea);
            }
            finally
            {
                FreeConnection(conn);
            }

            // Reached only if every delete above succeeded; an exception skips both the event and
            // the log.
            RaiseEntityChanged(entity, EntityAction.Delete);

            BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strDelete, Strings.GetEngByName("strDelete"), Strings.strAccessArea,
                Strings.GetEngByName("strAccessArea"), entity.tDesc, entity.tDesc);
        }

        public void DeleteAccessAreaWithAccInfo(AccAreaInfo accInfo)
        {
            DeleteAccessArea(accInfo.ID);
        }

        /// <summary>
        /// True if a global AP is tied to the area or to any descendant, with the area itself
        /// checked first. Otherwise the result is the area's own IsParking; descendants are not
        /// tested for parking. A missing area gives the default object, whose IsParking decides the
        /// result.
        /// </summary>
        public bool IsOccupiedByGlobalApOrCarParking(int IdAccessArea)
        {
            GlobalApInfo globalAp = BaseDB<GlobalApDB>.Instance.GetGlobalApByAreaID(IdAccessArea);
            // An ID above zero marks a real global AP record.
            if (globalAp.ID > 0)
                return true;
            AccAreaInfo[] accInfo = GetAccessAreaReqursiveByParentID(IdAccessArea);
            foreach (AccAreaInfo dep in accInfo)
            {
                globalAp = BaseDB<GlobalApDB>.Instance.GetGlobalApByAreaID(dep.ID);
                if (globalAp.ID > 0)
                    return true;
            }

            return GetAccessAreaByID(IdAccessArea).IsParking;
        }

        #endregion

    }
}
