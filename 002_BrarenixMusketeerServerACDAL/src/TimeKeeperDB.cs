/*
 * Mirrors access-control entities (access groups, departments, readers, panels, employees, cards,
 * events) into a separate TK database, and pulls back changes that the TK side flags in
 * TK_EMPLOYEE and TK_TAG. Each insert, update, delete and read method opens its own connection
 * through CreateTKConnection, builds SQL text with the BaseDB helpers from a column-to-value
 * Hashtable made by a Fill...ToHashTable method, runs it and frees the connection in a finally
 * block. The ...ByTK methods poll for one row at a time with a given Status value, validate it and
 * apply it to the main-database singletons. They then reset or delete that TK row so the next
 * query returns the next pending row. ImportToTimeKeeper restores an empty TK database from a
 * backup file, checks its version and copies the whole organization into it.
 */
#region Usings

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using System.Timers;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Timer = System.Timers.Timer;
using Brarenix.Musketeer.Shared.ACCSInterface;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;

#endregion

namespace Brarenix.Musketeer.Server.ACDAL
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "No reason to do otherwise")]
	public sealed class TimeKeeperDB : BaseDB<TimeKeeperDB>, ITimeKeeper, IACComm
	{
		/// <summary>
		/// Database name passed to the backup helper, both to test whether the database exists and
		/// as the restore target in CreateTimeKeeperDB.
		/// </summary>
		public const string TIME_KEEPER_DB_NAME = "AxTraxNGTimeKeeper";
		public const int CURRENT_VERSION = 2; //Backup version

		/// <summary>
		/// Expected TK schema version when the external-database flag is off; it also picks the
		/// backup file, e.g. 5 selects the file whose name ends in _v5.bak.
		/// </summary>
		public const int CURRENT_TK_VERSION = 5;

		private const int MAX_COMPANY = 2000000000;

		/// <summary>
		/// Upper year bound that EmployeeValid applies after its own clamping; stop dates are first
		/// clamped to 2099, so in practice a start date past this year is what fails it.
		/// </summary>
		private const int MAX_VALID_YEAR = 2127;

		/// <summary>
		/// Values of the Status column in TK_EMPLOYEE and TK_TAG. AddEdit, Delete and
		/// DetachCardFromUser are the requests this class polls for; it writes NoChange after
		/// applying a row, or InvalidValue when validation fails, so that the row is not returned
		/// again.
		/// </summary>
		enum eTKStatus
		{
			NoChange = 0,
			AddEdit = 1,
			Delete = 2,
			ProcessedByAxTraxNG = 3,
			DetachCardFromUser = 4,
			InvalidValue = 5
		}

        /// <summary>
        /// Only the PIN member is compared in this class; it matches card type 0xFF, the one value
        /// that is never shifted by one when card types move between the two databases.
        /// </summary>
        private enum eCardTypeTK
        {
            Wiegand26bits = 0,
            ClockAndData = 1,
            Wiegand35Bits = 2,
            Wiegand37Bits = 3,
            Wiegand32Bits = 4,
            Wiegand32BitsReversed = 5,
            Wiegand34Bits = 6,
            Wiegand40Bits = 7,
            Wiegand40PCSCBits = 8,
            Wiegand64Bits = 9,
            Wiegand37Bits10bitFC16bitID = 10,
            ClockAndData6digits = 11,
            Wiegand37longID16bitFC19bitID = 12,
            Wiegand37Brarenix = 13,
            Wiegand37AWID = 14,
            PIN = 0xFF
        }

        /// <summary>
        /// Static, so one value is shared by all instances; CreateTKConnection reads it on every
        /// call, so it must hold the TK connection string before the first database method runs.
        /// </summary>
        public static string TimeKeeperConnectionString
        {
            get;
            set;
        }

		#region BackupActions
		/// <summary>
		/// Reads iVersion from the current row, passing 1 as the default argument to
		/// GetDataReaderItem.
		/// </summary>
		private static int FillDBVersionWithDataReader(IDataReader dr)
		{
			return (int)GetDataReaderItem(dr, "iVersion", 1);
		}

		/// <summary>
		/// Selects tblVersion and reads only the first row; when the table is empty the result
		/// stays 1. IsTimeKeeperDBValid compares this value with GetCurrentTKBackupVersion. The
		/// reader is closed before the connection is freed.
		/// </summary>
		public int GetTKDBVersion()
		{
			var objSelConn = CreateTKConnection();

			var s = CreateSELECTExpr("tblVersion");
			var cmd = CreateCommand(s, objSelConn);

			IDataReader dr = null;
			int dbVersion = 1;
			try
			{
				dr = cmd.ExecuteReader();
				if (dr.Read())
				{
					dbVersion = FillDBVersionWithDataReader(dr);
				}
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();

				}
				FreeConnection(objSelConn);
			}

			return dbVersion;
		}
		#endregion

		#region Access Group

		/// <summary>
		/// Maps an access group to tblAccessGroup columns. An ID of 1000000 is rewritten to 32001
		/// on the passed object itself, so the caller's entity keeps the changed ID;
		/// FillEmployeeWithDataReader maps 32001 back to 1000000 when reading.
		/// </summary>
		private static Hashtable FillAccGrpToHashTable(BaseEntityInfo acc)
		{
			var htParams = new Hashtable();
			if (acc.ID == 1000000)
				acc.ID = 32001;

			AddObj2Hash(htParams, "iAGNum", acc.ID);
			AddObj2Hash(htParams, "tAGDes", acc.tDesc);

			return htParams;
		}

		/// <summary>
		/// Returns the group ID when at least one row was inserted, and 0 otherwise. Because the
		/// hashtable is built first, an input ID of 1000000 comes back as 32001.
		/// </summary>
		public int InsertAccGrp( BaseEntityInfo wAccGrp)
		{
			var conn = CreateTKConnection();
			var s = CreateINSERTExpr("tblAccessGroup", FillAccGrpToHashTable(wAccGrp), true);
			try
			{
				return CreateCommand(s, conn).ExecuteNonQuery() > 0 ? wAccGrp.ID : 0;
			}
			finally
			{
				FreeConnection(conn);
			}
		}
		public void UpdateAccGrp( BaseEntityInfo wAccGrp)
		{
			var conn = CreateTKConnection();
			string sFilter = FilterBuilder("iAGNum", wAccGrp.ID, OperatorsEnum.Equal);
			var s = CreateUPDATEExpr("tblAccessGroup", sFilter, FillAccGrpToHashTable(wAccGrp));
			try
			{
				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}

		public void DeleteAccGrp(int wAccGrpID)
		{

			var conn = CreateTKConnection();
			string sFilter = FilterBuilder("iAGNum", wAccGrpID, OperatorsEnum.Equal);
			try
			{
				var s = CreateDELETEExpr("tblAccessGroup", sFilter);

				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}
		#endregion

		#region Department

		/// <summary>
		/// Builds a department from the mID and tDepartmentName columns, then calls
		/// LocalizeDescription on it before returning.
		/// </summary>
		private static BaseEntityInfo FillDepWithDataReader(IDataReader dr)
        {
            BaseEntityInfo dep = new BaseEntityInfo
            {
                ID = (int)GetDataReaderItem(dr, "mID", 0),
                tDesc = (string)GetDataReaderItem(dr, "tDepartmentName", String.Empty)
            };
            dep.LocalizeDescription();
            return dep;
        }

        private static Hashtable FillDepToHashTable(BaseEntityInfo dep)
        {
            var htParams = new Hashtable();
            AddObj2Hash(htParams, "mID", dep.ID);
            AddObj2Hash(htParams, "tDepartmentName", dep.tDesc);
            return htParams;
        }

        /// <summary>
        /// Reads only the first matching row. When nothing matches it returns the
        /// default-constructed BaseEntityInfo, not null, so callers test the ID rather than null.
        /// </summary>
        public BaseEntityInfo GetDepartmentById(int IdDep)
        {
            var conn = CreateTKConnection();
            string sFilter = FilterBuilder("mID", IdDep, OperatorsEnum.Equal);
            var s = CreateSELECTExpr("tblDepartment", sFilter);
            var com = CreateCommand(s, conn);

            BaseEntityInfo dep = new BaseEntityInfo();
            IDataReader dr = null;
            try
            {
                dr = com.ExecuteReader();
                if (dr.Read())
                {
                    dep = FillDepWithDataReader(dr);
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
            return dep;
        }


        /// <summary>
        /// Inserts with the caller's ID as mID and returns that ID on success, or 0 when no row was
        /// affected. ImportToTimeKeeper uses it for the General department (ID 1) and for each
        /// main-database department.
        /// </summary>
        public int InsertDepartment(BaseEntityInfo dep)
        {
            var conn = CreateTKConnection();
            var s = CreateINSERTExpr("tblDepartment", FillDepToHashTable(dep), true);
            try
            {
                return CreateCommand(s, conn).ExecuteNonQuery() > 0 ? dep.ID : 0;
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        public void UpdateDepartment(BaseEntityInfo dep)
        {
            var conn = CreateTKConnection();
            string sFilter = FilterBuilder("mID", dep.ID, OperatorsEnum.Equal);
            var s = CreateUPDATEExpr("tblDepartment", sFilter, FillDepToHashTable(dep));
            try
            {
                CreateCommand(s, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        public void DeleteDepartment(int depinfoID)
        {
            var conn = CreateTKConnection();
            string sFilter = FilterBuilder("mID", depinfoID, OperatorsEnum.Equal);
            try
            {
                var s = CreateDELETEExpr("tblDepartment", sFilter);
                CreateCommand(s, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }
        #endregion

        #region Reader

        /// <summary>
        /// bReaderOut is stored as 1 or 0 in optReader; the two TK flags are copied unchanged.
        /// </summary>
        private static Hashtable FillReaderToHashTable(ReaderInfo read)
		{
			var htParams = new Hashtable();
			AddObj2Hash(htParams, "IdReader", read.ID);
			AddObj2Hash(htParams, "tDescReader", read.tDesc);
            AddObj2Hash(htParams, "TK_AccessControl", read.wTK_AccessControl);
            AddObj2Hash(htParams, "TK_TimeAttendance", read.wTK_TimeAttendance);
			AddObj2Hash(htParams, "optReader", read.bReaderOut ? 1 : 0);

			return htParams;
		}

		/// <summary>
		/// Counts tblReader rows with this IDReader; the nullable cast turns a null scalar into 0.
		/// InsertReader uses the count to choose between update and insert.
		/// </summary>
		public int GetReadersNum(int idReader)
		{
			var conn = CreateTKConnection();
			string sFilter = FilterBuilder("IDReader", idReader, OperatorsEnum.Equal);
			var s = CreateSELECTCOUNTExpr("tblReader", sFilter);
			var com = CreateCommand(s, conn);

			try
			{

				return ((int?)com.ExecuteScalar()) ?? 0;
			}
			finally
			{
				FreeConnection(conn);
			}
		}

		/// <summary>
		/// Acts as an upsert: an existing IDReader is updated, otherwise a new row is inserted
		/// through InsertReaderTK.
		/// </summary>
		public void InsertReader( ReaderInfo read)
		{
			if (GetReadersNum(read.ID) > 0)
			{
				UpdateReader( read);
			}
			else
				InsertReaderTK( read);
		}

		/// <summary>
		/// Inserts without the existence check. ImportToTimeKeeper calls this directly on the
		/// freshly restored database instead of going through InsertReader. The debug line is
		/// written before the command runs.
		/// </summary>
		public void InsertReaderTK( ReaderInfo read)
		{
			var conn = CreateTKConnection();
			var s = CreateINSERTExpr("tblReader", FillReaderToHashTable(read), false);
			try
			{
				RILCommonDebug.DBG("InsertReaderTK " + read.tDesc + " #" + read.ID);
				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}

		public void UpdateReader(ReaderInfo reader)
		{
			var conn = CreateTKConnection();
			string sFilter = FilterBuilder("IDReader", reader.ID, OperatorsEnum.Equal);
			var s = CreateUPDATEExpr("tblReader", sFilter, FillReaderToHashTable(reader));
			try
			{
				CreateCommand(s, conn).ExecuteNonQuery();
				RILCommonDebug.DBG("UpdateReader " + reader.tDesc + " #" + reader.ID);
			}
			finally
			{
				FreeConnection(conn);
			}
		}

		public void DeleteReader(int id)
		{

			var conn = CreateTKConnection();
			string sFilter = FilterBuilder("IDReader", id, OperatorsEnum.Equal);
			var s = CreateDELETEExpr("tblReader", sFilter);
			try
			{
				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}

		#endregion

		#region Panel

		/// <summary>
		/// Maps a panel's ID, description and network ID onto tblPanel columns.
		/// </summary>
		private static Hashtable FillPanelToHashTable(BasePanelInfo read)
		{
			var htParams = new Hashtable();
			AddObj2Hash(htParams, "IDPanel", read.ID);
			AddObj2Hash(htParams, "tDescPanel", read.tDesc);
			AddObj2Hash(htParams, "IdNetwork", read.IdNetwork);

			return htParams;
		}

		public void InsertPanel( BasePanelInfo read)
		{
			var conn = CreateTKConnection();
			var s = CreateINSERTExpr("tblPanel", FillPanelToHashTable(read), false);
			try
			{
				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}

		public void UpdatePanel(BasePanelInfo Panel)
		{
			var conn = CreateTKConnection();
			string sFilter = FilterBuilder("IDPanel", Panel.ID, OperatorsEnum.Equal);
			var s = CreateUPDATEExpr("tblPanel", sFilter, FillPanelToHashTable(Panel));
			try
			{
				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}

		public void DeletePanel(int id)
		{

			var conn = CreateTKConnection();
			string sFilter = FilterBuilder("IDPanel",id, OperatorsEnum.Equal);
			var s = CreateDELETEExpr("tblPanel", sFilter);
			try
			{
				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}

		#endregion

		#region Axtrax TimeAttendance User

		/// <summary>
		/// Builds a tblEmployees row keyed by the company employee number (EmpNumCompany), not the
		/// server's internal ID. Like FillEmployeeToHashTable, it rewrites access group 1000000 to
		/// 32001 on the passed employee. Antipassback immunity becomes true for any value above 0,
		/// e.g. 2 gives true.
		/// </summary>
		private static Hashtable FillATUserToHashTable(EmployeeInfo read)
		{
			if (read.UserAccGrp.ID == 1000000)
                read.UserAccGrp.ID = 32001;

			var htParams = new Hashtable();
			AddObj2Hash(htParams, "iEmployeeNum", read.EmpNumCompany);
            AddObj2Hash(htParams, "tLastName", read.tLastName);
			AddObj2Hash(htParams, "tFirstName", read.tFirstName);
			AddObj2Hash(htParams, "iDepartmentID", read.UserDepartment.ID);
			AddObj2Hash(htParams, "tCodePIN", read.tCodePIN);
			AddObj2Hash(htParams, "bAccessGroup", read.UserAccGrp.ID);
			AddObj2Hash(htParams, "dtStartDate", read.dtStartDate);
			AddObj2Hash(htParams, "dtStopDate", read.dtStopDate);
			AddObj2Hash(htParams, "bValidDate", read.bValidDate);
			AddObj2Hash(htParams, "bAntpImmun", read.iAntipassbackImmunity > 0);

			return htParams;
		}

		/// <summary>
		/// ImportToTimeKeeper calls this right after InsertEmployee for the same employee, so each
		/// employee lands in both TK_EMPLOYEE and tblEmployees. By then the access-group rewrite
		/// has already been applied by the first call.
		/// </summary>
		public void InsertATUser(EmployeeInfo read)
		{
			var conn = CreateTKConnection();
			var s = CreateINSERTExpr("tblEmployees", FillATUserToHashTable(read), false);
			try
			{
				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}

		/// <summary>
		/// Matches rows on iEmployeeNum, which holds the company number.
		/// </summary>
		public void UpdateATUser(EmployeeInfo ATUser)
		{
			var conn = CreateTKConnection();
			string sFilter = FilterBuilder("iEmployeeNum", ATUser.EmpNumCompany, OperatorsEnum.Equal);
			var s = CreateUPDATEExpr("tblEmployees", sFilter, FillATUserToHashTable(ATUser));
			try
			{
				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}

		public void DeleteATUser(int id)
		{

			var conn = CreateTKConnection();
			string sFilter = FilterBuilder("iEmployeeNum", id, OperatorsEnum.Equal);
			var s = CreateDELETEExpr("tblEmployees", sFilter);
			try
			{
				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}

		#endregion

		#region Axtrax TimeAttendance Card

		/// <summary>
		/// Writes the card code as an invariant-culture decimal string with no padding, whereas
		/// FillCardToHashTable pads tCardId to 20 digits. bDec receives eCardType exactly as the
		/// caller has already shifted it.
		/// </summary>
		private static Hashtable FillATCardToHashTable(CardInfo read)
		{
			var htParams = new Hashtable();
			AddObj2Hash(htParams, "IdRecord", read.ID);
			AddObj2Hash(htParams, "tCard", read.iCardCode.ToString(CultureInfo.InvariantCulture));
			AddObj2Hash(htParams, "dtSaved", read.dtSaved);
			AddObj2Hash(htParams, "bDec", read.eCardType);
			AddObj2Hash(htParams, "wStatus", read.wStatus);
			AddObj2Hash(htParams, "iUser", read.IdEmpNum);
			AddObj2Hash(htParams, "iSiteCode", read.iSiteCode);

			return htParams;
		}

		/// <summary>
		/// Works on a clone, so the caller's card keeps its server card type. Any type other than
		/// 0xFF is lowered by one for the TK table, e.g. server type 3 is stored as 2; 0xFF (PIN)
		/// is kept as it is.
		/// </summary>
		public void InsertATCard(CardInfo read)
		{
			var conn = CreateTKConnection();


			var CloneCard = (CardInfo)read.Clone();
			CloneCard.eCardType = read.eCardType!=0xFF ? (byte)(read.eCardType - 1) : (byte)0xFF; // take out PIN 

			var s = CreateINSERTExpr("tblCard", FillATCardToHashTable(CloneCard), false);
			try
			{
				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}
		/// <summary>
		/// Shifts the card type on a clone as InsertATCard does; the IdRecord filter uses the
		/// original card's ID, which the clone shares.
		/// </summary>
		public void UpdateATCard(CardInfo ATCard)
		{
			var conn = CreateTKConnection();

			var CloneCard = (CardInfo)ATCard.Clone();
			CloneCard.eCardType = ATCard.eCardType != 0xFF ? (byte)(ATCard.eCardType - 1) : (byte)0xFF; // take out PIN 


			string sFilter = FilterBuilder("IdRecord", ATCard.ID, OperatorsEnum.Equal);
			var s = CreateUPDATEExpr("tblCard", sFilter, FillATCardToHashTable(CloneCard));
			try
			{
				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}
		public void DeleteATCard(int id)
		{

			var conn = CreateTKConnection();
			string sFilter = FilterBuilder("IdRecord", id, OperatorsEnum.Equal);
			var s = CreateDELETEExpr("tblCard", sFilter);
			try
			{
				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}
		#endregion



		/// <summary>
		/// Reads a TK_EMPLOYEE row. The defaults passed to GetDataReaderItem are DateTime.Now for
		/// both dates, 1 for the employee number and department, and 1 for the access group, read
		/// as a short. bValidDate is set only when dtStopDate is not DBNull. Access group 32001 is
		/// mapped back to 1000000, reversing the rewrite used on writes. Department and access
		/// group carry only their IDs, with empty descriptions.
		/// </summary>
		private static EmployeeInfo FillEmployeeWithDataReader(IDataReader dr)
		{
			var emp = new EmployeeInfo
			            	{
			            		wStatusManual = (byte)GetDataReaderItem(dr, "Status", (byte)0),
			            		tLastName = (string)GetDataReaderItem(dr, "tLastName", String.Empty),
			            		tFirstName = (string)GetDataReaderItem(dr, "tFirstName", String.Empty),
			            		iAntipassbackImmunity = ((bool)GetDataReaderItem(dr, "bAntpImmun", false)) ? 1 : 0,
			            		dtStartDate = (DateTime)GetDataReaderItem(dr, "dtStartDate", DateTime.Now),
			            		dtStopDate = (DateTime)GetDataReaderItem(dr, "dtStopDate", DateTime.Now),
			            		tCodePIN = (string)GetDataReaderItem(dr, "tCodePIN", String.Empty),
			            		EmpNumCompany = (int)GetDataReaderItem(dr, "iEmployeeNum", 1),
			            		UserDepartment = new DepartmentInfo
			            		                 	{
			            		                 		ID = (int)GetDataReaderItem(dr, "iDepartmentID", 1),
			            		                 		tDesc= ""
			            		                 	},
			            		UserAccGrp = new AccGrpInfo
			            		             	{
			            		             		ID = (short)GetDataReaderItem(dr, "bAccessGroup", (short)1),
			            		             		tDesc = ""
			            		             	},
			            	};
			
			if (!(dr["dtStopDate"] is DBNull))
				emp.bValidDate = true;

			if (emp.UserAccGrp.ID == 32001)
				emp.UserAccGrp.ID = 1000000;

			return emp;
		}

		/// <summary>
		/// Writes TK_EMPLOYEE columns, rewriting access group 1000000 to 32001 on the passed
		/// object. When bValidDate is false, null is passed for dtStopDate; this is the counterpart
		/// of the DBNull test in FillEmployeeWithDataReader.
		/// </summary>
		private static Hashtable FillEmployeeToHashTable(EmployeeInfo emp)
		{
			if (emp.UserAccGrp.ID == 1000000)
				emp.UserAccGrp.ID = 32001;

			var htParams = new Hashtable();
			AddObj2Hash(htParams, "Status", emp.wStatusManual);
			AddObj2Hash(htParams, "iEmployeeNum", emp.EmpNumCompany);
			AddObj2Hash(htParams, "tFirstName", emp.tFirstName);
			AddObj2Hash(htParams, "tLastName", emp.tLastName);
			AddObj2Hash(htParams, "dtStartDate", emp.dtStartDate);
			if (emp.bValidDate)
			AddObj2Hash(htParams, "dtStopDate", emp.dtStopDate);
			else AddObj2Hash(htParams, "dtStopDate", null);
			AddObj2Hash(htParams, "tCodePIN", emp.tCodePIN);
			AddObj2Hash(htParams, "bAntpImmun", emp.iAntipassbackImmunity > 0);
			AddObj2Hash(htParams, "iDepartmentID", emp.UserDepartment.ID);
			AddObj2Hash(htParams, "bAccessGroup", emp.UserAccGrp.ID);

			return htParams;
		}

		/// <summary>
		/// Reads the first TK_EMPLOYEE row matching the filter and returns null when none matches;
		/// the polling loops stop on that null. tDesc is built as "Last, First" and is the text
		/// used in the messages those loops log.
		/// </summary>
		private EmployeeInfo GetEmployee(string flt)
		{
			var conn = CreateTKConnection();
			string s = CreateSELECTExpr("TK_EMPLOYEE", flt);
			var com = CreateCommand(s, conn);

			EmployeeInfo emp = null;
			IDataReader dr = null;
			try
			{
				dr = com.ExecuteReader();
				if (dr.Read())
				{
					emp = FillEmployeeWithDataReader(dr);
					emp.tDesc = emp.tLastName + ", " + emp.tFirstName;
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
			return emp;
		}

		private EmployeeInfo GetEmployeesByTKStatus(byte wStatus)
		{
			string sFilter = FilterBuilder("Status", wStatus, OperatorsEnum.Equal);
			return GetEmployee(sFilter);
		}

		#region Insert/Update Employees by TK
		/// <summary>
		/// Inserts into TK_EMPLOYEE; the Status column takes the employee's wStatusManual value.
		/// </summary>
		public void InsertEmployee(EmployeeInfo employee)
		{
			var conn = CreateTKConnection();
			var s = CreateINSERTExpr("TK_EMPLOYEE", FillEmployeeToHashTable(employee), false);
			try
			{
				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}

		/// <summary>
		/// Sets only the Status column for the given company number. The polling methods call it
		/// after each row so the same row is not returned again.
		/// </summary>
		public void UpdateEmployeeStatus(int EmpNumCompany, byte status)
		{
			var conn = CreateTKConnection();
			try
			{
				Hashtable htParams = new Hashtable();
				AddObj2Hash(htParams, "Status", status);

				var s = CreateUPDATEExpr("TK_EMPLOYEE", FilterBuilder("iEmployeeNum", EmpNumCompany, OperatorsEnum.Equal), htParams);

				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}

		/// <summary>
		/// Drains all TK_EMPLOYEE rows with Status AddEdit. Each pass re-queries for the first such
		/// row, so the loop ends only when every such row has moved to NoChange or InvalidValue. A
		/// valid employee is looked up in the main database by company number: an ID above 0 means
		/// update, otherwise the employee is inserted and gets the new ID. The returned array holds
		/// the applied employees in processing order.
		/// </summary>
		public EmployeeInfo[] EmployeesAddEditByTK()
		{
			List<EmployeeInfo> empList = new List<EmployeeInfo>();
			EmployeeInfo emp;
			while ((emp = GetEmployeesByTKStatus((byte) eTKStatus.AddEdit)) != null)
			{
				if (!EmployeeValid(emp))
				{
					// Marking the row InvalidValue before continuing is what keeps the next query
					// from returning this same row.
					UpdateEmployeeStatus(emp.EmpNumCompany, (byte) eTKStatus.InvalidValue);
					InsertMessageForm(Strings.strInvalidData, "Invalid Data", Strings.strUser, "User", emp.tDesc, emp.tDesc, "", "");
					continue;
				}

				emp.ID = BaseDB<EmployeesDB>.Instance.GetEmployeeByCompanyNum(emp.EmpNumCompany).ID;

				if (emp.ID > 0)
				{
					BaseDB<EmployeesDB>.Instance.UpdateEmployee(emp);
					InsertMessageForm(Strings.strEdit, "Edit", Strings.strUser, "User", emp.tDesc, emp.tDesc, "", "");
				}
				else
				{
					emp.ID = BaseDB<EmployeesDB>.Instance.InsertEmployee(emp);
					InsertMessageForm(Strings.strInsert, "Insert", Strings.strUser, "User", emp.tDesc, emp.tDesc, "", "");
				}

				// The reset comes after the main-database write, so if that write throws, the row
				// keeps AddEdit and is picked up again on the next call.
				UpdateEmployeeStatus(emp.EmpNumCompany, (byte)eTKStatus.NoChange);
				empList.Add(emp);
			}

			return empList.ToArray();
		}
		#endregion

		#region Delete Employees by TK
		/// <summary>
		/// Uses a single if, so one call handles at most one row with Status Delete; clearing
		/// several rows takes repeated calls. An invalid row is marked InvalidValue and not
		/// returned. A valid row deletes the matching main-database employee when one exists. The
		/// TK row is then reset to NoChange and returned, even when no main-database employee
		/// matched.
		/// </summary>
		public EmployeeInfo[] EmployeesDeleteByTK()
		{
			List<EmployeeInfo> empList = new List<EmployeeInfo>();
			EmployeeInfo emp;
			if ((emp = GetEmployeesByTKStatus((byte) eTKStatus.Delete)) != null)
			{
				if (!EmployeeValid(emp))
				{
					UpdateEmployeeStatus(emp.EmpNumCompany, (byte) eTKStatus.InvalidValue);
					InsertMessageForm(Strings.strInvalidData, "Invalid Data", Strings.strUser, "User", emp.tDesc, emp.tDesc, "", "");
				}
				else
				{
					emp.ID = BaseDB<EmployeesDB>.Instance.GetEmployeeByCompanyNum(emp.EmpNumCompany).ID;

					if (emp.ID > 0)
					{
						BaseDB<EmployeesDB>.Instance.DeleteEmployee(emp.ID);
						InsertMessageForm(Strings.strRemove, "Remove", Strings.strUser, "User", emp.tDesc, emp.tDesc, "", "");
					}

					UpdateEmployeeStatus(emp.EmpNumCompany, (byte)eTKStatus.NoChange);
					empList.Add(emp);
				}
			}
			return empList.ToArray();
		}
		#endregion

		/// <summary>
		/// Adjusts dates on the passed employee before checking it, and the caller then writes
		/// these adjusted dates to the main database. A start year before 2000 is moved into
		/// dtEmpDate and replaced by a fixed time at the start of 2000; a stop year after 2099
		/// becomes a fixed time on the last day of 2099. Validity needs a non-zero company number
		/// of at most 32767, and then either Delete status or all the remaining checks. Any
		/// exception counts as invalid.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
			Justification = "No reason to change")]

		private static bool EmployeeValid(EmployeeInfo emp)
		{
			try
			{

				if (emp.dtStartDate.Year < 2000)
				{
					emp.dtEmpDate = emp.dtStartDate;
					emp.dtStartDate = new DateTime(2000, 1, 1, 0, 0, 1);

				}

				if (emp.dtStopDate.Year > 2099)
				{
					emp.dtStopDate = new DateTime(2099, 12, 31,0,0,1);

				}

				
				// Short-circuiting keeps the two main-database lookups from running for Delete
				// rows or zero IDs. The PIN must be empty or 4 to 8 digits, e.g. "0123" passes
				// while "12a4" and "123" fail.
				return emp.EmpNumCompany != 0 && emp.EmpNumCompany <= Int16.MaxValue
					   && (emp.wStatusManual == (byte)eTKStatus.Delete
					   || (emp.UserAccGrp.ID != 0 && BaseDB<AccGrpDB>.Instance.GetAccessGrpById(emp.UserAccGrp.ID).ID != 0
					   && emp.UserDepartment.ID != 0 && BaseDB<DepartmentDB>.Instance.GetDepartmentById(emp.UserDepartment.ID).ID != 0
					   && emp.dtStartDate.Year <= MAX_VALID_YEAR
					   && emp.dtStopDate.Year <= MAX_VALID_YEAR
					   && (String.IsNullOrEmpty(emp.tCodePIN) || (emp.tCodePIN.Length <= 8 && emp.tCodePIN.Length >= 4 && Regex.IsMatch(emp.tCodePIN, "^[0-9]+$")))));
			}
			catch
			{
				return false;
			}
		}

		#region Card

		/// <summary>
		/// Reads a TK_TAG row. tCardId is read as text, parsed into the ulong iCardCode and also
		/// kept in tFullName, so a 20-character tCardId ending in 1234 gives iCardCode 1234 while
		/// tFullName keeps all 20 characters. A non-numeric tCardId makes ulong.Parse throw.
		/// eCardType is still in TK numbering at this point.
		/// </summary>
		private static CardInfo FillCardWithDataReader(IDataReader dr)
		{
			var card = new CardInfo
			{
				wStatusManual = (byte)GetDataReaderItem(dr, "Status", (byte)0),
				ID = (int)GetDataReaderItem(dr, "IdRecord", Int32.MinValue),
				iCardCode = ulong.Parse((string)GetDataReaderItem(dr, "tCardId", "0", false)),
				iSiteCode = (int)GetDataReaderItem(dr, "iFacility", Int32.MinValue),
				wStatus = (byte)GetDataReaderItem(dr, "wStatus", (byte)0),
				IdEmpNum = (int)GetDataReaderItem(dr, "iUser", Int32.MinValue),
				eCardType = (byte)GetDataReaderItem(dr, "bDec", (byte)1),
				dtSaved = (DateTime)GetDataReaderItem(dr, "dtSaved", new DateTime()),
                tFullName = (string)GetDataReaderItem(dr,"tCardId","0", false),
			};

			return card;
		}

		/// <summary>
		/// Pads the card code to 20 digits with leading zeros, e.g. 1234 becomes sixteen zeros
		/// followed by 1234, which FillCardWithDataReader parses back to 1234.
		/// </summary>
		private static Hashtable FillCardToHashTable(CardInfo net)
		{
			var htParams = new Hashtable();
			
			AddObj2Hash(htParams, "Status", net.wStatusManual);
			AddObj2Hash(htParams, "IdRecord", net.ID);
			AddObj2Hash(htParams, "tCardId", net.iCardCode.ToString(CultureInfo.InvariantCulture).PadLeft(20,'0'));
			AddObj2Hash(htParams, "iFacility", net.iSiteCode);
			AddObj2Hash(htParams, "wStatus", net.wStatus);
			AddObj2Hash(htParams, "iUser", net.IdEmpNum);
			AddObj2Hash(htParams, "bDec", net.eCardType);
			AddObj2Hash(htParams, "dtSaved", net.dtSaved);

			return htParams;
		}

		private CardInfo GetCardByTKStatus(byte wStatus)
		{
			string sFilter = FilterBuilder("Status", wStatus, OperatorsEnum.Equal);
			return GetCard(sFilter);
		}

		/// <summary>
		/// Returns the first TK_TAG row matching the filter, or null. Card types other than 0xFF
		/// are raised by one into server numbering; the insert methods lower them again, so a round
		/// trip keeps the value, e.g. 4 is stored as 3 and read back as 4.
		/// </summary>
		private CardInfo GetCard(string flt)
		{
			var conn = CreateTKConnection();
			var s = CreateSELECTExpr("TK_TAG", flt);
			var com = CreateCommand(s, conn);

			CardInfo card = null;
			IDataReader dr = null;
			try
			{
				dr = com.ExecuteReader();
                if (dr.Read())
                {
                    card = FillCardWithDataReader(dr);
                    card.eCardType = card.eCardType != 0xFF ? (byte)(card.eCardType + 1) : (byte)0xFF; //put back PIN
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
			return card;
		}

		/// <summary>
		/// Stores a clone with the card type lowered by one (0xFF is kept), leaving the caller's
		/// card unchanged; in ImportToTimeKeeper, InsertATCard then shifts again from the original
		/// value.
		/// </summary>
		public void InsertCard(CardInfo Card)
		{
            var CloneCard = (CardInfo)Card.Clone();
            CloneCard.eCardType = Card.eCardType != 0xFF ? (byte)(Card.eCardType - 1) : (byte)0xFF; // take out PIN 
			var conn = CreateTKConnection();
			var s = CreateINSERTExpr("TK_TAG", FillCardToHashTable(CloneCard), false);
			try
			{
				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}

		/// <summary>
		/// Changes only Status on the TK_TAG row with this IdRecord; the card loops use it to mark
		/// rows NoChange or InvalidValue.
		/// </summary>
		public void UpdateCardStatus(int CardId, byte status)
		{

			var conn = CreateTKConnection();
			try
			{

				Hashtable htParams = new Hashtable();
				AddObj2Hash(htParams, "Status", status);

				var s = CreateUPDATEExpr("TK_TAG", FilterBuilder("IdRecord", CardId, OperatorsEnum.Equal), htParams);

				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}

		/// <summary>
		/// Clears a TK row after a detach. Status 0 (NoChange) stops it being polled again, iUser 0
		/// unlinks the employee, and 0 is written into wStatus.
		/// </summary>
		public void UpdateCardDetachedFromUser(int CardId)
		{
			var conn = CreateTKConnection();
			try
			{

				Hashtable htParams = new Hashtable();
				AddObj2Hash(htParams, "Status", 0);
				AddObj2Hash(htParams, "iUser", 0);
				AddObj2Hash(htParams, "wStatus", 0);

				var s = CreateUPDATEExpr("TK_TAG", FilterBuilder("IdRecord", CardId, OperatorsEnum.Equal), htParams);

				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}

		public void DeleteCard(int CardID)
		{

			var conn = CreateTKConnection();
			string sFilter = FilterBuilder("IdRecord", CardID, OperatorsEnum.Equal);
			var s = CreateDELETEExpr("TK_TAG", sFilter);
			try
			{
				CreateCommand(s, conn).ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
		}

		/// <summary>
		/// Drains TK_TAG rows with Status AddEdit, one at a time. A PIN row (type 0xFF) stores its
		/// card text as the owning employee's PIN. Any other row is attached to the employee found
		/// by company number and, when no main-database card has its ID, is inserted with that ID;
		/// otherwise the existing card is updated. Each processed row is reset to NoChange and
		/// returned.
		/// </summary>
		public CardInfo[] CardsAddEditByTK()
		{
			List<CardInfo> cardList = new List<CardInfo>();
            CardInfo card;
            while ((card = GetCardByTKStatus((byte)eTKStatus.AddEdit)) != null)
            {
                if (!CardValid(card))
                {
                    UpdateCardStatus(card.ID, (byte)eTKStatus.InvalidValue);
                    InvalidCardMessage(card);
                    continue;
                }

                // card.IdEmpNum still holds the company number here, since TK rows refer to owners
                // that way.
                EmployeeInfo emp = BaseDB<EmployeesDB>.Instance.GetEmployeeByCompanyNum(card.IdEmpNum);

                switch ((eCardTypeTK)card.eCardType)
                {
                    case eCardTypeTK.PIN:
                        emp.tCodePIN = card.tFullName;
                        BaseDB<EmployeesDB>.Instance.UpdateEmployee(emp);
                        InsertMessageForm(Strings.strEdit, "Edit", Strings.strUser, "User", emp.tDesc, emp.tDesc, Strings.strPINCode, "PIN Code");
                        break;
                    default:
                        CardInfo axCard = BaseDB<CardsDB>.Instance.GetCardById(card.ID);

                        // From here on IdEmpNum is the server employee ID, so the written and
                        // returned card carries that ID rather than the company number.
                        card.IdEmpNum = emp.ID;

                        ReaderFormatInfo rdf = BaseDB<ReaderFormatDB>.Instance.GetReaderFormatByID(card.eCardType);

                        // When the reader format has no facility code (bFasility false), -1 is
                        // written as the site code.
                        if (!rdf.bFasility)
                            card.iSiteCode = -1;

                        if (axCard.ID == 0)
                        {
                            BaseDB<CardsDB>.Instance.InsertCardWithID(card, true);
                            InsertMessageForm(Strings.strInsert, "Insert", Strings.strCard, "Card", card.tDesc, card.tDesc, "", "");
                        }
                        else
                        {
                            BaseDB<CardsDB>.Instance.UpdateCard(card);
                            InsertMessageForm(Strings.strEdit, "Edit", Strings.strCard, "Card", card.tDesc, card.tDesc, "", "");
                        }
                        break;

                }
                // The reset follows the main-database write, so an exception above leaves the row
                // in AddEdit for the next call.
                UpdateCardStatus(card.ID, (byte)eTKStatus.NoChange);
                cardList.Add(card);
            }
			return cardList.ToArray();
		}

		/// <summary>
		/// Drains rows with Status DetachCardFromUser. For a PIN row the employee's PIN is cleared;
		/// for a card, the main-database card is unlinked (IdEmpNum 0) and made inactive.
		/// UpdateCardDetachedFromUser then clears the TK row and sets its Status to 0, which lets
		/// the loop move on.
		/// </summary>
		public CardInfo[] CardsDetachFromUserByTK()
		{
			List<CardInfo> cardList = new List<CardInfo>();
			CardInfo card;
			while ((card = GetCardByTKStatus((byte)eTKStatus.DetachCardFromUser)) != null)
			{
				if (!CardValid(card))
				{
					UpdateCardStatus(card.ID, (byte)eTKStatus.InvalidValue);
					InvalidCardMessage(card);
					continue;
				}
				EmployeeInfo emp = BaseDB<EmployeesDB>.Instance.GetEmployeeByCompanyNum(card.IdEmpNum);
                switch ((eCardTypeTK)card.eCardType)
                {
                    case eCardTypeTK.PIN:
                        emp.tCodePIN = "";
                        BaseDB<EmployeesDB>.Instance.UpdateEmployee(emp);
                        InsertMessageForm(Strings.strEdit, "Edit", Strings.strUser, "User", emp.tDesc, emp.tDesc, Strings.strRemove + " " + Strings.strPINCode, "Remove PIN Code");
                        break;
                    default:
                        card.IdEmpNum = 0;
                        card.wStatus = (byte) eCardStatus.Inactive;
                        BaseDB<CardsDB>.Instance.UpdateCard(card);
                        InsertMessageForm(Strings.strInactive, "Inactive", Strings.strCard, "Card", card.tDesc, card.tDesc, "", "");
                        break;

                }
				UpdateCardDetachedFromUser(card.ID);
				cardList.Add(card);
			}
			return cardList.ToArray();
		}


		/// <summary>
		/// Drains rows with Status Delete. A PIN row clears the employee's PIN. For a card row, the
		/// main-database card is first updated to inactive and unlinked if it is still Active, then
		/// deleted. In both cases the TK_TAG row itself is deleted, not reset, and that removal is
		/// what lets the next pass reach the next Delete row.
		/// </summary>
		public CardInfo[] CardsDeleteByTK()
		{
			List<CardInfo> cardList = new List<CardInfo>();
			CardInfo card;
			while ((card = GetCardByTKStatus((byte)eTKStatus.Delete)) != null)
			{

				if (!CardValid(card))
				{
					UpdateCardStatus(card.ID, (byte)eTKStatus.InvalidValue);
					InvalidCardMessage(card);
					continue;
				}


                EmployeeInfo emp = BaseDB<EmployeesDB>.Instance.GetEmployeeByCompanyNum(card.IdEmpNum);

                switch ((eCardTypeTK)card.eCardType)
                {
                    case eCardTypeTK.PIN:
                        emp.tCodePIN = "";
                        BaseDB<EmployeesDB>.Instance.UpdateEmployee(emp);
                        InsertMessageForm(Strings.strEdit, "Edit", Strings.strUser, "User", emp.tDesc, emp.tDesc, Strings.strRemove + " " + Strings.strPINCode, "Remove PIN Code");
                        break;
                    default:
                        CardInfo axCard = BaseDB<CardsDB>.Instance.GetCardById(card.ID);
                        card.IdEmpNum = 0;
                        card.wStatus = (byte)eCardStatus.Inactive;
                        if (axCard.wStatus == (byte)eCardStatus.Active)
                            BaseDB<CardsDB>.Instance.UpdateCard(card); // to make inactive
                        BaseDB<CardsDB>.Instance.DeleteCard(card.ID);
                        InsertMessageForm(Strings.strRemove, "Remove", Strings.strCard, "Card", card.tDesc, card.tDesc, "", "");
                        break;
                }
                DeleteCard(card.ID);
                cardList.Add(card);
            }
			
			return cardList.ToArray();
		}

		/// <summary>
		/// Rejects a card with ID 0. A PIN row needs an existing employee for its company number
		/// and, for AddEdit, a text of 4 to 8 characters, e.g. "12345" passes while "123" fails.
		/// Other rows need a known reader format, then a per-status check. Detach needs both the
		/// employee and the main-database card; Delete needs the main-database card; AddEdit needs
		/// the row's company number to match the stored card's current owner. Exceptions count as
		/// invalid.
		/// </summary>
		private static bool CardValid(CardInfo card)
		{
            try
            {
                if (card.ID == 0)
                    return false;

                // A PIN row is checked against the employee list only; no reader format is looked
                // up for type 0xFF.
                if (card.eCardType == 0xFF) //TimeKeeper PIN
                {
                    if (card.IdEmpNum == 0 ||
                        BaseDB<EmployeesDB>.Instance.GetEmployeeByCompanyNum(card.IdEmpNum).ID == 0)
                        return false;

                    if (card.wStatusManual == (byte)eTKStatus.AddEdit && (card.tFullName.Length > 8 || card.tFullName.Length < 4))
                        return false;
                }
                else
                {
                    // The format is looked up by eCardType, which GetCard has already put in server numbering.
                    ReaderFormatInfo rdf = BaseDB<ReaderFormatDB>.Instance.GetReaderFormatByID(card.eCardType);

                    if (rdf.ID == 0)
                        return false;

                    switch (card.wStatusManual)
                    {
                        case (byte)eTKStatus.DetachCardFromUser:
                            if (!(card.IdEmpNum != 0 &&
                                  BaseDB<EmployeesDB>.Instance.GetEmployeeByCompanyNum(card.IdEmpNum).ID != 0)
                                ||
                                BaseDB<CardsDB>.Instance.GetCardById(card.ID).ID == 0)
                                return false;
                            break;

                        case (byte)eTKStatus.Delete:
                            if (BaseDB<CardsDB>.Instance.GetCardById(card.ID).ID == 0)
                                return false;
                            break;

                        case (byte)eTKStatus.AddEdit:
                            // A card already owned in the main database cannot be moved to another
                            // employee through TK; a stored IdEmpNum of 0 or less skips this
                            // check.
                            int idEmp = (BaseDB<CardsDB>.Instance.GetCardById(card.ID)).IdEmpNum;
                            if (idEmp > 0)
                            {
                                EmployeeInfo _emp= BaseDB<EmployeesDB>.Instance.GetEmployeeByNumber(idEmp,false);
                                if (!(card.IdEmpNum == _emp.EmpNumCompany))
                                    return false;
                            }
                            break;
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
		}
		#endregion

		/// <summary>
		/// Builds a tblEvent row. The event type is stored as two upper-case hex digits, e.g. 0x11
		/// gives "11" and 0x0A gives "0A". The user number is the company number, or 0 when there
		/// is no employee or its number is 0. Types 0x11 and 0x12 record the card code and site
		/// code; 0x13, and 0x23 when an employee is given, record the employee's PIN; 0x21 and 0x22
		/// record the card when one is given. Any other type keeps an empty code, site code 0 and
		/// the default description.
		/// </summary>
		private static Hashtable FillEventToHashTable(EventPanelInfo ev, EmployeeInfo emp, CardInfo card)
		{
			var eventDesc = Brarenix.Musketeer.Shared.SharedResources.Resources.EventStrings.str1;
			int siteCode = 0;
			string cardPIN = "";

			var htParams = new Hashtable();
			AddObj2Hash(htParams, "bDoorNumber", ev.IdPanel);
			AddObj2Hash(htParams, "dEvent_Date", ev.dtEventReal);

			string eventCode = ev.iEventType.ToString("X2");
			AddObj2Hash(htParams, "tByte6", eventCode);

            if (emp == null || emp.EmpNumCompany == 0)
            {
                AddObj2Hash(htParams, "iUserNum", 0);

            }
            else
                AddObj2Hash(htParams, "iUserNum", emp.EmpNumCompany);
            switch (ev.iEventType)
			{
				case 0x11:
				case 0x12:
					if (card.iSiteCode > 0)
					{
						siteCode = card.iSiteCode;
						cardPIN = card.iCardCode.ToString(CultureInfo.InvariantCulture);
					}
					eventDesc = Brarenix.Musketeer.Shared.SharedResources.Resources.EventStrings.str1;
					cardPIN = card.iCardCode.ToString(CultureInfo.InvariantCulture);
					siteCode = card.iSiteCode;
					break;
				case 0x13: //pin only 
					cardPIN = emp.tCodePIN;
					eventDesc = Brarenix.Musketeer.Shared.SharedResources.Resources.EventStrings.str1 + " (" + Strings.strPinOnly + ")";
					break;
				case 0x22: //invalid pin + card
				case 0x21://invalid card
					eventDesc = Brarenix.Musketeer.Shared.SharedResources.Resources.EventStrings.str2;
					if (card != null)
					{
                        cardPIN = card.iCardCode.ToString(CultureInfo.InvariantCulture);
						siteCode = card.iSiteCode;
					}
					break;
				case 0x23: // timezone
					if (emp != null)
					{
						cardPIN = emp.tCodePIN;
						eventDesc = Brarenix.Musketeer.Shared.SharedResources.Resources.EventStrings.str1 + " (" + Strings.strPinOnly + ")";
					}
					break;
			}
			AddObj2Hash(htParams, "tUserCardPIN", cardPIN);
			AddObj2Hash(htParams, "Event_Desc", eventDesc);
			AddObj2Hash(htParams, "iFacility", siteCode);
			AddObj2Hash(htParams, "iReader", ev.IdReader);

			return htParams;
		}

        /// <summary>
        /// Inserts one tblEvent row built from the event, employee and card. emp and card may be
        /// null only for event types whose branch tests them.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
			Justification = "No reason to do otherwise")]
        public void InsertEvent(EventPanelInfo read, EmployeeInfo emp, CardInfo card)
        {
            var conn = CreateTKConnection();
            var s = CreateINSERTExpr("tblEvent", FillEventToHashTable(read, emp, card), true);
            try
            {
                CreateCommand(s, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }

        }

		#region Import

		/// <summary>
		/// The external-database flag is saved to the run record first, because
		/// GetCurrentTKBackupVersion reads it to pick both the backup file and the expected
		/// version. The database is then restored and its version checked, and false is returned if
		/// either step fails. With bNoData, only a General department (ID 1) is added. Otherwise
		/// readers, departments, access groups, panels, employees and cards are copied in that
		/// order. Employees go to TK_EMPLOYEE and tblEmployees, cards to TK_TAG and tblCard.
		/// </summary>
		public bool ImportToTimeKeeper(bool bEx, bool bNoData)
		{
			RunInfo runInfo = BaseDB<RunDB>.Instance.GetRun();
			runInfo.bExternalDatabase = bEx;
			BaseDB<RunDB>.Instance.UpdateRun(runInfo);

			//Create TimeKeeper Database - 
			if (!CreateTimeKeeperDB())
				return false;

			Thread.Sleep(5);
			// check if the version is OK:
			IsTimeKeeperDBValid();
			Thread.Sleep(5);
			if (!IsTimeKeeperDBValid())
				return false;

			if (bNoData)
			{
				BaseEntityInfo generalDep = new BaseEntityInfo
				{
					ID = 1,
					tDesc = "General"
				};

				InsertDepartment(generalDep);
				return true;
			}
			//Export data of entire organization
			foreach (ReaderInfo read in BaseDB<ReaderDB>.Instance.GetReaders())
				InsertReaderTK(read);


			foreach (DepartmentInfo dep in BaseDB<DepartmentDB>.Instance.GetDepartment(true))
				InsertDepartment(dep);

			IEnumerable<AccGrpInfo> lstAGs = BaseDB<AccGrpDB>.Instance.GetAccessGrp();
			foreach (AccGrpInfo accG in lstAGs)
				 InsertAccGrp(accG);

			foreach (BasePanelInfo net in BaseDB<PanelsDB>.Instance.GetPanels())
				InsertPanel(net);

			//employees
			foreach (EmployeeInfo emp in BaseDB<EmployeesDB>.Instance.GetEmployees())
			{
				InsertEmployee(emp);
				InsertATUser(emp);
				
			}

			//cards
			foreach (CardInfo card in BaseDB<CardsDB>.Instance.GetCards())
			{
				// TK rows refer to owners by company number, so the server employee ID in IdEmpNum
				// is replaced with EmpNumCompany before both card inserts.
				EmployeeInfo emp = BaseDB<EmployeesDB>.Instance.GetEmployeeByNumber(card.IdEmpNum,false);

				if (emp != null)
					card.IdEmpNum = emp.EmpNumCompany;
				else
					UpdateCardStatus(card.ID, (byte)eTKStatus.InvalidValue); // so that no empNum = 0
				InsertCard(card);
				InsertATCard(card);

			}

			return true;
		}

		public bool IsTimeKeeperDBExists()
		{
			//Check if DataBase exists
			return BaseDB<BackupDB>.Instance.IsDbExists(TIME_KEEPER_DB_NAME);
		}

		/// <summary>
		/// True only when tblVersion's iVersion equals the version expected from the run settings:
		/// 2 for an external database, otherwise CURRENT_TK_VERSION.
		/// </summary>
		public bool IsTimeKeeperDBValid()
		{
			int curVer = GetCurrentTKBackupVersion();
			return (GetTKDBVersion() == curVer);
		}

		/// <summary>
		/// Reads the run record on each call, so the result follows the last bExternalDatabase
		/// value saved, such as the one ImportToTimeKeeper stores.
		/// </summary>
		public int GetCurrentTKBackupVersion()
		{
			RunInfo runInfo = BaseDB<RunDB>.Instance.GetRun();

			return runInfo.bExternalDatabase ? 2 : CURRENT_TK_VERSION;
		}

		/// <summary>
		/// Restores the database from the DB_Clear folder under the application base directory,
		/// choosing the file by version, e.g. version 2 selects the name ending in _v2.bak. On
		/// success it waits 3000 ms before returning true.
		/// </summary>
		public bool CreateTimeKeeperDB()
		{
			int curVer = GetCurrentTKBackupVersion();
			string s = AppDomain.CurrentDomain.BaseDirectory;

			bool b = BaseDB<BackupDB>.Instance.ImportProcess(TIME_KEEPER_DB_NAME, s + "\\DB_Clear\\AxTraxNGTimeKeeper_v" + curVer.ToString() + ".bak");

			if (b)
			{
				Thread.Sleep(3000);
			}

			return b;
		}
		#endregion

		#region Syncronization
		public void RestartSyncronization()
		{
		}
		#endregion



        /// <summary>
        /// Each TK method gets its connection here from the static TimeKeeperConnectionString, and
        /// each caller frees it with FreeConnection in a finally block.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "No reason to do otherwise")]
        private IDbConnection CreateTKConnection()
        {
            return CreateTimeKeeperConnection(TimeKeeperConnectionString);
        }

		/// <summary>
		/// Logs an invalid-data message. PIN rows are described by their tFullName text and tagged
		/// with the PIN Code detail; other cards are described by tDesc.
		/// </summary>
		public void InvalidCardMessage(CardInfo card)
		{
			if (card.eCardType == 0xFF) // pin
				InsertMessageForm(Strings.strInvalidData, "Invalid Data", Strings.strUser, "User", card.tFullName, card.tFullName, Strings.strPINCode, "PIN Code");
			else
                InsertMessageForm(Strings.strInvalidData, "Invalid Data", Strings.strCard, "Card", card.tDesc, card.tDesc, "", "");
		}

		/// <summary>
		/// Forwards the localized and English texts to MessagesDB, with "TimeKeeper" as the fixed
		/// source name, and 0 or an empty string for the remaining arguments.
		/// </summary>
		public void InsertMessageForm(string tAction, string tActionEng, string tEntity, string tEntityEng, string tDesc, string tDescEng, string tDetails, string tDetailsEng)
		{
			BaseDB<MessagesDB>.Instance.InsertMessageForm(tAction, tActionEng, tEntity, tEntityEng, tDesc, tDescEng, 0, "TimeKeeper", 0, "", tDetails, tDetailsEng);

		}
	}
}
