/*
 * Maps rows of the tblDoorWarning table to DoorWarningInfo objects and back, implementing
 * IDoorWarning on top of the expression-building and connection helpers inherited from BaseDB.
 * Every public method follows the same sequence: get a connection tagged with its own method name,
 * build a filter and a statement string, run it, then release the connection in a finally block.
 * Reads go through FillDoorWarningWithDataReader and writes through FillDoorWarningToHashTable, so
 * a new column has to be added to both. Warnings are looked up by IdDoorWarning, by door, or by
 * door plus workstation name.
 */
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class DoorWarningDB : BaseDB<DoorWarningDB>, IDoorWarning
    {
        #region Helper Functions
        /// <summary>
        /// fill a DoorWarningInfo object we've got from the database with data 
        /// </summary>
        static private DoorWarningInfo FillDoorWarningWithDataReader(System.Data.IDataReader dr)
        {
            // The third argument of each call has the same type as the cast on that line; keep the
            // two in step when a column's type changes.
            DoorWarningInfo doorWarningInfo = new DoorWarningInfo()
            {
                ID = (int)GetDataReaderItem(dr, "IdDoorWarning", 0),
                bPopupEnabled = (bool)GetDataReaderItem(dr, "bPopupEnabled", false),
                bCloseByTimer = (bool)GetDataReaderItem(dr, "bCloseByTimer", false),
                DoorId = (int)GetDataReaderItem(dr, "DoorId", 0),
                dtTimeClose = (System.DateTime)GetDataReaderItem(dr, "dtTimeClose", default(System.DateTime)),
                tPCName = (string)GetDataReaderItem(dr, "tPCName", string.Empty)
            };

            return doorWarningInfo;
        }

        /// <summary>
        /// Builds the column-to-value map shared by INSERT and UPDATE. IdDoorWarning is not added,
        /// so neither statement writes the key: inserts learn it by reading it back, and updates
        /// use it only in the WHERE filter.
        /// </summary>
        static private System.Collections.Hashtable FillDoorWarningToHashTable(DoorWarningInfo opt)
        {
            System.Collections.Hashtable h = new System.Collections.Hashtable();

            AddObj2Hash(h, "bPopupEnabled", opt.bPopupEnabled);
            AddObj2Hash(h, "bCloseByTimer", opt.bCloseByTimer);
            AddObj2Hash(h, "DoorId", opt.DoorId);
            AddObj2Hash(h, "dtTimeClose", opt.dtTimeClose);
            AddObj2Hash(h, "tPCName", opt.tPCName);

            return h;
        }

        #endregion

        #region IDoorWarning Members
        /// <summary>
        /// Returns one entry per table row; an empty table gives an empty array, not null.
        /// </summary>
        public DoorWarningInfo[] GetDoorWarning()
        {
            System.Data.IDbConnection conn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            string exper = CreateSELECTExpr("tblDoorWarning");           // select * from tblDoorWarning
            System.Data.IDbCommand dbCmd = CreateCommand(exper, conn);

            List<DoorWarningInfo> carray = new List<DoorWarningInfo>();
            System.Data.IDataReader dr = null;
            try
            {
                dr = dbCmd.ExecuteReader();
                while (dr.Read())
                {
                    carray.Add(FillDoorWarningWithDataReader(dr));
                }
            }
            finally
            {
                // Runs even when ExecuteReader throws, in which case dr is still null; the reader
                // is closed before the connection is freed.
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }

            return carray.ToArray();
        }

        /// <summary>
        /// Returns null when no row matches. The return inside the try still passes through the
        /// finally block, so the reader and connection are released on that path too.
        /// </summary>
        public DoorWarningInfo GetDoorWarningById(int idDoorWarning)
        {
            System.Data.IDbConnection conn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            string strFilter = FilterBuilder("IdDoorWarning", idDoorWarning, OperatorsEnum.Equal);
            string exper = CreateSELECTExpr("tblDoorWarning", strFilter);
            System.Data.IDbCommand dbCmd = CreateCommand(exper, conn);

            System.Data.IDataReader dr = null;
            try
            {
                dr = dbCmd.ExecuteReader();
                // If several rows match, only the first one read is used.
                if (dr.Read())
                {
                    return FillDoorWarningWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }

            return null;
        }

        /// <summary>
        /// Appends the tPCName condition to the DoorId one, so for idDoor 5 and pcName "PC1" the
        /// select filters on DoorId = 5 and tPCName = "PC1". Gives the first matching row, or null
        /// when there is none.
        /// </summary>
        public DoorWarningInfo GetDoorWarningByDoorAndPC(int idDoor, string pcName)
        {
            System.Data.IDbConnection conn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            string strFilter = FilterBuilder("DoorId", idDoor, OperatorsEnum.Equal);
            strFilter = FilterBuilderConcat(strFilter, "tPCName", pcName, OperatorsEnum.Equal);
            string exper = CreateSELECTExpr("tblDoorWarning", strFilter);
            System.Data.IDbCommand dbCmd = CreateCommand(exper, conn);

            System.Data.IDataReader dr = null;
            try
            {
                dr = dbCmd.ExecuteReader();
                if (dr.Read())
                {
                    return FillDoorWarningWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }

            return null;
        }

        /// <summary>
        /// Returns the warnings of every workstation for one door, or an empty array when the door
        /// has none.
        /// </summary>
        public DoorWarningInfo[] GetDoorWarningByDoor(int idDoor)
        {
            System.Data.IDbConnection conn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            string strFilter = FilterBuilder("DoorId", idDoor, OperatorsEnum.Equal);
            string exper = CreateSELECTExpr("tblDoorWarning", strFilter);
            System.Data.IDbCommand dbCmd = CreateCommand(exper, conn);

            List<DoorWarningInfo> carray = new List<DoorWarningInfo>();
            System.Data.IDataReader dr = null;
            try
            {
                dr = dbCmd.ExecuteReader();
                while (dr.Read())
                {
                    carray.Add(FillDoorWarningWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }

            return carray.ToArray();
        }

        // Return: identity id for our entry
        public int InsertDoorWarning(DoorWarningInfo doorWarning)
        {
            System.Data.IDbConnection conn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            // Any ID already set on doorWarning plays no part here, because the map carries no
            // IdDoorWarning.
            string exper = CreateINSERTExpr("tblDoorWarning", FillDoorWarningToHashTable(doorWarning), false);
            try
            {
                int rowAffected = CreateCommand(exper, conn).ExecuteNonQuery();

                // When no row was inserted, control falls through to return 0 and doorWarning.ID
                // keeps whatever value it had.
                if (rowAffected > 0)
                {
                    // Reads back the new key as the highest IdDoorWarning among the rows for this
                    // door and workstation, on the same connection that ran the insert, so rows
                    // inserted meanwhile by other workstations are not picked up.
                    string strFilter = FilterBuilder("DoorId", doorWarning.DoorId, OperatorsEnum.Equal);
                    strFilter = FilterBuilderConcat(strFilter, "tPCName", doorWarning.tPCName, OperatorsEnum.Equal);
                    exper = CreateSELECTExpr("tblDoorWarning", // table name
                        "IdDoorWarning", // field list
                        strFilter, // where clause
                        "IdDoorWarning DESC", // sort expression
                        0); // take top n rows //

                    // If the read-back yields no value, the ?? gives 0, which is both stored on
                    // the object and returned. A caller therefore sees 0 both when nothing was
                    // inserted and when the new key could not be read.
                    doorWarning.ID = (int)(CreateCommand(exper, conn).ExecuteScalar() ?? 0);
                    return doorWarning.ID;
                }
            }
            finally
            {
                FreeConnection(conn);
            }

            return 0;
        }

        public void UpdateDoorWarning(DoorWarningInfo doorWarning)
        {
            System.Data.IDbConnection conn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            // The row is chosen by doorWarning.ID alone; an ID that matches no row updates
            // nothing, and this method reports no error for it.
            string strFilter = FilterBuilder("IdDoorWarning", doorWarning.ID, OperatorsEnum.Equal);
            // All five mapped columns are overwritten, so a partly filled object writes its
            // default values over the stored ones.
            string exper = CreateUPDATEExpr("tblDoorWarning", strFilter, FillDoorWarningToHashTable(doorWarning));
            try
            {
                CreateCommand(exper, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }

        }

        /// <summary>
        /// The filter is on the key column, so the statement targets only the warning with that ID.
        /// </summary>
        public void DeleteDoorWarning(int idDoorWarning)
        {
            System.Data.IDbConnection conn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            string strFilter = FilterBuilder("IdDoorWarning", idDoorWarning, OperatorsEnum.Equal);
            string exper = CreateDELETEExpr("tblDoorWarning", strFilter);
            try
            {
                CreateCommand(exper, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Removes the warnings of every workstation for the door, not just one PC's entry as
        /// GetDoorWarningByDoorAndPC would select.
        /// </summary>
        public void DeleteDoorWarningByDoor(int idDoor)
        {
            System.Data.IDbConnection conn = CreateConnection(System.Reflection.MethodBase.GetCurrentMethod().Name);
            string strFilter = FilterBuilder("DoorId", idDoor, OperatorsEnum.Equal);
            string exper = CreateDELETEExpr("tblDoorWarning", strFilter);
            try
            {
                CreateCommand(exper, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        #endregion
    }
}
