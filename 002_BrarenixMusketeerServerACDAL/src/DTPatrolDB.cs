/*
 * Stores patrol records and generates their timed patrolling plans, one plan row for each tag of
 * the patrol's track. The constructor registers this data layer with the names singleton. If any
 * patrol exists, it builds plans for tomorrow and starts an hourly timer whose handler builds them
 * again only during the 23:00 hour. FillPatrollingPlan lays out each active patrol's tags in track
 * order with cumulative intervals, skips patrols already planned for the target day, and inserts
 * rows when the patrol's routine falls on that day. Insert, update and delete keep the plan table
 * in step, and they start or stop the shared timer as patrols appear or disappear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using System.Linq;
using System.Timers;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Digital Scheduling - Patrol class 
    /// </summary>
    public class DTPatrolDB : BaseDB<DTPatrolDB>, IDTPatrol, IGenOperation, IACComm, IDisposable
    {
        /// <summary>
        /// Hourly timer driving AutoPlanningSchedule; shared by the constructor, InsertPatrol,
        /// DeletePatrol and Dispose.
        /// </summary>
        private Timer _patrollingPlanSpreadTimer;
        
        public DTPatrolDB()
        {
            names = DTPatrolNames.Instance;
            names.AddDal(typeof(DTPatrolInfo), this);
            // 3600000 ms is one hour, so the handler sees roughly one tick inside each clock hour.
            _patrollingPlanSpreadTimer = new Timer(3600000);
            _patrollingPlanSpreadTimer.Elapsed += AutoPlanningSchedule;
            // When no patrol exists, or the count fails and returns 0, nothing is planned and the
            // timer stays stopped until InsertPatrol starts it.
            if (CheckIfPatrolExist() > 0)
            {
                FillPatrollingPlan();
                _patrollingPlanSpreadTimer.Start();
            }
        }

        /// <summary>
        /// With UpdateImmediately false, plans are built for tomorrow; with true, for today, which
        /// insert and update use so a changed patrol has plans at once.
        /// </summary>
        private void FillPatrollingPlan(bool UpdateImmediately = false)
        {
            try
            {
                bool exist = false;
                
                // Example: called on 10 March without the flag, the target is 11 March 00:00; with
                // the flag it is 10 March 00:00.
                DateTime tomorrowDate = !UpdateImmediately ? DateTime.Today.AddDays(1) : DateTime.Today;

                // All patrols are loaded and filtered in memory; inactive patrols get no plans.
                DTPatrolInfo[] patrols = GetEntitys<DTPatrolInfo>().Where(p => p.IsActive == true).ToArray();
                // Existing plans at or after the target midnight, used only for the duplicate
                // check below.
                DTPatrollingPlanInfo[] patrolingPlans = GetEntitys<DTPatrollingPlanInfo>().Where(p => p.dtTimeStamp >= tomorrowDate).ToArray();

                if (patrols != null && patrols.Length != 0)
                {
                    for (int index = 0; index < patrols.Length; index++)
                    {
                        DTPatrolInfo patrol = patrols[index];

                        // An active patrol whose track has no tags, or whose track has the
                        // bValidTime flag set (no timed plan is built for it below), gets no
                        // schedule; the patrols after it in the array are still scheduled this run.
                        if (patrol.IdDTTrack.TrackTagList == null || patrol.IdDTTrack.TrackTagList.Count < 1 || patrol.IdDTTrack.bValidTime) continue;

                        // One slot per tag; each slot is filled in the loop below because such
                        // tracks were filtered out earlier.
                        DTPatrollingPlanInfo[] currentSchedule = new DTPatrollingPlanInfo[patrol.IdDTTrack.TrackTagList.Count];

                        int tagIndex = 0;

                        // Tags are taken in IndexInTrack order, so each timestamp builds on the
                        // previous tag's.
                        foreach (DTTrackTagInfo trackTag in patrol.IdDTTrack.TrackTagList.OrderBy(t => t.IndexInTrack))
                        {
                            DTPatrollingPlanInfo currentPlan = new DTPatrollingPlanInfo();
                            currentPlan.tDesc = patrol.tDesc;
                            currentPlan.IdDTTag = trackTag.IdDTTag;
                            currentPlan.IdDTTrack = patrol.IdDTTrack;
                            // The plan carries the patrol's ID, which the duplicate check and
                            // InsertPatrol's ID collision check both rely on.
                            currentPlan.ID = patrol.ID;
                            // A default real timestamp marks the plan as not yet carried out;
                            // status, update and delete treat such plans as pending.
                            currentPlan.dtRealTimeStamp = DTPatrollingPlanDB.DEFAULT_DATE;

                            // Always true here: a track with the bValidTime flag set was skipped
                            // above, so every slot gets its plan.
                            if (!patrol.IdDTTrack.bValidTime)
                            {
                                if (tagIndex == 0)
                                {
                                    // Only hours and minutes of the available-from time are used,
                                    // e.g. 08:30:45 gives tomorrow at 08:30.
                                    currentPlan.dtTimeStamp = tomorrowDate.AddHours(patrol.dtAvailableFrom.TimeOfDay.Hours).AddMinutes(patrol.dtAvailableFrom.TimeOfDay.Minutes);
                                }
                                else
                                {
                                    // Each later tag is offset from the previous one by its own
                                    // interval, e.g. start 08:30, intervals 15 then 10 give 08:45
                                    // and 08:55; the first tag's interval is not used.
                                    currentPlan.dtTimeStamp = currentSchedule[tagIndex - 1].dtTimeStamp.AddMinutes(trackTag.iInterval);
                                }
                                currentSchedule[tagIndex] = currentPlan;
                            }

                            tagIndex++;
                        }

                        // Whole days from the patrol date to the target date, e.g. patrol date 1
                        // March and target 15 March give 14, which matches both the weekly and the
                        // two-week routine.
                        int patrolDays = (tomorrowDate - patrol.dtPatrolDate.Date).Days;

                        //validate that this patrol plan does not exist in a patrol plan
                        for (int patrolingPlanIndex = 0; patrolingPlanIndex < currentSchedule.Length; patrolingPlanIndex++)
                        {
                            DTPatrollingPlanInfo plan = currentSchedule[patrolingPlanIndex];
                            // A match needs the same patrol, tag, track and exact timestamp; one
                            // matching slot marks the whole patrol as already planned, so repeated
                            // calls for the same day insert nothing twice.
                            DTPatrollingPlanInfo db = patrolingPlans.Where(p => p.ID == plan.ID && p.IdDTTag == plan.IdDTTag && p.IdDTTrack.ID == plan.IdDTTrack.ID && p.dtTimeStamp == plan.dtTimeStamp).FirstOrDefault();

                            if (db != null)
                            {
                                exist = true;
                                break;
                            }
                        }


                        // exist is shared across the loop, so it is reset before moving to the
                        // next patrol.
                        if (exist)
                        {
                            exist = false;
                            continue;
                        }

                        // A routine value without a case here inserts nothing.
                        switch (patrol.IdDTPatrolRoutine)
                        {
                            //Fill with one time occurence
                            case DTPatrolingRoutine.Once:
                                // A one-time patrol is planned only when its date is the target
                                // date itself.
                                if (patrol.dtPatrolDate.Date == tomorrowDate)
                                {
                                    try
                                    {
                                        // An insert failure is logged and the loop continues with
                                        // the next patrol, so one bad patrol does not block the
                                        // rest.
                                        InsertEntities(currentSchedule);
                                    }
                                    catch (Exception e)
                                    {
                                        RILCommonDebug.ErrorLog(e, true);
                                    }
                                }
                                break;
                            //Fill schedule for all days
                            case DTPatrolingRoutine.Daily:
                                {
                                    try
                                    {
                                        InsertEntities(currentSchedule);
                                    }
                                    catch (Exception e)
                                    {
                                        RILCommonDebug.ErrorLog(e, true);
                                    }
                                    break;
                                }

                            //Fill schedule for all weeks
                            case DTPatrolingRoutine.Weekly:
                                {
                                    // Weekly: the target day is a whole number of weeks from the
                                    // patrol date.
                                    if (patrolDays % 7 == 0)
                                    {
                                        try
                                        {
                                            InsertEntities(currentSchedule);
                                        }
                                        catch (Exception e)
                                        {
                                            RILCommonDebug.ErrorLog(e, true);
                                        }
                                    }
                                }
                                break;

                            //Fill schedule for all two weeks
                            case DTPatrolingRoutine.EveryTwoWeeks:
                                {
                                    // Every two weeks: e.g. 14 or 28 days after the patrol date,
                                    // not 7 or 21.
                                    if (patrolDays % 14 == 0)
                                    {
                                        try
                                        {
                                            InsertEntities(currentSchedule);
                                        }
                                        catch (Exception e)
                                        {
                                            RILCommonDebug.ErrorLog(e, true);
                                        }
                                    }

                                    break;
                                }

                            //Fill schedule for all months
                            case DTPatrolingRoutine.Monthly:
                                {
                                    // Fires every month on the day of the month of the patrol date.
                                    if (patrol.dtPatrolDate.Date.Day == tomorrowDate.Day)
                                    {
                                        try
                                        {
                                            InsertEntities(currentSchedule);
                                        }
                                        catch (Exception e)
                                        {
                                            RILCommonDebug.ErrorLog(e, true);
                                        }
                                    }
                                }
                                break;

                            //Fill schedule for all year
                            case DTPatrolingRoutine.Yearly:
                                {
                                    // Fires every year on the day and month of the patrol date.
                                    if (patrol.dtPatrolDate.Date.Day == tomorrowDate.Day && patrol.dtPatrolDate.Date.Month == tomorrowDate.Month)
                                    {
                                        try
                                        {
                                            InsertEntities(currentSchedule);
                                        }
                                        catch (Exception e)
                                        {
                                            RILCommonDebug.ErrorLog(e, true);
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                }

            }
            catch (Exception)
            {
                // Errors outside the per-insert handlers reach the caller; the timer handler logs
                // them, while the constructor, InsertPatrol and UpdatePatrol convert them to their
                // own failure results.
                throw;
            }
        }


        /// <summary>
        /// Timer handler; ticks outside the 23:00 hour do nothing, so tomorrow's plans are built
        /// late in the evening.
        /// </summary>
        public void AutoPlanningSchedule(Object source, ElapsedEventArgs e)
        {
            try
            {
                // Local clock hour; the duplicate check in FillPatrollingPlan keeps a second tick
                // in the same hour from inserting again.
                if (DateTime.Now.Hour == 23)
                {
                    FillPatrollingPlan();
                }
            }
            catch (Exception exception)
            {
                // Logged rather than thrown, so the timer keeps running after a failed run.
                RILCommonDebug.ErrorLog(exception, true);
            }
        }

        /// <summary>
        /// Filled the object DTDTPatrolInfo from DataReader.
        /// Assume the caller already called it with the Index in the right order.
        /// </summary>
        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            DTPatrolInfo entity = new DTPatrolInfo();
            // The ID column name comes from the names singleton; a missing value falls back to 0.
            entity.ID = GetDataReaderItemGeneric(dr, names.GetIdName(), 0);
            entity.tDesc = GetDataReaderItemGeneric(dr, "tDescPatrol", String.Empty);
            entity.dtPatrolDate = GetDataReaderItemGeneric(dr, "dtPatrolDate", new DateTime());
            // Loads the full track entity, whose tag list and times FillPatrollingPlan relies on.
            entity.IdDTTrack = GetEntityById<DTTrackInfo>(GetDataReaderItemGeneric(dr, "IdDTTrack", 0));
            entity.IdDTPatrolRoutine = (DTPatrolingRoutine) GetDataReaderItemGeneric(dr, "IdDTPatrolRoutine", 0);
            // The available times come from the track's time spans placed on today's date, not
            // from this patrol's own columns.
            entity.dtAvailableFrom = DateTime.Today.Add(entity.IdDTTrack.dtAvailableFrom);
            entity.dtAvailableUntil = DateTime.Today.Add(entity.IdDTTrack.dtAvailableUntil);
            // A missing active flag counts as active.
            entity.IsActive = GetDataReaderItemGeneric(dr, "bIsActive", true);
            return entity;
        }

        /// <summary>
        /// Convert a given info object to a map HashTable by the columns name.
        /// </summary>
        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            DTPatrolInfo entity = info as DTPatrolInfo;
            Hashtable hash = new Hashtable();
            // Keys are column names, matching those read in FillWithDataReader.
            AddObj2Hash(hash, DTPatrolNames.Instance.GetIdName(), entity.ID);
            AddObj2Hash(hash, "tDescPatrol", entity.tDesc);
            AddObj2Hash(hash, "dtPatrolDate", entity.dtPatrolDate);
            // Only the track's ID is stored; the track itself is not written.
            AddObj2Hash(hash, "IdDTTrack", entity.IdDTTrack.ID);
            // The stored available times are the track's time spans, not the patrol's DateTime
            // values.
            AddObj2Hash(hash, "dtAvailableFrom", entity.IdDTTrack.dtAvailableFrom);
            AddObj2Hash(hash, "dtAvailableUntil", entity.IdDTTrack.dtAvailableUntil);
            AddObj2Hash(hash, "IdDTPatrolRoutine", entity.IdDTPatrolRoutine);
            AddObj2Hash(hash, "bIsActive", entity.IsActive);
            return hash;
        }

        /// <summary>
        /// Check if there are patrol exist
        /// </summary>
        /// <returns>return 0 if error has occured, otherwise return the count of patrol</returns>
        private int CheckIfPatrolExist()
        {
            try
            {
                // Counts every patrol, active or not, so inactive patrols alone keep the timer
                // running.
                int patrolCount = GetEntityCount<DTPatrolInfo>();
                return patrolCount;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Get the patrolling plan status of a patrol
        /// </summary>
        /// <param name="patrolInfo">DTPatrolInfo</param>
        /// <returns></returns>
        public DTEntityStatus GetPatrolingPlanStatus(DTPatrolInfo patrolInfo)
        {
            try
            {
                // All plans linked to this patrol.
                DTPatrollingPlanInfo[] patrollingPlanArray = GetEntitiesByOtherEntityId<DTPatrollingPlanInfo, DTPatrolInfo>(patrolInfo.ID);
                // Plans with a real timestamp set have been carried out.
                DTPatrollingPlanInfo[] patrollingPlanArrayWithHistory = patrollingPlanArray.Where(p => p.dtRealTimeStamp != BaseEntityInfo.DEFAULT_DATE).ToArray();
                // The other plans are still pending.
                DTPatrollingPlanInfo[] patrollingPlanArrayWithOutHistory = patrollingPlanArray.Where(p => p.dtRealTimeStamp == BaseEntityInfo.DEFAULT_DATE).ToArray();

                // The four checks cover every combination of carried-out and pending plans.
                if (patrollingPlanArrayWithHistory.Length != 0
                    && patrollingPlanArrayWithOutHistory.Length != 0)
                {
                    // Example: one plan done and one pending gives InBothMode.
                    return DTEntityStatus.InBothMode;
                }

                if (patrollingPlanArrayWithHistory.Length != 0
                    && patrollingPlanArrayWithOutHistory.Length == 0)
                {
                    return DTEntityStatus.InReportMode;
                }

                if (patrollingPlanArrayWithHistory.Length == 0
                    && patrollingPlanArrayWithOutHistory.Length != 0)
                {
                    return DTEntityStatus.InPlanMode;
                }

                if (patrollingPlanArrayWithHistory.Length == 0
                    && patrollingPlanArrayWithOutHistory.Length == 0)
                {
                    return DTEntityStatus.InNoMode;
                }

            }
            catch (Exception)
            {
                // Any failure while loading or filtering yields NONE instead of an exception.
                return DTEntityStatus.NONE;
            }

            return DTEntityStatus.NONE;
        }

        /// <summary>
        /// Selects distinct IdDTExpectedPatrol equal to id, so the result is either empty or holds
        /// just id; callers can use it as an existence test.
        /// </summary>
        internal int[] GetPatrolingDataExpected(int id)
        {
            var conn = CreateConnection("GetPatrolingDataExpected");
            List<int> patrols = new List<int>();

            // The id is an int, so it is concatenated straight into the statement text.
            String sql = "SELECT DISTINCT IdDTExpectedPatrol FROM  dbo.tblDTPatrolData " +
                         "WHERE (IdDTExpectedPatrol = " + id + ")";

            IDbCommand cmd = CreateCommand(sql, conn);
            IDataReader dataReader = null;

            try
            {
                dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    patrols.Add((int)dataReader["IdDTExpectedPatrol"]);
                }
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                FreeConnection(conn);
            }
            return patrols.ToArray();
        }

        /// <summary>
        /// Inserts the patrol, moves its ID if plan rows already use that ID, then builds today's
        /// plans.
        /// </summary>
        public DTPatrolInfo InsertPatrol(DTPatrolInfo patrol)
        {
            DTPatrolInfo patrolInsert = new DTPatrolInfo();
            try
            {
                patrolInsert = InsertReturnEntity(patrol);

                // An ID of 0 means the insert produced no row, so no renumbering or planning takes
                // place.
                if (patrolInsert.ID != 0)
                {
                    // Plan rows carry patrol IDs, and DeletePatrol keeps carried-out plans, so a
                    // reused ID could pick up an old patrol's plans.
                    int[] patrolIds = GetEntitys<DTPatrollingPlanInfo>().Select(p => p.ID).Distinct().ToArray();

                    if (patrolIds != null && patrolIds.Length > 0 && patrolIds.Contains(patrolInsert.ID))
                    {
                        //the id of the patrol is exist in the patroling table
                        int newId = patrolIds.Max() + 1;
                        //update with new ID
                        IDbConnection conn = null;
                        
                        try
                        {
                            conn = CreateConnection("InsertPatrol");
                            String sql = "UPDATE dbo.tblDTPatrol " +
                                         "SET IdDTPatrol = " + newId +
                                         " WHERE (IdDTPatrol = " + patrolInsert.ID + " )";

                            IDbCommand cmd = CreateCommand(sql, conn);

                            // The returned entity's ID changes only if the update touched a row.
                            if (cmd.ExecuteNonQuery() > 0)
                            {
                                patrolInsert.ID = newId;
                            }
                        }
                        finally
                        {
                            FreeConnection(conn);
                        }
                    }

                    // Restarts the timer stopped when the last patrol was deleted or never started
                    // at construction.
                    if (!_patrollingPlanSpreadTimer.Enabled)
                        _patrollingPlanSpreadTimer.Start();

                    // Builds today's plans right away; tomorrow's follow from the 23:00 tick.
                    FillPatrollingPlan(true);
                }

                return patrolInsert;
            }
            catch (Exception)
            {
                // Returns whatever patrolInsert holds when the failure happened, so a failure
                // after insertion still returns the inserted entity.
                return patrolInsert;
            }
        }


        /// <summary>
        /// Deletes the patrol's pending plans, then the patrol; carried-out plans stay in the
        /// table.
        /// </summary>
        public bool DeletePatrol(DTPatrolInfo patrol)
        {
            try
            {
                DTPatrollingPlanInfo[] patrolingPlanArray = GetEntitiesByOtherEntityId<DTPatrollingPlanInfo, DTPatrolInfo>(patrol.ID);
                DTPatrollingPlanInfo[] patrolingPlanArrayWithOutHistory = patrolingPlanArray.Where(p => p.dtRealTimeStamp == BaseEntityInfo.DEFAULT_DATE).ToArray();

                if (patrolingPlanArrayWithOutHistory != null)
                {
                    foreach (var patrollingPlanInfo in patrolingPlanArrayWithOutHistory)
                    {
                        // Each plan is deleted through the plan data layer's singleton, one at a
                        // time.
                        bool val = BaseDB<DTPatrollingPlanDB>.Instance.DeletePatrolingPlan(patrollingPlanInfo);

                        if (!val)
                        {
                            // The first failed plan deletion returns false, leaving the patrol and
                            // any remaining plans in place.
                            return val;
                        }
                    }
                }

                DeleteEntity<DTPatrolInfo>(patrol.ID);

                // Stops the timer once the last patrol is gone, so no empty planning runs occur.
                if (_patrollingPlanSpreadTimer.Enabled && CheckIfPatrolExist() == 0)
                    _patrollingPlanSpreadTimer.Stop();

                return true;
            }
            catch (Exception)
            {
                // Any exception, including from the patrol deletion, reports false.
                return false;
            }
        }

        /// <summary>
        /// True when every compared field matches, so only fields left out of the comparison, such
        /// as the description or the active flag, differ.
        /// </summary>
        private bool IfOnlyDescChange(DTPatrolInfo sourcePatrol, DTPatrolInfo dbPatrol)
        {
            try
            {
                bool val = true;
                if (!(sourcePatrol.ID == dbPatrol.ID
                    && sourcePatrol.IdDTPatrolRoutine == dbPatrol.IdDTPatrolRoutine
                    && sourcePatrol.IdDTTrack.ID == dbPatrol.IdDTTrack.ID
                    && sourcePatrol.dtPatrolDate == dbPatrol.dtPatrolDate
                    && sourcePatrol.dtAvailableFrom == dbPatrol.dtAvailableFrom
                    && sourcePatrol.dtAvailableUntil == dbPatrol.dtAvailableUntil))
                {
                    val = false;
                }

                return val;
            }
            catch (Exception)
            {
                // An exception, such as a patrol without a track, is treated as a real change,
                // sending the caller down the full update path.
                return false;
            }
        }

        /// <summary>
        /// Deletes plans dated on a day after the latest read timestamp in patrolDataList; plans on
        /// that same day or earlier stay.
        /// </summary>
        private bool HandlePatrollingPlanWithHistory(DTPatrollingPlanInfo[] pPlansArray, List<DTPatrolDataInfo> patrolDataList)
        {
            try
            {
                // Example: latest read on 12 March 14:00 deletes plans from 13 March onward; an
                // empty list throws here and the method returns false.
                DateTime latestPatrolDataDate = patrolDataList.OrderByDescending(t => t.dtReadTimeStamp).First().dtReadTimeStamp;

                List<DTPatrollingPlanInfo> pPlansWithDateAfterPatrolData = pPlansArray.Where(pPlan => pPlan.dtTimeStamp.Date > latestPatrolDataDate.Date).ToList();

                if (pPlansWithDateAfterPatrolData != null && pPlansWithDateAfterPatrolData.Count > 0)
                {
                    foreach (var patrollingPlanInfo in pPlansWithDateAfterPatrolData)
                    {
                        bool val = BaseDB<DTPatrollingPlanDB>.Instance.DeletePatrolingPlan(patrollingPlanInfo);

                        if (!val)
                        {
                            // The first failed deletion stops the loop and returns false.
                            return val;
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Description-only edits just update the row; other changes also replace pending plans
        /// when there are any.
        /// </summary>
        public bool UpdatePatrol(DTPatrolInfo patrol)
        {
            try
            {
                // Reads the stored version to compare against the incoming one.
                DTPatrolInfo dbPatrol = GetEntityById<DTPatrolInfo>(patrol.ID);

                //only the description changed
                if (IfOnlyDescChange(patrol, dbPatrol))
                {
                    UpdateEntity(patrol);
                    return true;
                }

                // Plans already carried out are excluded below and keep their history.
                DTPatrollingPlanInfo[] patrolingPlanArray = GetEntitiesByOtherEntityId<DTPatrollingPlanInfo, DTPatrolInfo>(patrol.ID);
                DTPatrollingPlanInfo[] patrolingPlanArrayWithOutHistory = patrolingPlanArray.Where(p => p.dtRealTimeStamp == BaseEntityInfo.DEFAULT_DATE).ToArray();

                //delete the planned items that have no history
                if (patrolingPlanArrayWithOutHistory != null && patrolingPlanArrayWithOutHistory.Length != 0)
                {
                    foreach (var patrollingPlanInfo in patrolingPlanArrayWithOutHistory)
                    {
                        bool val = BaseDB<DTPatrollingPlanDB>.Instance.DeletePatrolingPlan(patrollingPlanInfo);

                        if (!val)
                        {
                            // A failed deletion returns false before the patrol itself is updated.
                            return val;
                        }
                    }

                    // Saved before rebuilding, so FillPatrollingPlan loads the new values.
                    UpdateEntity(patrol);
                    // Pending plans for today that were deleted above are rebuilt with the new
                    // values, as well as tomorrow's.
                    FillPatrollingPlan(true);
                    FillPatrollingPlan();
                }
                else //there are history planing
                {
                    // With no pending plans, only the row is updated; new plans come from the next
                    // 23:00 tick or a later update.
                    UpdateEntity(patrol);
                }
                
                return true;
            }
            catch (Exception)
            {
                // Any exception reports false; earlier deletions or updates are not undone here.
                return false;
            }
        }

        #region Implementation of IDisposable

        /// <summary>
        /// Stops the timer before disposing it, so no further planning ticks run.
        /// </summary>
        public void Dispose()
        {
            if (_patrollingPlanSpreadTimer != null)
            {
                _patrollingPlanSpreadTimer.Stop();
                _patrollingPlanSpreadTimer.Dispose();                
            }
        }

        #endregion
    }
}
