/*
 * Reads and writes patrolling plan rows, mapping each row to a DTPatrollingPlanInfo through
 * FillWithDataReader and back to a column-keyed Hashtable through FillToHashTable.
 * GetPatrolingPlanIDByUploadData runs GetPatrolingPlanByReaderTagDate once per uploaded patrol
 * entry and returns the plan id that comes back most often. InsertDTPatrolinPlanWithData stores
 * the plan first and then passes it to DTPatrolDataDB for its data. DeletePatrolingPlan and
 * UpdatePatrolPlans build SQL text by concatenation and find rows by four columns: plan id, track
 * id, tag id and the exact dtTimeStamp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL {
    public class DTPatrollingPlanDB : BaseDB<DTPatrollingPlanDB>, IDTPatrollingPlan {

         /// <summary>
         /// Marks a real timestamp that was never recorded. FillWithDataReader uses it when
         /// dtRealTimeStamp is missing, and UpdatePatrolPlans skips any plan that still carries it.
         /// </summary>
         public static readonly DateTime DEFAULT_DATE = new DateTime(2000, 1, 1);
        
        /// <summary>
        /// Sets the column-name provider and registers this instance as the DAL for
        /// DTPatrollingPlanInfo, so generic BaseDB calls for that type are routed here.
        /// </summary>
        public DTPatrollingPlanDB() {
            names = DTPatrollingPlanNames.Instance;
            names.AddDal(typeof(DTPatrollingPlanInfo), this);
        }

        public override BaseEntityInfo FillWithDataReader(IDataReader dr) {
            DTPatrollingPlanInfo dti = new DTPatrollingPlanInfo();
            dti.ID = GetDataReaderItemGeneric<int>(dr, names.GetIdName(), 0);
            dti.dtTimeStamp = GetDataReaderItemGeneric<DateTime>(dr, "dtTimeStamp", new DateTime());
            // The default here is DEFAULT_DATE rather than an empty DateTime, so a row read
            // without a real timestamp is later ignored by UpdatePatrolPlans.
            dti.dtRealTimeStamp = GetDataReaderItemGeneric<DateTime>(dr, "dtRealTimeStamp", DEFAULT_DATE);
            dti.IdDTUser = GetDataReaderItemGeneric<int>(dr, "IdDTUser", 0);
            dti.IdDTReader = GetDataReaderItemGeneric<int>(dr, "IdDTReader", 0);
            // Only the track id is filled in. The rest of the DTTrackInfo stays at its defaults,
            // and no track lookup is made.
            dti.IdDTTrack = new DTTrackInfo();
            dti.IdDTTrack.ID = GetDataReaderItemGeneric<int>(dr, "IdDTTrack", 0);
            dti.IdDTTag = GetDataReaderItemGeneric<int>(dr, "IdDTTag", 0);
            // The entity's tDesc maps to the tDescPatrollingPlan column, and FillToHashTable
            // writes it back under the same key.
            dti.tDesc = GetDataReaderItemGeneric<string>(dr, "tDescPatrollingPlan", string.Empty);
            
            return dti;
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info) {
            DTPatrollingPlanInfo dti = (DTPatrollingPlanInfo)info;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            AddObj2Hash(ht, DTPatrollingPlanNames.Instance.GetIdName(), dti.ID);
            AddObj2Hash(ht, "dtTimeStamp", dti.dtTimeStamp);
            AddObj2Hash(ht, "dtRealTimeStamp", dti.dtRealTimeStamp);
            AddObj2Hash(ht, "IdDTUser", dti.IdDTUser);
            AddObj2Hash(ht, "IdDTReader", dti.IdDTReader);
            AddObj2Hash(ht, "IdDTTag", dti.IdDTTag);
            
            // IdDTTrack must not be null here, because only its ID is stored, under the IdDTTrack
            // column.
            AddObj2Hash(ht, "IdDTTrack", dti.IdDTTrack.ID);
            AddObj2Hash(ht, "tDescPatrollingPlan", dti.tDesc);

            return ht;
        }

        /// <summary>
        /// Tallies how often each plan id comes back across all entries and returns the most
        /// frequent one, or 0 when no id comes back. For example, entries returning [5,7], [5] and
        /// [7,5] give ids [5,7] with counts [3,2], so the result is 5. On a tie, IndexOf(Max) picks
        /// the id that was seen first.
        /// </summary>
        public int GetPatrolingPlanIDByUploadData(DTPatrollingPlanInfo patrollingPlan)
        {
            int patrollingPlanID = 0;
            int planExistanceSum = 0;
            // The ID of the DTGlobals entity with id 1 is passed as the third argument to every
            // per-entry query.
            int DigitalTagsBySameScale = DTGlobalsDB.Instance.GetEntityById<DTGlobalsInfo>(1).ID;
            List<int> listSumResult = new List<int>();
            List<int> patrollingPlanIDArray = new List<int>();


            for (int i = 0; i < patrollingPlan.DTPatrolData.Length; i++)
            {
  
                int[] listPatrollingPlanByReaderTagDate = this.GetPatrolingPlanByReaderTagDate(patrollingPlan, i, DigitalTagsBySameScale);

                for (int j = 0; j < listPatrollingPlanByReaderTagDate.Length; j++)
                {
                    // The index into patrollingPlanIDArray is also the index of the matching
                    // counter in listSumResult. The two lists grow together, so their positions
                    // stay aligned.
                    planExistanceSum = patrollingPlanIDArray.IndexOf(listPatrollingPlanByReaderTagDate[j]);
                    if (planExistanceSum >= 0 && planExistanceSum < 16777215)
                    {
                        listSumResult[planExistanceSum]++;
                    }
                    else
                    {
                        patrollingPlanIDArray.Add(listPatrollingPlanByReaderTagDate[j]);
                        listSumResult.Add(1);
                    }
                }
            }
            
            // When no entry returned any plan id, Max would throw on the empty list, so this
            // returns 0 first.
            if (listSumResult.Count == 0)
                return patrollingPlanID;

            int maxVal = listSumResult.Max();
            patrollingPlanID = patrollingPlanIDArray[listSumResult.IndexOf(listSumResult.Max())];
         
            return patrollingPlanID;
        }

        /// <summary>
        /// Collects the IdPatrollingPlan value from each returned row. The reader is closed and the
        /// connection freed in finally, even when reading throws.
        /// </summary>
        internal int[] GetPatrolingPlanByReaderTagDate(DTPatrollingPlanInfo patrollingPlan, int i , int iTol)
        {
           IDbConnection conn = CreateConnection("GetPatrolingPlanByReaderTagDate");
           List<int> patrollingPlanIDArray = new List<int>();

           var stSP = "";
            IDbCommand cmd =
                CreateCommand(
                    stSP,
                    conn);

            IDataReader dr = null;
            try {
                dr = cmd.ExecuteReader();
                    while(dr.Read()) {
                        patrollingPlanIDArray.Add((int)dr["IdPatrollingPlan"]);
                    }
            } finally {
                if (dr != null) {
                        dr.Close();
                    }
                FreeConnection(conn);
            }


            return patrollingPlanIDArray.ToArray();
        }

        /// <summary>
        /// The patrol data is inserted only after the insert gives the plan a positive id, because
        /// that id is what links the data to the plan. A non-positive id returns null and skips the
        /// data insert.
        /// </summary>
        public DTPatrollingPlanInfo InsertDTPatrolinPlanWithData(DTPatrollingPlanInfo DTPatrollingPlan)
        {
            DTPatrollingPlan = InsertReturnEntity<DTPatrollingPlanInfo>(DTPatrollingPlan);

            if (DTPatrollingPlan.ID > 0)
                return DTPatrolDataDB.Instance.InsertPatrolPlanData(DTPatrollingPlan);          
            else
                return null;
        }

        /// <summary>
        /// Returns true once the statement has run, even if no row matched. Any exception gives
        /// false instead of propagating.
        /// </summary>
        internal bool DeletePatrolingPlan(DTPatrollingPlanInfo pPlan)
        {
            IDbConnection conn = null;
            try
            {
                conn = CreateConnection("DeletePatrolingPlan");

                // The timestamp must render exactly as the stored value for the WHERE clause to
                // match a row.
                string dtCreationExpr1 = BaseDB.CreateDATEExpr(pPlan.dtTimeStamp, false, false);
                string stSP =
                    "DELETE  dbo.tblDTPatrollingPlan WHERE (IdDtPatrol = " + pPlan.ID.ToString() +
                    " AND IdDTTrack = " + pPlan.IdDTTrack.ID.ToString() +
                    " AND IdDTTag = " + pPlan.IdDTTag.ToString() +
                    " AND dtTimeStamp = " + dtCreationExpr1 + " )";
    
                IDbCommand cmd = CreateCommand(stSP, conn);

                cmd.ExecuteNonQuery();
               
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Returns how many plans changed at least one row. A null or empty array returns 0. An
        /// exception stops the loop and returns the count reached so far; for example, a failure on
        /// the third plan after two successful updates returns 2.
        /// </summary>
        public int UpdatePatrolPlans(DTPatrollingPlanInfo[] patrolPlanArr)
        {
            int updateCount = 0;

            IDbConnection conn = null;
            try
            {
                if (patrolPlanArr == null || patrolPlanArr.Length < 1) return updateCount;

                conn = CreateConnection("UpdatePatrolPlans");
 
                for (int i = 0; i < patrolPlanArr.Length; i++)
                {
                    DTPatrollingPlanInfo dtRep = patrolPlanArr[i];

                    // Plans with no real timestamp recorded, meaning DEFAULT_DATE or MinValue, are
                    // left unchanged and are not counted.
                    if (dtRep.dtRealTimeStamp == DEFAULT_DATE || dtRep.dtRealTimeStamp == DateTime.MinValue)
                        continue;

          
                    string dtCreationExpr1 = BaseDB.CreateDATEExpr(dtRep.dtTimeStamp, false, false);
                    string dtCreationExpr2 = BaseDB.CreateDATEExpr(dtRep.dtRealTimeStamp, false, false);

                    // Only dtRealTimeStamp, IdDTUser and IdDTReader are changed. The four WHERE
                    // columns identify the row and are never changed.
                    string stSP =
                        "UPDATE dbo.tblDTPatrollingPlan SET dtRealTimeStamp = " + dtCreationExpr2 +
                        ", IdDTUser = " + dtRep.IdDTUser.ToString() +
                        ", IdDTReader = " + dtRep.IdDTReader.ToString() +
                        " WHERE (IdDtPatrol = " + dtRep.ID.ToString() +
                        " AND IdDTTrack = " + dtRep.IdDTTrack.ID.ToString() +
                        " AND IdDTTag = " + dtRep.IdDTTag.ToString() +
                        " AND dtTimeStamp = " + dtCreationExpr1 + " )";

                    IDbCommand cmd =
                        CreateCommand(
                            stSP,
                            conn);
                    
                    if (cmd.ExecuteNonQuery() > 0){
                        updateCount++;
                    }
                }

                return updateCount;
            }
            catch (Exception)
            {
                return updateCount;
            }
            finally
            {
                FreeConnection(conn);
            }
        }
    }
}
