/*
 * Base class for the server's SQL Server data-access objects. It opens connections from shared
 * static connection strings, records connection counts and request rates in the "Database" metrics
 * context, and builds commands, adapters and parameters for derived classes. The static
 * ConnectionCreated flag is shared by all instances: CreateConnection sets it on success and
 * clears it on failure, a health check from the static constructor reports it, and the instance
 * that sees it drop raises DatabaseDisconnected. The ID helpers walk a counter along a column's
 * values in ascending order to find the first free value, the second free value or a list of free
 * values within a maximum. MyConnectionString must be set before anything calls
 * CreateConnection(); the query methods open and dispose their own connections.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Metrics;
using System.Linq;


namespace Brarenix.Musketeer.Server.ACDAL
{
    public abstract partial class BaseDB : MarshalByRefObject
    {
        protected const string PHOTO_FOLDER = "EmpPhotos";

        //Metrics parameters
        protected static int MaxDefaultCommandTimeout = 300;
        /// <summary>
        /// Counter holds how many connections are currently open, tagged by calling member. Meter
        /// records how often connections are requested.
        /// </summary>
        static MetricsContext DatabaseMetricsContext { get; } = Metric.Context("Database");
        static Counter DatabaseConnectionsCounter { get; } = DatabaseMetricsContext.Counter("Connections", Unit.Items);
        static Meter DatabaseConnectionsMeter { get; } = DatabaseMetricsContext.Meter("Requests", Unit.Requests);

        public static List<BaseDB> Instances { get; private set; } = new List<BaseDB>();
        /// <summary>
        /// The health check reads ConnectionCreated each time it runs, so it reports the outcome of
        /// the latest connection attempt.
        /// </summary>
        static BaseDB()
        {
            //First DB connection indication
            HealthChecks.RegisterHealthCheck("DatabaseConnected", () => "Database Connection " + (ConnectionCreated ? "OK" : "Failed"));
        }

        public static bool Started { get; set; }
        /// <summary>
        /// Shared by all instances. It is true after the last CreateConnection succeeded and false
        /// after one failed.
        /// </summary>
        public static bool ConnectionCreated { get; private set; } = false;
        public static eLanguage CurLanguage { get; set; }
        public event EventHandler<EntitiesChangedEventArgs> EntityChanged;
        public event EventHandler<EventArgs> DatabaseDisconnected;
        public static event EventHandler InstanceCreated;

        public static string MyConnectionString { get; set; } = null;
        public static string MasterConnectionString { get; set; } = null;
        public static string Username { get; set; } = null;

        #region Dispose
        /// <summary>
        /// The compiler fills membername with the calling method's name through CallerMemberName.
        /// That name tags the metrics, so connections can be counted per data-access method.
        /// </summary>
        protected IDbConnection CreateConnection([CallerMemberName]string membername = "")
        {
            return CreateConnection(MyConnectionString, membername);
        }
        /// <summary>
        /// Opens and returns a connection that the caller owns and must dispose. Disposing it
        /// lowers the open-connection counter.
        /// </summary>
        protected IDbConnection CreateConnection(string constr, [CallerMemberName]string membername = "")
        {
            SqlConnection con = null;
            try
            {

                string cname = GetConnectionName(constr);
                con = new SqlConnection(constr);
                con.Open();
                // "Connected" is logged only on the first success or the first success after a
                // failure, not on every open.
                if (!ConnectionCreated)
                {
                    RILCommonDebug.DBG(Strings.strDatabase + " " + Strings.strConnected, true);
                }

                ConnectionCreated = true;
                DatabaseConnectionsCounter.Increment(membername);
                // The decrement is tied to Disposed, so a connection that is closed but never
                // disposed stays counted as open.
                con.Disposed += (s, e) => DatabaseConnectionsCounter.Decrement(membername);
                DatabaseConnectionsMeter.Mark(membername);
                return con;
            }
            catch (Exception ex)
            {
                RILCommonDebug.DBG($"Can't connect to Database", true);
                RILCommonDebug.ErrorLog(ex, true);
                // DatabaseDisconnected fires only on the change from connected to failed, and only
                // this instance's subscribers are notified. Repeated failures stay silent until a
                // connection succeeds again.
                if (ConnectionCreated)
                {
                    RaiseDatabaseDisconnected();
                }
                ConnectionCreated = false;
                try
                {
                    con?.Close();
                    con?.Dispose();
                    // Clearing all pools drops pooled connections that may be broken, so the next
                    // attempt builds fresh ones. A failure here is only logged, so the original
                    // exception is still rethrown.
                    SqlConnection.ClearAllPools();
                }
                catch (Exception x) { RILCommonDebug.ErrorLog(x, true); }
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }
        /// <summary>
        /// Opens a separate database with no metrics and no change to ConnectionCreated, so its
        /// failures never raise DatabaseDisconnected.
        /// </summary>
        protected IDbConnection CreateTimeKeeperConnection(string constr)
        {
            SqlConnection con = null;
            try
            {
                string cname = GetConnectionName(constr);
                con = new SqlConnection(constr);
                con.Open();
                return con;
            }
            catch (Exception ex)
            {
                RILCommonDebug.DBG($"Can't connect to TimeKeeper Database", true);
                RILCommonDebug.ErrorLog(ex, true);
                try
                {
                    con?.Close();
                    con?.Dispose();
                    SqlConnection.ClearAllPools();
                }
                catch (Exception x) { RILCommonDebug.ErrorLog(x, true); }
                throw;
            }
        }
        protected IDbConnection CreateOldConnection()
        {
            // GetDBName opens its own connection to learn the current database name. Every
            // occurrence of that text in the connection string is then replaced by a fixed
            // database name.
            return CreateConnection(constr: MyConnectionString.Replace(GetDBName(), "Veritrax5"));
        }
        protected IDbConnection CreateConnectionMaster()
        {
            return CreateConnection(constr: MasterConnectionString);
        }
        /// <summary>
        /// Disposes a connection, tolerating null and logging instead of throwing, so it can be
        /// used in cleanup code.
        /// </summary>
        protected void FreeConnection(IDbConnection con)
        {
            if (con != null)
            {
                try
                {
                    con.Dispose();
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex, true);
                }
            }
        }
        protected IDbCommand CreateCommand(string commandstring, IDbConnection connection)
        {
            return CreateCommand(commandstring, CommandType.Text, MaxDefaultCommandTimeout, connection);
        }
        protected IDbCommand CreateCommand(string commandstring, CommandType commandtype, IDbConnection connection)
        {
            return CreateCommand(commandstring, commandtype, MaxDefaultCommandTimeout, connection);
        }
        protected IDbCommand CreateCommand(string commandstring, int CommandTimeout, IDbConnection connection)
        {
            return CreateCommand(commandstring, CommandType.Text, CommandTimeout, connection);
        }
        /// <summary>
        /// Every overload here ends up in this one. CommandTimeout is in seconds and defaults to
        /// MaxDefaultCommandTimeout when not given.
        /// </summary>
        protected IDbCommand CreateCommand(string commandstring, CommandType commandtype, int CommandTimeout, IDbConnection connection)
        {
            IDbCommand command = connection.CreateCommand();
            command.CommandText = commandstring;
            command.CommandType = commandtype;
            command.CommandTimeout = CommandTimeout;
            return command;
        }
        protected IDataAdapter CreateAdapter(string commandstring, IDbConnection connection)
        {
            // The connection is cast to SqlConnection, so passing another provider's IDbConnection
            // throws InvalidCastException. The same holds for the SqlCommand cast below.
            return new SqlDataAdapter(commandstring, (SqlConnection)connection);
        }
        protected IDataAdapter CreateAdapter(IDbCommand command)
        {
            return new SqlDataAdapter((SqlCommand)command);
        }
        protected IDataParameter CreateParameter(string name, object val)
        {
            return new SqlParameter(name, val);
        }
        protected IDataParameter CreateParameter(IDbCommand cmd, string name, DbType dbType, object val)
        {
            IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.DbType = dbType;
            // A null value is stored as DBNull.Value, which ADO.NET sends as SQL NULL.
            if (val != null)
            {
                param.Value = val;
            }
            else
            {
                param.Value = DBNull.Value;
            }
            return param;
        }
        #endregion

        #region Static Data
        /// <summary>
        /// Opens a connection only to read its Database property, so it needs MyConnectionString to
        /// be set and reachable.
        /// </summary>
        protected string GetDBName()
        {
            using (IDbConnection con = CreateConnection())
            {
                return con.Database;
            }
        }
        #endregion

        #region Id Generator
        /// <summary>
        /// Finds the lowest free value of strField at or above StartID. Rows are read in ascending
        /// order while a counter that starts at StartID-1 follows them, stopping at the first break
        /// in the run. For example StartID 10 with rows 10,11,13 returns 12. With bSecond the
        /// second free value is returned: rows 10,11,14 return 13, and rows 10,11 with no gap
        /// return 13. The result is 0 when the counter passes iMax.
        /// </summary>
        protected int GetMinIdFree(int StartID, string strTabls, string strField, int iMax, string tFilter = "", bool bSecond = false)
        {
            int cardIdCounter = StartID - 1;
            using (IDbConnection С = CreateConnection())
            {
                // The tFilter text goes straight into the WHERE position of CreateSELECTExpr, and
                // then a WHERE on strField >= StartID is appended after it.
                string cmdString = CreateSELECTExpr(strTabls, tFilter) + " WHERE " + strField + " >= " + StartID.ToString() + " ORDER BY " + strField;
                using (IDbCommand cmdCardID = CreateCommand(cmdString, С))
                {
                    using (IDataReader dr = cmdCardID.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // The direct (int) cast unboxes, so strField must be an int column.
                            if ((int)dr[strField] != cardIdCounter + 1)
                            {
                                // With bSecond a single one-value gap is passed over once. The
                                // counter then continues past the next row, or stops one past the
                                // gap when the gap is wider.
                                if (!bSecond) break;
                                bSecond = false;
                                if ((int)dr[strField] != cardIdCounter + 2)
                                {
                                    cardIdCounter += 1;
                                    break;
                                }
                            }
                            cardIdCounter += 1;
                        }
                    }
                }
            }

            return cardIdCounter <= iMax ? cardIdCounter + (bSecond ? 2 : 1) : 0; //add 1 because we want *next* free ID
        }
        /// <summary>
        /// Same gap search, but over the combined values of several table and column pairs, so the
        /// free ID is unused in all of them. UNION also removes duplicates across tables. The
        /// counter starts at 0, so the first candidate is 1.
        /// </summary>
        internal int GetMinIdFree(IEnumerable<CommonMinIdRequest> requests, int iMax, bool bSecond)
        {
            string query = "";
            foreach (var req in requests)
            {
                if (!string.IsNullOrEmpty(query))
                {
                    query += " UNION ";
                }
                query += CreateSELECTExpr(req.Table, req.Field, "");
            }
            // With no requests there is nothing to query, and -1 marks that case apart from 0,
            // which means the maximum was passed.
            if (string.IsNullOrEmpty(query))
            {
                return -1;
            }
            int cardIdCounter = 0;
            using (IDbConnection con = CreateConnection())
            {
                // "ORDER BY 1" sorts the unioned result by its only column, which gives the
                // ascending order the walk needs.
                using (IDbCommand cmdCardID = CreateCommand(query + " ORDER BY 1", con))
                {
                    using (IDataReader dr = cmdCardID.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            int id = Convert.ToInt32(dr[0]);
                            if (id != cardIdCounter + 1)
                            {
                                if (!bSecond) break;
                                bSecond = false;
                                if (id != cardIdCounter + 2)
                                {
                                    cardIdCounter += 1;
                                    break;
                                }
                            }
                            cardIdCounter += 1;
                        }
                    }
                }
            }

            return cardIdCounter <= iMax ? cardIdCounter + (bSecond ? 2 : 1) : 0; //add 1 because we want *next* free ID
        }
        /// <summary>
        /// Returns the first value of strField at or above iMin that no row uses. DISTINCT
        /// collapses duplicate values and ORDER BY sorts them. For example iMin 100 with values
        /// 100,101,103 returns 102. If the found value exceeds iMax, this is logged and 0 is
        /// returned.
        /// </summary>
        protected int GetID(string strTabls, string strField, int iMax, int iMin)
        {
            int checkId = iMin;
            using (IDbConnection con = CreateConnection())
            {
                string cmdString = CreateSELECTExpr(strTabls,
                     "DISTINCT " + strField,
                     FilterBuilder(strField, iMin, OperatorsEnum.GreaterThanOrEqual),
                     strField,
                     0);
                using (IDbCommand cmdCardID = CreateCommand(cmdString, con))
                {
                    using (IDataReader dr = cmdCardID.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            if (Convert.ToInt32(dr[strField]) != checkId)
                            {
                                break;
                            }
                            checkId += 1;
                        }
                    }
                }
                if (checkId > iMax)
                {
                    RILCommonDebug.ErrorLog(new Exception("Max ID reached: " + checkId.ToString() + " " + iMax.ToString()));
                    //We have to return 0 because the id must be lower than given value
                    checkId = 0;
                }
            }
            return checkId;
        }
        /// <summary>
        /// First free positive value of strField among the rows matching tFilter. The counter
        /// starts at 1, so values 1,2,5 return 3. With bSecond the second free value is returned:
        /// values 1,2,5 give 4, and values 1,2,3 give 5 through the step after the loop. A result
        /// above iMax becomes 0.
        /// </summary>
        protected int GetID(string strTabls, string strField, int iMax, string tFilter = "", bool bSecond = false)
        {
            try
            {
                int cardIdCounter = 1;
                using (IDbConnection С = CreateConnection())
                {
                    string cmdString = CreateSELECTExpr(strTabls, "DISTINCT " + strField, tFilter, strField, 0);
                    using (IDbCommand cmdCardID = CreateCommand(cmdString, С))
                    {
                        using (IDataReader dr = cmdCardID.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                if (Convert.ToInt32(dr[strField]) != cardIdCounter)
                                {
                                    if (!bSecond) break;
                                    bSecond = false;
                                    if (Convert.ToInt32(dr[strField]) != cardIdCounter + 1)
                                    {
                                        cardIdCounter += 1;
                                        break;
                                    }
                                }
                                cardIdCounter += 1;
                            }
                            // bSecond is still true only if no gap was met, so the counter moves
                            // from the first free value after the last row to the second.
                            if (bSecond) cardIdCounter += 1;
                        }
                    }
                }
                if (cardIdCounter > iMax)
                {
                    RILCommonDebug.ErrorLog(new Exception("Max ID reached: " + cardIdCounter.ToString() + " " + iMax.ToString()));
                    //We have to return 0 because the id must be lower than given value
                    cardIdCounter = 0;
                }
                return cardIdCounter;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                // On an error the search is retried once with no filter and no upper limit, unless
                // the two caller names from RILCommonDebug.GetCallerFunction match. In that case 0
                // is returned.
                if (RILCommonDebug.GetCallerFunction(1) != RILCommonDebug.GetCallerFunction(2))
                    return GetID(strTabls, strField, int.MaxValue, "", false);
                return 0;
            }
        }
        /// <summary>
        /// Collects len free values of strField in ascending order: first the gaps between existing
        /// values, then values after the highest one. For example values 1,2,5 with len 3 give
        /// [3,4,6]. Returns null when the last collected value exceeds iMax or when an error occurs
        /// and the retry is not made.
        /// </summary>
        protected List<int> GetIDs(string strTabls, string strField, int iMax, int len, string tFilter = "")
        {
            try
            {
                List<int> ids = new List<int>();
                int cardIdCounter = 1;
                using (IDbConnection С = CreateConnection())
                {
                    string cmdString = CreateSELECTExpr(strTabls, "DISTINCT " + strField, tFilter, strField, 0);
                    using (IDbCommand cmdCardID = CreateCommand(cmdString, С))
                    {
                        using (IDataReader dr = cmdCardID.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                if (Convert.ToInt32(dr[strField]) != cardIdCounter)
                                {
                                    // Fills the gap up to the value just read, stopping early once
                                    // len IDs are collected. The step after this loop then moves
                                    // the counter past the value just read.
                                    while (Convert.ToInt32(dr[strField]) != cardIdCounter && ids.Count() < len)
                                    {
                                        ids.Add(cardIdCounter);
                                        cardIdCounter += 1;
                                    }
                                }
                                cardIdCounter += 1;
                            }
                        }
                    }
                }

                // Values after the highest existing one are all free, so any IDs still needed are
                // taken from there in order.
                while (ids.Count() < len)
                {
                    ids.Add(cardIdCounter++);
                }

                // The list is ascending, so checking only the last element is enough to know
                // whether every ID fits under iMax.
                if (ids[ids.Count - 1] > iMax) //not enough items left
                {
                    RILCommonDebug.ErrorLog(new Exception("Max ID reached: " + cardIdCounter.ToString() + " " + iMax.ToString()));
                    return null;
                }
                return ids;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                if (RILCommonDebug.GetCallerFunction(1) != RILCommonDebug.GetCallerFunction(2))
                    return GetIDs(strTabls, strField, int.MaxValue, len, "");
                return null;
            }
        }
        /// <summary>
        /// Returns true if at least one row in the table matches the filter. Only the first row is
        /// read.
        /// </summary>
        protected bool RangeExist(string tflt, string table)
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = con.CreateCommand())
            {
                cmd.CommandText = CreateSELECTExpr(table, tflt);
                using (IDataReader dr = cmd.ExecuteReader())
                {
                    return dr.Read();
                }
            }
        }
        #endregion
        #region GetDBVersion

        /// <summary>
        /// Reads iVersionDB from the first row of tblRun using a new connection. ExecuteScalar
        /// returns null when the table has no rows, and that case gives 0.
        /// </summary>
        protected int GetDBVersion()
        {
            int Version = 0;
            using (IDbConnection con = CreateConnection())
            {
                string strSQL = CreateSELECTExpr("tblRun");
                using (IDbCommand cmd = con.CreateCommand())
                {
                    cmd.CommandText = "SELECT TOP 1 iVersionDB FROM tblRun";
                    var val = cmd.ExecuteScalar();
                    if (val != null)
                        Version = (int)val;
                }
            }
            return Version;
        }
        /// <summary>
        /// Same query on a connection the caller supplies and keeps. If that connection is not
        /// open, 0 is returned without querying.
        /// </summary>
        protected int GetDBVersion(IDbConnection con)
        {
            int Version = 0;
            if (con.State == ConnectionState.Open)
            {
                using (IDbCommand cmd = con.CreateCommand())
                {
                    cmd.CommandText = "SELECT TOP 1 iVersionDB FROM tblRun";
                    var val = cmd.ExecuteScalar();
                    if (val != null)
                        Version = (int)val;
                }
            }
            return Version;
        }
        #endregion GetDBVersion
        #region Event Management
        protected void RaiseDatabaseDisconnected()
        {
            DatabaseDisconnected?.Invoke(this, new EventArgs());
        }
        /// <summary>
        /// Notifies EntityChanged subscribers. An exception thrown by a handler is logged and not
        /// passed back to the data operation that raised the event.
        /// </summary>
        protected void RaiseEntityChanged(BaseEntityInfo[] ents, EntityType type, EntityAction act, bool critical, bool hidden)
        {
            try
            {
                EntityChanged?.Invoke(this, new EntitiesChangedEventArgs(ents, type, act, critical, hidden));
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex, true); }
        }
        /// <summary>
        /// Marks the change as critical by default.
        /// </summary>
        protected void RaiseEntityChanged(BaseEntityInfo[] ents, EntityType type, EntityAction act, bool hidden)
        {
            RaiseEntityChanged(ents, type, act, true, hidden);
        }
        protected void RaiseEntityChanged(BaseEntityInfo ent, EntityType type, EntityAction act, bool hidden)
        {
            RaiseEntityChanged(new[] { ent }, type, act, hidden);
        }
        /// <summary>
        /// With no flags given, the change is raised as both critical and hidden.
        /// </summary>
        protected void RaiseEntityChanged(BaseEntityInfo[] ents, EntityType type, EntityAction act)
        {
            RaiseEntityChanged(ents, type, act, true, true);
        }
        protected void RaiseEntityChanged(BaseEntityInfo ent, EntityType type, EntityAction act)
        {
            RaiseEntityChanged(new[] { ent }, type, act);
        }
        /// <summary>
        /// Raises the static InstanceCreated event with this instance as sender. Handler exceptions
        /// are logged only.
        /// </summary>
        protected void RaiseInstanceCreated()
        {
            try
            {
                InstanceCreated?.Invoke(this, new EventArgs());
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex, true); }
        }
        #endregion Event Management
        /// <summary>
        /// In .NET remoting a null lease means the object never expires, so a remoted data-access
        /// object stays alive while the server runs.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
        /// <summary>
        /// Deletes the file if it exists. Errors such as a locked file or missing permissions are
        /// logged, not thrown.
        /// </summary>
        internal void DeleteFile(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex, true); }
        }
        /// <summary>
        /// Removes every subscriber of this instance's EntityChanged and DatabaseDisconnected
        /// events. The static InstanceCreated event is not touched.
        /// </summary>
        public void ClearEventHandlers()
        {
            EntityChanged = null;
            DatabaseDisconnected = null;
        }
    }
}
