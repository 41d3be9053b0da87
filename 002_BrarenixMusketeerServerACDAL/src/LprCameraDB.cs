/*
 * Stores and reads LPR recognition records in tblLpr: the plate, recognition date, access group
 * and image bytes. Most public methods first call SetThreadPriorityAndCulture, then build SQL with
 * the base-class helpers. Each uses a fresh connection that is freed in finally, except
 * GetLPRByEvent, which relies on using blocks. FillLprToHashTable and FillLprWithDataReader map
 * the entity to and from the same five columns. Inserts take an ID from GetFreeID, capped at
 * MAX_LPR, before InsertLPRWithID writes the row, and updates and deletes raise entity-change
 * events afterwards.
 */
namespace Brarenix.Musketeer.Server.ACDAL
{
    using Brarenix.Musketeer.Shared.ACCSInterface;
    using Brarenix.Musketeer.Shared.ACEntities;

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// DAL for LPR Camera entity
    /// </summary>
    public sealed class LprCameraDB : BaseDB<LprCameraDB>, ILprCamera
    {
        /// <summary>
        /// Upper bound passed to GetID, so LPR IDs are allocated up to 5000.
        /// </summary>
        private const int MAX_LPR = 5000;

        public LPRCameraInfo[] GetLprs()
        {
            SetThreadPriorityAndCulture();
            // A null filter asks GetLPRs for every row in the table.
            return GetLPRs(null);
        }

        public int InsertLPR(LPRCameraInfo p_lprInfo)
        {
            SetThreadPriorityAndCulture();
            // Overwrites any ID already on the entity, then delegates. The result is the new ID,
            // or 0 if no row was inserted.
            p_lprInfo.ID = GetFreeID();

            return InsertLPRWithID(p_lprInfo);
        }

        /// <summary>
        /// Get free ID
        /// </summary>
        /// <param name="lastInterface"></param>
        /// <returns></returns>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            // The interface argument is ignored.
            return GetFreeID();
        }

        public int GetFreeID()
        {
            SetThreadPriorityAndCulture();
            return GetID("tblLpr", "IdLpr", MAX_LPR, "");
        }

        public LPRCameraInfo GetLPRByEvent(string plate,DateTime pDate)
        {
            // Only the date is filtered in SQL, so every record with that exact timestamp is
            // loaded. The plate is then matched in memory.
            var flt = FilterBuilder("date", pDate, OperatorsEnum.Equal);
            var QueryText = CreateSELECTExpr("tblLpr", flt);
            List<LPRCameraInfo> rt = new List<LPRCameraInfo>();

            using (var conn = CreateConnection("GetLPRByEvent"))
            using (var cmd = CreateCommand(QueryText, conn))
            using (var dr = cmd.ExecuteReader())
        {
            while (dr.Read())
            {
                    rt.Add(FillLprWithDataReader(dr));
            }
        }
            LPRCameraInfo rtlpr = null;
           // Plain string equality, so the match is case-sensitive. The result is null when no
           // loaded record carries the plate.
           rtlpr = rt.FirstOrDefault<LPRCameraInfo>(p => p.RecognitionPlate == plate);
            return rtlpr;
        }

        /// <summary>
        /// Returns every record whose IdAccGroup equals the given value, or an empty array when
        /// none match.
        /// </summary>
        public LPRCameraInfo[] GetLPRFreeByAcc(int idAccGrp)
        {
            SetThreadPriorityAndCulture();
            var conn = CreateConnection("GetLPRFreeByAcc");
            var flt = FilterBuilder("IdAccGroup", idAccGrp, OperatorsEnum.Equal);
            string QueryText = CreateSELECTExpr("tblLpr", flt);
            var cmd = CreateCommand(QueryText, conn);

            IDataReader dr = null;
            var rt = new List<LPRCameraInfo>();

            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    rt.Add(FillLprWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }

                FreeConnection(conn);
            }

            return rt.ToArray();
        }

        public void UpdateLPR(LPRCameraInfo p_lprInfo)
        {
            SetThreadPriorityAndCulture();
            var conn = CreateConnection("UpdateLPR");
            string flt = FilterBuilder("IdLpr", p_lprInfo.ID, OperatorsEnum.Equal);
            // The hash includes IdLpr, so the ID column is rewritten with the same value the
            // filter uses.
            var QueryText = CreateUPDATEExpr("tblLpr", flt, FillLprToHashTable(p_lprInfo));

            try
            {
                CreateCommand(QueryText, conn).ExecuteNonQuery();
                // Raised after the command, whether or not a row matched.
                RaiseEntityChanged(p_lprInfo, EntityAction.Update, false);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Returns an empty LPRCameraInfo, not null, when the ID is unknown (see GetLprCamera).
        /// </summary>
        public LPRCameraInfo GetLprCameraById(int cameraLpr)
        {
            SetThreadPriorityAndCulture();
            string flt = FilterBuilder("IdLpr", cameraLpr, OperatorsEnum.Equal);
            return GetLprCamera(flt);
        }

        public void DeleteLPR(int p_id)
        {
            SetThreadPriorityAndCulture();
            // Read before deleting so the Delete event carries the record; for an unknown ID it is
            // an empty entity.
            LPRCameraInfo lprcam = GetLprCameraById(p_id);

            var conn = CreateConnection("DeleteLPR");
            string flt = FilterBuilder("IdLpr", p_id, OperatorsEnum.Equal);
            string QueryText = CreateDELETEExpr("tblLpr", flt);

            try
            {
                CreateCommand(QueryText, conn).ExecuteNonQuery();
                RaiseEntityChanged(lprcam, EntityAction.Delete, false);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Writes the entity with the ID it already has, so callers must assign a free ID first, as
        /// InsertLPR does. Returns that ID on success and 0 when no row was affected.
        /// </summary>
        internal int InsertLPRWithID(LPRCameraInfo p_lprInfo)
        {
            var conn = CreateConnection("InsertLPRWithID");

            string QueryText =
                CreateINSERTExpr("tblLpr", FillLprToHashTable(p_lprInfo), true);

            try
            {
                if (CreateCommand(QueryText, conn).ExecuteNonQuery() > 0)
                {
                    RaiseEntityChanged(p_lprInfo, EntityAction.Insert, false);
                    return p_lprInfo.ID;
                }
                return 0;
            }
            finally
            {
                FreeConnection(conn);
            }
        }


        #region private methods

        private static Hashtable FillLprToHashTable(LPRCameraInfo p_lprInfo)
        {
            var hashTableToFill = new Hashtable();

            AddObj2Hash(hashTableToFill, "IdLpr", p_lprInfo.ID);
            AddObj2Hash(hashTableToFill, "IdAccGroup", p_lprInfo.AccessGroup);
            AddObj2Hash(hashTableToFill, "date", p_lprInfo.ReconitionDate);
            AddObj2Hash(hashTableToFill, "Plate", p_lprInfo.RecognitionPlate);
            AddObj2Hash(hashTableToFill, "img", p_lprInfo.ImageData);

            return hashTableToFill;
            }

        private LPRCameraInfo GetLprCamera(string flt)
        {
            var conn = CreateConnection("GetLprCamera");
            var QueryText = CreateSELECTExpr("tblLpr", flt);

            var cmd = CreateCommand(QueryText, conn);
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                // Takes only the first row. With no match it returns an empty entity rather than
                // null.
                LPRCameraInfo ret = dr.Read() ? FillLprWithDataReader(dr) : new LPRCameraInfo();

                return ret;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(conn);
            }
        }

        internal LPRCameraInfo[] GetLPRs(string flt)
        {
            var conn = CreateConnection("GetLPRs");

            string QueryText = CreateSELECTExpr("tblLpr", "", flt, "IdLpr", 0);

            IDbCommand cmd = CreateCommand(QueryText, conn);
            IDataReader dr = null;

            var rt = new List<LPRCameraInfo>();

            try
            {
                dr = cmd.ExecuteReader();

               
                while (dr.Read())
                {
                    LPRCameraInfo lprCamera = null;

                    // A row with no fields adds a null entry instead of an entity, so the array
                    // can hold nulls.
                    if (dr.FieldCount != 0)
                    {
                        lprCamera = FillLprWithDataReader(dr);
                    }

                    rt.Add(lprCamera);

                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }

                FreeConnection(conn);
            }

            return rt.ToArray();
        }

        /// <summary>
        /// Each read supplies a fallback value: BaseEntityInfo.DEFAULT_DATE for the date, an empty
        /// plate, and a null image array.
        /// </summary>
        private static LPRCameraInfo FillLprWithDataReader(IDataReader dr)
        {
            var cameraLpr = new LPRCameraInfo
                                                      {
                                                          ID = GetDataReaderItemGeneric(dr, "IdLpr", 0),
                                                          AccessGroup = GetDataReaderItemGeneric(dr, "IdAccGroup", 0),
                                                          ReconitionDate =
                                                              GetDataReaderItemGeneric(
                                                                  dr,
                                                                  "date",
                                                                  BaseEntityInfo.DEFAULT_DATE),
                                                          RecognitionPlate =
                                                              GetDataReaderItemGeneric(
                                                                  dr,
                                                                  "Plate",
                                                                  string.Empty),
                                                          ImageData =
                                                              GetDataReaderItemGeneric(
                                                                  dr,
                                                                  "img",
                                                                  default(byte[]))
                                                      };


            return cameraLpr;
        }

        #endregion
    }
}
