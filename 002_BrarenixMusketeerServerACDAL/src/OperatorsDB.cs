/*
 * Stores operator accounts in tblOperators and their visibility limits in three link tables:
 * networks, status maps and sites. Reads map each row to an OperatorInfo with
 * FillOperatorWithDataReader, and writes turn an OperatorInfo into a column-to-value Hashtable
 * that the base class's INSERT and UPDATE builders consume. Only operators flagged Limited get
 * VisibleNetworks, VisibleMaps and VisibleSites loaded from the link tables, and only they get
 * link rows written. Passwords pass through the database context's SimpleEncryptor before they are
 * written, and before comparison in CheckPassword, so stored and checked values are both in
 * encrypted form. Each method opens and disposes its own connection, so a call that uses several
 * helpers uses several connections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
	/// <summary>
	/// Data access for operators, built on the connection, command and SQL-expression helpers of
	/// BaseDB and exposed through IOperator.
	/// </summary>
	public sealed class OperatorsDB : BaseDB<OperatorsDB>, IOperator
	{
		/// <summary>
		/// Cap used only by GetFreeID: an ID is handed out only while the count of leading
		/// consecutive IDs is at most this value.
		/// </summary>
		private const Int32 MAX_Operators = 128;

		/// <summary>
		/// This helper function creates an operator from the current row of the data reader.
		/// </summary>
		/// <param name="dr"></param>
		/// <returns></returns>
		private static OperatorInfo FillOperatorWithDataReader(IDataReader dr)
		{
			// Each column name matches a key written by FillOperatorToHashTable, except that
			// LoginName lands in tDesc. The third argument to GetDataReaderItem is the fallback
			// value for that column. Permission columns are read as byte and cast to
			// eOperatorAuthorized, IdOper is read as Int16, and the timeout goes through
			// Convert.ToInt32 so any numeric column type converts.
			OperatorInfo oo = new OperatorInfo
								{
									Config = (eOperatorAuthorized)(byte) GetDataReaderItem(dr, "Config", (byte) 0),
									Events = (eOperatorAuthorized)(byte) GetDataReaderItem(dr, "Events", (byte) 0),
									ID = (Int16) GetDataReaderItem(dr, "IdOper", (Int16) 0),
									Networks = (eOperatorAuthorized)(byte) GetDataReaderItem(dr, "Networks", (byte) 0),
									tDesc = (String) GetDataReaderItem(dr, "LoginName", String.Empty),
									Operators = (eOperatorAuthorized)(byte) GetDataReaderItem(dr, "Operators", (byte) 0),
									Password = (String) GetDataReaderItem(dr, "Password", String.Empty),
									Reports = (eOperatorAuthorized)(byte) GetDataReaderItem(dr, "Reports", (byte) 0),
									Visitors = (eOperatorAuthorized)(byte) GetDataReaderItem(dr, "Visitors", (byte) 0),
									Users = (eOperatorAuthorized)(byte) GetDataReaderItem(dr, "Users", (byte) 0),
									AxTime = (eOperatorAuthorized)(byte) GetDataReaderItem(dr, "AxTime", (byte) 0),
									Timing = (eOperatorAuthorized)(byte) GetDataReaderItem(dr, "Timing", (byte) 0),
									Groups = (eOperatorAuthorized)(byte) GetDataReaderItem(dr, "Groups", (byte) 0),
									GlobalStatusMaps = (eOperatorAuthorized)(byte) GetDataReaderItem(dr, "GlobalStatusMaps", (byte) 0),
									Limited = (bool) GetDataReaderItem(dr, "Limited", false),
									AutoLogoutTimeoutInMinutes = Convert.ToInt32(GetDataReaderItem(dr,"AutoLogoutTimeoutInMinutes",0))
								};
			return oo;
		}

		/// <summary>
		/// This helper function fills the given hashtable with the object properties.
		/// </summary>
		/// <param name="oper"></param>
		/// <param name="pas"></param>
		/// <returns></returns>
		private static Hashtable FillOperatorToHashTable(OperatorInfo oper, Boolean pas)
		{
			// Keys are the tblOperators column names, so the table doubles as the column list for
			// both CreateINSERTExpr and CreateUPDATEExpr.
			Hashtable item = new Hashtable();
			AddObj2Hash(item, "Config", oper.Config);
			AddObj2Hash(item, "Events", oper.Events);
			AddObj2Hash(item, "IdOper", oper.ID);
			AddObj2Hash(item, "Networks", oper.Networks);
			AddObj2Hash(item, "LoginName", oper.tDesc);
			AddObj2Hash(item, "Operators", oper.Operators);
			// When pas is false the Password column is left out entirely, so an UPDATE keeps the
			// stored password unchanged.
			if (pas)
			{
				AddObj2Hash(item, "Password", oper.Password);
			}
			AddObj2Hash(item, "Users", oper.Users);
			AddObj2Hash(item, "AxTime", oper.AxTime);
			AddObj2Hash(item, "Reports", oper.Reports);
			AddObj2Hash(item, "Visitors", oper.Visitors);
			AddObj2Hash(item, "Limited", oper.Limited);
			AddObj2Hash(item, "Timing", oper.Timing);
			AddObj2Hash(item, "Groups", oper.Groups);
			AddObj2Hash(item, "GlobalStatusMaps", oper.GlobalStatusMaps);
			AddObj2Hash(item, "AutoLogoutTimeoutInMinutes", oper.AutoLogoutTimeoutInMinutes);
			
			return item;
		}

		/// <summary>
		/// Builds one tblOperatorLimitNetworks row: the pair of operator ID and network ID.
		/// </summary>
		private static Hashtable FillOperatorLimitNetworkToHashTable(int oper, int net)
		{
			Hashtable item = new Hashtable();
			AddObj2Hash(item, "OperatorID", oper);
			AddObj2Hash(item, "NetworkID", net);

			return item;
		}

		private static Hashtable FillOperatorLimitMapToHashTable(int oper, int map)
		{
			Hashtable item = new Hashtable();
			AddObj2Hash(item, "OperatorID", oper);
			AddObj2Hash(item, "StatusMapID", map);

			return item;
		}

		/// <summary>
		/// The second argument is written to the SiteID column, whatever its parameter name.
		/// </summary>
		private static Hashtable FillOperatorLimitSiteToHashTable(int oper, int map)
		{
			Hashtable item = new Hashtable();
			AddObj2Hash(item, "OperatorID", oper);
			AddObj2Hash(item, "SiteID", map);

			return item;
		}

		#region public functions
		/// <summary>
		/// Reads every operator and writes it back with pas set to true. UpdateOperator then
		/// encrypts whatever Password value is stored, including one that is already encrypted, and
		/// also deletes and rewrites each operator's limit rows.
		/// </summary>
		internal void EncryptAllOperators()
		{
			OperatorInfo[] operators = GetOperators();
			foreach (OperatorInfo o in operators)
			{
                UpdateOperator(o, true);
			}
		}

		private string EncryptPassword(string text)
		{
			// The encryptor comes from the current DB context on every call. Comparisons in
			// CheckPassword therefore only match if Encrypt returns the same output for the same
			// input.
			var dbContext = ServerDBProvider.Current.GetDBContext();
			return dbContext.SimpleEncryptor.Encrypt(text);			
		}

		/// <summary>
		/// This method return the OPERATORS from the database.
		/// </summary>
		/// <returns></returns>
		public OperatorInfo[] GetOperators()
		{
			List<OperatorInfo> list = new List<OperatorInfo>();

			using (IDbConnection connection = CreateConnection("GetOperators"))
			{
				using (IDbCommand command = CreateCommand("SELECT * FROM tblOperators", connection))
				{
					using (IDataReader dr = command.ExecuteReader())
					{

						while (dr.Read())
						{
							list.Add(FillOperatorWithDataReader(dr));
						}
					}
				}
			}

			// The three link tables are loaded in full, and only when at least one operator is
			// limited. That costs three extra queries in total, instead of three per operator as
			// in GetOperatorByFilter.
			if (list.Any(o => o.Limited))
			{
				Dictionary<int, HashSet<int>> dictNetworks = GetOperatorLimitNetworks();
				Dictionary<int, HashSet<int>> dictMaps = GetOperatorLimitMaps();
                Dictionary<int, HashSet<int>> dictSites = GetOperatorLimitSites();

				// A limited operator with no rows in a link table keeps that Visible property as
				// OperatorInfo initialises it; it is not set to an empty array here.
				foreach (OperatorInfo o in list.Where(o => o.Limited))
				{
					HashSet<int> s;
					if (dictNetworks.TryGetValue(o.ID, out s))
					{
						o.VisibleNetworks = s.ToArray();
					}

					if (dictMaps.TryGetValue(o.ID, out s))
					{
						o.VisibleMaps = s.ToArray();
					}

                    if (dictSites.TryGetValue(o.ID, out s))
                    {
                        o.VisibleSites = s.ToArray();
                    }
				}
			}

			return list.ToArray();
		}

		private Dictionary<int, HashSet<int>> GetOperatorLimitNetworks()
		{
			// Groups every tblOperatorLimitNetworks row by OperatorID. Rows (3,10), (3,12), (3,10)
			// give {3: {10, 12}}, because the HashSet drops the repeated pair.
			Dictionary<int, HashSet<int>> dict = new Dictionary<int, HashSet<int>>();

			using (IDbConnection connection = CreateConnection("GetOperatorLimitNetworks"))
			{
				using (IDbCommand command = CreateCommand("SELECT * FROM tblOperatorLimitNetworks", connection))
				{
					using (IDataReader dr = command.ExecuteReader())
					{
						while (dr.Read())
						{
							// A direct cast to int, so these columns must come back from the
							// reader as Int32 values.
							int operId = (int)dr["OperatorID"];
							int netId = (int)dr["NetworkID"];
							if (!dict.ContainsKey(operId))
							{
								dict[operId] = new HashSet<int>();
							}

							dict[operId].Add(netId);
						}
					}
				}
			}

			return dict;
		}

		private Dictionary<int, HashSet<int>> GetOperatorLimitMaps()
		{
			// Same grouping as GetOperatorLimitNetworks, keyed by OperatorID with StatusMapID
			// values.
			Dictionary<int, HashSet<int>> dict = new Dictionary<int, HashSet<int>>();

			using (IDbConnection connection = CreateConnection("GetOperatorLimitMaps"))
			{
				using (IDbCommand command = CreateCommand("SELECT * FROM tblOperatorLimitMaps", connection))
				{
					using (IDataReader dr = command.ExecuteReader())
					{
						while (dr.Read())
						{
							int operId = (int)dr["OperatorID"];
							int netId = (int)dr["StatusMapID"];
							if (!dict.ContainsKey(operId))
							{
								dict[operId] = new HashSet<int>();
							}

							dict[operId].Add(netId);
						}
					}
				}
			}

			return dict;
		}

		private Dictionary<int, HashSet<int>> GetOperatorLimitSites()
		{
			// Same grouping as GetOperatorLimitNetworks, keyed by OperatorID with SiteID values.
			Dictionary<int, HashSet<int>> dict = new Dictionary<int, HashSet<int>>();

			using (IDbConnection connection = CreateConnection("GetOperatorLimitSites"))
			{
				using (IDbCommand command = CreateCommand("SELECT * FROM tblOperatorLimitSites", connection))
				{
					using (IDataReader dr = command.ExecuteReader())
					{
						while (dr.Read())
						{
							int operId = (int)dr["OperatorID"];
							int netId = (int)dr["SiteID"];
							if (!dict.ContainsKey(operId))
							{
								dict[operId] = new HashSet<int>();
							}

							dict[operId].Add(netId);
						}
					}
				}
			}

			return dict;
		}

		/// <summary>
		/// This method returns a specific operator determined 
		/// by the IdOper column.
		/// </summary>
		/// <param name="IdOper"></param>
		/// <returns></returns>
		public OperatorInfo GetOperatorById(Int32 IdOper)
		{
			// The filter and SELECT text are built by base-class helpers, and the resulting string
			// is executed as-is by GetOperatorByFilter.
			String filter = FilterBuilder("IdOper", IdOper, OperatorsEnum.Equal);
			String sqlCommand = CreateSELECTExpr("tblOperators", filter);
			OperatorInfo oper = GetOperatorByFilter(sqlCommand);
			// When no row matches, a new default OperatorInfo is returned instead of null, so
			// callers receive an object in either case.
			return oper ?? (new OperatorInfo());
		}

		/// <summary>
		/// Returns the operator only when id is positive, the password is not blank, and the
		/// encrypted input equals the stored Password. Otherwise it returns null.
		/// </summary>
		public OperatorInfo CheckPassword(string strPassword, int id)
		{
			if (id < 1)
				return null;

			if (String.IsNullOrWhiteSpace(strPassword))
				return null;

			OperatorInfo operatorInfo = GetOperatorById(id);
			if (operatorInfo == null)
				return null;

			// The plain input is encrypted and then compared against the stored, already encrypted
			// value; the stored value is never decrypted.
			String newPassword = EncryptPassword(strPassword);
			if (newPassword != operatorInfo.Password)
				return null;

			return operatorInfo;
		}

		/// <summary>
		/// Per-operator version of GetOperatorLimitNetworks: it filters tblOperatorLimitNetworks on
		/// OperatorID and returns the distinct NetworkID values.
		/// </summary>
		private int[] GetVisibleNetworks(int operatorId)
		{
			String filter = FilterBuilder("OperatorID", operatorId, OperatorsEnum.Equal);
			String sqlCommand = CreateSELECTExpr("tblOperatorLimitNetworks", filter);

			HashSet<int> res = new HashSet<int>();
			using (IDbConnection connection = CreateConnection("GetVisibleNetworks"))
			{
				using (IDbCommand command = CreateCommand(sqlCommand, connection))
				{
					using (IDataReader dr = command.ExecuteReader())
					{
						while (dr.Read())
						{
							res.Add((int) dr["NetworkID"]);
						}
					}
				}
			}
			return res.ToArray();
		}



		/// <summary>
		/// Per-operator query on tblOperatorLimitMaps that returns the distinct StatusMapID values.
		/// </summary>
		private int[] GetVisibleMaps(int operatorId)
		{
			String filter = FilterBuilder("OperatorID", operatorId, OperatorsEnum.Equal);
			String sqlCommand = CreateSELECTExpr("tblOperatorLimitMaps", filter);

			HashSet<int> res = new HashSet<int>();
			using (IDbConnection connection = CreateConnection("GetVisibleMaps"))
			{
				using (IDbCommand command = CreateCommand(sqlCommand, connection))
				{
					using (IDataReader dr = command.ExecuteReader())
					{
						while (dr.Read())
						{
							res.Add((int)dr["StatusMapID"]);
						}
					}
				}
			}
			return res.ToArray();
		}

        /// <summary>
        /// Per-operator query on tblOperatorLimitSites that returns the distinct SiteID values.
        /// </summary>
        private int[] GetVisibleSites(int operatorId)
        {
            String filter = FilterBuilder("OperatorID", operatorId, OperatorsEnum.Equal);
            String sqlCommand = CreateSELECTExpr("tblOperatorLimitSites", filter);

            HashSet<int> res = new HashSet<int>();
            using (IDbConnection connection = CreateConnection("GetVisibleSites"))
            {
                using (IDbCommand command = CreateCommand(sqlCommand, connection))
                {
                    using (IDataReader dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            res.Add((int)dr["SiteID"]);
                        }
                    }
                }
            }
            return res.ToArray();
        }
		
		/// <summary>
		/// This method executes a select command to obtain all data for a 
		/// specific operator.
		/// </summary>
		/// <param name="sqlCommand"></param>
		/// <returns></returns>
		private OperatorInfo GetOperatorByFilter(String sqlCommand)
		{
			OperatorInfo ns = null;

			using (IDbConnection connection = CreateConnection("GetOperatorByFilter"))
			{
				using (IDbCommand command = CreateCommand(sqlCommand, connection))
				{
					using (IDataReader dr = command.ExecuteReader())
					{
						// Only the first row the query returns is read, so the result describes a
						// single operator even if the filter matches more.
						if (dr.Read())
						{
							ns = FillOperatorWithDataReader(dr);
						}
					}
				}
			}

			// Visibility lists are filled only for limited operators. That takes three more
			// queries, each on its own connection.
			if (ns != null && ns.Limited)
			{
				ns.VisibleNetworks = GetVisibleNetworks(ns.ID);
				ns.VisibleMaps = GetVisibleMaps(ns.ID);
                ns.VisibleSites = GetVisibleSites(ns.ID);

			}

			return ns;
		}

		/// <summary>
		/// The lastInterface argument is not used; this overload exists to delegate to GetFreeID().
		/// </summary>
		public int GetFreeID(LastInterfaces lastInterface)
		{
			return GetFreeID();
		}
		
		/// <summary>
		/// This method provides a free id on the server database,
		/// so an operator can be inserted with this id.
		/// </summary>
		/// <returns></returns>
		public int GetFreeID()
		{
			// Counts rows in the order the reader returns them, for as long as each IdOper equals
			// the count plus one, and stops at the first mismatch. For IDs 1, 2, 4 the count stops
			// at 2 and 3 is returned. For 1 to 128 the count is 128 and 129 is returned. For 1 to
			// 129 the count is 129 and 0 is returned.
			using (IDbConnection connection = CreateConnection("GetFreeID"))
			{
				using (IDbCommand command = CreateCommand("SELECT * FROM tblOperators", connection))
				{
					using (IDataReader dr = command.ExecuteReader())
					{
						Int32 x = 0;
						while (dr.Read())
						{
							// The cast requires IdOper to come back as Int16, matching how
							// FillOperatorWithDataReader reads it.
							if ((Int16) dr["IdOper"] != (x + 1))
							{
								break;
							}
							x++;
						}
						if (x <= MAX_Operators)
						{
							return (x + 1);
						}
						return 0;
					}
				}
			}
		}

		/// <summary>
		/// This method insert an operator to the database.
		/// </summary>
		/// <param name="oper"></param>
		/// <returns></returns>
		public int InsertOperator(OperatorInfo oper)
		{
			// Returns the new ID, or 0 if the INSERT affected no rows. GetFreeID runs on its own
			// connection before the insert, and a result of 0 is still assigned and used as the
			// ID.
			using (IDbConnection connection = CreateConnection("InsertOperator"))
			{
				// The caller's OperatorInfo is changed in place: both its ID and its Password (now
				// encrypted) are overwritten.
				oper.ID = GetFreeID();
				oper.Password = EncryptPassword(oper.Password);
				// Passing true includes the encrypted password column in the INSERT.
				String sqlCommand = CreateINSERTExpr("tblOperators", FillOperatorToHashTable(oper, true), true);
				if (CreateCommand(sqlCommand, connection).ExecuteNonQuery() < 1)
				{
					return 0;
				}
				// Non-limited operators get no link rows. For limited ones, networks and maps are
				// always inserted, while sites are skipped when VisibleSites is null.
				if (!oper.Limited) return oper.ID;
				InsertOperatorVisibleNetworks(oper);
				InsertOperatorVisibleMaps(oper);
				if (oper.VisibleSites != null)
				{
					InsertOperatorVisibleSites(oper);
				}
				return oper.ID;
			}
		}

		private void InsertOperatorVisibleNetworks(OperatorInfo oper)
		{
			// One command object is reused and its CommandText is replaced for each network. Each
			// row is a separate INSERT, so a failure partway leaves the earlier rows in place.
			using (IDbConnection connection = CreateConnection("InsertOperatorVisibleNetworks"))
			{
				using (IDbCommand command = CreateCommand(String.Empty, connection))
				{
					foreach (int netId in oper.VisibleNetworks)
					{
						command.CommandText = CreateINSERTExpr("tblOperatorLimitNetworks",
						                                       FillOperatorLimitNetworkToHashTable(oper.ID, netId),
						                                       true);
						command.ExecuteNonQuery();
					}
				}
			}
		}

		private void InsertOperatorVisibleMaps(OperatorInfo oper)
		{
			// Same pattern as InsertOperatorVisibleNetworks, writing one tblOperatorLimitMaps row
			// per entry in VisibleMaps.
			using (IDbConnection connection = CreateConnection("InsertOperatorVisibleMaps"))
			{
				using (IDbCommand command = CreateCommand(String.Empty, connection))
				{
					foreach (int netId in oper.VisibleMaps)
					{
						command.CommandText = CreateINSERTExpr("tblOperatorLimitMaps",
															   FillOperatorLimitMapToHashTable(oper.ID, netId),
															   true);
						command.ExecuteNonQuery();
					}
				}
			}
		}

        private void InsertOperatorVisibleSites(OperatorInfo oper)
        {
            // Same pattern as InsertOperatorVisibleNetworks, writing one tblOperatorLimitSites row
            // per entry in VisibleSites.
            using (IDbConnection connection = CreateConnection("InsertOperatorVisibleSites"))
            {
                using (IDbCommand command = CreateCommand(String.Empty, connection))
                {
                    foreach (int netId in oper.VisibleSites)
                    {
                        command.CommandText = CreateINSERTExpr("tblOperatorLimitSites",
                                                               FillOperatorLimitSiteToHashTable(oper.ID, netId),
                                                               true);
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
		/// <summary>
		/// This method updates an operator in the databse.
		/// </summary>
		/// <param name="oper"></param>
		/// <param name="pas"></param>
		public void UpdateOperator(OperatorInfo oper, Boolean pas)
		{
            // With pas true the caller's Password is overwritten with its encrypted form before
            // being written. Calling again with the same object encrypts that value again.
            if (pas)
            {
                oper.Password = EncryptPassword(oper.Password);
            }
			using (IDbConnection connection = CreateConnection("UpdateOperator"))
			{
				String filter = FilterBuilder("IdOper", oper.ID, OperatorsEnum.Equal);
				String sqlCommand = CreateUPDATEExpr("tblOperators", filter, FillOperatorToHashTable(oper, pas));
				using (IDbCommand command = CreateCommand(sqlCommand, connection))
				{
					command.ExecuteNonQuery();
				}
			}

			// The limit rows are replaced wholesale: all three link tables are cleared for this
			// operator, and rows are reinserted only if the operator is limited. A non-limited
			// update therefore leaves no link rows.
			using (IDbConnection connection = CreateConnection("UpdateOperator"))
			{
				String sqlCommand = @"DELETE FROM tblOperatorLimitNetworks WHERE OperatorID=@IdOper;
                                   DELETE FROM tblOperatorLimitMaps WHERE OperatorID=@IdOper;
                                   DELETE FROM tblOperatorLimitSites WHERE OperatorID=@IdOper;";
				
				using (IDbCommand command = CreateCommand(sqlCommand, connection))
				{
					// A single @IdOper parameter serves all three DELETE statements in the batch.
					command.Parameters.Add(CreateParameter("@IdOper", oper.ID));
					command.ExecuteNonQuery();
				}
			}

			// Reinsertion runs on separate connections after the delete, so a failure here leaves
			// the operator with fewer link rows than before.
			if (!oper.Limited)
			{
				return;
			}

			InsertOperatorVisibleNetworks(oper);
			InsertOperatorVisibleMaps(oper);
			if (oper.VisibleSites != null)
			{
				InsertOperatorVisibleSites(oper);
			}
		}

		/// <summary>
		/// This method deletes an operator in the database.
		/// </summary>
		/// <param name="operID"></param>
		public void DeleteOperator(Int32 operID)
		{
			using (IDbConnection connection = CreateConnection("DeleteOperator"))
			{
				// Removes the operator row and all of its link rows in one batch that shares the
				// @IdOper parameter.
				String sqlCommand = @"DELETE FROM tblOperators WHERE IdOper=@IdOper;
                                  DELETE FROM tblOperatorLimitNetworks WHERE OperatorID=@IdOper;
                                  DELETE FROM tblOperatorLimitMaps WHERE OperatorID=@IdOper;
                                  DELETE FROM tblOperatorLimitSites WHERE OperatorID=@IdOper;";
				using (IDbCommand command = CreateCommand(sqlCommand, connection))
				{
					command.Parameters.Add(CreateParameter("@IdOper", operID));
					command.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Removes a network from every operator's visibility list by deleting all
		/// tblOperatorLimitNetworks rows with that NetworkID. The operators themselves are
		/// unchanged.
		/// </summary>
		internal void DeleteOperatorLimitByNetwork(int netID)
		{
			String filter = FilterBuilder("NetworkID", netID, OperatorsEnum.Equal);
			String sqlCommand = CreateDELETEExpr("tblOperatorLimitNetworks", filter);
			using (IDbConnection connection = CreateConnection("DeleteOperatorLimitByNetwork"))
			{
				using (IDbCommand command = CreateCommand(sqlCommand, connection))
				{
					command.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Removes a status map from every operator's visibility list by deleting all
		/// tblOperatorLimitMaps rows with that StatusMapID.
		/// </summary>
		internal void DeleteOperatorLimitByStatusMap(int mapID)
		{
			String filter = FilterBuilder("StatusMapID", mapID, OperatorsEnum.Equal);
			String sqlCommand = CreateDELETEExpr("tblOperatorLimitMaps", filter);
			using (IDbConnection connection = CreateConnection("DeleteOperatorLimitByStatusMap"))
			{
				using (IDbCommand command = CreateCommand(sqlCommand, connection))
				{
					command.ExecuteNonQuery();
				}
			}
		}
		#endregion
	}
}
