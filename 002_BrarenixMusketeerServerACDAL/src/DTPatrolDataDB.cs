/*
 * Handles patrol read records, each of which maps a reader, track, tag, timestamp, user and
 * expected patrol onto a row of tblDTPatrolData. The fill methods convert between reader rows and
 * hashtables. InsertPatrolData writes a batch of entities over one connection using
 * FillToHashTable and CreateINSERTExpr, and GetPatrolingData reads back every row tied to a patrol
 * ID. InsertPatrolPlanData clears a plan's child patrol-data rows through the base class and sets
 * the plan's DTPatrolData to an empty array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class DTPatrolDataDB : BaseDB<DTPatrolDataDB>, IDTPatrolData
    {
        public DTPatrolDataDB()
        {
            names = DTPatrolDataNames.Instance;
            names.AddDal(typeof(DTPatrolDataInfo), this);
        }

        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            var info = new DTPatrolDataInfo();
            info.ID = GetDataReaderItemGeneric(dr, names.GetIdName(), 0);
            info.IdDTReader = GetDataReaderItemGeneric(dr, "IdDTReader", 0);
            info.IdDTTrack = GetDataReaderItemGeneric(dr, "IdDTTrack", 0);
            info.IdDTTag = GetDataReaderItemGeneric(dr, "IdDTTag", 0);
            info.dtReadTimeStamp = GetDataReaderItemGeneric(dr, "dtReadTimeStamp", new DateTime());
            info.IdDTUser = GetDataReaderItemGeneric(dr, "IdDTUser", 0);
            info.IdDTExpectedPatrol = GetDataReaderItemGeneric(dr, "IdDTExpectedPatrol", 0);

            return info;
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            var dtPatrolDataInfo = (DTPatrolDataInfo)info;
            var hash = new Hashtable();

            // An ID of -1 leaves the ID column out of the hashtable, so an insert built from it
            // supplies no ID value; any other ID, including 0, is written.
            if (dtPatrolDataInfo.ID != -1)
                AddObj2Hash(hash, DTPatrolDataNames.Instance.GetIdName(), dtPatrolDataInfo.ID);
            AddObj2Hash(hash, "IdDTReader", dtPatrolDataInfo.IdDTReader);
            AddObj2Hash(hash, "IdDTTrack", dtPatrolDataInfo.IdDTTrack);
            AddObj2Hash(hash, "IdDTTag", dtPatrolDataInfo.IdDTTag);
            AddObj2Hash(hash, "dtReadTimeStamp", dtPatrolDataInfo.dtReadTimeStamp);
            AddObj2Hash(hash, "IdDTUser", dtPatrolDataInfo.IdDTUser);
            AddObj2Hash(hash, "IdDTExpectedPatrol", dtPatrolDataInfo.IdDTExpectedPatrol);

            return hash;
        }

        /// <summary>
        /// Inserts each entity in array order over a single connection, building one INSERT per
        /// item. It returns true once all inserts have run, and false if any step throws, including
        /// creating the connection. An empty array returns true without executing anything.
        /// </summary>
        public bool InsertPatrolData(BaseEntityInfo[] patrollingDataArray)
        {
            IDbConnection connection = null;
            try
            {

                connection = CreateConnection("InsertPatrolData");
                foreach (var info in patrollingDataArray)
                {
                    string txtSQLInsert = CreateINSERTExpr("tblDTPatrolData", FillToHashTable(info), true);
                    IDbCommand sqlCommandInsert = CreateCommand(txtSQLInsert, connection);
                    sqlCommandInsert.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // connection stays null when CreateConnection throws, so only a connection that
                // was actually created is freed.
                if (connection != null)
                {
                    FreeConnection(connection);
                }
            }
        }

        internal DTPatrollingPlanInfo InsertPatrolPlanData(DTPatrollingPlanInfo patrollingPlan)
        {
            DeleteChildEntities<DTPatrollingPlanInfo, DTPatrolDataInfo>(patrollingPlan.ID);
            var dtPatrolDataInfos = new List<DTPatrolDataInfo>();
            patrollingPlan.DTPatrolData = dtPatrolDataInfos.ToArray();
            return patrollingPlan;
        }

        internal List<DTPatrolDataInfo> GetPatrolingData(int id)
        {
            IDbConnection conn = CreateConnection("GetPatrolingData");
            List<DTPatrolDataInfo> res = new List<DTPatrolDataInfo>();

            // Matches rows where the id appears as either IdDTExpectedPatrol or IdDTPatrol; for id
            // 7 the WHERE clause becomes (IdDTExpectedPatrol = 7 OR IdDTPatrol = 7).
            string sqlString = "SELECT * FROM  dbo.tblDTPatrolData WHERE (IdDTExpectedPatrol = " + id.ToString() + " OR IdDTPatrol = " + id.ToString() + ")";

            IDbCommand sqlCommand = CreateCommand(sqlString, conn);
            IDataReader dr = null;
            try
            {
                dr = sqlCommand.ExecuteReader();
                while (dr.Read())
                {
                    res.Add((DTPatrolDataInfo)FillWithDataReader(dr));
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
            return res;
        }

    }
}
