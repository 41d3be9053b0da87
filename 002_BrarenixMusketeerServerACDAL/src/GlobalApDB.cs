/*
 * Manages global AP groups in tblGlobalAntipGroup; each group has a description, a time zone, a
 * soft flag and an access area, and its reader list is kept in step through GlobalAntipReaderDB.
 * FillDepWithDataReader turns rows into GlobalApInfo objects, and FillDepToHashTable turns an
 * object back into column values. Insert, update and delete also add or remove the group's readers
 * and collect the resulting DownloadInfo entries in a local list. That list goes to
 * DownloadDB.RaiseDownloads after the connection is freed, even when a statement throws. New IDs
 * come from GetID over the IdGlobalAntip column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL {
    public sealed class GlobalApDB : BaseDB<GlobalApDB>, IGlobalAp {
        /// <summary>
        /// Passed to GetID together with the table and key column when a free IdGlobalAntip is
        /// sought.
        /// </summary>
        private const int cMaxId = 10000000;

        static GlobalApInfo FillDepWithDataReader(IDataReader dr) {
            GlobalApInfo dep = new GlobalApInfo();

            dep.ID = (short)GetDataReaderItem(dr, "IdGlobalAntip", (short)0);
            dep.tDesc = (string)GetDataReaderItem(dr, "tAntipDesc", string.Empty);
            dep.IdTimeZone = (short)GetDataReaderItem(dr, "IdTimeZone", (short)0);
            dep.bSoft = (bool)GetDataReaderItem(dr, "bSoft", false);
            dep.IdAccessArea = (int)GetDataReaderItem(dr, "IdAccessArea", 0);
            return dep;
        }

        static Hashtable FillDepToHashTable(GlobalApInfo dep) {
            Hashtable ht = new Hashtable();

            // The key IdGlobalAntip is written as well, because InsertGlobalAp sets the ID before
            // it builds the INSERT.
            AddObj2Hash(ht, "IdGlobalAntip", dep.ID);
            AddObj2Hash(ht, "tAntipDesc", dep.tDesc);
            AddObj2Hash(ht, "IdTimeZone", dep.IdTimeZone);
            AddObj2Hash(ht, "bSoft", dep.bSoft);
            AddObj2Hash(ht, "IdAccessArea", dep.IdAccessArea);
            
            return ht;
        }

        public int GetFreeID(LastInterfaces lastInterface) {
            // Delegates to the parameterless overload, so both overloads give the same result.
            return (GetFreeID());
        }

        public int GetFreeID() {
            return GetID("tblGlobalAntipGroup", "IdGlobalAntip", cMaxId, "", false);
        }

        public GlobalApInfo[] GetGlobalAp() {
            IDbConnection conn = CreateConnection("GetGlobalAp");
            string stmt = CreateSELECTExpr("tblGlobalAntipGroup");
            IDbCommand cmd = CreateCommand(stmt, conn);

            List<GlobalApInfo> aps = new List<GlobalApInfo>();
            IDataReader dr = null;
            try {
                dr = cmd.ExecuteReader();

                while (dr.Read()) {
                    aps.Add(FillDepWithDataReader(dr));
                }
            }
            finally {
                if (dr != null)
                    dr.Close();
                FreeConnection(conn);
            }

            return aps.ToArray();
        }

        public GlobalApInfo GetGlobalApByID(int IdGlobalAntip) {
            IDbConnection conn = CreateConnection("GetGlobalApByID");

            string filter = FilterBuilder("IdGlobalAntip", IdGlobalAntip, OperatorsEnum.Equal);
            string stmt = CreateSELECTExpr("tblGlobalAntipGroup", filter);
            IDbCommand cmd = CreateCommand(stmt, conn);
            // Starts as an empty object, so an ID with no row yields an empty GlobalApInfo rather
            // than null.
            GlobalApInfo antip = new GlobalApInfo();
            IDataReader dr = null;
            try {
                dr = cmd.ExecuteReader();
                if (dr.Read()) {
                    antip = FillDepWithDataReader(dr);
                }
            }
            finally {
                if (dr != null)
                    dr.Close();
                FreeConnection(conn);
            }

            return antip;
        }

        /// <summary>
        /// Find global AP by area ID
        /// If not found - no exception is thrown !!!
        /// </summary>
        /// <param name="IdAccessArea">access area ID</param>
        /// <returns>global AP object or an empty one if not found !!!</returns>
        internal GlobalApInfo GetGlobalApByAreaID(int IdAccessArea) {
            IDbConnection conn = CreateConnection("GetGlobalApByAreaID");

            string filter = FilterBuilder("IdAccessArea", IdAccessArea, OperatorsEnum.Equal);
            string stmt = CreateSELECTExpr("tblGlobalAntipGroup", filter);
            IDbCommand cmd = CreateCommand(stmt, conn);
            GlobalApInfo antip = new GlobalApInfo();
            IDataReader dr = null;
            try {
                dr = cmd.ExecuteReader();
                // When several groups share the same area, only the first row the reader returns
                // is used.
                if (dr.Read()) {
                    antip = FillDepWithDataReader(dr);
                }
            }
            finally {
                if (dr != null)
                    dr.Close();
                FreeConnection(conn);
            }

            return antip;
        }

        public AccAreaInfo[] GetAvailbleAccessArea() {
            // Delegates to the AccAreaDB singleton, so the list is whatever that class returns as
            // available.
            return BaseDB<AccAreaDB>.Instance.GetAvailableAccessAreas();
        }

        public int InsertGlobalAp(GlobalApInfo Antip)
        {
            IDbConnection conn = CreateConnection("InsertGlobalAp");
            // The ID is taken and written onto the caller's object before the INSERT runs, so the
            // object is changed even when the insert fails or affects no row.
            Antip.ID = GetFreeID();
            string stmt = CreateINSERTExpr("tblGlobalAntipGroup", FillDepToHashTable(Antip), true);

            var downloads = new List<DownloadInfo>();
            try {
                // Readers are added only when the group row went in; with zero rows affected the
                // method returns 0 and adds none, while the empty downloads list is still passed
                // to RaiseDownloads in the finally block.
                if (CreateCommand(stmt, conn).ExecuteNonQuery() > 0) {
                    BaseDB<GlobalAntipReaderDB>.Instance.InsertReaders(Antip, downloads);
                    return Antip.ID;
                }
                return 0;
            }
            finally {
                FreeConnection(conn);

                BaseDB<DownloadDB>.Instance.RaiseDownloads(downloads, "InsertGlobalAp");
            }
        }

        public void UpdateGlobalAp(GlobalApInfo Antip)
        {
            IDbConnection conn = CreateConnection("UpdateGlobalAp");

            var downloads = new List<DownloadInfo>();
            try {
                // Readers are removed before the row is updated and added again afterwards, which
                // rebuilds the reader list from Antip; if the update throws, the old readers are
                // already gone and the new ones are never added, yet the downloads from the
                // removal are still raised.
                BaseDB<GlobalAntipReaderDB>.Instance.DeleteReadersByGroup(Antip.ID, downloads);

                string filter = FilterBuilder("IdGlobalAntip", Antip.ID, OperatorsEnum.Equal);
                string stmt = CreateUPDATEExpr("tblGlobalAntipGroup", filter, FillDepToHashTable(Antip));

                CreateCommand(stmt, conn).ExecuteNonQuery();
                BaseDB<GlobalAntipReaderDB>.Instance.InsertReaders(Antip, downloads);
            }
            finally {
                FreeConnection(conn);

                BaseDB<DownloadDB>.Instance.RaiseDownloads(downloads, "UpdateGlobalAp");
            }
        }

        public void DeleteGlobalAp(int AntipID)
        {
            IDbConnection conn = CreateConnection("DeleteGlobalAp");

            var downloads = new List<DownloadInfo>();
            try {
                // The group's readers are deleted before the group row itself, and their downloads
                // are raised in the finally block after the connection is freed.
                BaseDB<GlobalAntipReaderDB>.Instance.DeleteReadersByGroup(AntipID, downloads);
                string filter = FilterBuilder("IdGlobalAntip", AntipID, OperatorsEnum.Equal);
                string stmt = CreateDELETEExpr("tblGlobalAntipGroup", filter);

                CreateCommand(stmt, conn).ExecuteNonQuery();
            }
            finally {
                FreeConnection(conn);
                
                BaseDB<DownloadDB>.Instance.RaiseDownloads(downloads, "DeleteGlobalAp");
            }
        }
    }
}
