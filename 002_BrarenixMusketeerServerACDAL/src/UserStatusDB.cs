/*
 * Keeps tblUserStatus, a per-employee, per-panel counter table keyed by the pair (PanelId, IdEmp),
 * and reads it back as UserStatusInfo objects. One reader mapper is shared by the table queries
 * and by ViewUserCounterPanels, which lists the pairs that should have a counter.
 * UpdateUserCountTable brings the table in line with that view by inserting missing pairs and
 * deleting extra ones. Writes either go through the filter/Hashtable expression builders or use
 * parameterized SQL text, as in the insert-or-update in InsertUserStatus. The bCounter flag is
 * never stored: it is true for every row read, and on writes it decides between insert/update and
 * delete.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.RILShared;
#endregion Using directives

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class UserStatusDB : BaseDB<UserStatusDB>, IUserStatus
    {
        #region Private Methods

        /// <summary>
        /// bCounter is forced to true because having a row at all means the pair has an active
        /// counter; writers such as UpdateUserStatuses rely on that.
        /// </summary>
        private static UserStatusInfo FillUserStatusWithDataReader(IDataReader dr)
        {
            var userstt = new UserStatusInfo
                        {
                            PanelId = (int)GetDataReaderItem(dr, "PanelId", 0),
                            IdEmp = (int)GetDataReaderItem(dr, "IdEmp", 0),
                            iCounter = (int)GetDataReaderItem(dr, "iCounter", 0),
                            bCounter = true
                        };

            return userstt;
        }

        /// <summary>
        /// bCounter is left out because it has no column; it only steers which statement is built.
        /// </summary>
        private static Hashtable FillUserStatusToHashTable(UserStatusInfo UserStatus)
        {
            Hashtable hash = new Hashtable();

            AddObj2Hash(hash, "PanelId", UserStatus.PanelId);
            AddObj2Hash(hash, "IdEmp", UserStatus.IdEmp);
            AddObj2Hash(hash, "iCounter", UserStatus.iCounter);

            return hash;
        }

        #endregion Private Methods

        #region UserStatus Members

        public UserStatusInfo[] GetUserStatus()
        {
            IDbConnection conn = CreateConnection();

            string selectExpr = CreateSELECTExpr("tblUserStatus");

            IDbCommand selectCmd = CreateCommand(selectExpr, conn);

            List<UserStatusInfo> stts = new List<UserStatusInfo>();

            IDataReader dr = null;
            try
            {
                dr = selectCmd.ExecuteReader();
                while (dr.Read())
                {
                    stts.Add(FillUserStatusWithDataReader(dr));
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

            return stts.ToArray();
        }

        public UserStatusInfo[] GetUserStatusByPanel(int pnlid)
        {
            IDbConnection conn = CreateConnection();

            string filter = FilterBuilder("PanelId", pnlid, OperatorsEnum.Equal);
            string selectExpr = CreateSELECTExpr("tblUserStatus", filter);

            IDbCommand selectCmd = CreateCommand(selectExpr, conn);

            List<UserStatusInfo> stts = new List<UserStatusInfo>();

            IDataReader dr = null;
            try
            {
                dr = selectCmd.ExecuteReader();
                while (dr.Read())
                {
                    stts.Add(FillUserStatusWithDataReader(dr));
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

            return stts.ToArray();
        }

        /// <summary>
        /// Here the command and reader are disposed by using blocks, while the connection is still
        /// released by FreeConnection in the finally.
        /// </summary>
        public UserStatusInfo[] GetUserStatusByUser(int empid)
        {
            IDbConnection conn = CreateConnection();
            var stts = new List<UserStatusInfo>();
            try
            {
                string filter = FilterBuilder("IdEmp", empid, OperatorsEnum.Equal);
                var selectExpr = CreateSELECTExpr("tblUserStatus", filter);

                using (var selectCmd = CreateCommand(selectExpr, conn))
                {
                    using (var dr = selectCmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            stts.Add(FillUserStatusWithDataReader(dr));
                        }
                    }
                }
            }
            finally
            {
                FreeConnection(conn);
            }

            return stts.ToArray();
        }


        /// <summary>
        /// Returns the counter for one employee on one panel. If no row exists, the result is
        /// 65535, so callers cannot tell a missing row from a stored 65535. Only the first matching
        /// row is read.
        /// </summary>
        public int GetUserStatusByUserAndPanel(int empid, int pnlid)
        {
            int iCounter = 65535;
            string filter = FilterBuilder("IdEmp", empid, OperatorsEnum.Equal);
            filter = FilterBuilderConcat(filter, "PanelId", pnlid, OperatorsEnum.Equal);
            var selectExpr = CreateSELECTExpr("tblUserStatus", filter);
            // The connection is disposed by the using block here, not released through
            // FreeConnection.
            using (var conn = CreateConnection())
            {
                using (var selectCmd = CreateCommand(selectExpr, conn))
                {
                    using (var dr = selectCmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            iCounter = FillUserStatusWithDataReader(dr).iCounter;
                        }
                    }
                }
            }

            return iCounter;
        }

        /// <summary>
        /// Reads the view with the table's mapper, so each result has PanelId, IdEmp and iCounter
        /// from the view and bCounter set to true. UpdateUserCountTable uses this as the target set
        /// of pairs.
        /// </summary>
        public UserStatusInfo[] GetUserCounterEnableByPanelAndUser()
        {
            var stts = new List<UserStatusInfo>();
            string selectExpr = CreateSELECTExpr("ViewUserCounterPanels");
            using (var conn = CreateConnection())
            {
                using (var selectCmd = CreateCommand(selectExpr, conn))
                {
                    using (var dr = selectCmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            stts.Add(FillUserStatusWithDataReader(dr));
                        }
                    }
                }
            }

            return stts.ToArray();
        }

        public void InsertUserStatus(UserStatusInfo UserStatus)
        {
            using (var conn = CreateConnection())
            {
                using (var insertCmd = conn.CreateCommand())
                {
                    // Runs as a single batch: a missing (PanelId, IdEmp) pair is inserted with its
                    // counter, and an existing one only has iCounter overwritten. Calling it twice
                    // with the same pair therefore never creates a duplicate row.
                    insertCmd.CommandText = @"IF NOT EXISTS(SELECT 1 FROM tblUserStatus WHERE PanelId=@PanelId AND IdEmp=@IdEmp)
                          INSERT tblUserStatus (PanelId,IdEmp,iCounter) VALUES (@PanelId,@IdEmp,@iCounter)
                          ELSE UPDATE tblUserStatus SET iCounter=@iCounter WHERE PanelId=@PanelId AND IdEmp=@IdEmp";

                    insertCmd.Parameters.Add(CreateParameter("@PanelId", UserStatus.PanelId));
                    insertCmd.Parameters.Add(CreateParameter("@IdEmp", UserStatus.IdEmp));
                    insertCmd.Parameters.Add(CreateParameter("@iCounter", UserStatus.iCounter));

                    insertCmd.ExecuteNonQuery();
                }
            }
        }

        public void UpdateUserStatus(UserStatusInfo UserStatus)
        {
            IDbConnection conn = CreateConnection();

            string filter = FilterBuilder("PanelId", UserStatus.PanelId, OperatorsEnum.Equal);
            filter = FilterBuilderConcat(filter, "IdEmp", UserStatus.IdEmp, OperatorsEnum.Equal);
            var updateExpr = CreateUPDATEExpr("tblUserStatus", filter, FillUserStatusToHashTable(UserStatus));

            try
            {
                // Falls back to InsertUserStatus, which opens a second connection, only when the
                // update matched no row and bCounter is true. With bCounter false, a missing row
                // stays missing.
                if (CreateCommand(updateExpr, conn).ExecuteNonQuery() == 0 && UserStatus.bCounter)
                {
                    InsertUserStatus(UserStatus);
                }
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        public void UpdateUserStatusPerUser(int userId, int iCounter)
        {
            using (var conn = CreateConnection())
            {
                // No panel filter, so every row for this employee gets the same counter, whatever
                // panel it belongs to.
                string updateExpr = "UPDATE tblUserStatus SET iCounter=@iCounter WHERE IdEmp=@IdEmp";
                var updateCmd = CreateCommand(updateExpr, conn);
                updateCmd.Parameters.Add(CreateParameter("@iCounter", iCounter));
                updateCmd.Parameters.Add(CreateParameter("@IdEmp", userId));
                updateCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Takes both snapshots first, then inserts the pairs that are in the view but not the
        /// table, using the view's counter, and deletes the pairs that are in the table but not the
        /// view. Example: table {(5,1),(5,2)} and view {(5,2),(5,3)} as (PanelId, IdEmp) gives an
        /// insert of (5,3) and a delete of (5,1), while (5,2) keeps its stored counter. Each Any
        /// call is a linear scan.
        /// </summary>
        internal void UpdateUserCountTable()
        {
            try
            {
                var usersTableArray = GetUserStatus();
                var usersCountArray = GetUserCounterEnableByPanelAndUser();

                foreach (var status in usersCountArray)
                {
                    if (!usersTableArray.Any(st => st.IdEmp == status.IdEmp && st.PanelId == status.PanelId))
                    {
                        InsertUserStatus(status);
                    }
                }

                foreach (var status in usersTableArray)
                {
                    if (!usersCountArray.Any(st => st.IdEmp == status.IdEmp && st.PanelId == status.PanelId))
                    {
                        DeleteUserStatus(status);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so a failure part way through leaves the
                // table partly synchronized and the caller is not told.
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// All items share one connection. bCounter true means update, or insert if no row matched.
        /// bCounter false means delete the pair, and a delete that finds no row does nothing more.
        /// </summary>
        public void UpdateUserStatuses(IEnumerable<UserStatusInfo> arr)
        {
            IDbConnection conn = CreateConnection();

            try
            {
                foreach (UserStatusInfo UserStatus in arr)
                {
                    string filter = FilterBuilder("PanelId", UserStatus.PanelId, OperatorsEnum.Equal);
                    filter = FilterBuilderConcat(filter, "IdEmp", UserStatus.IdEmp, OperatorsEnum.Equal);
                    var expr = UserStatus.bCounter ? CreateUPDATEExpr("tblUserStatus", filter, FillUserStatusToHashTable(UserStatus)) : CreateDELETEExpr("tblUserStatus", filter);
                    // The insert runs only after an update (bCounter true) affected zero rows,
                    // never after a delete.
                    if (CreateCommand(expr, conn).ExecuteNonQuery() == 0 && UserStatus.bCounter)
                    {
                        expr = CreateINSERTExpr("tblUserStatus", FillUserStatusToHashTable(UserStatus));
                        CreateCommand(expr, conn).ExecuteNonQuery();
                    }
                }
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        public void DeleteUserStatus(UserStatusInfo UserStatus)
        {
            IDbConnection conn = CreateConnection();

            string filter = FilterBuilder("PanelId", UserStatus.PanelId, OperatorsEnum.Equal);
            filter = FilterBuilderConcat(filter, "IdEmp", UserStatus.IdEmp, OperatorsEnum.Equal);
            var deleteExpr = CreateDELETEExpr("tblUserStatus", filter);

            try
            {
                CreateCommand(deleteExpr, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Removes every employee's counter for the panel, for example when the panel itself goes
        /// away. Deleting a panel with no rows does nothing.
        /// </summary>
        public void DeleteUserStatusByPanel(int pnlid)
        {
            IDbConnection conn = CreateConnection();

            string filter = FilterBuilder("PanelId", pnlid, OperatorsEnum.Equal);
            var deleteExpr = CreateDELETEExpr("tblUserStatus", filter);

            try
            {
                CreateCommand(deleteExpr, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Removes this employee's counters on all panels at once.
        /// </summary>
        public void DeleteUserStatusByUser(int empid)
        {
            IDbConnection conn = CreateConnection();

            string filter = FilterBuilder("IdEmp", empid, OperatorsEnum.Equal);
            var deleteExpr = CreateDELETEExpr("tblUserStatus", filter);

            try
            {
                CreateCommand(deleteExpr, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }


        #endregion UserStatus Members

    }
}
