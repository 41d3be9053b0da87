/*
 * Stores and queries the links between access areas and readers, where each link is marked as
 * entry or exit by bExit. Reads go through the ViewAreaReaders view and writes go to
 * tblAreaReaders. The read methods build a filter string and pass it to GetAccessAreaReader, which
 * keeps one entry per view ID. The "available" methods take ReaderDB's reader list and drop
 * readers already linked in the level or area, either with per-reader count queries or with a SQL
 * subquery. InsertAreaReaders replaces an area's links by deleting them all before inserting the
 * new set.
 */
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Server.ACDAL;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Reads use ViewAreaReaders, which exposes reader and area descriptions, IdPanel and IdLevel.
    /// Inserts and deletes work on tblAreaReaders directly.
    /// </summary>
    public sealed class AccAreaReaderDB : BaseDB<AccAreaReaderDB>, IAreaReader, IACComm
    {

        #region Fill

        /// <summary>
        /// The ID column is unboxed as long and then narrowed to int. Its default is passed as
        /// (long)0 because unboxing needs the exact type, and a boxed int would throw
        /// InvalidCastException at the (long) cast. The area description is read from the
        /// tDescAccessArea column into tDescArea.
        /// </summary>
        private static AccAreaReaderInfo FillAccAreaWithDataReader(IDataReader dr)
        {

            AccAreaReaderInfo dep = new AccAreaReaderInfo
            {

                IdAccessArea = (int)GetDataReaderItem(dr, "IdAccessArea", 0, true),
                IdReader = (int)GetDataReaderItem(dr, "IdReader", 0, true),
                bExit = (bool)GetDataReaderItem(dr, "bExit", false, true),

                tDescReader = (string)GetDataReaderItem(dr, "tDescReader", "", true),
                ID = (int)(long)(GetDataReaderItem(dr, "ID", (long)0, true)),
                tDescArea = (string)GetDataReaderItem(dr, "tDescAccessArea", "", true),
                IdPanel = (int)(GetDataReaderItem(dr, "IdPanel", 0, true))

            };
            return dep;
        }

        /// <summary>
        /// Only IdAccessArea, IdReader and bExit are put in the map, so an insert built from it
        /// sets just those three columns.
        /// </summary>
        private static Hashtable FillAccAreaToHashTable(AccAreaReaderInfo dep)
        {
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "IdAccessArea", dep.IdAccessArea);
            AddObj2Hash(ht, "IdReader", dep.IdReader);
            AddObj2Hash(ht, "bExit", dep.bExit);

            return ht;
        }

        #endregion

        #region interface IAccessLevel Area

        /// <summary>
        /// An empty filter returns every row of the view.
        /// </summary>
        public AccAreaReaderInfo[] GetAreaReader()
        {
            return GetAccessAreaReader(string.Empty);
        }

        /// <summary>
        /// Shared query path for most reads here: a SELECT on ViewAreaReaders with the given
        /// filter, collected into an array.
        /// </summary>
        private AccAreaReaderInfo[] GetAccessAreaReader(string flt)
        {

            IDbConnection con = CreateConnection("GetAccessAreaReader");

            IDbCommand cmd = CreateCommand(CreateSELECTExpr("ViewAreaReaders", flt), con);

            IDataReader dr = null;
            // Keyed by the view's ID, so only the first row for each ID is kept; rows with IDs 7,
            // 7, 9 give two entries.
            Dictionary<long, AccAreaReaderInfo> readers = new Dictionary<long, AccAreaReaderInfo>();

            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // The ID column must come back as a 64-bit integer, or this unboxing cast
                    // throws.
                    long ID = (long)dr["ID"];
                    if (!readers.ContainsKey(ID))
                        readers.Add(ID, FillAccAreaWithDataReader(dr));
                }
            }
            finally
            {
                // dr stays null if ExecuteReader threw, so the reader is closed only when it was
                // opened.
                if (dr != null)
                    dr.Close();

                FreeConnection(con);
            }

            return readers.Values.ToArray();
        }

        /// <summary>
        /// Counts matching view rows instead of loading them; used for the existence checks below.
        /// </summary>
        private int GetAccessAreaReaderNum(string flt)
        {

            IDbConnection con = CreateConnection("GetAccessAreaReaderNum");

            IDbCommand cmd = CreateCommand(CreateSELECTCOUNTExpr("ViewAreaReaders", flt), con);
            try
            {
                // A null scalar becomes 0. A non-null result must be a boxed int for the cast to
                // succeed.
                return (int)(cmd.ExecuteScalar() ?? 0);
            }
            finally
            {
                FreeConnection(con);
            }
        }

        public AccAreaReaderInfo[] GetAreaReaderByID(int ID)
        {
            string flt = FilterBuilder("ID", ID, OperatorsEnum.Equal);

            return (GetAccessAreaReader(flt));
        }

        /// <summary>
        /// Both conditions must match, so this returns the links for one area and reader pair, in
        /// either direction.
        /// </summary>
        public AccAreaReaderInfo[] GetAreaReaderByAreaReader(int IdAccessArea, int IdReader)
        {
            string flt = FilterBuilder("IdAccessArea", IdAccessArea, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "IdReader", IdReader, OperatorsEnum.Equal);
            return (GetAccessAreaReader(flt));
        }

        internal IEnumerable<AccAreaReaderInfo> GetReadersByIdArea(int IdAccessArea)
        {
            string flt = FilterBuilder("IdAccessArea", IdAccessArea, OperatorsEnum.Equal);
            return GetAccessAreaReader(flt);
        }

        /// <summary>
        /// Collects the readers of the area itself and then of every area returned by AccAreaDB's
        /// recursive lookup for that parent ID, all on one connection. The dictionary keyed by view
        /// ID lists a link reached twice only once.
        /// </summary>
        public AccAreaReaderInfo[] GetAreaReaderReqursiveByAreaID(int IdAccessArea)
        {
            IDbConnection con = CreateConnection("GetAreaReaderReqursiveByAreaID");
            Dictionary<long, AccAreaReaderInfo> readers = new Dictionary<long, AccAreaReaderInfo>();
            IDataReader dr = null;
            try
            {
                string flt = FilterBuilder("IdAccessArea", IdAccessArea, OperatorsEnum.Equal);
                string cms = CreateSELECTExpr("ViewAreaReaders", flt);

                IDbCommand cmd = CreateCommand(cms, con);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    long ID = (long)dr["ID"];
                    if (!readers.ContainsKey(ID))
                        readers.Add(ID, FillAccAreaWithDataReader(dr));
                }
                // The reader is closed before the next command runs on the same connection,
                // because providers commonly allow only one open data reader per connection.
                dr.Close();

                AccAreaInfo[] areas = AccAreaDB.Instance.GetAccessAreaReqursiveByParentID(IdAccessArea);

                foreach (AccAreaInfo area in areas)
                {
                    flt = FilterBuilder("IdAccessArea", area.ID, OperatorsEnum.Equal);
                    cms = CreateSELECTExpr("ViewAreaReaders", flt);

                    cmd = CreateCommand(cms, con);
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        long ID = (long)dr["ID"];
                        if (!readers.ContainsKey(ID))
                            readers.Add(ID, FillAccAreaWithDataReader(dr));
                    }
                    dr.Close();
                }
            }
            finally
            {
                // Closes the current reader if an exception left it open partway through the loop.
                if (dr != null)
                    dr.Close();

                FreeConnection(con);
            }
            return readers.Values.ToArray();
        }


        public AccAreaReaderInfo[] GetAreaReaderByIdAccessArea(int IdAccessArea)
        {
            string flt = FilterBuilder("IdAccessArea", IdAccessArea, OperatorsEnum.Equal);

            return (GetAccessAreaReader(flt));
        }

        /// <summary>
        /// Needs at least two links, with at least one exit and at least one entry. For example,
        /// [exit, exit] gives false, [entry, exit] gives true, and a single link returns false
        /// early.
        /// </summary>
        internal bool AccessAreaWithEnterEndExit(int IdAccessArea)
        {

            AccAreaReaderInfo[] rdrs = GetAreaReaderByIdAccessArea(IdAccessArea);

            if ((rdrs == null) || (rdrs.Length < 2))
                return false;
            else return rdrs.Where(read => read.bExit).Count() >= 1 && rdrs.Where(read => !read.bExit).Count() >= 1;// rdrs contains enter and exit both readers - valid access

        }


        /// <summary>
        /// Candidate entry readers: all readers from ReaderDB, minus those already used for entry
        /// anywhere in level IdLevel and minus those already linked to this area in either
        /// direction. Each reader costs up to two count queries, so the cost grows with the number
        /// of readers.
        /// </summary>
        public AccAreaReaderInfo[] GetAvailableEnterByLevel(int IdLevel, int IdAccessArea)
        {

            ReaderInfo[] readers = ReaderDB.Instance.GetReaders();

            return readers.Where(read => !IsReaderExist(IdLevel, read.ID, false) && !IsReaderExist2(read.ID, IdAccessArea)).Select(read => new AccAreaReaderInfo { IdReader = read.ID, tDescReader = read.tDesc }).ToArray();


        }


        /// <summary>
        /// Does the exclusion in SQL instead. It drops readers linked with the given direction in
        /// the level to areas other than IdAccessArea, so readers already on this area stay in the
        /// result, unlike in the methods that use IsReaderExist2.
        /// </summary>
        private static AccAreaReaderInfo[] GetAvailableEnterExitByLevelOnly(int IdLevel, int IdAccessArea, bool bExit)
        {

            ReaderInfo[] readers = ReaderDB.Instance.GetReaders("IdReader NOT IN (SELECT IdReader from ViewAreaReaders where IdLevel=" + IdLevel.ToString() + " AND bExit=" + (bExit ? 1 : 0) + " and IdAccessArea<>" + IdAccessArea + ")");

            return readers.Select(read => new AccAreaReaderInfo { IdReader = read.ID, tDescReader = read.tDesc }).ToArray();


        }
        /// <summary>
        /// Mirror of GetAvailableEnterByLevel with bExit true: excludes readers already used for
        /// exit in the level.
        /// </summary>
        public AccAreaReaderInfo[] GetAvailableExitByLevel(int IdLevel, int IdAccessArea)
        {


            ReaderInfo[] readers = ReaderDB.Instance.GetReaders();

            return readers.Where(read => !IsReaderExist(IdLevel, read.ID, true) && !IsReaderExist2(read.ID, IdAccessArea)).Select(read => new AccAreaReaderInfo { IdReader = read.ID, tDescReader = read.tDesc }).ToArray();


        }

        /// <summary>
        /// Slot 0 holds the entry candidates and slot 1 the exit candidates.
        /// </summary>
        public AccAreaReaderInfo[][] GetAvailableEnterAndExitByLevel(int IdLevel, int IdAccessArea)
        {


            AccAreaReaderInfo[][] readers = new AccAreaReaderInfo[2][];

            readers[0] = GetAvailableEnterByLevel(IdLevel, IdAccessArea);
            readers[1] = GetAvailableExitByLevel(IdLevel, IdAccessArea);


            return readers;




        }
        /// <summary>
        /// Slot order is fixed for callers: 0 and 1 are available entry and exit readers, 2 and 3
        /// are this area's current entry and exit links, 4 and 5 are entry and exit candidates that
        /// ignore this area's own links.
        /// </summary>
        public AccAreaReaderInfo[][] GetEnterAndExitByLevel(int IdLevel, int IdAccessArea)
        {

            AccAreaReaderInfo[][] readers = new AccAreaReaderInfo[6][];

            readers[0] = GetAvailableEnterByLevel(IdLevel, IdAccessArea);
            readers[1] = GetAvailableExitByLevel(IdLevel, IdAccessArea);
            readers[2] = GetSelectedEnterByAreaId(IdAccessArea);
            readers[3] = GetSelectedExitByAreaId(IdAccessArea);
            readers[4] = GetAvailableEnterExitByLevelOnly(IdLevel, IdAccessArea, false);
            readers[5] = GetAvailableEnterExitByLevelOnly(IdLevel, IdAccessArea, true);


            return readers;

        }
        /// <summary>
        /// True when the reader is linked to the area with any bExit value.
        /// </summary>
        private bool IsReaderExist2(int IdReader, int IdAccessArea)
        {
            string flt = FilterBuilder("IdReader", IdReader, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "IdAccessArea", IdAccessArea, OperatorsEnum.Equal);

            return (GetAccessAreaReaderNum(flt) > 0);

        }
        /// <summary>
        /// True when the reader has a link in the level with the given direction, in any area of
        /// that level.
        /// </summary>
        private bool IsReaderExist(int IdLevel, int IdReader, bool bExit)
        {
            string flt = FilterBuilder("IdLevel", IdLevel, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "bExit", bExit, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "IdReader", IdReader, OperatorsEnum.Equal);

            return (GetAccessAreaReaderNum(flt) > 0);

        }

        public AccAreaReaderInfo[] GetSelectedEnterByAreaId(int IdAccessArea)
        {

            string flt = FilterBuilder("IdAccessArea", IdAccessArea, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "bExit", false, OperatorsEnum.Equal);

            return GetAccessAreaReader(flt);
        }
        public AccAreaReaderInfo[] GetSelectedExitByAreaId(int IdAccessArea)
        {

            string flt = FilterBuilder("IdAccessArea", IdAccessArea, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "bExit", true, OperatorsEnum.Equal);

            return GetAccessAreaReader(flt);
        }


        /// <summary>
        /// Fetches the area to get its level, then looks for the same reader linked in that level
        /// with the opposite direction. For example, an entry link for reader 5 gives true when
        /// reader 5 is already an exit reader somewhere in that level.
        /// </summary>
        public bool IsMoveToAvaiable(AccAreaReaderInfo info)
        {
            AccAreaInfo area = AccAreaDB.Instance.GetAccessAreaByID(info.IdAccessArea);

            string flt = FilterBuilder("IdLevel", area.IdLevel, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "bExit", !info.bExit, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "IdReader", info.IdReader, OperatorsEnum.Equal);

            return (GetAccessAreaReaderNum(flt) > 0);
        }

        /// <summary>
        /// Replaces the area's whole set: existing links are deleted first, so an empty array just
        /// clears the area. The delete runs on its own connection before the insert connection is
        /// opened. arr must not be null.
        /// </summary>
        public void InsertAreaReaders(AccAreaReaderInfo[] arr, int IdAccessArea)
        {
            DeleteAreaReaderByAreaID(IdAccessArea);

            if (arr.Length == 0)
                return;

            IDbConnection con = CreateConnection("InsertAreaReaders");

            try
            {
                // The Select chain is lazy, so each INSERT command is built just before it runs,
                // one per array item.
                foreach (IDbCommand cmd in arr.Select(inf => (CreateINSERTExpr("tblAreaReaders", FillAccAreaToHashTable(inf), true))).Select(sqlCommand => CreateCommand(sqlCommand, con)))
                    cmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(con);
            }

        }
        /// <summary>
        /// Same inserts as InsertAreaReaders but without the delete first, so rows already in the
        /// table are kept.
        /// </summary>
        internal void InsertAreaReadersToClearDB(AccAreaReaderInfo[] arr)
        {
          
            if (arr.Length == 0)
                return;

            IDbConnection con = CreateConnection("InsertAreaReadersToClearDB");

            try
            {
                foreach (IDbCommand cmd in arr.Select(inf => CreateCommand(CreateINSERTExpr("tblAreaReaders", FillAccAreaToHashTable(inf), true), con)))
                    cmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(con);
            }

        }


        /// <summary>
        /// Removes every link of the area, whatever its bExit value.
        /// </summary>
        public void DeleteAreaReaderByAreaID(int IdAccessArea)
        {

            IDbConnection con = CreateConnection("DeleteAreaReaderByAreaID");

            string flt = FilterBuilder("IdAccessArea", IdAccessArea, OperatorsEnum.Equal);
            string sqlCommand = CreateDELETEExpr("tblAreaReaders", flt);

            try
            {
                IDbCommand cmd = CreateCommand(sqlCommand, con);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(con);
            }
        }

        /// <summary>
        /// Removes the reader's links from every area.
        /// </summary>
        internal void DeleteAreaReaderByReaderID(int IdReader)
        {

            IDbConnection con = CreateConnection("DeleteAreaReaderByReaderID");

            string flt = FilterBuilder("IdReader", IdReader, OperatorsEnum.Equal);
            string sqlCommand = CreateDELETEExpr("tblAreaReaders", flt);

            try
            {
                IDbCommand cmd = CreateCommand(sqlCommand, con);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(con);
            }
        }


        /// <summary>
        /// Deletes links whose IdReader no longer exists in tblReader. The connection is disposed
        /// by using here, not released through FreeConnection.
        /// </summary>
        internal void ClearInvalidAreaReader()
        {
            using (IDbConnection con = CreateConnection("ClearInvalidAreaReader"))
            {
                using (IDbCommand cmd = CreateCommand("DELETE FROM tblAreaReaders WHERE IdReader NOT IN(SELECT IdReader FROM tblReader)", con))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }




        #endregion
    }
}
