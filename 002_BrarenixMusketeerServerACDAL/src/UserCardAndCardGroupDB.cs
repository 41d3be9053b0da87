/*
 * Reads and writes user-card-and-card-group records in tblUserCardAndCardGroup, each keyed by
 * UccgID with a description. Rows map to UserCardAndCardGroupInfo and back through the two Fill
 * methods. Each insert, update and delete raises an entity-changed event after its command runs,
 * whatever row count the command returns. New ids come from the base GetID with an upper bound of
 * 128.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class UserCardAndCardGroupDB : BaseDB<UserCardAndCardGroupDB>, IUserCardAndCardGroup
    {
        /// <summary>
        /// Upper bound passed to GetID when allocating a new UccgID.
        /// </summary>
        private const int MAX_ID = 128;
        /// <summary>
        /// UccgID is unboxed as int, so the column or the default of 1 must arrive as a boxed int.
        /// </summary>
        private static UserCardAndCardGroupInfo FillUserCardAndCardGroupWithDataReader(IDataReader dr)
        {
            UserCardAndCardGroupInfo net = new UserCardAndCardGroupInfo();
            net.ID = (int) GetDataReaderItem(dr, "UccgID", 1, true);
            net.tDesc = (string) GetDataReaderItem(dr, "UccgDesc", string.Empty, true);

            return net;
        }

        private static Hashtable FillUserCardAndCardGroupToHashTable(UserCardAndCardGroupInfo info)
        {
            Hashtable htbl = new Hashtable();
            AddObj2Hash(htbl, "UccgID", info.ID);
            AddObj2Hash(htbl, "UccgDesc", info.tDesc);
            return htbl;
        }
        

        public UserCardAndCardGroupInfo[] GetUserCardAndCardGroups()
        {
            IDbConnection DBCon = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string expr = CreateSELECTExpr("tblUserCardAndCardGroup");
            IDbCommand DBCmd = CreateCommand(expr, DBCon);
            IDataReader dr = null;
            List<UserCardAndCardGroupInfo> ls = new List<UserCardAndCardGroupInfo>();

            try
            {
                dr = DBCmd.ExecuteReader();
                while (dr.Read())
                {
                    ls.Add(FillUserCardAndCardGroupWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(DBCon);
            }
            return ls.ToArray();
        }

        /// <summary>
        /// Returns the first matching row, or null when none matches. The return inside the try
        /// still closes the reader and frees the connection in finally.
        /// </summary>
        public UserCardAndCardGroupInfo GetUserCardAndCardGroupById(int id)
        {
            IDbConnection DBCon = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string flt =  FilterBuilder("UccgID", id, OperatorsEnum.Equal);
            string expr = CreateSELECTExpr("tblUserCardAndCardGroup", flt);
            IDbCommand DBCmd = CreateCommand(expr, DBCon);
            IDataReader dr = null;

            try
            {
                dr = DBCmd.ExecuteReader();
                if (dr.Read())
                {
                    return FillUserCardAndCardGroupWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(DBCon);
            }
            return null;
        }

        /// <summary>
        /// Interface overload; lastInterface is ignored.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            return GetID("tblUserCardAndCardGroup", "UccgID", MAX_ID, String.Empty, false) ;
        }

        /// <summary>
        /// Replaces info.ID with a freshly allocated id before the INSERT is built, and returns
        /// that id to the caller.
        /// </summary>
        public int InsertUserCardAndCardGroup(UserCardAndCardGroupInfo info)
        {
            IDbConnection DBCon = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            info.ID = GetFreeID();
            string expr = CreateINSERTExpr("tblUserCardAndCardGroup", FillUserCardAndCardGroupToHashTable(info), true);

            try
            {
                IDbCommand DBCmd = CreateCommand(expr, DBCon);
                DBCmd.ExecuteNonQuery();
                // Raise Event

                RaiseEntityChanged(info, EntityAction.Insert, false);
            }
            finally
            {
                FreeConnection(DBCon);
            }
            return info.ID;
        }

        /// <summary>
        /// UccgID appears in the SET map as well as in the filter, so it is written back with its
        /// own value.
        /// </summary>
        public void UpdateUserCardAndCardGroup(UserCardAndCardGroupInfo info)
        {
            IDbConnection DBCon = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string flt = FilterBuilder("UccgID", info.ID, OperatorsEnum.Equal);
            string expr = CreateUPDATEExpr("tblUserCardAndCardGroup", flt, FillUserCardAndCardGroupToHashTable(info));

            try
            {
                IDbCommand DBCmd = CreateCommand(expr, DBCon);
                DBCmd.ExecuteNonQuery();

                RaiseEntityChanged(info, EntityAction.Update, false);

            }
            finally
            {
                FreeConnection(DBCon);
            }
        }
        /// <summary>
        /// Looks up the entity first, on its own connection, so the delete event carries its data.
        /// If no row exists, info is null and the event is raised with null.
        /// </summary>
        public void DeleteUserCardAndCardGroup(int id)
        {
            UserCardAndCardGroupInfo info = GetUserCardAndCardGroupById(id);
            IDbConnection DBCon = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string flt = FilterBuilder("UccgID", id, OperatorsEnum.Equal);
            string expr = CreateDELETEExpr("tblUserCardAndCardGroup", flt);

            try
            {
                IDbCommand DBCmd = CreateCommand(expr, DBCon);
                DBCmd.ExecuteNonQuery();
                RaiseEntityChanged(info, EntityAction.Delete, false);
            }
            finally
            {
                FreeConnection(DBCon);
            }
        }
    }
}
