/*
 * Reads and writes employee records in the SQL database and turns each change that concerns access
 * panels into queued download entries. Most employee queries map their rows to EmployeeInfo
 * through FillEmployeeWithDataReader, and writes pass the entity through FillEmployeeToHashTable
 * into INSERT or UPDATE text. InsertEmployee, UpdateEmployee, DeleteEmployee, DownloadUser and
 * ImportEmloyees each create a List<DownloadInfo> and pass it to private workers, which assign
 * panel slots and add put-user or clear-user entries. DownloadDB.RaiseDownloads is then called on
 * that list in a finally block, so queued entries are raised even after an exception. Cards,
 * auto-open settings, user counters, slots and biometrics are reached through other
 * BaseDB<T>.Instance classes. Photos live either in the imgPicture column or as .jpg files under
 * the server directory, depending on bExternalFiles.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.IO;
using System.Threading;
using System.Linq;
using System.Globalization;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Resources = Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Employee data-access class built on BaseDB&lt;EmployeesDB&gt;. The only state declared here
    /// is bExternalFiles: the photo methods read it and ExportPhotos overrides it for a while, so
    /// every caller sharing an instance shares that setting.
    /// </summary>
    public sealed class EmployeesDB : BaseDB<EmployeesDB>, IEmployees, IGeneralCComm, IACComm
    {
        #region declarations
                
        #region consts
        
		/// <summary>
		/// Upper limit handed to GetID, together with tblEmployees and iEmployeeNum, when GetFreeID
		/// asks for an internal employee number.
		/// </summary>
		private const int MAX_EMPLOYEES = 10000000;

        /// <summary>
        /// Limit handed to GetID and GetMinIdFree for the EmpNumCompany column. It is kept separate
        /// from the limit for the internal iEmployeeNum.
        /// </summary>
        private const int MAX_COMPANY = 2000000000;

        static readonly TimeSpan HOUR_12 = new TimeSpan(12, 0, 0);

        /// <summary>
        /// Cut-off year for stop dates read by ExportVisitors. A parsed stop date in year 2127 or
        /// later is not stored and leaves bValidDate false, so only earlier years turn the date
        /// check on.
        /// </summary>
        private const int MAX_VALID_YEAR = 2127;

        #endregion
        #endregion

        /// <summary>
        /// Whether employee photos are kept as external files
        /// </summary>
        public bool bExternalFiles {get;set;}

        #region Internal functions

        /// <summary>
        /// Fills employee with data reader.
        /// </summary>
        /// <param name="dr">The dr.</param>
        /// <returns></returns>
        private static EmployeeInfo FillEmployeeWithDataReader(IDataReader dr)
        {
            // Builds a full EmployeeInfo from the current reader row, so the caller must already
            // have called Read. Each value goes through GetDataReaderItem with the fallback given
            // as the third argument, and the result is unboxed with a direct cast. Each column
            // must therefore come back with exactly the C# type named in its cast, because
            // unboxing a boxed short as int throws InvalidCastException. Missing dates fall back
            // to DateTime.Now, and the color falls back to A=255, R=G=B=0 (opaque black).
            // Department and access group become nested objects holding only an id and a
            // description.
            EmployeeInfo e = new EmployeeInfo
            {
                ID = (int)GetDataReaderItem(dr, ColNames.iEmployeeNum, 0),
                tLastName = (string)GetDataReaderItem(dr, ColNames.tLastName, string.Empty),
                tFirstName = (string)GetDataReaderItem(dr, ColNames.tFirstName, string.Empty),
                tMiddleName = (string)GetDataReaderItem(dr, ColNames.tMiddleName, string.Empty),
                bExtended = (bool)GetDataReaderItem(dr, ColNames.bExtended, false),
                iAntipassbackImmunity = (int)GetDataReaderItem(dr, ColNames.iAntipassbackImmunity, 0),   //should stay as is, even though it's byte
                bValidDate = (bool)GetDataReaderItem(dr, ColNames.bValidDate, false),
                IdOutputsGroup = (int)GetDataReaderItem(dr, ColNames.IdOutputsGroup, 0),
                bMasterUser = (bool)GetDataReaderItem(dr, ColNames.bMasterUser, false),
                bHandicap = (bool)GetDataReaderItem(dr, ColNames.bHandicap, false),
                iCounter = (int)GetDataReaderItem(dr, ColNames.iCounter, 1),
                bNewCounter = (bool)GetDataReaderItem(dr, ColNames.bNewCounter, false),
                bEnabledCount = (bool)GetDataReaderItem(dr, ColNames.bEnabledCount, false),
                bAccessDenied = (bool)GetDataReaderItem(dr, ColNames.bAccessDenied, false),
                iVisitorDepartment = (int)GetDataReaderItem(dr, ColNames.iVisitorDepartment, 1),
                iVisitorUser = (int)GetDataReaderItem(dr, ColNames.iVisitorUser, 0),
                tVisitorUser = (string)GetDataReaderItem(dr, ColNames.tVisitorUser, string.Empty),
                iVisitorEnableArea = (int)GetDataReaderItem(dr, ColNames.iVisitorEnableArea, 0),
                bVisitDate = (bool)GetDataReaderItem(dr, ColNames.bVisitDate, false),
                dtVisitDateTime = (DateTime)GetDataReaderItem(dr, ColNames.dtVisitDateTime, DateTime.Now),
                tVisitorSpecialID = (string)GetDataReaderItem(dr, ColNames.tVisitorSpecialID, string.Empty),
                tEmailAddress = (string)GetDataReaderItem(dr, ColNames.tEmailAddress, string.Empty),
                tEmailTo = (string)GetDataReaderItem(dr, ColNames.tEmailTo, string.Empty),
                tEmailSubject = (string)GetDataReaderItem(dr, ColNames.tEmailSubject, string.Empty),
                tEmailMsg = (string)GetDataReaderItem(dr, ColNames.tEmailMsg, string.Empty),
                cColor = Color.FromArgb(
                (byte)GetDataReaderItem(dr, ColNames.bColorA, Convert.ToByte(255)),
                (byte)GetDataReaderItem(dr, ColNames.bColorR, Convert.ToByte(0)),
                (byte)GetDataReaderItem(dr, ColNames.bColorG, Convert.ToByte(0)),
                (byte)GetDataReaderItem(dr, ColNames.bColorB, Convert.ToByte(0))),
                tPhotoFile = (string)GetDataReaderItem(dr, ColNames.tPhotoFile, string.Empty),
                tTel = (string)GetDataReaderItem(dr, ColNames.tTel, string.Empty),
                tCar = (string)GetDataReaderItem(dr, ColNames.tCar, string.Empty),
                tMobile = (string)GetDataReaderItem(dr, ColNames.tMobile, string.Empty),
                tFax = (string)GetDataReaderItem(dr, ColNames.tFax, string.Empty),
                tHomeTel = (string)GetDataReaderItem(dr, ColNames.tHomeTel, string.Empty),
                tPosition = (string)GetDataReaderItem(dr, ColNames.tPosition, string.Empty),
                tNotes = (string)GetDataReaderItem(dr, ColNames.tNotes, string.Empty),
                tAddress = (string)GetDataReaderItem(dr, ColNames.tAddress, string.Empty),
                tEmail = (string)GetDataReaderItem(dr, ColNames.tEmail, string.Empty),
                eVisitorDisable = (eVisitorDisable)((byte)GetDataReaderItem(dr, ColNames.eVisitorDisable, (byte)0)),
                dtStartDate = (DateTime)GetDataReaderItem(dr, ColNames.dtStartDate, DateTime.Now),
                dtStopDate = (DateTime)GetDataReaderItem(dr, ColNames.dtStopDate, DateTime.Now),
                dtEmpDate = (DateTime)GetDataReaderItem(dr, ColNames.dtEmpDate, DateTime.Now),
                tCodePIN = (string)GetDataReaderItem(dr, ColNames.tCodePIN, string.Empty),
                IdTimeGroup = (int)GetDataReaderItem(dr, ColNames.IdTimeGroup, 1),
                bHLXArm = (bool)GetDataReaderItem(dr, ColNames.bHLXArm, false),
                EmpNumCompany = (Int32)GetDataReaderItem(dr, ColNames.EmpNumCompany, 1),
                tIdentification = (string)GetDataReaderItem(dr, ColNames.tIdentification, string.Empty),
                wCardAndCardGroup = (byte)GetDataReaderItem(dr, ColNames.wCardAndCardGroup, (byte)0),
                wParkingSubGroup = (byte)GetDataReaderItem(dr, ColNames.wParkingSubGroup, (byte)0),
                tCodePINDuress = (string)GetDataReaderItem(dr, ColNames.tCodePINDuress, string.Empty),
                bInterlockGroupImmunity = (bool)GetDataReaderItem(dr, ColNames.bInterlockGroupImmunity, false),
                bEmailNotifications = (bool)GetDataReaderItem(dr, ColNames.bEmailNotifications, false),
                DualAuthenticationForceTimezone = (byte)GetDataReaderItem(dr, ColNames.DualAuthenticationForceTimezone, (byte)0),
                DualAuthenticationImmunityTimezone = (byte)GetDataReaderItem(dr, ColNames.DualAuthenticationImmunityTimezone, (byte)0),
                DualAuthenticationTimezoneIsEnabled = (bool)GetDataReaderItem(dr, ColNames.DualAuthenticationTimezoneIsEnabled, false),

                UserDepartment = new DepartmentInfo()
                {
                    ID = (int)GetDataReaderItem(dr, ColNames.IdDepartment, 1),
                    tDesc = (string)GetDataReaderItem(dr, ColNames.tDescDepartment, string.Empty)
                },
                UserAccGrp = new AccGrpInfo()
                {
                    ID = (int)GetDataReaderItem(dr, ColNames.IdAccessGroup, 1),
                    tDesc = (string)GetDataReaderItem(dr, ColNames.tDescAccessGroup, string.Empty)
                },
            };
            // tDesc is derived rather than read: last name, a comma and a space, then first name.
            // For example, tLastName "Last" and tFirstName "First" give "Last, First".
            // GetEmpNameByIDs builds its own text without the space.
            e.tDesc = String.Format("{0}, {1}", e.tLastName, e.tFirstName);
            return e;
        }
        
        /// <summary>
        /// Fills the employee color with data reader.
        /// </summary>
        /// <param name="dr">The dr.</param>
        /// <returns></returns>
        private static EmployeeInfo FillEmployeeColorWithDataReader(IDataReader dr)
        {
            // Light mapper for GetEmployeesColor. Only the id and the four color bytes are read,
            // with the same opaque-black fallback as the full mapper; every other EmployeeInfo
            // member keeps its constructor default.
            EmployeeInfo e = new EmployeeInfo
            {
                ID = (int)GetDataReaderItem(dr, ColNames.iEmployeeNum, 0),
                cColor = Color.FromArgb(
                (byte)GetDataReaderItem(dr, ColNames.bColorA, Convert.ToByte(255)),
                (byte)GetDataReaderItem(dr, ColNames.bColorR, Convert.ToByte(0)),
                (byte)GetDataReaderItem(dr, ColNames.bColorG, Convert.ToByte(0)),
                (byte)GetDataReaderItem(dr, ColNames.bColorB, Convert.ToByte(0)))
            };
            return e;
        }

        
        /// <summary>
        /// Fillss the empolyeet1 with data reader.
        /// employee with  all data or only the color
        /// </summary>
        /// <param name="emp">The emp.</param>
        /// <param name="isUpdate">if set to <c>true</c> [is update].</param>
        /// <returns></returns>
        private static Hashtable FillEmployeeToHashTable(EmployeeInfo emp,bool isUpdate=false)
        {
            // Builds the column-to-value map used by CreateINSERTExpr and CreateUPDATEExpr. Every
            // key is a ColNames constant, so a newly persisted field needs an entry here and a
            // matching read in FillEmployeeWithDataReader.
            Hashtable h = new Hashtable();
            // On update, EmpNumCompany is left out of the map, so UpdateEmployee never changes a
            // stored company number; only inserts write it.
            if(!isUpdate)
                AddObj2Hash(h, ColNames.EmpNumCompany, emp.EmpNumCompany);
            AddObj2Hash(h, ColNames.iEmployeeNum, emp.ID);
            AddObj2Hash(h, ColNames.tFirstName, emp.tFirstName);
            AddObj2Hash(h, ColNames.tLastName, emp.tLastName);
            AddObj2Hash(h, ColNames.tMiddleName, emp.tMiddleName);
            AddObj2Hash(h, ColNames.dtStartDate, emp.dtStartDate);
            AddObj2Hash(h, ColNames.dtEmpDate, emp.dtEmpDate);
            AddObj2Hash(h, ColNames.dtStopDate, emp.dtStopDate);
            AddObj2Hash(h, ColNames.tCodePIN, emp.tCodePIN);
            AddObj2Hash(h, ColNames.bExtended, emp.bExtended);
            AddObj2Hash(h, ColNames.iAntipassbackImmunity, emp.iAntipassbackImmunity);
            AddObj2Hash(h, ColNames.IdTimeGroup, emp.IdTimeGroup);
            AddObj2Hash(h, ColNames.tAddress, emp.tAddress);
            AddObj2Hash(h, ColNames.tEmail, emp.tEmail);
            AddObj2Hash(h, ColNames.tTel, emp.tTel);
            AddObj2Hash(h, ColNames.tCar, emp.tCar);
            AddObj2Hash(h, ColNames.tMobile, emp.tMobile);
            AddObj2Hash(h, ColNames.tFax, emp.tFax);
            AddObj2Hash(h, ColNames.tHomeTel, emp.tHomeTel);
            AddObj2Hash(h, ColNames.tPosition, emp.tPosition);
            AddObj2Hash(h, ColNames.tNotes, emp.tNotes);
            AddObj2Hash(h, ColNames.bValidDate, emp.bValidDate);
            AddObj2Hash(h, ColNames.IdOutputsGroup, emp.IdOutputsGroup);
            AddObj2Hash(h, ColNames.bMasterUser, emp.bMasterUser);
            AddObj2Hash(h, ColNames.bHandicap, emp.bHandicap);
            AddObj2Hash(h, ColNames.iCounter, emp.iCounter);
            AddObj2Hash(h, ColNames.bNewCounter, emp.bNewCounter);
            AddObj2Hash(h, ColNames.bEnabledCount, emp.bEnabledCount);
            AddObj2Hash(h, ColNames.bAccessDenied, emp.bAccessDenied);
            // Color is stored as four separate byte columns, the same split that
            // FillEmployeeWithDataReader reassembles with Color.FromArgb.
            AddObj2Hash(h, ColNames.bColorA, emp.cColor.A);
            AddObj2Hash(h, ColNames.bColorR, emp.cColor.R);
            AddObj2Hash(h, ColNames.bColorG, emp.cColor.G);
            AddObj2Hash(h, ColNames.bColorB, emp.cColor.B);
            // A null access group or department is written as id 1, which matches the fallback id
            // 1 the reader uses for those columns.
            AddObj2Hash(h, ColNames.IdAccessGroup, (emp.UserAccGrp != null) ? emp.UserAccGrp.ID : 1);
            AddObj2Hash(h, ColNames.IdDepartment, (emp.UserDepartment != null) ? emp.UserDepartment.ID : 1);
            AddObj2Hash(h, ColNames.iVisitorDepartment, emp.iVisitorDepartment);
            AddObj2Hash(h, ColNames.iVisitorUser, emp.iVisitorUser);
            AddObj2Hash(h, ColNames.tVisitorUser, emp.tVisitorUser);
            AddObj2Hash(h, ColNames.iVisitorEnableArea, emp.iVisitorEnableArea);
            AddObj2Hash(h, ColNames.bVisitDate, emp.bVisitDate);
            AddObj2Hash(h, ColNames.dtVisitDateTime, emp.dtVisitDateTime);
            AddObj2Hash(h, ColNames.tVisitorSpecialID, emp.tVisitorSpecialID);
            AddObj2Hash(h, ColNames.tEmailAddress, emp.tEmailAddress);
            AddObj2Hash(h, ColNames.tEmailTo, emp.tEmailTo);
            AddObj2Hash(h, ColNames.tEmailSubject, emp.tEmailSubject);
            AddObj2Hash(h, ColNames.tEmailMsg, emp.tEmailMsg);
            AddObj2Hash(h, ColNames.eVisitorDisable, emp.eVisitorDisable);
            AddObj2Hash(h, ColNames.bHLXArm, emp.bHLXArm);
            AddObj2Hash(h, ColNames.tIdentification, emp.tIdentification);
            AddObj2Hash(h, ColNames.wParkingSubGroup, emp.wParkingSubGroup);
            AddObj2Hash(h, ColNames.wCardAndCardGroup, emp.wCardAndCardGroup);
            // Side effect: an empty tPhotoFile on the passed employee is replaced in place before
            // being stored, so the caller's object keeps the generated name. For tFirstName "A",
            // tLastName "B" and ID 42, the name becomes "AB42". The comparison is with
            // string.Empty, so a null tPhotoFile is stored as it is.
            if (emp.tPhotoFile == string.Empty)
                emp.tPhotoFile = emp.tFirstName + emp.tLastName + emp.ID.ToString();
            AddObj2Hash(h, ColNames.tPhotoFile, emp.tPhotoFile);
            AddObj2Hash(h, ColNames.tCodePINDuress, emp.tCodePINDuress);
            AddObj2Hash(h, ColNames.bInterlockGroupImmunity, emp.bInterlockGroupImmunity);
            AddObj2Hash(h, ColNames.bEmailNotifications, emp.bEmailNotifications);
            AddObj2Hash(h, ColNames.DualAuthenticationForceTimezone, emp.DualAuthenticationForceTimezone);
            AddObj2Hash(h, ColNames.DualAuthenticationImmunityTimezone, emp.DualAuthenticationImmunityTimezone);
            AddObj2Hash(h, ColNames.DualAuthenticationTimezoneIsEnabled, emp.DualAuthenticationTimezoneIsEnabled);

            return h;
        }

        /// <summary>
        /// Fills the empolyeet to hash table.
        /// </summary>
        /// <param name="imgBytes">The img bytes.</param>
        /// <returns></returns>
        private static Hashtable FillEmployeePictureToHashTable(ICollection<byte> imgBytes)
        {
            // Builds the one-column map for imgPicture. A collection of zero or one byte counts as
            // no picture and stores null. Anything larger is turned into an Image object by
            // ImageConverter before it goes into the map, so the bytes must decode as an image.
            Hashtable h = new Hashtable();
            if (imgBytes.Count > 1)
            {
                ImageConverter converter = new ImageConverter();
                AddObj2Hash(h, ColNames.imgPicture, converter.ConvertFrom(imgBytes));
            }
            else
                AddObj2Hash(h, ColNames.imgPicture, null);
            return h;
        }

        #endregion

        #region interface IEmployees
        /// <summary>
        /// Gets the employees.
        /// </summary>
        /// <returns></returns>
        public EmployeeInfo[] GetEmployeesColor()
        {
            // Reads every row of ViewEmployeeColor through the light mapper; no filter is applied
            // and no cards or auto-open data are loaded. The reader is closed before the
            // connection is released in finally. An empty view gives an empty array, not null.
            IDbConnection dbCon = CreateConnection();
            string sqlCmd = CreateSELECTExpr(ViewNames.ViewEmployeeColor);
            IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon);
            List<EmployeeInfo> employees = new List<EmployeeInfo>();
            IDataReader dr = null;
            try
            {
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                    employees.Add(FillEmployeeColorWithDataReader(dr));
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbCon);
            }
            return employees.ToArray();
        }

        /// <summary>
        /// Answers whether any tblEmployees row has this department id, by counting matching rows
        /// with CreateSELECTCOUNTExpr. A null scalar is read as 0, and the cast to int expects the
        /// count as a boxed int.
        /// </summary>
        public bool GetIfEmployeesInDep(int IdDep)
        {
            IDbConnection dbCon = CreateConnection();

            // Fill data
            string flt = FilterBuilder(ColNames.IdDepartment, IdDep, OperatorsEnum.Equal);
            string sqlCmd = CreateSELECTCOUNTExpr(TableName.tblEmployees, flt);
            IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon);

            try
            {
            return ((int)(dbCommand.ExecuteScalar() ?? 0)) > 0;
            }
            finally
            {
                FreeConnection(dbCon);
            }
        }

        /// <summary>
        /// Attaches auto-open settings, and optionally cards and user fields, to employees that are
        /// already loaded. The employees are grouped with Partition(500), so each helper query
        /// receives a bounded list of ids.
        /// </summary>
        void FillEmployeeAdditionalData(IEnumerable<EmployeeInfo> employees, bool FillCards = false, bool FillFields=false)
        {
            // Null or empty input returns at once, so callers do not need to check before calling.
            if (employees == null || !employees.Any())
                return;
            foreach (var batch in employees.Partition(500))
            {
                var ids = batch.Select(emp => emp.ID).ToArray();
                var aopens = BaseDB<AutoOpenDB>.Instance.GetAutoOpenByEmployees(ids);
                // Cards and user fields are fetched only when asked for. The download paths pass
                // false for both and get only AutoOpen.
                IEnumerable<CardInfo> cards = null;
                if (FillCards)
                    cards = BaseDB<CardsDB>.Instance.GetCardsByUsers(new CardFlt { IdEmpNum = ids.ToList() });

                IEnumerable<EmployeeUserFieldInfo> employeeUseFields = null;
                if (FillFields)
                    employeeUseFields = BaseDB<EmployeeUserFieldDB>.Instance.GetEmployeeUserFieldByUserIds(ids);

                foreach (var emp in batch)
                {
                    // Each employee takes the first auto-open record whose ID equals its employee
                    // id, or null when the batch has none for it.
                    emp.AutoOpen = aopens.Where(a => a.ID == emp.ID).FirstOrDefault();
                    // Cards are appended with AddRange, not assigned, so calling this twice on the
                    // same objects lists each card twice.
                    if (FillCards && cards != null && cards.Any())
                        emp.UserCards.AddRange(cards.Where(c => c.IdEmpNum == emp.ID));

                    // User fields are replaced by a new array on each call, unlike the card list.
                    if (FillFields && employeeUseFields != null && employeeUseFields.Any())
                        emp.EmployeeUserFields = employeeUseFields
                            .Where(f => f.iUserId == emp.ID).ToArray();
                }
            }
        }
        
        /// <summary>
        /// Gets all employees.
        /// </summary>
        /// <returns></returns>
        public EmployeeInfo[] GetEmployees()
        {
            // An empty filter selects every row of ViewUserDetails, with cards and user fields
            // attached.
            return GetEmployees("");
        }
        
        /// <summary>
        /// Gets the employees.
        /// </summary>
        /// <param name="flt">The FLT.</param>
        /// <returns></returns>
        private EmployeeInfo[] GetEmployees(string flt, string strView = ViewNames.ViewUserDetails)
        {
            // Shared loader for most list queries. Rows are keyed by iEmployeeNum, so a view that
            // returns several rows for one employee still yields one EmployeeInfo, built from the
            // first of those rows. The reader is disposed before additional data is fetched,
            // because FillEmployeeAdditionalData runs its own queries.
            IDbConnection dbCon = CreateConnection();
            var res = new Dictionary<int, EmployeeInfo>();
            try
            {
                string sqlCmd = CreateSELECTExpr(strView, flt);
                using (IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon))
                using (IDataReader dr = dbCommand.ExecuteReader())
                while (dr.Read())                    
                {
                    // iEmployeeNum is read by direct index and cast, so the view must include that
                    // column as an int; it is the key used to drop duplicate rows.
                    int userid = (int)dr[ColNames.iEmployeeNum];
                    if (!res.ContainsKey(userid))
                    {
                        EmployeeInfo emp = FillEmployeeWithDataReader(dr);
                        // Get user slot id:
                        if (strView == ViewNames.ViewPanelUserSlot)
                            emp.iEmpSlot = (int)GetDataReaderItem(dr, "IdUserSlot", 0);

                        res.Add(userid, emp);
                    }
                }
                // Cards and user fields are always loaded on this path, which adds queries for
                // each batch of 500 employees.
                if (res.Count > 0)
                    FillEmployeeAdditionalData(res.Values, true, true);
            }
            finally
            {
                FreeConnection(dbCon);
            }

            // Returns the dictionary values with no ordering applied; GetEmployees(bool, bool)
            // sorts afterwards when needed.
            return res.Values.ToArray();
        }

        /// <summary>
        /// Picks the counter value sent to a panel for one user. If the panel does not run user
        /// counters, it returns ushort.MaxValue (65535). Otherwise it uses the stored per-panel
        /// status counter when that is below 65535. A status of 65535 or more falls back to the
        /// employee's own iCounter, read with GetEmployeeInfoByNumber. Example: a status of 12
        /// returns 12, while a status of 65535 returns the employee's iCounter.
        /// </summary>
        public int GetUserCounterForDownload(int panelId, int userId)
        {
            // Is the user counter operating on this panel?
            if (BaseDB<PanelsDB>.Instance.GetPanelWithUserCounterByPalelID(panelId))
            {
                // 1. Get the user counter from tblUserStatus
                int userCounter = BaseDB<UserStatusDB>.Instance.GetUserStatusByUserAndPanel(userId, panelId);

                if (userCounter < ushort.MaxValue)
                {
                    return userCounter;
                }
                else
                {
                    // 2. Get the user counter value in case of uninitialized value
                    return GetEmployeeInfoByNumber(userId).iCounter;
                }
            }
            else
            {
                return ushort.MaxValue;
            }
        }

        /// <summary>
        /// Single-row counterpart of GetEmployees: it selects TOP 1 with the filter, so when
        /// several rows match only the first one returned is used. When no row matches, the newly
        /// constructed EmployeeInfo comes back unchanged; callers in this class treat an ID of 0 as
        /// not found.
        /// </summary>
        private EmployeeInfo GetEmployee(string flt, string strView = ViewNames.ViewUserDetails)
        {
            IDbConnection dbCon = CreateConnection();
            EmployeeInfo emp = new EmployeeInfo();
            
            try
            {
                string sqlCmd = CreateSELECTExpr(strView, " TOP 1 *", flt);
                using (IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon))
                {
                    using (IDataReader dr = dbCommand.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            emp = FillEmployeeWithDataReader(dr);
                            // Get user slot id:
                            if (strView == ViewNames.ViewPanelUserSlot)
                                emp.iEmpSlot = (int)GetDataReaderItem(dr, "IdUserSlot", 0);

                        }
                        // Auto-open data and cards are loaded only for a real employee, so an
                        // unmatched lookup does not query the related tables. User fields are not
                        // loaded on this path.
                        if (emp.ID > 0)
                        {
                            emp.AutoOpen = BaseDB<AutoOpenDB>.Instance.GetAutoOpenByEmployee(emp.ID);
                            emp.UserCards.AddRange((BaseDB<CardsDB>.Instance.GetCardsByUser(emp.ID)));
                        }
                    }
                }
            }
            finally
            {
                FreeConnection(dbCon);
            }

            return emp;
        }

        /// <summary>
        /// Gets the employees by dep.
        /// </summary>
        /// <param name="IdDep">The id dep.</param>
        /// <returns></returns>
        public EmployeeInfo[] GetEmployeesByDep(int IdDep)
        {
            // Filters on IdDepartment equality. The result includes cards and user fields because
            // it goes through GetEmployees.
            string flt = FilterBuilder(ColNames.IdDepartment, IdDep, OperatorsEnum.Equal);
            return GetEmployees(flt);
        }
        internal IEnumerable<EmployeeInfo> GetEmployeesByPanel(int IdPanel)
        {
            // Uses ViewEmployeesByPanel with an IdPanel filter; the dictionary in GetEmployees
            // collapses repeated rows of one employee.
            string flt = FilterBuilder(ColNames.IdPanel, IdPanel, OperatorsEnum.Equal);
            return GetEmployees(flt, ViewNames.ViewEmployeesByPanel);
        }

        internal List<int> GetEmployeesWithCounter()
        {
            // Collects employee numbers whose bEnabledCount is 1 from ViewEmployeesByPanel. No
            // duplicates are removed, so an employee appears once for each row that view returns
            // for it.
            IDbConnection dbCon = CreateConnection();
            List<int> empNums = new List<int>();

            try
            {
                string flt = FilterBuilder(ColNames.bEnabledCount, 1, OperatorsEnum.Equal);
                string sqlCmd = CreateSELECTExpr(ViewNames.ViewEmployeesByPanel, flt);
                using (IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon))
                using (IDataReader dr = dbCommand.ExecuteReader())
                    while (dr.Read())
                        empNums.Add((int)dr[ColNames.iEmployeeNum]);
            }
            finally
            {
                FreeConnection(dbCon);
            }
            return empNums;
        }

        /// <summary>
        /// Gets all employees.
        /// </summary>
        /// <param name="orderByLastName">if set to <c>true</c> [order by last name].</param>
        /// <param name="desc">if set to <c>true</c> [desc].</param>
        /// <returns></returns>
        public EmployeeInfo[] GetEmployees(bool orderByLastName, bool desc)
        {

            // Loads all employees, then sorts them in memory. A descending sort by last name uses
            // tLastName alone. Every other case sorts by tFirstName and then tLastName in the
            // chosen direction. An empty result is returned unsorted.
            var emps = this.GetEmployees();
            
            if (emps != null && emps.Length > 0)
            {
                IOrderedEnumerable<EmployeeInfo> ssemps = null;
                if (desc)
                {
                    if (orderByLastName)
                        ssemps = emps.OrderByDescending(e => e.tLastName);
                    else
                        ssemps = emps.OrderByDescending(e => e.tFirstName).ThenByDescending(emp => emp.tLastName);
                }
                else
                {
                    if (orderByLastName)
                        ssemps = emps.OrderBy(e => e.tLastName);
                    else
                        ssemps = emps.OrderBy(e => e.tFirstName).ThenBy(emp => emp.tLastName);
                }
                if (ssemps != null)
                    emps = ssemps.ToArray();
            }
            return emps;
        }
        
        internal Dictionary<int, string> GetEmpNameByIDs(IEnumerable<int> ids)
        {
            var lstNames = new Dictionary<int, string>();
            if (ids != null && ids.Any())
            {
                const string sqlCmd =
                    "SELECT iEmployeeNum, tLastName, tFirstName " +
                    "FROM viewUserDetails v INNER JOIN SplitArrayIDs(@Ids) arr ON v.iEmployeeNum = arr.ArrayID";
                
                using (var dbCon = CreateConnection())
                using (var dbCommand = CreateCommand(sqlCmd, dbCon))
                {
                    // The command is prepared once and reused. Parameters are cleared before each
                    // batch, so exactly one @Ids value is bound per execution.
                    dbCommand.Prepare();
                    foreach (var batch in ids.Partition(500))
                    {
                        dbCommand.Parameters.Clear();
                        dbCommand.Parameters.Add(CreateParameter(ParamNames.Ids, string.Join(",", batch)));

                        using (var dr = dbCommand.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                var iEmployeeNum = (int)dr[ColNames.iEmployeeNum];
                                var fullname = string.Format("{0},{1}", dr[ColNames.tLastName], dr[ColNames.tFirstName]);
                                // If an id comes back in more than one row, the first name found
                                // is kept.
                                if (!string.IsNullOrEmpty(fullname) && !lstNames.ContainsKey(iEmployeeNum))
                                {
                                    lstNames[iEmployeeNum] = fullname;
                                }
                            }
                        }
                    }
                }
            }
            
            return lstNames;
        }
        
        /// <summary>
        /// Gets the employee picture by identifier.
        /// </summary>
        /// <param name="UserId">The user id.</param>
        /// <returns></returns>
        public byte[] GetEmployeePictureByID(int UserId)
        {
            // Returns the picture bytes for one employee, or an empty array when there is none.
            // The imgPicture column is tried first. Only when it holds at most one byte and
            // tPhotoFile is set does the method fall back to <server
            // directory>\EmpPhotos\<tPhotoFile>.jpg; it loads that file with Image.FromFile and
            // converts it back to bytes with ImageConverter. For tPhotoFile "AB42", the file
            // looked up is ...\EmpPhotos\AB42.jpg.
            IDbConnection dbCon = CreateConnection();
            byte[] img = new byte[0];
            string photoPath = string.Empty;

            string sqlCmd = "SELECT TOP 1 iEmployeeNum, tPhotoFile, imgPicture FROM tblEmployees WHERE iEmployeeNum=" + UserId.ToString();
            IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon);
            IDataReader dr = null;
            try
            {
                dr = dbCommand.ExecuteReader();
                if (dr.Read())
                {
                    // The DBNull checks keep a null column from being cast; the empty array and
                    // the empty path then stand for nothing stored.
                    if (!(dr[ColNames.imgPicture] is DBNull))
                        img = (byte[])dr[ColNames.imgPicture];
                    if (!(dr[ColNames.tPhotoFile] is DBNull))
                        photoPath = (string)dr[ColNames.tPhotoFile];

                }
                if ((img.Length <= 1) && photoPath != string.Empty && File.Exists(BaseDB<BackupDB>.Instance.GetServerDirectory() + "\\EmpPhotos\\" + photoPath + ".jpg"))
                {
                    // The using block disposes the Image, which releases the file handle
                    // Image.FromFile holds on the .jpg.
                    using (Image image = Image.FromFile(BaseDB<BackupDB>.Instance.GetServerDirectory() + "\\EmpPhotos\\" + photoPath + ".jpg"))
                    {
                        ImageConverter converter = new ImageConverter();
                        img = (byte[])converter.ConvertTo(image, img.GetType());
                    }
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbCon);
            }

            return img;
        }

        /// <summary>
        /// Parameterised single-row read from ViewUserDetails that fills only the mapped columns.
        /// Unlike GetEmployeeByNumber, it attaches no auto-open data and no cards. An unknown
        /// number yields the default EmployeeInfo.
        /// </summary>
        public EmployeeInfo GetEmployeeInfoByNumber(int iEmployeeNum)
        {
            var info = new EmployeeInfo();

            // sql command string
            const string sqlCmd = "SELECT TOP 1 * FROM " + "ViewUserDetails" + " WHERE " + ColNames.iEmployeeNum + "=@" + ColNames.iEmployeeNum;

            using (var dbCon = CreateConnection())
            using (var dbCommand = CreateCommand(sqlCmd, dbCon))
            {
                dbCommand.Parameters.Add(CreateParameter(ParamNames.iEmployeeNum, iEmployeeNum));

                using (var dr = dbCommand.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        info = FillEmployeeWithDataReader(dr);
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// Gets the employee by number.
        /// </summary>
        /// <param name="IdEmpNum">The employee number.</param>
        /// <param name="WithPicture">if set to <c>true</c> the picture is loaded too.</param>
        /// <returns></returns>
        public EmployeeInfo GetEmployeeByNumber(int IdEmpNum, bool WithPicture = false)
        {
            // Goes through GetEmployee, so cards and auto-open data are included. The picture is
            // fetched with a second query only when it is requested and the employee was found (ID
            // not 0).
            EmployeeInfo emp = GetEmployee(FilterBuilder(ColNames.iEmployeeNum, IdEmpNum, OperatorsEnum.Equal));
            if (WithPicture && emp.ID != 0)
                emp.imgBytes = GetEmployeePictureByID(emp.ID);
            return emp;
        }

        internal IEnumerable<EmployeeInfo> GetEmployeesByAccGrp(int IdAccessGroup)
        {
            // Same list path as GetEmployees, with an IdAccessGroup filter.
            return GetEmployees(FilterBuilder(ColNames.IdAccessGroup, IdAccessGroup, OperatorsEnum.Equal));
        }

        /// <summary>
        /// Gets the number of employees by access group
        /// </summary>
        /// <param name="IdAccessGroup">The id access group.</param>
        /// <returns></returns>
        public int GetEmployeesByAccessGroup(int IdAccessGroup)
        {
            // Returns a count, not a list: the number of ViewUserDetails rows in the access group.
            // A null scalar counts as 0.
            IDbConnection dbCon = CreateConnection();
            // Fill data
            string flt = FilterBuilder(ColNames.IdAccessGroup, IdAccessGroup, OperatorsEnum.Equal);
            string sqlCmd = CreateSELECTCOUNTExpr(ViewNames.ViewUserDetails, flt);
            IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon);

            try
            {
                return ((int)(dbCommand.ExecuteScalar()??0));
            }
            finally
            {
                FreeConnection(dbCon);
            }
        }

        public int GetEmployeesByCarParkingGroup(int wParkingSubGroup)
        {
            // Counts the ViewUserDetails rows with this wParkingSubGroup; a null scalar is read as
            // 0.
            IDbConnection dbCon = CreateConnection();
            // Fill data
            string flt = FilterBuilder(ColNames.wParkingSubGroup, wParkingSubGroup, OperatorsEnum.Equal);
            string sqlCmd = CreateSELECTCOUNTExpr(ViewNames.ViewUserDetails, flt);
            IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon);

            try
            {
                return ((int)(dbCommand.ExecuteScalar() ?? 0));
            }
            finally
            {
                FreeConnection(dbCon);
            }
        }

        public int GetEmployeesByCardAndCardGroup(int wCardAndCardGroup)
        {
            // Counts the ViewUserDetails rows with this wCardAndCardGroup; a null scalar is read
            // as 0.
            IDbConnection dbCon = CreateConnection();
            // Fill data
            string flt = FilterBuilder(ColNames.wCardAndCardGroup, wCardAndCardGroup, OperatorsEnum.Equal);
            string sqlCmd = CreateSELECTCOUNTExpr(ViewNames.ViewUserDetails, flt);
            IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon);

            try
            {
                return ((int)(dbCommand.ExecuteScalar() ?? 0));
            }
            finally
            {
                FreeConnection(dbCon);
            }
        }

        /// <summary>
        /// Gets the employees by filter.
        /// </summary>
        /// <param name="FirstName">The first name.</param>
        /// <param name="LastName">The last name.</param>
        /// <param name="UserNumber">The user number.</param>
        /// <param name="CardNumber">The card number.</param>
        /// <param name="PinCode">The pin code.</param>
        /// <param name="AccessGroup">The access group.</param>
        /// <param name="ReaderRights">The reader rights.</param>
        /// <param name="ByAnd">if set to <c>true</c> [by and].</param>
        /// <returns></returns>
        public EmployeeInfo[] GetEmployeesByFilter(string FirstName, string LastName,
            int UserNumber, ulong CardNumber, string PinCode, int AccessGroup, int ReaderRights, bool ByAnd, string Identification, int CardAndCardGrp, int CarParkGrp, eUserFilter UserFilter)
        {
            // Builds one WHERE text from every criterion that is set. Empty strings and zero
            // values are skipped, names match as prefixes through LIKE with a trailing %, and card
            // number and reader rights become IN subqueries. ByAnd chooses whether the criteria
            // are joined with And or Or. For example, with FirstName "Jo", AccessGroup 3 and ByAnd
            // false, an employee matches if the first name starts with Jo or the access group is
            // 3.
            var rel = ByAnd ? RelationsEnum.And : RelationsEnum.Or;
            string flt = String.Empty;

            if (!string.IsNullOrEmpty(FirstName))
                flt = FilterBuilderConcat(flt, ColNames.tFirstName, FirstName + "%", OperatorsEnum.Like, false, null, rel, true);

            if (!string.IsNullOrEmpty(LastName))
                flt = FilterBuilderConcat(flt, ColNames.tLastName, LastName + "%", OperatorsEnum.Like, false, null, rel, true);

            // UserNumber filters on the company number EmpNumCompany, not on the internal
            // iEmployeeNum.
            if (UserNumber != 0)
                flt = FilterBuilderConcat(flt, ColNames.EmpNumCompany, UserNumber, rel);

            // The card number is written into the subquery text as an N'' string literal, so
            // matching depends on how iCardCode is stored as text in tblCard.
            if (CardNumber != 0)
                flt = FilterConcat(flt, ColNames.iEmployeeNum + " IN (SELECT "+ColNames.IdEmpNum+" FROM "+TableName.tblCard
                    +" WHERE "+ColNames.iCardCode + "=N'" + CardNumber.ToString() + "')", rel);

            if (AccessGroup != 0)
                flt = FilterBuilderConcat(flt, ColNames.IdAccessGroup, AccessGroup, rel);

            if (ReaderRights != 0)
                flt = FilterConcat(flt, ColNames.iEmployeeNum + " IN (SELECT "+ColNames.iEmployeeNum+" FROM "+ViewNames.ViewEmployeeByReaderRights
                    +" WHERE "+ColNames.IdReader+"="+ReaderRights.ToString()+")", rel);

            if (!string.IsNullOrEmpty(PinCode))
                flt = FilterBuilderConcat(flt, ColNames.tCodePIN, PinCode, rel);

            if (!string.IsNullOrEmpty(Identification))
                flt = FilterBuilderConcat(flt, ColNames.tIdentification, Identification, rel);

            if (CardAndCardGrp != 0)
                flt = FilterBuilderConcat(flt, ColNames.wCardAndCardGroup, CardAndCardGrp, rel);

            if (CarParkGrp != 0)
                flt = FilterBuilderConcat(flt, ColNames.wParkingSubGroup, CarParkGrp, rel);

            // The user/visitor split is always joined with And, whatever ByAnd says, and uses
            // 10000 as the dividing department value. VisitOnly keeps IdDepartment 10000 and
            // above; UserOnly keeps values below 10000. With no other criteria set, this split
            // alone decides the result.
            switch (UserFilter)
            {
                case eUserFilter.VisitOnly:
                    flt = FilterBuilderConcat(flt, ColNames.IdDepartment, 10000, OperatorsEnum.GreaterThanOrEqual, false, null,RelationsEnum.And, true);
                    break;

                case eUserFilter.UserOnly:
                    flt = FilterConcat(flt, ColNames.IdDepartment + " < 10000", RelationsEnum.And);
                    break;

                default:
                    break;
            }

            return GetEmployees(flt);
        }

        /// <summary>
        /// Gets the free ID.
        /// </summary>
        /// <returns></returns>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            // Returns the same value as the parameterless overload.
            return GetFreeID();
        }
        
        public int GetFreeID()
        {
            // Asks the base-class GetID for an iEmployeeNum in tblEmployees, bounded by
            // MAX_EMPLOYEES.
            return GetID(TableName.tblEmployees, ColNames.iEmployeeNum, MAX_EMPLOYEES);
        }

        /// <summary>
        /// Gets the free emp company.
        /// </summary>
        /// <returns></returns>
        public int GetFreeEmpCompany()
        {
            // Same search for the EmpNumCompany column, bounded by MAX_COMPANY.
            return GetID(TableName.tblEmployees, ColNames.EmpNumCompany, MAX_COMPANY);
        }

        public int GetFreeEmpCompanySecond()
        {
            // Same call as GetFreeEmpCompany, except for the two extra GetID arguments: an empty
            // string and true.
            return GetID(TableName.tblEmployees, ColNames.EmpNumCompany, MAX_COMPANY, "", true);
        }

        /// <summary>
        /// Gets the min emp company free.
        /// </summary>
        /// <param name="StartID">The start ID.</param>
        /// <returns></returns>
        public int GetMinEmpCompanyFree(int StartID)
        {
            // Searches for a free company number, starting from StartID.
            return GetMinIdFree(StartID, TableName.tblEmployees, ColNames.EmpNumCompany, MAX_COMPANY);
        }

        /// <summary>
        /// Gets the employee by PIN.
        /// </summary>
        /// <param name="tCodePIN">The t code PIN.</param>
        /// <returns></returns>
        public EmployeeInfo GetEmployeeByPIN(string tCodePIN)
        {
            // PIN lookup through GetEmployee, so when several employees share a PIN only the first
            // match is returned.
            return GetEmployee(FilterBuilder(ColNames.tCodePIN, tCodePIN, OperatorsEnum.Equal));
        }

         /// <summary>
        /// Gets the employee by PIN.
        /// </summary>
        /// <param name="tCodePINDuress">The t code PIN Duress.</param>
        /// <returns></returns>
        public EmployeeInfo GetEmployeeByPINDuress(string tCodePINDuress)
        {
            // Duress-PIN lookup through GetEmployee, with the same first-match rule as
            // GetEmployeeByPIN.
            return GetEmployee(FilterBuilder(ColNames.tCodePINDuress, tCodePINDuress, OperatorsEnum.Equal));
        }


        /// <summary>
        /// Finds the card row in tblCard, then loads its owner by IdEmpNum through
        /// GetEmployeeByNumber, with cards and auto-open data but no picture. iCardCode is cast to
        /// NUMERIC(20,0) so the comparison is numeric; 20 digits is enough for any ulong, whose
        /// maximum 18446744073709551615 has 20 digits. No matching card returns the default
        /// EmployeeInfo.
        /// </summary>
        public EmployeeInfo GetEmployeeByCardNum(ulong iCardCode, short iSiteCode)
        {
            IDbConnection dbCon = CreateConnection();
            // Fill data
            string flt = FilterBuilder("CAST(iCardCode AS NUMERIC(20,0))", iCardCode, OperatorsEnum.Equal);
            // The site code must also match, joined with And.
            flt = FilterBuilderConcat(flt, ColNames.iSiteCode, iSiteCode, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);

            string sqlCmd = CreateSELECTExpr(TableName.tblCard, " TOP 1 *", flt);

            IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon);
            IDataReader dr = null;
            EmployeeInfo emp = new EmployeeInfo();

            try
            {
                dr = dbCommand.ExecuteReader();
                if (dr.Read())
                {
                    // The owner lookup runs on its own connection while this reader is still open.
                    emp = GetEmployeeByNumber((int)dr[ColNames.IdEmpNum], false);
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbCon);
            }

            return emp;
        }

        /// <summary>
        /// Gets the employee by company number.
        /// </summary>
        /// <param name="EmpNumCompany">The company number.</param>
        /// <returns></returns>
        public EmployeeInfo GetEmployeeByCompanyNum(int EmpNumCompany)
        {
            return GetEmployee(FilterBuilder(ColNames.EmpNumCompany, EmpNumCompany, OperatorsEnum.Equal));
        }

        /// <summary>
        /// One row of ViewTimezoneReader: the time zone assigned to a reader number for one access
        /// group on one panel.
        /// </summary>
        private class TimeZoneReaderDTO
        {
            public int IdAccessGroup { get; set; }
            public int IdPanel { get; set; }
            public byte wReader { get; set; }
            public int IdTimeZone { get; set; }
        }

        /// <summary>
        /// Loads every row of ViewTimezoneReader once, so the download methods can filter in memory
        /// instead of querying for each employee. Values are unboxed by direct cast, so IdPanel,
        /// IdAccessGroup and IdTimeZone must be int and wReader must be a byte.
        /// </summary>
        private IEnumerable<TimeZoneReaderDTO> GetAllTimeZoneReaders()
        {
            var tzrs = new List<TimeZoneReaderDTO>();

            using (var dbCon = CreateConnection())
            using (var dbCommand = CreateCommand(CreateSELECTExpr(ViewNames.ViewTimezoneReader), dbCon))
            {
                using (var dr = dbCommand.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        tzrs.Add(new TimeZoneReaderDTO
                        {
                            IdAccessGroup = (int)dr[ColNames.IdAccessGroup],
                            IdPanel = (int)dr[ColNames.IdPanel],
                            IdTimeZone = (int)dr[ColNames.IdTimeZone],
                            wReader = (byte)dr[ColNames.wReader]
                        });
                    }
                }
            }
            return tzrs;
        }

        /// <summary>
        /// Builds, for each requested download id, the employees to send to one panel, keyed by
        /// employee number. The stored procedure receives only the panel and bFailed false;
        /// filtering by download id happens here. Each download holds at most four employees.
        /// Further employees go into a new mass user download, and the mass-download rows they came
        /// from are deleted. Any exception is logged, and the partly filled dictionary is returned.
        /// </summary>
        public Dictionary<int, Dictionary<int, EmployeeInfo>> GetEmployeesByPanelDownloadIds(IEnumerable<int> IdDownloads, int IdPanel)
        {
            var emps = new Dictionary<int, Dictionary<int, EmployeeInfo>>();

            // An empty id list skips all queries and returns an empty dictionary.
            if (IdDownloads.Any())
                try
                {
                    // Every requested id is seeded with null. This marks which ids are wanted and
                    // leaves null for an id whose rows never appear, so callers must handle null
                    // values.
                    foreach (int iddwn in IdDownloads)
                        emps[iddwn] = null;
                        
                    var tzrs = GetAllTimeZoneReaders();
                    var massIdDown = new HashSet<long>();
                    bool exceedsmassdown = false;
                    var ushortusers = new HashSet<int>();  //users that exceeded ushort.MaxValue counter value

                    using (var dbCon = CreateConnection())
                    using (var dbCommand = CreateCommand(StoredProcedureNames.spEmployeesByPanelDownloadIds, CommandType.StoredProcedure, dbCon))
                    {
                        dbCommand.Parameters.Add(CreateParameter(ParamNames.bFailed, false));
                        dbCommand.Parameters.Add(CreateParameter(ParamNames.IdPanel, IdPanel));

                        using (IDataReader dr = dbCommand.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                int iddwnl = (int)GetDataReaderItem(dr, ColNames.IdDownload, 0);
                                // Rows without a download id, or for a download not asked for, are
                                // ignored.
                                if (iddwnl == 0)
                                    continue;
                                if (!emps.ContainsKey(iddwnl))
                                    continue;

                                if (emps[iddwnl] == null)
                                    emps[iddwnl] = new Dictionary<int, EmployeeInfo>();

                                int iduser = (int)dr[ColNames.iEmployeeNum];
                                // An employee already added to this download, or already moved to
                                // overflow, is skipped. Once moved, an employee is skipped for
                                // every later download in the same result set.
                                if (!emps[iddwnl].ContainsKey(iduser) && !ushortusers.Contains(iduser))
                                {
                                    EmployeeInfo emp = FillEmployeeWithDataReader(dr);
                                    emp.iEmpSlot = (int)GetDataReaderItem(dr, ColNames.IdUserSlot, 0);
                                    // The mapped iCounter is overwritten with the panel-specific
                                    // value from GetUserCounterForDownload, which runs its own
                                    // queries for each employee added.
                                    emp.iCounter = this.GetUserCounterForDownload(IdPanel, iduser);

                                    // Reader time zones are stored zero-based: wReader 1 with
                                    // IdTimeZone 3 sets IdTZReader[0] to 2. Only rows for this
                                    // panel and the employee's access group apply.
                                    foreach (var tzr in tzrs.Where(r => r.IdPanel == IdPanel && r.IdAccessGroup == emp.UserAccGrp.ID))
                                        emp.IdTZReader[tzr.wReader - 1] = (byte) (tzr.IdTimeZone - 1);

                                    // The cap is four employees per download. With rows for
                                    // employees A to F on one download, A to D are kept, and E and
                                    // F go to the overflow set with their IdMassDownload recorded.
                                    if (emps[iddwnl].Count < 4)
                                    {
                                        emps[iddwnl][iduser] = emp;
                                    }
                                    else
                                    {
                                        ushortusers.Add(emp.ID);
                                        exceedsmassdown = true;
                                        // A missing IdMassDownload falls back to 0 and is not
                                        // recorded for deletion.
                                        var iMassDown = (long)GetDataReaderItem(dr, ColNames.IdMassDownload, (long)0);
                                        if (iMassDown > 0)
                                            if (!massIdDown.Contains(iMassDown))
                                                massIdDown.Add(iMassDown);
                                    }
                                }
                            }
                        }
                    }

                    if (exceedsmassdown)
                    {
                        // If mass user download overflow we need to handle all the user download again after
                        // the downloads with ID more than 4 users will be created.
                        // Delete the old overflow download, it will repeat anyway after the "mass user download" will get 
                        // created.
                        // It's okay to delete whole massuserdownload that got 4 users, because all the users that were checked
                        // against this download will be checked against the new generated download.
                        if (massIdDown.Count > 0)
                        {
                            // The recorded mass-download rows are deleted in IN lists of up to 500
                            // ids, each batch with its own connection and command.
                            foreach (var batch in massIdDown.Partition(500))
                            {

                                string massDownflt = FilterBuilder(
                                                        ColNames.IdMassDownload,
                                                        String.Join(",", batch),
                                                        OperatorsEnum.In);

                                string sqlCmd = CreateDELETEExpr(TableName.tblMassDownload, massDownflt);
                                using (IDbConnection dbCon = CreateConnection())
                                using (IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon))
                                    dbCommand.ExecuteNonQuery();
                            }
                        }
                        // All overflow employees are then queued as one new mass user download for
                        // the panel.
                        BaseDB<DownloadDB>.Instance.AddMassUserDownload(ushortusers, IdPanel, false);
                        RILCommonDebug.DBG("Mass user download overflow on Panel " + IdPanel.ToString(), true);
                    }

                    // Additional data is loaded only for downloads that received employees. Cards
                    // and fields are off, so only auto-open settings are attached.
                    if (emps.Count > 0)
                        FillEmployeeAdditionalData(
                            emps.Values.Where(a => a != null && a.Count > 0)
                            .SelectMany(a => a.Select(k => k.Value)), 
                            false, false);
                    
                }
                catch (Exception ex)
                {
                    // After logging, execution goes on to the return, so the caller gets whatever
                    // was collected before the failure.
                    RILCommonDebug.ErrorLog(ex, true);
                }
            return emps;
        }

        /// <summary>
        /// Gets the employees by download identifier.
        /// </summary>
        /// <param name="IdDownload">The id download.</param>
        /// <param name="IdPanel">The id panel.</param>
        /// <returns></returns>
        public IEnumerable<EmployeeInfo> GetEmployeesByDownloadId(int IdDownload, int IdPanel)
        {
            // Single-download version of the overflow logic above. At most four employees are
            // returned; later employees go into a new mass user download for the panel after their
            // old mass-download rows are deleted. Unlike the multi-download version, iCounter
            // keeps the value read from the row, and exceptions propagate to the caller.
            var emps = new Dictionary<int, EmployeeInfo>();
            var tzrs = GetAllTimeZoneReaders();
            var massIdDown = new HashSet<string>();
            bool exceedsmassdown = false;
            var ushortusers = new HashSet<int>();  //users that exceeded ushort.MaxValue counter value

            using (IDbConnection dbCon = CreateConnection())
            using (IDbCommand dbCommand = CreateCommand(StoredProcedureNames.spEmployeesByDownloadId, CommandType.StoredProcedure, dbCon))
            {
                dbCommand.Parameters.Add(CreateParameter(ParamNames.bFailed, false));
                dbCommand.Parameters.Add(CreateParameter(ParamNames.IdDownload, IdDownload));
                dbCommand.Parameters.Add(CreateParameter(ParamNames.IdPanel, IdPanel));

                using (IDataReader dr = dbCommand.ExecuteReader())

                while (dr.Read())
                {
                    int iduser = (int)dr[ColNames.iEmployeeNum];
                    if (!emps.ContainsKey(iduser) && !ushortusers.Contains(iduser))
                    {
                        EmployeeInfo emp = FillEmployeeWithDataReader(dr);
                        emp.iEmpSlot = (int)GetDataReaderItem(dr, ColNames.IdUserSlot, 0);

                        foreach (var tzr in tzrs.Where(r => r.IdPanel == IdPanel && r.IdAccessGroup == emp.UserAccGrp.ID))
                            emp.IdTZReader[tzr.wReader - 1] = (byte)(tzr.IdTimeZone - 1);

                        // Here the cap counts every employee in the result, since there is only
                        // one download.
                        if (emps.Count < 4)
                        {
                            emps[iduser] = emp;
                        }
                        else
                        {
                            ushortusers.Add(emp.ID);
                            exceedsmassdown = true;
                            // IdMassDownload is collected as text through ToString, then joined
                            // into the IN list for deletion.
                            string idStrDownload = dr[ColNames.IdMassDownload].ToString();
                            if (!massIdDown.Contains(idStrDownload))
                                massIdDown.Add(idStrDownload);
                        }
                    }
                }
            }

            if (exceedsmassdown)
            {
                // If mass user download overflow we need to handle all the user download again after
                // the downloads with ID more than 4 users will be created.
                // Delete the old overflow download, it will repeat anyway after the "mass user download" will get 
                // created.
                // It's okay to delete whole massuserdownload that got 4 users, because all the users that were checked
                // against this download will be checked against the new generated download.
                if (massIdDown.Count > 0)
                {
                    foreach (var batch in massIdDown.Partition(500))
                    {

                        string massDownflt = FilterBuilder(
                                                ColNames.IdMassDownload,
                                                String.Join(",", batch),
                                                OperatorsEnum.In);

                        string sqlCmd = CreateDELETEExpr(TableName.tblMassDownload, massDownflt);
                        using (IDbConnection dbCon = CreateConnection())
                        using (IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon))
                            dbCommand.ExecuteNonQuery();
                    }
                }
                
                BaseDB<DownloadDB>.Instance.AddMassUserDownload(ushortusers, IdPanel, false);
                RILCommonDebug.DBG("Mass user download overflow on Panel " + IdPanel.ToString(), true);
            }

            // Only auto-open settings are attached; the caller receives the array snapshot taken
            // below.
            if (emps.Count > 0)
                FillEmployeeAdditionalData(emps.Values, false, false);

            IEnumerable<EmployeeInfo> es = emps.Values.ToArray();
            return es;
        }

        /// <summary>
        /// Gets the employees ds for export.
        /// Employees sorted by Employee Company number!
        /// </summary>
        /// <returns></returns>
        public DataSet GetEmployeesDSForExport()
        {
            // Fills a DataSet straight from ViewEmployeesExport_EmpNum with a data adapter. Its
            // first table is renamed to "Employees" so consumers can look it up by that name.
            IDbConnection dbCon = CreateConnection();
            DataSet ds = new DataSet();

            // Fill data
            string sqlCmd = CreateSELECTExpr(ViewNames.ViewEmployeesExport_EmpNum);
            try
            {
                IDataAdapter adapter = CreateAdapter(sqlCmd, dbCon);
                adapter.Fill(ds);
                ds.Tables[0].TableName = "Employees";
            }
            finally
            {
                FreeConnection(dbCon);
            }
            return ds;
        }

        /// <summary>
        /// A company number counts as free when selecting tblEmployees rows with that EmpNumCompany
        /// gives no row; the reader's first Read decides the answer.
        /// </summary>
        public bool IsFreeEmpCompany(int iEmpNum)
        {
            IDbConnection dbCon = CreateConnection();

            // Fill data
            string flt = FilterBuilder(ColNames.EmpNumCompany, iEmpNum, OperatorsEnum.Equal);
            string sqlCmd = CreateSELECTExpr(TableName.tblEmployees, flt);

            IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon);
            IDataReader dr = null;

            try
            {
                dr = dbCommand.ExecuteReader();
                return !dr.Read();
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbCon);
            }
        }

        /// <summary>
        /// True only when the employee row exists and the current time falls within its start and
        /// stop dates. TimeSpan.Days truncates toward zero, so each side tolerates up to a day. For
        /// example, a start date 10 hours ahead gives Days 0 and still passes, and so does a stop
        /// date 10 hours past. bValidDate is not consulted.
        /// </summary>
        public bool IsValidDate(int iEmpNum)
        {
            IDbConnection dbCon = CreateConnection();

            // Fill data
            string flt = FilterBuilder(ColNames.iEmployeeNum, iEmpNum, OperatorsEnum.Equal);
            string sqlCmd = CreateSELECTExpr(TableName.tblEmployees, flt);

            IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon);
            IDataReader dr = null;

            try
            {
                dr = dbCommand.ExecuteReader();
                return (dr.Read() && ((DateTime.Now - (DateTime)dr[ColNames.dtStartDate]).Days >= 0) && (((DateTime)dr[ColNames.dtStopDate] - DateTime.Now).Days >= 0));
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbCon);
            }
        }

        /// <summary>
        /// Loads the employee through ViewPanelUserSlot so that iEmpSlot holds the slot on the
        /// given panel. It then fills IdTZReader from the ViewTimezoneReader rows for that panel
        /// and the employee's access group, zero-based as in the download methods.
        /// </summary>
        public EmployeeInfo GetUserByPanel(int IdUserNum, int IdPanel)
        {
            //Don't getting the card yet
            string flt = String.Empty;

            flt = FilterBuilder(ColNames.IdPanel, IdPanel, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, ColNames.iEmployeeNum, IdUserNum, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);

            // If the user has no slot on the panel, GetEmployee returns a default EmployeeInfo,
            // and its default access group id is used for the time-zone query.
            EmployeeInfo emp = GetEmployee(flt, ViewNames.ViewPanelUserSlot);
            flt = FilterBuilder(ColNames.IdPanel, IdPanel, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, ColNames.IdAccessGroup, emp.UserAccGrp.ID, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);

            IDbConnection dbCon = CreateConnection();

            string sqlCmd = CreateSELECTExpr(ViewNames.ViewTimezoneReader, flt);
            IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon);
            IDataReader dr = null;

            try
            {
                dr = dbCommand.ExecuteReader();
                // For example, wReader 2 with IdTimeZone 5 stores 4 at index 1. A later row for
                // the same reader overwrites an earlier one.
                while (dr.Read())
                    emp.IdTZReader[(byte)dr[ColNames.wReader] - 1] = (byte)((int)dr[ColNames.IdTimeZone] - 1);
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbCon);
            }
            return emp;
        }

        #region AddEmployee

        /// <summary>
        /// Inserts the employee.
        /// </summary>
        /// <param name="employee">The employee.</param>
        /// <returns></returns>
        public int InsertEmployee(EmployeeInfo employee)
        {
            // Public entry point. The worker fills lstdwns, and the finally block raises whatever
            // was queued, whether the insert returned an id, returned 0 or threw.
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            try
            {
                return InsertEmployee(employee, lstdwns);
            }
            finally
            {
                //dowloads are still send even when exception happens - as before
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "InsertEmployee");
            }
        }

        /// <summary>
        /// Inserts the employee.
        /// </summary>
        /// <param name="employee">The employee.</param>
        /// <returns></returns>
        private int InsertEmployee(EmployeeInfo employee, List<DownloadInfo> lstdwns)
        {
            // A new internal id is always assigned, overwriting any ID on the passed entity. The
            // caller's object is updated in place, and its ID is returned.
            employee.ID = GetFreeID();

            // Company number 0 means pick one: the next free number is used, and an employee
            // without a name gets a generated last name such as "<strUser> # 57" for number 57.
            if (employee.EmpNumCompany == 0)
            {
                employee.EmpNumCompany = GetFreeEmpCompany();
                if (employee.IsNameEmpty)
                {
                    employee.tLastName = Resources.Strings.strUser + " # " + employee.EmpNumCompany.ToString();
                }
            }
            else
            {
                // A given company number that another employee already holds is replaced with a
                // free one without notice, so the stored number can differ from the one requested.
                EmployeeInfo empd = GetEmployeeByCompanyNum(employee.EmpNumCompany);
                if (empd.ID > 0)
                    employee.EmpNumCompany = GetFreeEmpCompany();
            }

            using (IDbConnection dbCon = CreateConnection())
            using (IDbCommand dbCommand = dbCon.CreateCommand())
            {
                // The insert map includes EmpNumCompany and may generate tPhotoFile;
                // MaxDefaultCommandTimeout raises the command timeout.
                dbCommand.CommandText = CreateINSERTExpr(TableName.tblEmployees, FillEmployeeToHashTable(employee), false);
                dbCommand.CommandTimeout = MaxDefaultCommandTimeout;
                // When no row is inserted, the method returns 0 before slots, auto-open or events
                // are handled, but the ID already written to the entity stays.
                if (dbCommand.ExecuteNonQuery() < 1)
                    return 0;
            }

            // Slots and put-user downloads are created only after the row exists; each slot and
            // download entry carries employee.ID.
            AddUserSlotAllPanels(employee, lstdwns);

            if (employee.AutoOpen != null)
            {
                // The auto-open record takes the employee id as its own ID.
                employee.AutoOpen.ID = employee.ID;
                BaseDB<AutoOpenDB>.Instance.InsertAutoOpen(employee.AutoOpen);
            }

            // If bNewCounter == true then recalculate iCounter
            if (employee.UserAccGrp.ID < 1000000 && employee.bNewCounter)
            {
                // No recalculation for the specific user or specific group & panel, but reevaluation
                // for all users in all groups
                BaseDB<UserStatusDB>.Instance.UpdateUserCountTable();
            }

            // Listeners are told about the insert only on success; the early return above skips
            // this.
            RaiseEntityChanged(employee, EntityAction.Insert);
            return employee.ID;
        }

        /// <summary>
        /// Bulk insert that keeps the IDs already set on the entities instead of calling GetFreeID.
        /// Rows go in as batches of 250 INSERT statements per command inside one transaction,
        /// committed after the last batch. Slots and optional downloads are then created for the
        /// panels of IdAccGrp, the single group given by the caller, not each employee's own group.
        /// </summary>
        public void MassInsertEmployeesWithIDs(EmployeeInfo[] employees, int IdAccGrp, bool bDown)
        {
            using (IDbConnection dbCon = CreateConnection())
            using (IDbTransaction transaction = dbCon.BeginTransaction())
            {
                using (IDbCommand dbCom = dbCon.CreateCommand())
                {
                    dbCom.Transaction = transaction;
                    StringBuilder cmd = new StringBuilder();

                    foreach (var batch in employees.Partition(250)) //Limit for SQL-server
                    {
                        // Setting Length to 0 empties the builder, so each command carries only
                        // its own batch.
                        cmd.Length = 0;
                        int inowcount = 0;
                        foreach (EmployeeInfo emp in batch)
                        {
                            cmd.AppendFormat("{0};", CreateINSERTExpr(TableName.tblEmployees, FillEmployeeToHashTable(emp),true));
                            inowcount++;
                        }
                        dbCom.CommandText = cmd.ToString();
                        dbCom.CommandTimeout = MaxDefaultCommandTimeout;
                        // ExecuteNonQuery returns the rows affected by all statements in the
                        // batch. Auto-open rows are written only when that total equals the batch
                        // size, e.g. 250 statements reporting 250 rows.
                        int res = dbCom.ExecuteNonQuery();
                        if (res==inowcount)
                            foreach (EmployeeInfo emp in batch)
                                if (emp.AutoOpen != null)
                                {
                                    emp.AutoOpen.ID = emp.ID;
                                    BaseDB<AutoOpenDB>.Instance.InsertAutoOpen(emp.AutoOpen);
                                }
                    }

                    // The commit happens once, after every batch. An exception before it leaves
                    // the transaction uncommitted when the using block disposes it.
                    transaction.Commit();
                }
            }
            int[] IdEmployees = employees.Select(emp => emp.ID).ToArray();
            
            // Slot assignment runs after the commit, once per panel of IdAccGrp, for every id in
            // the array, including ids from a batch whose row count did not match.
            IEnumerable<BasePanelInfo> lstotherPanels = BaseDB<PanelsDB>.Instance.GetPanelsByAccGrp(IdAccGrp);
            foreach (BasePanelInfo pnl in lstotherPanels)
                BaseDB<SlotDB>.Instance.InsertMassSlotsUser(IdEmployees, pnl);

            // The counter table is rebuilt once if any inserted employee has counting enabled.
            if (employees.Any(us => us.bEnabledCount))
                BaseDB<UserStatusDB>.Instance.UpdateUserCountTable();

            // Downloads are queued only when bDown is set, one mass user download per panel.
            if (bDown)
                foreach (BasePanelInfo pnl in lstotherPanels)
                    BaseDB<DownloadDB>.Instance.AddMassUserDownload(IdEmployees, pnl.ID, false);

            // A single change event carries the whole array.
            RaiseEntityChanged(employees, EntityAction.Insert);
        }

        /// <summary>
        /// Inserts employees one at a time, each with a new id from GetFreeID. The next free id is
        /// looked up for each row, so each insert is finished before the next lookup. Unlike
        /// InsertEmployee, a non-zero company number is not checked for duplicates. Afterwards,
        /// every created id gets slots and a mass user download on each panel of IdAccGrp, and the
        /// created ids are returned.
        /// </summary>
        public int[] MassInsertEmployees(EmployeeInfo[] employees, int IdAccGrp)
        {
            List<int> empIds = new List<int>();
            int i = employees.Length;

            foreach (EmployeeInfo emp in employees)
            {
                emp.ID = GetFreeID();

                if (emp.EmpNumCompany == 0)
                {
                    emp.EmpNumCompany = GetFreeEmpCompany();
                    if (emp.IsNameEmpty)
                    {
                        emp.tLastName = Resources.Strings.strUser + " # " + emp.EmpNumCompany.ToString();
                    }
                }

                using (IDbConnection dbCon = CreateConnection())
                using (IDbCommand dbCommand = CreateCommand(CreateINSERTExpr(TableName.tblEmployees, FillEmployeeToHashTable(emp), true), dbCon))
                {
                    // A row that fails to insert keeps its assigned ID on the entity but is left
                    // out of empIds and the returned array.
                    if (dbCommand.ExecuteNonQuery() > 0)
                    {
                        if (emp.AutoOpen != null)
                        {
                            emp.AutoOpen.ID = emp.ID;
                            BaseDB<AutoOpenDB>.Instance.InsertAutoOpen(emp.AutoOpen);
                        }
                        empIds.Add(emp.ID);

                        // Every 100th success posts a progress message. For example, 200 of 800
                        // formats as "200/800 (25.0%)", because the % format multiplies the ratio
                        // 0.25 by 100.
                        if ((empIds.Count % 100) == 0)
                        {
                            string val = string.Format("{0}/{1} ({2:0.0%})", empIds.Count, i, empIds.Count / (double)i);
                            BaseDB<MessagesDB>.Instance.InsertMessageForm(Resources.Strings.strInsert, Resources.Strings.GetEngByName("strInsert"), Resources.Strings.strUsers, Resources.Strings.GetEngByName("strUsers"), "", "", 0, "AxTrax", 0, "Server", val, val);
                        }

                        Thread.Sleep(3); //allow sql to update the database
                    }
                }
            }
            int[] createdIds = empIds.ToArray();

            IEnumerable<BasePanelInfo> lstotherPanels = BaseDB<PanelsDB>.Instance.GetPanelsByAccGrp(IdAccGrp);
            foreach (BasePanelInfo pnl in lstotherPanels)
                BaseDB<SlotDB>.Instance.InsertMassSlotsUser(empIds, pnl);

            if (employees.Any(us => us.bEnabledCount))
                BaseDB<UserStatusDB>.Instance.UpdateUserCountTable();

            // Downloads are always queued here, unlike MassInsertEmployeesWithIDs, where bDown
            // decides.
            foreach (BasePanelInfo pnl in lstotherPanels)
                BaseDB<DownloadDB>.Instance.AddMassUserDownload(empIds, pnl.ID, false);

            return createdIds;
        }

        /// <summary>
        /// Imports the employees together with their departments, access groups and card groups.
        /// </summary>
        /// <param name="lstEmployees"></param>
        /// <param name="lstDepartments"></param>
        /// <param name="lstAccessGroups"></param>
        /// <param name="lstCardInfo"></param>
        /// <param name="lstCardCard"></param>
        public void ImportEmloyees(List<EmployeeInfo> lstEmployees, List<DepartmentInfo> lstDepartments, List<AccGrpInfo> lstAccessGroups, List<CardInfo> lstCardInfo, List<UserCardAndCardGroupInfo> lstCardCard)
        {
            // First imports departments, access groups and card groups, rewriting the matching ids
            // on each imported employee. Then it inserts or updates each employee by company
            // number and inserts that employee's first card. All download entries go into one
            // list, raised at the end. An exception is logged and stops the rest of the import;
            // employees processed before it stay written.
            List<DownloadInfo> lstdwns = new List<DownloadInfo>(1000);
            try
            {
                if (lstDepartments != null)
                    foreach (DepartmentInfo dep in lstDepartments)
                    {
                        // Employees are linked to the new department id by a case-insensitive
                        // description match in the current culture. Every employee needs a
                        // non-null UserDepartment.tDesc, or the Equals call throws.
                        dep.ID = BaseDB<DepartmentDB>.Instance.InsertDepartment(dep); // use iddepartments from mdb
                        foreach (EmployeeInfo emp in lstEmployees.Where(emp => emp.UserDepartment.tDesc.Equals(dep.tDesc, StringComparison.CurrentCultureIgnoreCase)))
                            emp.UserDepartment.ID = dep.ID;
                    }

                if (lstAccessGroups != null)
                    foreach (AccGrpInfo acc in lstAccessGroups)
                    {
                        int accid = BaseDB<AccGrpDB>.Instance.InsertAccGrp(acc); // use idaccgrps from mdb
                        acc.ID = accid;
                        // Access groups are linked by the same case-insensitive description match,
                        // so each employee needs a non-null UserAccGrp.tDesc.
                        foreach (EmployeeInfo emp in lstEmployees.Where(emp => emp.UserAccGrp.tDesc.Equals(acc.tDesc, StringComparison.CurrentCultureIgnoreCase)))
                            emp.UserAccGrp.ID = accid;
                    }

                if (lstCardCard != null)
                    foreach (UserCardAndCardGroupInfo grp in lstCardCard)
                    {
                        grp.ID = BaseDB<UserCardAndCardGroupDB>.Instance.InsertUserCardAndCardGroup(grp); // use idaccgrps from mdb
                        // Card groups are matched only for employees that carry a
                        // UserCardAndCardGroup; the id is stored as a byte in wCardAndCardGroup.
                        foreach (EmployeeInfo emp in lstEmployees.Where(emp => (emp.UserCardAndCardGroup != null) && emp.UserCardAndCardGroup.tDesc.Equals(grp.tDesc, StringComparison.CurrentCultureIgnoreCase)))
                            emp.wCardAndCardGroup = (byte)grp.ID;
                    }

                RunInfo runInfo = BaseDB<RunDB>.Instance.GetRun();
                // Default stop time: today's date at the hour and minute of the run settings'
                // dtValidUntilTime, with seconds set to zero. For example, a setting of 18:30
                // gives today at 18:30:00.
                DateTime endDefaultDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                    runInfo.dtValidUntilTime.Hour, runInfo.dtValidUntilTime.Minute, 0);

                foreach (EmployeeInfo emp in lstEmployees)
                {
                    // An unset stop date (DEFAULT_DATE) turns the date check off and takes the
                    // default. Any other stop date keeps its value and turns the check on.
                    if (emp.dtStopDate == BaseEntityInfo.DEFAULT_DATE)
                    {
                        emp.bValidDate = false;
                        emp.dtStopDate = endDefaultDate;
                    }
                    else
                        emp.bValidDate = true;

                    // The company number decides between insert and update. ID 0 from the lookup
                    // means there is no such employee yet; otherwise the stored internal id is
                    // copied onto the imported record before updating.
                    EmployeeInfo employee = GetEmployeeByCompanyNum(emp.EmpNumCompany);
                    if (employee.ID == 0)
                    {
                        InsertEmployee(emp, lstdwns);
                    }
                    else
                    {
                        emp.ID = employee.ID;
                        UpdateEmployee(emp, lstdwns);
                    }

                    // Only the first card of each employee is imported, assigned to the employee's
                    // current id.
                    if (emp.UserCards.Count != 0)
                    {
                        CardInfo card = emp.UserCards[0];
                        card.IdEmpNum = emp.ID;
                        BaseDB<CardsDB>.Instance.InsertCard(emp.UserCards[0], lstdwns);
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
            finally
            {
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "ImportEmloyees");
            }
        }

        /// <summary>
        /// Updates the employee slot and downloads them.
        /// </summary>
        /// <param name="employee">The employee.</param>
        /// <param name="lstdwns">The LSTDWNS.</param>
        private static void AddUserSlotAllPanels(EmployeeInfo employee, List<DownloadInfo> lstdwns)
        {
            // Access group 1000000 gets no slots at all. Any other group gets one slot and one
            // put-user download on each panel of the group.
            if (employee.UserAccGrp.ID == 1000000)
                return;
            foreach (BasePanelInfo pnl in BaseDB<PanelsDB>.Instance.GetPanelsByAccGrp(employee.UserAccGrp.ID))
            {
                AddUserSlot(employee, pnl, true, lstdwns);
            }
        }

        internal static void AddUserSlot(EmployeeInfo employee, BasePanelInfo Panel, bool dodownload, List<DownloadInfo> lstdwns)
        {
            // Takes the panel's next free user slot and stores it before deciding on a download,
            // so a slot row exists even when the slot number is beyond the panel's capacity.
            SlotInfo sl = new SlotInfo
            {
                IdNum = employee.ID,
                IdPanel = Panel.ID,
                IdSlot = BaseDB<SlotDB>.Instance.GetFreeIDUser(Panel)
            };
            BaseDB<SlotDB>.Instance.InsertSlotUser(sl);

            if (dodownload)
            {
                // A put-user download is queued only for slots within MaxUsersCards. For example,
                // with MaxUsersCards 254, slot 254 is sent, while slot 255 is stored but not sent.
                if (sl.IdSlot <= Panel.MaxUsersCards)      //OPNA:in PIN only mode MaxUsers is 1024 in max otherwise in card mode max is 254                    
                    BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(0, Panel.ID, AC215Commands.eCmdPutUser, employee.ID, sl.IdSlot), lstdwns, Panel);
            }
        }

        /// <summary>
        /// Updates the employee slot and downloads them.
        /// </summary>
        /// <param name="employee">The employee.</param>
        /// <param name="lstdwns">The LSTDWNS.</param>
        private static void UpdateUserSlot(EmployeeInfo employee, List<DownloadInfo> lstdwns)
        {
            // Resends the user to the slots they already hold on panels of their current group,
            // without allocating new ones. Access group 1000000 is skipped, as in
            // AddUserSlotAllPanels.
            if (employee.UserAccGrp.ID == 1000000)
                return;

            List<DownloadInfo> lstdw = new List<DownloadInfo>();
            IEnumerable<BasePanelInfo> lstpnl = BaseDB<PanelsDB>.Instance.GetPanelsByAccGrp(employee.UserAccGrp.ID);
            foreach (BasePanelInfo pnl in lstpnl)
            {
                int SlotId = BaseDB<SlotDB>.Instance.GetSlotUserById(employee.ID, pnl.ID);

                // Slots above the panel's capacity are skipped, matching the rule in AddUserSlot.
                if (SlotId > pnl.MaxUsersCards)      //no access in this panel
                    continue;

                lstdw.Add(new DownloadInfo(0, pnl.ID, AC215Commands.eCmdPutUser, employee.ID, SlotId)); //not adding any users for deletion
            }
            // All entries go to DownloadDB in one call, together with the panel list.
            BaseDB<DownloadDB>.Instance.InsertDownload(lstdw.ToArray(), lstdwns, lstpnl);
        }

        /// <summary>
        /// Updates the specified employee.
        /// </summary>
        /// <param name="employee">The employee.</param>
        public void UpdateEmployee(EmployeeInfo employee)
        {
            // Same wrapper pattern as InsertEmployee: queued downloads are raised in finally.
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            try
            {
                UpdateEmployee(employee, lstdwns);
            }
            finally
            {
                //dowloads are still send even when exception happens - as before
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "UpdateEmployee");
            }
        }

        /// <summary>
        /// Updates the specified employee.
        /// </summary>
        /// <param name="employee">The employee.</param>
        /// <param name="lstdwns">The LSTDWNS.</param>
        private void UpdateEmployee(EmployeeInfo employee, List<DownloadInfo> lstdwns)
        {
            // Writes the employee, then brings panels, auto-open settings, counters and biometrics
            // into line with the change by comparing it with the record stored before the update.
            if (employee.UserDepartment.ID < 10000)     //visitors have 100xx, 0 are invalid
                employee.UserNotVisitor();              //because some times a client sends a visitor as a user
                                                        //this is needed to prevent this.

            EmployeeInfo iunew = GetEmployeeByNumber(employee.ID, false);
            // iunew is read before the UPDATE, so it holds the old values. Moving out of access
            // group 1000000 into another group forces bNewCounter on.
            if ((iunew.UserAccGrp.ID == 1000000) && ((employee.UserAccGrp.ID != iunew.UserAccGrp.ID)))
                employee.bNewCounter = true;    

            string flt = FilterBuilder(ColNames.iEmployeeNum, employee.ID, OperatorsEnum.Equal);
            // The update map leaves out EmpNumCompany, so the company number is kept; tPhotoFile
            // may be generated, as on insert.
            string sqlCmd = CreateUPDATEExpr(TableName.tblEmployees, flt, FillEmployeeToHashTable(employee,true));

            using (IDbConnection dbCon = CreateConnection())
            using (IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon))
            {
                // If no row was updated, nothing else happens: no auto-open change, no downloads
                // and no change event.
                if (dbCommand.ExecuteNonQuery() < 1)
                {
                    return;
                }
            }

            // Auto-open is updated only when the output group, time zone and readers are all set.
            // Otherwise any stored auto-open record for the employee is deleted.
            if (employee.AutoOpen != null && employee.AutoOpen.OutputGroupID != 0 && employee.AutoOpen.TimezoneID != 0 && employee.AutoOpen.Readers != null)
            {
                employee.AutoOpen.ID = employee.ID;
                BaseDB<AutoOpenDB>.Instance.UpdateAutoOpen(employee.AutoOpen);
            }
            else
                BaseDB<AutoOpenDB>.Instance.DeleteAutoOpenByEmployee(employee.ID);

            // With counting on, a forced new counter is written to the user's status rows through
            // UpdateUserStatusPerUser.
            if (employee.UserAccGrp.ID < 1000000 && employee.bNewCounter && employee.bEnabledCount)
                    BaseDB<UserStatusDB>.Instance.UpdateUserStatusPerUser(employee.ID, employee.iCounter);

            // A group change rebuilds slots and card slots from scratch and asks the biometric
            // service to move downloads from the old group to the new one. Without a change, the
            // user is only resent to existing slots.
            if (employee.UserAccGrp.ID != iunew.UserAccGrp.ID)
            {
                DownloadUserList(employee, lstdwns);
                BioDBService.Instance.InsertDownloadsByUserAccessGroupUpdate(employee.ID, iunew.UserAccGrp.ID, employee.UserAccGrp.ID);
            }
            else
            {
                // Update cards and codes
                // fingerprint templates are sent from the client
                UpdateUserSlot(employee, lstdwns);
            }

            if (employee.UserAccGrp.ID < 1000000)
            {
                // Possible workflow: User A Counter = 1, U B Counter = 1, change user counter to 1 or any other state (recalculate tblCountUsers) => A = 2, B = 2
                // Possible workflow: User A Counter = 1, U B Counter = 1 from 2000, counter == 1 originally only for A => change user counter to 1 or any other state (recalculate tblCountUsers) => A = 2, B = 1
                // Possible workflow: User A Counter = 1, U B Counter = 1 from 2000, counter == 2000 originally only for B => change user counter to 1 or any other state (recalculate tblCountUsers) => A = 2, B = 1

                // With current workflow if "new counter" for the user was set then counter must be forced to the specified new value, no user counter set, or user without new counter is changed
                if (employee.UserAccGrp.ID < 1000000 && employee.bNewCounter)
                {
                    // Counter transitions when bNewCounter is set, comparing new values with old
                    // ones. Turning counting on rebuilds the count table. Keeping it on with a
                    // different iCounter drops the status rows, rebuilds the table and resends the
                    // user to each panel that has a status. Turning it off only drops the status
                    // rows. Example: old counter 1, new counter 5, both enabled, leads to delete,
                    // rebuild and resend.
                    if (employee.bEnabledCount && !iunew.bEnabledCount)
                    {
                        BaseDB<UserStatusDB>.Instance.UpdateUserCountTable();
                    }
                    if (employee.bEnabledCount && iunew.bEnabledCount && employee.iCounter != iunew.iCounter)
                    {
                        BaseDB<UserStatusDB>.Instance.DeleteUserStatusByUser(employee.ID);
                        BaseDB<UserStatusDB>.Instance.UpdateUserCountTable();
                        DownloadUserByUserStatuse(employee.ID);
                    }
                    else if (!employee.bEnabledCount && iunew.bEnabledCount)
                    {
                        BaseDB<UserStatusDB>.Instance.DeleteUserStatusByUser(employee.ID);
                    }
                }
                
            }

            // The change event fires only after a successful update.
            RaiseEntityChanged(employee, EntityAction.Update);
        }

        /// <summary>
        /// Queues a put-user download for each panel that has a status row for the user, using the
        /// slot held there now. Unlike UpdateUserSlot, it does not compare the slot with
        /// MaxUsersCards. It also passes no download list, so these entries are not part of any
        /// caller's lstdwns.
        /// </summary>
        public void DownloadUserByUserStatuse(int userId)
        {
            IEnumerable<UserStatusInfo> lstusers = BaseDB<UserStatusDB>.Instance.GetUserStatusByUser(userId);
            foreach (UserStatusInfo sti in lstusers)
            {
                int idslot = BaseDB<SlotDB>.Instance.GetSlotUserById(userId, sti.PanelId);                
                BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(0, sti.PanelId, AC215Commands.eCmdPutUser, userId, idslot));
            }
        }

        #region ExportPhoto

        /// <summary>
        /// Checks that all the given users have a photo
        ///</summary>
        /// <param name="usIds"></param>
        public bool UsersWithPhotoValidation(int[] usIds)
        {
            // Returns true only if every listed user has picture bytes from
            // GetEmployeePictureByID, whether from the database or from a file. It stops at the
            // first user without a picture. An empty array returns true, and any exception is
            // logged and gives false.
            try
            {
                foreach (int id in usIds)
                {
                    byte[] bytePhoto = GetEmployeePictureByID(id);
                    if (bytePhoto == null || bytePhoto.Length < 1)
                        return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }

            return false;
        }
        /// <summary>
        /// Updates the employee picture.
        /// </summary>
        /// <param name="UserId">The user id.</param>
        /// <param name="bytePic">The picture bytes.</param>
        public void UpdateEmployeePictureById(int UserId, byte[] bytePic)
        {
            // Loads the employee, without the picture, so the overload below knows its photo file
            // name.
            EmployeeInfo emp = GetEmployeeByNumber(UserId, false);
            UpdateEmployeePictureById(emp, bytePic);
        }

        /// <summary>
        /// Updates the employee picture.
        /// </summary>
        /// <param name="emp">The employee.</param>
        /// <param name="bytePic">The picture bytes.</param>
        public void UpdateEmployeePictureById(EmployeeInfo emp, byte[] bytePic)
        {

            // Stores a new picture in one of two places. With bExternalFiles, the picture is
            // written to <server directory>\EmpPhotos\<tPhotoFile>.jpg and the database column is
            // cleared. Otherwise any old file is deleted and the bytes go to imgPicture. An empty
            // bytePic in external mode deletes the file and clears the column, which removes the
            // picture entirely.
            string path = BaseDB<BackupDB>.Instance.GetServerDirectory() + "\\EmpPhotos\\";
            DirectoryInfo di = new DirectoryInfo(path);
            // The EmpPhotos folder is created when it is missing.
            if (!di.Exists)
            {
                di.Create();
            }

            if (bExternalFiles)
            {
                // A missing file name is generated and saved first, so the file written below
                // matches the stored name.
                if (emp.tPhotoFile == string.Empty)
                    UpdatePhotoPath(emp);
                
                // The previous file is removed before writing, so a new picture fully replaces the
                // old one.
                DeleteFile(path + emp.tPhotoFile + ".jpg");
                if (bytePic.Length != 0)
                {
                    ImageConverter converter = new ImageConverter();
                    System.Drawing.Image res = (System.Drawing.Image)converter.ConvertFrom(bytePic);
                    res.Save(path + emp.tPhotoFile + ".jpg");
                    // Clearing the bytes here makes the UPDATE below store null in imgPicture,
                    // because FillEmployeePictureToHashTable treats an empty array as no picture.
                    bytePic = new byte[0];
                }

            }
            else
            {
                // In database mode, a leftover file is deleted so that GetEmployeePictureByID
                // cannot fall back to an old file.
                if (emp.tPhotoFile != string.Empty && File.Exists(path + emp.tPhotoFile + ".jpg"))
                    File.Delete(path + emp.tPhotoFile + ".jpg");
            }

            string flt = FilterBuilder(ColNames.iEmployeeNum, emp.ID, OperatorsEnum.Equal);
            string sqlCmd = CreateUPDATEExpr(TableName.tblEmployees, flt, FillEmployeePictureToHashTable(bytePic));

            using (IDbConnection dbCon = CreateConnection())
            using (IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon))
                dbCommand.ExecuteNonQuery();

            // A message records the update under the employee's tDesc.
            BaseDB<MessagesDB>.Instance.InsertMessageForm(Resources.Strings.strUpdate, Resources.Strings.GetEngByName("strUpdate"), Resources.Strings.strUser, Resources.Strings.GetEngByName("strUser"), emp.tDesc, emp.tDesc, 0);
        }

        /// <summary>
        /// Generates a new photo file name, sets it on the passed employee and writes only
        /// tPhotoFile to that employee's row.
        /// </summary>
        private void UpdatePhotoPath(EmployeeInfo emp)
        {
            IDbConnection dbCon = CreateConnection();
            try
            {
                Hashtable h = new Hashtable();
                emp.tPhotoFile = GetPhotoFileName(emp);
                AddObj2Hash(h, ColNames.tPhotoFile, emp.tPhotoFile);

                string flt = FilterBuilder(ColNames.iEmployeeNum, emp.ID, OperatorsEnum.Equal);
                string sqlCmd = CreateUPDATEExpr(TableName.tblEmployees, flt, h);
                CreateCommand(sqlCmd, dbCon).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(dbCon);
            }
        }
        #endregion ExportPhoto
        #endregion AddEmployee

        #region DeleteEmployee

        /// <summary>
        /// Resends a user to all panels by rebuilding slots and card slots, then asks the biometric
        /// service to resend fingerprint and face data. Queued entries are raised in finally.
        /// </summary>
        public void DownloadUser(EmployeeInfo employee)
        {
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            try
            {
                DownloadUserList(employee, lstdwns);
                BioDBService.Instance.DownloadFingerprintsOnAccessError(employee.ID, employee.UserAccGrp.ID);
                BioDBService.Instance.DownloadFaceOnAccessError(employee.ID, employee.UserAccGrp.ID);
            }
            finally
            {
                //dowloads are still send even when exception happens - as before
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "DownloadUser");
            }
        }

        private void DownloadUserList(EmployeeInfo employee, List<DownloadInfo> lstdwns)
        {
            // Order matters. RemoveUserSlot queues clear-user commands for the old slots and
            // deletes all slot rows; then AddUserSlotAllPanels allocates fresh slots. In the other
            // order, the new slots would be deleted. Each card is then removed from and re-added
            // to all panels the same way.
            RemoveUserSlot(employee.ID, lstdwns);
            AddUserSlotAllPanels(employee, lstdwns);

            foreach (CardInfo ci in BaseDB<CardsDB>.Instance.GetCardsByUser(employee.ID))
            {
                CardsDB.RemoveSlotCard(ci.ID, lstdwns);
                BaseDB<CardsDB>.Instance.AddSlotCardAllPanels(ci, lstdwns);
            }
        }

        internal string GetPhotoFileName(EmployeeInfo emp)
        {
            // The name is a 14-digit timestamp from the current time followed by
            // User<ID>Number<EmpNumCompany>. For example, ID 42 and company number 7 give a name
            // ending in "User42Number7".
            return DateTime.Now.ToString("yyyyMMddhhmmss") + "User" + emp.ID.ToString() + "Number" + emp.EmpNumCompany.ToString();
        }

        /// <summary>
        /// Removes the user slot, but don't signal the panel themself.
        /// </summary>
        /// <param name="IDEmp">The ID emp.</param>
        private static void RemoveUserSlot(int IDEmp, List<DownloadInfo> lstdwns)
        {
            List<DownloadInfo> lstdw = new List<DownloadInfo>();
            // Queues a clear-user command for each slot within the panel's capacity, then deletes
            // every slot row of the user, including slots beyond capacity. Slot ids are looked up
            // first because the delete at the end removes them.
            IEnumerable<BasePanelInfo> lstpnl = BaseDB<PanelsDB>.Instance.GetPanelsByUserSlot(IDEmp);

            //removing counter
            foreach (BasePanelInfo pnl in lstpnl)
            {
                int SlotId = BaseDB<SlotDB>.Instance.GetSlotUserById(IDEmp, pnl.ID);
                if (SlotId > pnl.MaxUsersCards)
                    continue; //compatible with default client which has Panel.MaxUsersCards=247, while 215 has 1024
                lstdw.Add(new DownloadInfo(0, pnl.ID, AC215Commands.eCmdClearUserByNumber, IDEmp, SlotId));
            }

            BaseDB<DownloadDB>.Instance.InsertDownload(lstdw.ToArray(), lstdwns, lstpnl);

            // New SlotDB method
            BaseDB<SlotDB>.Instance.DeleteSlotUserById(IDEmp);            
        }

        #endregion DeleteEmployee

        #region UserCounter connected methods

        /// <summary>
        /// Sets bNewCounter to 1 or 0, in a single UPDATE, for every employee that holds a slot on
        /// the panel. Employees without a slot there are left unchanged.
        /// </summary>
        public void UserCouterSetNew(int pnlid, bool bNewCounter)
        {
            using (IDbConnection dbCon = CreateConnection())
            using (IDbCommand dbCommand = dbCon.CreateCommand())
            {
                dbCommand.CommandText = string.Format("UPDATE tblEmployees SET bNewCounter={0} WHERE iEmployeeNum IN" +
                                                      "(SELECT tblEmployees.iEmployeeNum FROM tblEmployees INNER JOIN tblSlotUser ON tblEmployees.iEmployeeNum = dbo.tblSlotUser.IdUserNum WHERE (tblSlotUser.IdPanel = {1}))",
                    bNewCounter ? 1 : 0, pnlid);
                dbCommand.ExecuteNonQuery();
            }


        }
        
        /// <summary>
        /// Get users that belong to the specified panel's group and execute "mass download" command on them.
        /// </summary>
        /// <param name="pnlid"></param>
        internal void DownloadPanelUsers(int pnlid)
        {
            
            // Collects every employee with a slot on the panel and queues one mass user download
            // for them; nothing is queued when the panel has no users. GROUP BY already makes each
            // id distinct, and the Contains check guards again. The joins to tblEmployees and
            // tblPanel drop slot rows whose employee or panel row is missing.
            StringBuilder sbquery = new StringBuilder();

            sbquery.Append("SELECT tblSlotUser.IdUserNum FROM tblSlotUser");
            //from users...
            sbquery.Append(" INNER JOIN tblEmployees on tblSlotUser.IdUserNum = tblEmployees.iEmployeeNum");
            sbquery.Append(" INNER JOIN tblPanel on tblSlotUser.IdPanel = tblPanel.IdPanel");
            sbquery.AppendFormat(" WHERE tblSlotUser.IdPanel={0}", pnlid);
            sbquery.AppendFormat(" Group by tblSlotUser.IdUserNum");
            
            var idUserNumList = new List<int>();

            using (IDbConnection dbCon = CreateConnection())
            using (IDbCommand dbCommand = CreateCommand(sbquery.ToString(), dbCon))
            using (IDataReader dr = dbCommand.ExecuteReader())
                while(dr.Read())
                {
                    // int.MinValue is the fallback for a missing IdUserNum and marks the row to be
                    // skipped.
                    int IdUserNum = ((int)GetDataReaderItem(dr, ColNames.IdUserNum, int.MinValue));
                    if (IdUserNum > int.MinValue)
                        if (!idUserNumList.Contains(IdUserNum))
                            idUserNumList.Add(IdUserNum);
                }

            if (idUserNumList.Count > 0)
                BaseDB<DownloadDB>.Instance.AddMassUserDownload(idUserNumList, pnlid, false);
        }

        internal void DownloadPanelUsersWithUserCounterByPanel(int pnlid)
        {
            // Same as DownloadPanelUsers but limited to employees with bEnabledCount = 1, so only
            // the panel's counter users are resent.
            string sbquery = String.Format("SELECT dbo.tblEmployees.iEmployeeNum FROM dbo.tblEmployees INNER JOIN dbo.tblSlotUser ON dbo.tblEmployees.iEmployeeNum = dbo.tblSlotUser.IdUserNum WHERE(dbo.tblEmployees.bEnabledCount = 1) AND(dbo.tblSlotUser.IdPanel = {0})", pnlid);

            var iEmployeeNumList = new List<int>();

            using (IDbConnection dbCon = CreateConnection())
            using (IDbCommand dbCommand = CreateCommand(sbquery.ToString(), dbCon))
            using (IDataReader dr = dbCommand.ExecuteReader())
                while (dr.Read())
                {
                    // int.MinValue again marks a missing iEmployeeNum, and the Contains check
                    // keeps each id once.
                    int iEmployeeNum = ((int)GetDataReaderItem(dr, ColNames.iEmployeeNum, int.MinValue));
                    if (iEmployeeNum > int.MinValue)
                        if (!iEmployeeNumList.Contains(iEmployeeNum))
                            iEmployeeNumList.Add(iEmployeeNum);
                }

            if (iEmployeeNumList.Count > 0)
                BaseDB<DownloadDB>.Instance.AddMassUserDownload(iEmployeeNumList, pnlid, false);
        }

        #endregion

        /// <summary>
        /// Moves every employee's database picture out to .jpg files under EmpPhotos.
        /// bExternalFiles is forced to true for the duration and restored in finally, so
        /// UpdateEmployeePictureById writes files and clears imgPicture. Because it is instance
        /// state, other calls on this instance during the export also see true. Returns true when
        /// the loop completes; an exception propagates after cleanup.
        /// </summary>
        public bool ExportPhotos()
        {
            IDbConnection dbCon = CreateConnection();
            IDataReader dr = null;
            bool bOrigExternal=bExternalFiles;

            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            try
            {
                //export forces us to save the photos locally - otherwise media paths can be deleted
                bExternalFiles = true;

                EmployeeInfo[] emps = GetEmployees("");
                byte[] imgBytes = new byte[0];
                foreach (EmployeeInfo emp in emps)
                {
                    imgBytes = new byte[0];
                    // The name is saved first because UpdateEmployeePictureById reloads the
                    // employee from the database and uses the stored tPhotoFile.
                    if (emp.tPhotoFile == string.Empty)
                        UpdatePhotoPath(emp);   //generate new media path

                    String sqlCmd = CreateSELECTExpr(TableName.tblEmployees, "iEmployeeNum, imgPicture", FilterBuilder(ColNames.iEmployeeNum, emp.ID, OperatorsEnum.Equal));
                    IDbCommand dbCommand = CreateCommand(sqlCmd, dbCon);
                    dr = dbCommand.ExecuteReader();
                    // Only a byte[] value counts; DBNull leaves imgBytes empty, and the employee
                    // is skipped.
                    if ((dr.Read()) && (dr[ColNames.imgPicture] is byte[]))
                    {
                        imgBytes = (byte[])dr[ColNames.imgPicture];
                    }
                    // The reader is closed on each pass so the next command can run on the same
                    // connection.
                    dr.Close();
                    if (imgBytes.Length != 0)
                    {
                        UpdateEmployeePictureById(emp.ID, imgBytes); //will enforce to update the photopath - images might be already deleted
                        //and will write the export photo in the default location
                    }
                }

                return true;
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbCon);
                //dowloads are still send even when exception happens - as before
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "ExportPhotos");
                bExternalFiles = bOrigExternal; //return to original method
            }
        }

        /// <summary>
        /// Reads the newest file, by creation time, in the given folder as comma-separated visitor
        /// lines, and inserts or updates one employee per line by company number; the file is
        /// deleted afterwards. Each line holds a company number, last name, first name, an employee
        /// date in dd/MM/yyyy and an optional stop date in the same format. A missing folder posts
        /// a not-found message; an empty folder returns without one.
        /// </summary>
        public void ExportVisitors(string path)
        {
            IDbConnection dbCon = CreateConnection();
            try
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                if (!dir.Exists)
                {
                    RILCommonDebug.DBG("Directory to export visitors not found. " + path);
                    BaseDB<MessagesDB>.Instance.InsertMessageForm(Resources.Strings.strImportUserData_from_custom_file, Resources.Strings.GetEngByName("strImportUserData_from_custom_file"), "", "", Resources.Strings.strFile_not_find, Resources.Strings.GetEngByName("strFile_not_find"), 0);
                    return;
                }

                FileInfo[] files = dir.GetFiles();

                if (files.Length == 0)
                {
                    RILCommonDebug.DBG("Directory to export visitors is empty. " + path);
                    return; //no need for error message. Visitor Export. error - "No such file in custom BackUp data"
                }
                // Only the newest file is processed; older files stay in the folder.
                FileInfo visitorsFile = (from f in files orderby f.CreationTime descending select f).First();
                            
                string[] codcardlist = File.ReadAllLines(visitorsFile.FullName);
                char[] delim = new char[] { ',' };
                int iInserts = 0;
                int iUpdates = 0;
                foreach (string str in codcardlist)
                {
                    try
                    {
                        string[] codcard = str.Split(delim);
                        // Lines with fewer than four fields are skipped without a message.
                        if (codcard.Length < 4)
                            continue;
                        // A non-numeric company number throws. The catch below logs it and posts a
                        // failure message, and the loop continues with the next line.
                        var EmployeeNum = Int32.Parse(codcard[0]);
                        string flt = FilterBuilder(ColNames.EmpNumCompany, EmployeeNum, OperatorsEnum.Equal);
                        IDbCommand dbCommand = CreateCommand(CreateSELECTCOUNTExpr(TableName.tblEmployees, flt), dbCon);

                        EmployeeInfo emp;
                        bool bNewone = false;
                        // A count of zero creates a new record with access group 1000000 and
                        // department DepartmentInfo.VISITORS_ID, starting now. Otherwise the
                        // existing employee is loaded and overwritten field by field.
                        if ((int)dbCommand.ExecuteScalar() == 0)
                        {
                            emp = new EmployeeInfo()
                                      {
                                          EmpNumCompany = EmployeeNum,
                                          dtStartDate = DateTime.Now
                                      };
                            emp.UserAccGrp.ID = 1000000;
                            emp.UserDepartment.ID = DepartmentInfo.VISITORS_ID;
                            bNewone = true;
                        }
                        else
                            emp = GetEmployee(flt);
                        emp.tLastName = codcard[1];
                        emp.tFirstName = codcard[2];
                        // Dates must match dd/MM/yyyy exactly, with surrounding white space
                        // allowed; any other form throws into the per-line catch.
                        emp.dtEmpDate = DateTime.ParseExact(codcard[3], "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces);
                        // The date check stays off unless a usable stop date follows.
                        emp.bValidDate = false;
                        if (codcard.Length > 4 && codcard[4] != String.Empty)
                        {
                            var dt = DateTime.ParseExact(codcard[4], "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces);
                            // Stop dates in year 2127 or later are ignored, which leaves the check
                            // off.
                            if (dt.Year < MAX_VALID_YEAR)
                            {
                                emp.dtStopDate = dt;
                                emp.bValidDate = true;
                            }
                        }

                        // Each line goes through the public InsertEmployee or UpdateEmployee, so
                        // each line raises its own downloads.
                        if (bNewone)
                            InsertEmployee(emp);
                        else
                            UpdateEmployee(emp);
                        
                        if (bNewone)
                            iInserts++;
                        else
                            iUpdates++;
                    }
                    catch (Exception ex)
                    {
                        RILCommonDebug.ErrorLog(ex, true);
                        BaseDB<MessagesDB>.Instance.InsertMessageForm(Resources.Strings.strImportUserData_from_custom_file, Resources.Strings.GetEngByName("strImportUserData_from_custom_file"), ex.Message, "", Resources.Strings.strFailed, Resources.Strings.GetEngByName("strFailed"), 0);
                    }
                }
                RILCommonDebug.DBG(iInserts.ToString() + " visitors has been exported, " + iUpdates.ToString() + " visitors has been updated");
                try 
	            {	        
		            // A failed delete is only logged; the completion message is still posted.
		            visitorsFile.Delete();
	            }
	            catch (Exception ex)
	            {
                    RILCommonDebug.ErrorLog(ex, true);
	            }
                
                BaseDB<MessagesDB>.Instance.InsertMessageForm(Resources.Strings.strImportUserData_from_custom_file, Resources.Strings.GetEngByName("strImportUserData_from_custom_file"), "", "", Resources.Strings.strComplete, Resources.Strings.GetEngByName("strComplete"), 0);
            }
            finally
            {
                FreeConnection(dbCon);
            }
        }

        public void DeleteEmployee(int employeeID)
        {
            // Loads the employee first so the delete event can carry the full record. Slots are
            // removed before anything else, queuing clear-user commands; counter status and
            // auto-open rows follow. Each card is detached and then kept as available or deleted,
            // as ShouldBeAvailableUponDelete decides. Biometric data goes next. Finally the
            // employee row and its user-field rows are deleted with one parameter, and its events
            // are deleted in a separate statement.
            EmployeeInfo employee = GetEmployeeByNumber(employeeID, false);
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            try
            {
                RemoveUserSlot(employeeID, lstdwns); // must be first otherwise we'll get null ref
                BaseDB<UserStatusDB>.Instance.DeleteUserStatusByUser(employeeID);
                BaseDB<AutoOpenDB>.Instance.DeleteAutoOpenByEmployee(employeeID);
                //remove card relation!
                foreach (CardInfo cardInfo in BaseDB<CardsDB>.Instance.GetCardsByUser(employeeID))
                {
                    // Setting wStatus and IdEmpNum to 0 detaches the card before it is saved or
                    // deleted.
                    cardInfo.wStatus = 0;   //remove card from the user
                    cardInfo.IdEmpNum = 0;
                    if (cardInfo.ShouldBeAvailableUponDelete())
                        BaseDB<CardsDB>.Instance.UpdateCard(cardInfo, lstdwns); //visitor cards will remain, because
                    else BaseDB<CardsDB>.Instance.DeleteCard(cardInfo.ID);      //Existing Visitors number does not allow to reuse cards
                }

                BioDBService.Instance.DeleteFingerprintsByUserID(employeeID);
                BioDBService.Instance.DeleteFaceByUserID(employeeID);

                
                using (IDbConnection dbCon = CreateConnection())
                using (IDbCommand dbCommand = dbCon.CreateCommand())
                {
                    dbCommand.CommandText =
                        "DELETE FROM " + TableName.tblEmployees +
                        " WHERE " + ColNames.iEmployeeNum + "=@" + ColNames.iEmployeeNum + ";" +
                        " DELETE FROM " + TableName.tblEmployeeUserField +
                        " WHERE " + ColNames.iUserId + "=@" + ColNames.iEmployeeNum + ";"
                        ;
                    // One parameter serves both statements; in tblEmployeeUserField it is matched
                    // against iUserId.
                    dbCommand.Parameters.Add(CreateParameter("@" + ColNames.iEmployeeNum, employeeID));
                    dbCommand.ExecuteNonQuery();
                    try
                    {
                        // Event rows are deleted with a 60-second timeout. A failure here is only
                        // logged, and the employee stays deleted.
                        dbCommand.CommandText = "DELETE FROM " + TableName.tblEvents + " WHERE IdEmpNum=@" + ColNames.iEmployeeNum + ";";
                        dbCommand.CommandTimeout = 60;
                        dbCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        RILCommonDebug.ErrorLog(ex, true);
                    }
                }
            }
            finally
            {
                // Downloads are raised and the event is fired even if a step above threw.
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "DeleteEmployee");
                if (employee != null)
                    RaiseEntityChanged(employee, EntityAction.Delete);
            }
        }

        /// <summary>
        /// Checks each value from FromPinCode to ToPinCode inclusive, with one RangeExist query per
        /// value, and stops at the first PIN in use. For example, 1000 to 1002 needs up to three
        /// queries, and From greater than To returns false without a query. Values are compared as
        /// invariant decimal text, so 123 is looked up as "123", not "0123".
        /// </summary>
        public bool PinCodeRangeExist(long FromPinCode, long ToPinCode)
        {
            for (long i = FromPinCode; i <= ToPinCode; i++)
            {
                string flt = FilterBuilder(ColNames.tCodePIN, i.ToString(CultureInfo.InvariantCulture), OperatorsEnum.Equal);
                if (RangeExist(flt, TableName.tblEmployees))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same inclusive search, one query per number, over EmpNumCompany; it returns true at the
        /// first company number already stored.
        /// </summary>
        public bool EmpNumRangeExist(long FromCode, long ToCode)
        {
            for (long i = FromCode; i <= ToCode; i++)
            {
                string flt = FilterBuilder(ColNames.EmpNumCompany, i.ToString(CultureInfo.InvariantCulture), OperatorsEnum.Equal);
                if (RangeExist(flt, TableName.tblEmployees))
                    return true;
            }
            return false;
        }

        

        #endregion interface IEmployees
    }
    
}
