/*
 * Reads and writes rows of tblReaderAccess, each tying a reader ID to a PC name with grant, deny,
 * record, log and popup/close-timer settings. FillReaderAccessWithDataReader maps rows to
 * ReaderAccessInfo objects, and FillReaderAccessToHashTable turns them back into column/value
 * hashtables that the base class's expression builders make into SQL text. Every public method
 * opens its own connection through CreateConnection and releases it in a finally block, so the
 * reader is closed and the connection freed even when a query throws. Insert, update and delete
 * report the affected entities through RaiseEntityChanged after their statement runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class ReaderAccessDB : BaseDB<ReaderAccessDB>, IReaderAccess
    {
        #region Fill Data Methods

        /// <summary>
        /// Maps the current row of an open reader to a new ReaderAccessInfo, so the caller must
        /// already have advanced the reader with Read. Each column is requested with a fallback of
        /// the field's own type (zero, false, empty string, default DateTime), which is what the
        /// casts expect.
        /// </summary>
        private static ReaderAccessInfo FillReaderAccessWithDataReader(IDataReader dr)
        {
            ReaderAccessInfo racc = new ReaderAccessInfo();
            racc.ID = (int)GetDataReaderItem(dr, "IdReaderAccess", default(int));
            racc.bDenied = (bool)GetDataReaderItem(dr, "bDenied", default(bool));
            racc.bGranted = (bool)GetDataReaderItem(dr, "bGranted", default(bool));
            racc.bRecorded = (bool)GetDataReaderItem(dr, "bRecorded", default(bool));
            racc.bLogged = (bool)GetDataReaderItem(dr, "bLogged", default(bool));
            racc.ReaderId = (int)GetDataReaderItem(dr, "ReaderId", default(int));
            racc.tPCName = (string)GetDataReaderItem(dr, "tPCName", string.Empty);
            racc.bCloseAccessByTimer = (bool)GetDataReaderItem(dr, "bCloseAccessByTimer", default(bool));
            racc.dtAccessTimeClose = (DateTime)GetDataReaderItem(dr, "dtAccessTimeClose", default(DateTime));
            racc.bPopupEnabled = (bool)GetDataReaderItem(dr, "bPopupEnabled", default(bool));
            racc.bClosePopupByTimer = (bool)GetDataReaderItem(dr, "bClosePopupByTimer", default(bool));
            racc.dtPopupTimeClose = (DateTime)GetDataReaderItem(dr, "dtPopupTimeClose", default(DateTime));
            return racc;
        }

        /// <summary>
        /// Builds the column-to-value map used for both INSERT and UPDATE. IdReaderAccess is left
        /// out, so an update never rewrites the key and an insert learns its ID only from the
        /// read-back in InsertReaderAccess.
        /// </summary>
        private static Hashtable FillReaderAccessToHashTable(ReaderAccessInfo ReaderAccess)
        {
            Hashtable h = new Hashtable();
            AddObj2Hash(h, "bGranted", ReaderAccess.bGranted);
            AddObj2Hash(h, "bDenied", ReaderAccess.bDenied);
            AddObj2Hash(h, "bRecorded", ReaderAccess.bRecorded);
            AddObj2Hash(h, "bLogged", ReaderAccess.bLogged);
            AddObj2Hash(h, "ReaderId", ReaderAccess.ReaderId);
            AddObj2Hash(h, "tPCName", ReaderAccess.tPCName);
            AddObj2Hash(h, "bCloseAccessByTimer", ReaderAccess.bCloseAccessByTimer);
            AddObj2Hash(h, "dtAccessTimeClose", ReaderAccess.dtAccessTimeClose);
            AddObj2Hash(h, "bPopupEnabled", ReaderAccess.bPopupEnabled);
            AddObj2Hash(h, "bClosePopupByTimer", ReaderAccess.bClosePopupByTimer);
            AddObj2Hash(h, "dtPopupTimeClose", ReaderAccess.dtPopupTimeClose);
            return h;
        }

        #endregion

        #region ReaderAccess

        #region Interface implementation

        /// <summary>
        /// Returns every row of the table, as an empty array when the table has none.
        /// </summary>
        public ReaderAccessInfo[] GetReaderAccess()
        {
            IDbConnection con = CreateConnection("GetReaderAccess");

            string SelStr = CreateSELECTExpr("tblReaderAccess");
            IDbCommand com = CreateCommand(SelStr, con);
            List<ReaderAccessInfo> racc = new List<ReaderAccessInfo>();
            IDataReader dr = null;
            try
            {
                dr = com.ExecuteReader();
                while (dr.Read())
                {
                    racc.Add(FillReaderAccessWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }

            return racc.ToArray();
        }


        /// <summary>
        /// Returns all rows whose ReaderId equals rdr, as an empty array when none match.
        /// DeleteReaderAccessByReader uses it to capture those rows before deleting them.
        /// </summary>
        public ReaderAccessInfo[] GetReaderAccessByReader(int rdr)
        {
            IDbConnection con = CreateConnection("GetReaderAccessByReader");

            string Filter = FilterBuilder("ReaderId", rdr, OperatorsEnum.Equal);
            string SelStr = CreateSELECTExpr("tblReaderAccess", Filter);
            IDbCommand com = CreateCommand(SelStr, con);
            List<ReaderAccessInfo> racc = new List<ReaderAccessInfo>();
            IDataReader dr = null;
            try
            {
                dr = com.ExecuteReader();
                while (dr.Read())
                {
                    racc.Add(FillReaderAccessWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }
            return racc.ToArray();
        }

        /// <summary>
        /// Same pattern filtered on the PC name column, so one PC's rows for all readers come back
        /// together.
        /// </summary>
        public ReaderAccessInfo[] GetReaderAccessByPcName(String pcname)
        {
            IDbConnection con = CreateConnection("GetReaderAccessByPcName");

            string Filter = FilterBuilder("tPCname", pcname, OperatorsEnum.Equal);
            string SelStr = CreateSELECTExpr("tblReaderAccess", Filter);
            IDbCommand com = CreateCommand(SelStr, con);
            List<ReaderAccessInfo> racc = new List<ReaderAccessInfo>();
            IDataReader dr = null;
            try
            {
                dr = com.ExecuteReader();
                while (dr.Read())
                {
                    racc.Add(FillReaderAccessWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }
            return racc.ToArray();
        }


        /// <summary>
        /// Returns the row with this ID, or null when none exists. The return inside try still runs
        /// the finally, so the reader is closed and the connection freed before the value reaches
        /// the caller.
        /// </summary>
        public ReaderAccessInfo GetReaderAccessById(int id)
        {
            IDbConnection con = CreateConnection("GetReaderAccessById");

            string Filter = FilterBuilder("IdReaderAccess", id, OperatorsEnum.Equal);
            string SelStr = CreateSELECTExpr("tblReaderAccess", Filter);
            IDbCommand com = CreateCommand(SelStr, con);

            IDataReader dr = null;
            try
            {
                dr = com.ExecuteReader();
                if (dr.Read())
                {
                    return FillReaderAccessWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }

            return null;
        }

        /// <summary>
        /// The two filters are joined by FilterBuilderConcat and the select asks for TOP 1 *. Even
        /// if several rows share this reader and PC name, only one comes back, and null means no
        /// such pair exists.
        /// </summary>
        public ReaderAccessInfo GetReaderAccessByReaderAndPcName(int rdr, string pcname)
        {
            IDbConnection con = CreateConnection("GetReaderAccessByReaderAndPcName");

            string filter = FilterBuilder("ReaderId", rdr, OperatorsEnum.Equal);
            filter = FilterBuilderConcat(filter, "tPCname", pcname, OperatorsEnum.Equal);
            string SelStr = CreateSELECTExpr("tblReaderAccess", "TOP 1 *", filter);
            IDbCommand com = CreateCommand(SelStr, con);
            IDataReader dr = null;
            try
            {
                dr = com.ExecuteReader();
                if (dr.Read())
                {
                    return FillReaderAccessWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }
            return null;
        }


        public int InsertReaderAccess(ReaderAccessInfo ReaderAccess)
        {
            IDbConnection con = CreateConnection("InsertReaderAccess");

            string ExprStr = CreateINSERTExpr("tblReaderAccess", FillReaderAccessToHashTable(ReaderAccess));
            try
            {
                IDbCommand com = CreateCommand(ExprStr, con);
                // The new ID is read back only when the insert affected a row. Otherwise control
                // falls through to return 0 and no event is raised.
                if (com.ExecuteNonQuery() > 0)
                {
                    // The largest IdReaderAccess in the table is read on the same connection right
                    // after the insert. It is taken as the new row's ID and written into the
                    // passed object, so both the event and the caller see it. An empty result
                    // becomes 0 through the ?? fallback.
                    ExprStr = CreateSELECTExpr("tblReaderAccess", "MAX(IdReaderAccess)", "");
                    ReaderAccess.ID = (int)(CreateCommand(ExprStr, con).ExecuteScalar() ?? 0);
                    RaiseEntityChanged(ReaderAccess, EntityAction.Insert);
                    return ReaderAccess.ID;
                }
            }
            finally
            {
                FreeConnection(con);
            }

            return 0;
        }

        public void UpdateReaderAccess(ReaderAccessInfo racc)
        {
            IDbConnection con = CreateConnection("UpdateReaderAccess");

            string Filter = FilterBuilder("IdReaderAccess", racc.ID, OperatorsEnum.Equal);
            // The WHERE filter comes from racc.ID, so the object must carry the ID of an existing
            // row; every other mapped column is overwritten from the object.
            string ExprStr = CreateUPDATEExpr("tblReaderAccess", Filter, FillReaderAccessToHashTable(racc));
            try
            {
                IDbCommand com = CreateCommand(ExprStr, con);
                com.ExecuteNonQuery();
                // The Update event is raised after ExecuteNonQuery whatever the affected row
                // count, including zero.
                RaiseEntityChanged(racc, EntityAction.Update);
            }
            finally
            {
                FreeConnection(con);
            }
        }

        public void DeleteReaderAccess(int raccNum)
        {
            // The row is loaded before the delete so the Delete event can carry the full entity,
            // which could no longer be read once the row is gone. If no row has this ID, racc is
            // null and the DELETE still runs.
            ReaderAccessInfo racc = GetReaderAccessById(raccNum);

            IDbConnection con = CreateConnection("DeleteReaderAccess");

            string Filter = FilterBuilder("IdReaderAccess", raccNum, OperatorsEnum.Equal);
            string ExprStr = CreateDELETEExpr("tblReaderAccess", Filter);
            try
            {
                IDbCommand com = CreateCommand(ExprStr, con);
                com.ExecuteNonQuery();
                RaiseEntityChanged(racc, EntityAction.Delete);
            }
            finally
            {
                FreeConnection(con);
            }
        }

        public void DeleteReaderAccessByReader(int rdrid)
        {
            IDbConnection con = CreateConnection("DeleteReaderAccessByReader");

            string Filter = FilterBuilder("ReaderId", rdrid, OperatorsEnum.Equal);
            string ExprStr = CreateDELETEExpr("tblReaderAccess", Filter);
            try
            {
                // The matching rows are fetched first, on a separate connection opened by
                // GetReaderAccessByReader, so the event can list every deleted entity. When there
                // are none, the DELETE is skipped and no event is raised.
                ReaderAccessInfo[] rdr = GetReaderAccessByReader(rdrid);
                if (rdr != null && rdr.Length > 0)
                {
                    IDbCommand com = CreateCommand(ExprStr, con);
                    com.ExecuteNonQuery();
                    RaiseEntityChanged<ReaderAccessInfo>(rdr, EntityAction.Delete);
                }
            }
            finally
            {
                FreeConnection(con);
            }
        }

        #endregion

        #endregion
    }
}
