/*
 * Stores up to 64 holidays in tblHolidays and, after each successful change, queues a
 * DownloadHoliday command for every enabled panel so the panels receive the change. Rows are
 * mapped to HolidayInfo by FillHolidayWithDataReader and written from either HolidayInfo or
 * AxTraxHoliday through two hashtable builders with the same column names. New ids come from
 * GetFreeID. A holiday is either a one-off date or a yearly one (bEvery), and the date checks
 * compare month and day for yearly ones and the full value for one-off ones. Each write method
 * collects download events in a list that DownloadDB.InsertDownload fills and RaiseDownloads sends
 * in the finally block, after the connection is freed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System.Threading;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Provides Holiday database operations.
    /// </summary>
    public sealed class HolidayDB : BaseDB<HolidayDB>, IHoliday, IGeneralCComm, IACComm
    {
         /// <summary>
         /// Upper bound passed to GetID, so ids are drawn from a range of at most 64 holidays.
         /// </summary>
         private const int MAX_Holidays = 64;

         /// <summary>
         /// ID is read as a short, so the IdHoliday column must come back as a 16-bit value or the
         /// cast throws.
         /// </summary>
         private static HolidayInfo FillHolidayWithDataReader(IDataReader dr)
         {
             HolidayInfo holiday = new HolidayInfo
             {
                 bEvery = (bool)GetDataReaderItem(dr, "bEvery", false),
                 ID = (short)GetDataReaderItem(dr, "IdHoliday", (short)0), 
                 tDesc = (string)GetDataReaderItem(dr, "tDescHoliday", String.Empty), 
                 bEnabled = (bool)GetDataReaderItem(dr, "bEnabledHoliday", false)
             };
             // A NULL date is skipped rather than passed to GetDataReaderItem, so dtDate keeps the
             // value the new HolidayInfo starts with.
             if (!(dr["dtDate"] is DBNull))
                 holiday.dtDate = (DateTime)GetDataReaderItem(dr, "dtDate", default(DateTime));
             return holiday;
         }

         private static Hashtable FillHolidayToHashTable(HolidayInfo hol)
         {
             Hashtable ht = new Hashtable();
             AddObj2Hash(ht, "bEvery", hol.bEvery);
             AddObj2Hash(ht, "dtDate", hol.dtDate);
             AddObj2Hash(ht, "IdHoliday", hol.ID);
             AddObj2Hash(ht, "tDescHoliday", hol.tDesc);
             AddObj2Hash(ht, "bEnabledHoliday", hol.bEnabled);
             return ht;
         }

         /// <summary>
         /// Same columns as FillHolidayToHashTable, but taken from the AxTraxHoliday type used by
         /// the bulk import in InsertHolidayObj.
         /// </summary>
         private static Hashtable FillHolidayObjToHashTable(AxTraxHoliday hol)
         {
             Hashtable ht = new Hashtable();
             AddObj2Hash(ht, "IdHoliday", hol.IdHoliday);
             AddObj2Hash(ht, "dtDate", hol.dtDate);
             AddObj2Hash(ht, "tDescHoliday", hol.tDescHoliday);
             AddObj2Hash(ht, "bEvery", hol.bEvery);
             AddObj2Hash(ht, "bEnabledHoliday", hol.bEnabledHoliday);
             return ht;
         }

        /// <summary>
        /// Return all the holidays from the configuration database
        /// </summary>
        /// <returns>Array of HolidayInfo structures</returns>
        public HolidayInfo[] GetHolidays()
         {
             IDbConnection cnn = CreateConnection("GetHolidays");
             string strSelect = CreateSELECTExpr("tblHolidays");
             IDbCommand cmd = CreateCommand(strSelect, cnn);
             List<HolidayInfo> list = new List<HolidayInfo>();
             IDataReader dr = null;
             try
             {
                 // Returns an empty array, not null, when the table has no rows.
                 dr = cmd.ExecuteReader();
                 while (dr.Read()) list.Add(FillHolidayWithDataReader(dr));
             }
             finally
             {
                 if (dr != null) dr.Close();
                 FreeConnection(cnn);
             }

             return list.ToArray();
         }

        /// <summary>
        /// Return all the holidays enabled from the configuration database
        /// </summary>
        /// <returns>Array of HolidayInfo structures</returns>
        public HolidayInfo[] GetHolidaysEnabled()
         {
             IDbConnection cnn = CreateConnection("GetHolidaysEnabled");
             // Enabled is matched as the number 1, so the flag column is compared numerically.
             string strWhere = FilterBuilder("bEnabledHoliday", 1, OperatorsEnum.Equal);
             string strSelect = CreateSELECTExpr("tblHolidays", strWhere);
             IDbCommand cmd = CreateCommand(strSelect, cnn);
             List<HolidayInfo> list = new List<HolidayInfo>();
             IDataReader dr = null;
             try
             {
                 dr = cmd.ExecuteReader();
                 while (dr.Read()) list.Add(FillHolidayWithDataReader(dr));
             }
             finally
             {
                 if (dr != null) dr.Close();
                 FreeConnection(cnn);
             }

             return list.ToArray();
         }

        /// <summary>
        /// Return the holiday by Id (primary key in DB).
        /// </summary>
        /// <param name="IdHol">the holiday Id</param>
        /// <returns>the specified holiday or an empty holiday if not found.</returns>
        public HolidayInfo GetHolidayById(int IdHol)
         {
             IDbConnection cnn = CreateConnection("GetHolidayById");
             string strWhere = FilterBuilder("IdHoliday", IdHol, OperatorsEnum.Equal);
             string strSelect = CreateSELECTExpr("tblHolidays", strWhere);
             IDbCommand cmd = CreateCommand(strSelect, cnn);
             HolidayInfo hol = new HolidayInfo();
             IDataReader dr = null;
             try
             {
                 dr = cmd.ExecuteReader();
                 // Each row overwrites hol, so if several rows matched, the last one read is
                 // returned; with none, the empty HolidayInfo is returned.
                 while (dr.Read())
                     hol = FillHolidayWithDataReader(dr);
             }
             finally
             {
                 if (dr != null) dr.Close();
                 FreeConnection(cnn);
             }

             return hol;
         }

        /// <summary>
        /// Gets if holiday by date.
        /// </summary>
        /// <param name="dtDate">DateTime</param>
        /// <returns>true if the date is a holiday.</returns>
        internal bool GetIsHoliday(DateTime dtDate)
        {
             IDbConnection cnn = CreateConnection("GetIsHoliday");
             string strWhere = FilterBuilder("dtDate", dtDate, OperatorsEnum.Equal);
             string strSelect = CreateSELECTExpr("tblHolidays", strWhere);
             IDbCommand cmd = CreateCommand(strSelect, cnn);
             IDataReader dr = null;
             try
             {
                 dr = cmd.ExecuteReader();
                 // The query already limits rows to those whose dtDate equals the argument; each
                 // row is then checked again, yearly ones by month and day only and one-off ones
                 // by the exact value including time, and the first match returns true.
                 while (dr.Read())
                 {
                     HolidayInfo hol = FillHolidayWithDataReader(dr);
                     if (hol.bEvery)
                     {
                         if (dtDate.Month == hol.dtDate.Month && dtDate.Day == hol.dtDate.Day)
                             return true;
                     }
                     else
                     {
                         if (hol.dtDate == dtDate)
                             return true;
                     }
                 }
                 return false;
             }
             finally
             {
                 if (dr != null) dr.Close();
                 FreeConnection(cnn);
             }
        }

        /// <summary>
        /// Gets if holiday Exists By Name.
        /// </summary>
        /// <param name="name">string</param>
        /// <returns>true if a holiday with this name exists.</returns>
        internal bool GetIsHolidayNameExists(string name)
        {
            IDbConnection cnn = CreateConnection("GetIsHolidayNameExists");
            string strWhere = FilterBuilder("tDescHoliday", name, OperatorsEnum.Equal);
            string strSelect = CreateSELECTCOUNTExpr("tblHolidays", strWhere);
            IDbCommand cmd = CreateCommand(strSelect, cnn);
            try
            {
                // ExecuteScalar's result is unboxed straight to int, so the provider must return
                // COUNT as an Int32.
                return (int)cmd.ExecuteScalar() > 0;
            }
            finally
            {
                FreeConnection(cnn);
            }
        }

        /// <summary>
        /// Gets if holiday is enabled by date.
        /// </summary>
        /// <param name="dtDate">DateTime</param>
        /// <returns>true if the date is an enabled holiday.</returns>
        internal bool GetIsHolidayEnabled(DateTime dtDate)
        {
             IDbConnection cnn = CreateConnection("GetIsHolidayEnabled");
             string strWhere = FilterBuilder("dtDate", dtDate, OperatorsEnum.Equal);
             // Adds the enabled flag to the date filter with an AND, so the loop below sees only
             // enabled rows and repeats the same month-and-day or exact-date test as GetIsHoliday.
             strWhere = FilterBuilderConcat(strWhere, "bEnabledHoliday", 1, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
             string strSelect = CreateSELECTExpr("tblHolidays", strWhere);
             IDbCommand cmd = CreateCommand(strSelect, cnn);
             IDataReader dr = null;
             try
             {
                 dr = cmd.ExecuteReader();
                 while (dr.Read())
                 {
                     HolidayInfo hol = FillHolidayWithDataReader(dr);
                     if (hol.bEvery)
                     {
                         if (dtDate.Month == hol.dtDate.Month && dtDate.Day == hol.dtDate.Day)
                             return true;
                     }
                     else
                     {
                         if (hol.dtDate == dtDate)
                             return true;
                     }
                 }
                 return false;
             }
             finally
             {
                 if (dr != null) dr.Close();
                 FreeConnection(cnn);
             }
         }

        /// <summary>
        /// The interface argument is ignored; holidays use one id range whatever the caller.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
         {
             return GetFreeID();
         }

        public int GetFreeID()
        {
            // A result of 0 is taken by the insert methods to mean no id is free.
            return GetID("tblHolidays", "IdHoliday", MAX_Holidays, "");
        }

        /// <summary>
        /// Inserts a new holiday to the configuration database.
        /// </summary>
        /// <param name="hol">the new holiday entity</param>
        /// <returns>the id identity of the new holiday</returns>
        public int InsertHoliday(HolidayInfo hol)
         {
             IDbConnection cnn = CreateConnection("InsertHoliday");
             // The id is taken before the INSERT text is built, so the statement carries the new
             // id.
             hol.ID = GetFreeID();
             string strInsert = CreateINSERTExpr("tblHolidays", FillHolidayToHashTable(hol), true);
             List<DownloadInfo> lstEvents = new List<DownloadInfo>();
             try
             {
                 // When no id is free the method returns 0 without running the command; the
                 // connection is still freed and an empty event list is raised in the finally
                 // block.
                 if (hol.ID == 0)
                     return 0;
                 if (CreateCommand(strInsert, cnn).ExecuteNonQuery() > 0)
                 {
                     RaiseEntityChanged(hol, EntityAction.Insert, false);
                     List<DownloadInfo> lstCommands = new List<DownloadInfo>();
                     // One DownloadHoliday command per enabled panel, each addressed by its
                     // network and panel id; with no enabled panels the list is empty.
                     IEnumerable<BasePanelInfo> list = BaseDB<PanelsDB>.Instance.GetPanelsEnabled(true);
                     foreach (BasePanelInfo channelBasePanelInfo in list)
                     {
                         lstCommands.Add(new DownloadInfo(channelBasePanelInfo.IdNetwork, channelBasePanelInfo.ID, 
                             AC215Commands.DownloadHoliday, hol.ID, 0, 0));
                     }
                     // save to DC and write the DC to the channel
                     BaseDB<DownloadDB>.Instance.InsertDownload(lstCommands.ToArray(), lstEvents, list);
                     return hol.ID;
                 }
                 return 0;
             }
             finally
             {
                 FreeConnection(cnn);
                 // raise the downloads event async
                 BaseDB<DownloadDB>.Instance.RaiseDownloads(lstEvents, "InsertHoliday");
             }
         }

        /// <summary>
        /// Inserts a new holidays with id identity.
        /// </summary>
        /// <param name="holidayInfos">the info list to insert.</param>
        internal void InsertHolidaysWithID(HolidayInfo[] holidayInfos)
        {
            // Writes each holiday with the id it already carries, one statement per item on a
            // single command, with no duplicate check and no panel downloads; a failing insert
            // stops the loop and leaves earlier rows in place.
            using (IDbConnection iDbConnection = CreateConnection("InsertHolidaysWithID"))
            {
                using (IDbCommand iDbCommand = iDbConnection.CreateCommand())
                {
                    foreach (var holidayInfo in holidayInfos)
                    {
                        iDbCommand.CommandText = CreateINSERTExpr("tblHolidays", FillHolidayToHashTable(holidayInfo), true);
                        iDbCommand.ExecuteNonQuery();
                    }
                }
            }
        }

        public bool InsertHolidayObj(AxTraxHoliday[] holidays)
         {
             IDbConnection cnn = CreateConnection("InsertHolidayObj");
             // Reference time for moving past yearly holidays forward into the current or next
             // year.
             DateTime now = DateTime.Now; // Fix Date of last year Holidays that are of type Every year
             List<DownloadInfo> lstEvents = new List<DownloadInfo>();
             try
             {
                 // The enabled panels are read once and reused for every holiday in the batch and
                 // for the final InsertDownload call.
                 IEnumerable<BasePanelInfo> list = BaseDB<PanelsDB>.Instance.GetPanelsEnabled(true);
                 List<DownloadInfo> lstCommands = new List<DownloadInfo>();
                 foreach (AxTraxHoliday hol in holidays)
                 {
                     // An id of 0 means the caller supplied none, so a free one is requested;
                     // non-zero ids are kept as given.
                     if (hol.IdHoliday == 0)
                     {
                         var ind = GetFreeID();
                         // Returns as soon as ids run out; the rows already inserted in this
                         // call stay in the table and their downloads are queued first.
                         if (0 == ind)
                         {
                             BaseDB<DownloadDB>.Instance.InsertDownload(lstCommands.ToArray(), lstEvents, list);
                             return false;
                         }
                         hol.IdHoliday = ind;
                     }
                     // Every year
                     if (hol.bEvery && hol.dtDate < now)
                     {
                         // Rolls a past yearly date forward to its next yearly date: stored in
                         // year Y-2 with day-of-year 40 while today is day 100 of year Y, it moves
                         // 2+1 years to Y+1; with day-of-year 150 it moves 2+0 years to Y.
                         // Comparing day-of-year can be off by one around the leap day.
                         hol.dtDate = hol.dtDate.AddYears((now.Year - hol.dtDate.Year) + (hol.dtDate.DayOfYear >= now.DayOfYear ? 0 : 1));
                     }

                     // Holidays are skipped when one with the same description already exists; a
                     // null scalar is treated as a count of 0.
                     string strSelect = CreateSELECTCOUNTExpr("tblHolidays", FilterBuilder("tDescHoliday", hol.tDescHoliday, OperatorsEnum.Equal));
                     if (((int)(CreateCommand(strSelect, cnn).ExecuteScalar() ?? 0)) == 0)
                     {
                         // A second skip when the date is already a holiday; GetIsHoliday opens
                         // its own connection for this check.
                         if (!GetIsHoliday(hol.dtDate))
                         {
                             string strInsert = CreateINSERTExpr("tblHolidays", FillHolidayObjToHashTable(hol), true);
                             CreateCommand(strInsert, cnn).ExecuteNonQuery();
                             foreach (BasePanelInfo channelBasePanelInfo in list)
                             {
                                 lstCommands.Add(new DownloadInfo(channelBasePanelInfo.IdNetwork, channelBasePanelInfo.ID, 
                                     AC215Commands.DownloadHoliday, hol.ID, 0, 0));
                             }
                         }
                     }
                     // Yields the rest of the thread's time slice between items, so a long import
                     // lets other threads run.
                     Thread.Sleep(0);
                 }
                 // All queued commands for the batch are saved in one call, and true is returned
                 // even if every item was skipped.
                 BaseDB<DownloadDB>.Instance.InsertDownload(lstCommands.ToArray(), lstEvents, list);
                 return true;
             }
             finally
             {
                 FreeConnection(cnn);
                 // raise the downloads event async
                 BaseDB<DownloadDB>.Instance.RaiseDownloads(lstEvents, "InsertHolidayObj");
             }
         }

        /// <summary>
        /// Updates the specified holiday on the configuration database.
        /// </summary>
        /// <param name="hol">the new entity of holiday</param>
        public void UpdateHoliday(HolidayInfo hol)
         {
             IDbConnection cnn = CreateConnection("UpdateHoliday");
             string strWhere = FilterBuilder("IdHoliday", hol.ID, OperatorsEnum.Equal);
             string strUpdate = CreateUPDATEExpr("tblHolidays", strWhere, FillHolidayToHashTable(hol));
             List<DownloadInfo> lstEvents = new List<DownloadInfo>();
             try
             {
                 // Downloads and the change event follow only when a row was updated, so an
                 // unknown id changes nothing and queues nothing.
                 if (CreateCommand(strUpdate, cnn).ExecuteNonQuery() > 0)
                 {
                     RaiseEntityChanged(hol, EntityAction.Update, false);
                     IEnumerable<BasePanelInfo> list =
                         BaseDB<PanelsDB>.Instance.GetPanelsEnabled(true);
                     
                     List<DownloadInfo> lstCommands = new List<DownloadInfo>();
                     foreach (BasePanelInfo channelBasePanelInfo in list)
                     {
                         lstCommands.Add(new DownloadInfo(channelBasePanelInfo.IdNetwork, channelBasePanelInfo.ID, 
                             AC215Commands.DownloadHoliday, hol.ID, 0, 0));
                     }
                     // save to DC and write the DC to the channel
                     BaseDB<DownloadDB>.Instance.InsertDownload(lstCommands.ToArray(), lstEvents, list);
                 }
             }
             finally
             {
                 FreeConnection(cnn);
                 // raise the downloads event async
                 BaseDB<DownloadDB>.Instance.RaiseDownloads(lstEvents, "UpdateHoliday");
             }
         }

        /// <summary>
        /// Deletes the specified holiday on the configuration database.
        /// </summary>
        /// <param name="holNum">the number of the holiday to delete</param>
        public void DeleteHoliday(int holNum)
         {
             IDbConnection cnn = CreateConnection("DeleteHoliday");
             string strWhere = FilterBuilder("IdHoliday", holNum, OperatorsEnum.Equal);
             string strDelete = CreateDELETEExpr("tblHolidays", strWhere);
             List<DownloadInfo> lstEvents = new List<DownloadInfo>();
             try
             {
                 // The holiday is read before the delete so the change event carries its data; for
                 // a missing id this is the empty HolidayInfo, but then no row is deleted and no
                 // event is raised.
                 HolidayInfo hol = GetHolidayById(holNum);
                 if (CreateCommand(strDelete, cnn).ExecuteNonQuery() > 0)
                 {
                     RaiseEntityChanged(hol, EntityAction.Delete, false);
                     List<DownloadInfo> lstCommands = new List<DownloadInfo>();
                     IEnumerable<BasePanelInfo> list = BaseDB<PanelsDB>.Instance.GetPanelsEnabled(true);
                     foreach (BasePanelInfo channelBasePanelInfo in list)
                     {
                         lstCommands.Add(new DownloadInfo(channelBasePanelInfo.IdNetwork, channelBasePanelInfo.ID, 
                             AC215Commands.DownloadHoliday, holNum, 0, 0));
                     }

                     // save to DC and write the DC to the channel
                     BaseDB<DownloadDB>.Instance.InsertDownload(lstCommands.ToArray(), lstEvents, list);

                     // Records the delete in MessagesDB with both the localized and the English
                     // strings, each naming the holiday by its number.
                     BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strDelete, Strings.GetEngByName("strDelete"),
                                                          Strings.strHolidays, Strings.GetEngByName("strHolidays"),
                                                          Strings.strHolidays + " " + holNum.ToString(),
                                                          Strings.GetEngByName("strHolidays") + " " + holNum.ToString(), holNum);
                 }
             }
             finally
             {
                 FreeConnection(cnn);
                 // raise the downloads event async
                 BaseDB<DownloadDB>.Instance.RaiseDownloads(lstEvents, "DeleteHoliday");
             }
         }
    }
}
