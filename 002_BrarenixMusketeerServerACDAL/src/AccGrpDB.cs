/*
 * Create, read, update and delete for access groups in tblAccessGroup. Rows become AccGrpInfo
 * through FillAccGrpWithDataReader, which also localizes the description, and GetAccessGrp adds
 * each group's reader-timezone list from AccReaderTZDB. Insert, update and delete raise
 * RaiseEntityChanged after their statement runs. Deleting a group first moves employees to group 1
 * and removes the group's timezone rows, then deletes the group row.
 */
using System.Collections;
using System.Data;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Server.ACDAL;


namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Access-group store exposed through the IAccessGrp, IGeneralCComm and IACComm interfaces.
    /// </summary>
    public sealed class AccGrpDB : BaseDB<AccGrpDB>, IAccessGrp, IGeneralCComm, IACComm
    {
        #region Members

        /// <summary>
        /// Passed as the limit argument to GetID when picking a new group ID.
        /// </summary>
        internal const int MAX_AccessGrp = 1000000;

        #endregion

        #region Fill

        /// <summary>
        /// LocalizeDescription runs on each filled entity, so callers receive it after that step
        /// rather than the raw row values.
        /// </summary>
        private static AccGrpInfo FillAccGrpWithDataReader(IDataReader dr)
        {

            AccGrpInfo dep = new AccGrpInfo
            {

                ID = (int)GetDataReaderItem(dr, "IdAccessGroup", 0, true),
                tDesc = (string)GetDataReaderItem(dr, "tDescAccessGroup", string.Empty, true),
                bEnabled = (bool)GetDataReaderItem(dr, "bEnabledAccessGroup", true, true)
            };

            dep.LocalizeDescription();
            return dep;
        }

        /// <summary>
        /// Takes BaseEntityInfo, so only ID, description and enabled flag are written;
        /// TimezoneReaders is not stored by this class.
        /// </summary>
        private static Hashtable FillAccGrpToHashTable(BaseEntityInfo acc)
        {
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "IdAccessGroup", acc.ID);
            AddObj2Hash(ht, "tDescAccessGroup", acc.tDesc);
            AddObj2Hash(ht, "bEnabledAccessGroup", acc.bEnabled);
            return ht;
        }

        #endregion

        #region interface IAccessGrp
        /// <summary>
        /// lastInterface is not used; the result is the same as the parameterless overload.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            int newid = GetID("tblAccessGroup", "IdAccessGroup", MAX_AccessGrp, "", false);
            // If the first, ascending lookup returns 32001, a second lookup in descending order is
            // made and its result is used instead.
            if (newid == 32001)
            {
                newid = GetID("tblAccessGroup", "IdAccessGroup", MAX_AccessGrp, "", true /*OrderBYDesc*/);
            }
            return newid;
        }
        /// <summary>
        /// Sorted by description, ascending. Each row triggers one more AccReaderTZDB lookup while
        /// this data reader is still open.
        /// </summary>
        public AccGrpInfo[] GetAccessGrp()
        {
            IDbConnection con = CreateConnection("GetAccessGrp");
            string sqlCommansd = CreateSELECTExpr("tblAccessGroup", "", "", "tDescAccessGroup", (int)Sorting.ASC);
            IDbCommand cmd = CreateCommand(sqlCommansd, con);
            List<AccGrpInfo> readers = new List<AccGrpInfo>();

            IDataReader dr = null;

            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    AccGrpInfo accessGrp = FillAccGrpWithDataReader(dr);
                    accessGrp.TimezoneReaders = AccReaderTZDB.Instance.GetReadresTZByAcc(accessGrp.ID);
                    readers.Add(accessGrp);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();

                FreeConnection(con);
            }

            return readers.ToArray();
        }
        /// <summary>
        /// Returns a new empty AccGrpInfo, never null, when no row matches. Unlike GetAccessGrp,
        /// TimezoneReaders is not loaded here.
        /// </summary>
        public AccGrpInfo GetAccessGrpById(int IdAccGrp)
        {

            IDbConnection con = CreateConnection("GetAccessGrpById");

            string flt = FilterBuilder("IdAccessGroup", IdAccGrp, OperatorsEnum.Equal);
            string sqlCommansd = CreateSELECTExpr("tblAccessGroup", flt);
            IDbCommand cmd = CreateCommand(sqlCommansd, con);
            AccGrpInfo accessGrp = new AccGrpInfo();

            IDataReader dr = null;

            try
            {
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    accessGrp = FillAccGrpWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();

                FreeConnection(con);
            }
            return accessGrp;
        }

        /// <summary>
        /// Loads the whole table and renames the first result table to "AccessGroup" for callers.
        /// </summary>
        public DataSet GetAccessGrpDS()
        {
            IDbConnection con = CreateConnection("GetAccessGrpDS");
            DataSet ds = new DataSet();

            string SQLCommand = CreateSELECTExpr("tblAccessGroup");
            try
            {

                IDataAdapter dbAdapter = CreateAdapter(SQLCommand, con);
                dbAdapter.Fill(ds);

                ds.Tables[0].TableName = "AccessGroup";
            }
            finally
            {
                FreeConnection(con);
            }
            return ds;
        }

        /// <summary>
        /// Writes the new ID into the caller's object before inserting it.
        /// </summary>
        public int InsertAccGrp(AccGrpInfo wAccGrp)
        {
            wAccGrp.ID = GetFreeID();
            return InsertAccGrpWithID(wAccGrp);
        }

        /// <summary>
        /// Returns the group ID when a row was inserted and 0 otherwise. The change event is raised
        /// only on success.
        /// </summary>
        internal int InsertAccGrpWithID(AccGrpInfo wAccGrp)
        {
            IDbConnection con = CreateConnection("InsertAccGrpWithID");

            string sqlCommand = CreateINSERTExpr("tblAccessGroup", FillAccGrpToHashTable(wAccGrp), true);

            try
            {
                if (CreateCommand(sqlCommand, con).ExecuteNonQuery() > 0)
                {
                    RaiseEntityChanged(wAccGrp, EntityAction.Insert);

                    return wAccGrp.ID;
                }

                return 0;
            }
            finally
            {
                FreeConnection(con);
            }
        }

        /// <summary>
        /// The Update event is raised after the statement runs, whether or not any row matched.
        /// </summary>
        public void UpdateAccGrp(AccGrpInfo wAccGrp)
        {

            IDbConnection con = CreateConnection("UpdateAccGrp");

            string flt = FilterBuilder("IdAccessGroup", wAccGrp.ID, OperatorsEnum.Equal);
            string sqlCommand = CreateUPDATEExpr("tblAccessGroup", flt, FillAccGrpToHashTable(wAccGrp));

            try
            {
                (CreateCommand(sqlCommand, con)).ExecuteNonQuery();
                RaiseEntityChanged(wAccGrp, EntityAction.Update);
            }
            finally
            {
                FreeConnection(con);
            }
        }

        /// <summary>
        /// The group is read before deletion so the Delete event carries its full data; for an
        /// unknown ID that is an empty AccGrpInfo, and the event still fires.
        /// </summary>
        public void DeleteAccGrp(int wAccGrpID)
        {
            AccGrpInfo accGrp = GetAccessGrpById(wAccGrpID);
            IDbConnection con = CreateConnection("DeleteAccGrp");
            string flt = FilterBuilder("IdAccessGroup", wAccGrpID, OperatorsEnum.Equal);

            try
            {
                // Employees of the deleted group are reassigned to group 1 first, so none keep a
                // reference to the removed ID.
                string sqlCommand = CreateUPDATEExpr("tblEmployees", flt, "IDAccessGroup=1"); ;
                (CreateCommand(sqlCommand, con)).ExecuteNonQuery();
                //Delete also the TZ data
                AccReaderTZDB.Instance.DeleteAccReaderTZByAccessGroup(wAccGrpID);

                // The group row is removed only after its employees and timezone rows have been
                // handled.
                sqlCommand = CreateDELETEExpr("tblAccessGroup", flt);
                (CreateCommand(sqlCommand, con)).ExecuteNonQuery();

                RaiseEntityChanged(accGrp, EntityAction.Delete);
            }
            finally
            {
                FreeConnection(con);
            }
        }




        #endregion
    }
}
