/*
 * Maps track rows to DTTrackInfo objects and back, and applies the track rules for status,
 * deletion and update. A track's status comes from its patrolling plans: a plan with a real
 * timestamp counts as real, and a plan still at DEFAULT_DATE counts as planned. DeleteTrack and
 * UpdateTrack both compute that status first. They then either flag the track inactive, delete its
 * planned patrollings and row, or rewrite its tags. Linked patrols are then deleted or updated
 * through DTPatrolDB.Instance, and exceptions are caught and turned into return values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class DTTrackDB : BaseDB<DTTrackDB>, IDTTrack
    {

        /// <summary>
        /// Points names at the DTTrackNames singleton and registers this instance against
        /// DTTrackInfo before any read or write uses names.
        /// </summary>
        public DTTrackDB()
        {
            names = DTTrackNames.Instance;
            names.AddDal(typeof(DTTrackInfo), this);
        }

        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            var info = new DTTrackInfo();
            info.ID = GetDataReaderItemGeneric<int>(dr, names.GetIdName(), 0);
            info.tDesc = GetDataReaderItemGeneric<string>(dr, "tDTTrackDesc", string.Empty);

            // Only the time of day is kept. A missing value comes back as MinValue and is replaced
            // by the current moment, so an empty column read at 14:05 yields 14:05.
            DateTime availableFromDT = GetDataReaderItemGeneric<DateTime>(dr, "dtAvailableFrom", DateTime.MinValue);
            if (availableFromDT == DateTime.MinValue)
                availableFromDT = DateTime.Now;

            info.dtAvailableFrom = availableFromDT.TimeOfDay;
            info.bValidTime = GetDataReaderItemGeneric<bool>(dr, "bValidTime", false);
            
            // Same rule as the start time: a missing end time becomes the current time of day.
            DateTime availableUntilDT = GetDataReaderItemGeneric<DateTime>(dr, "dtAvailableUntil", DateTime.MinValue);
            if (availableUntilDT == DateTime.MinValue)
                availableUntilDT = DateTime.Now;

            info.dtAvailableUntil = availableUntilDT.TimeOfDay;
            info.IsActive = GetDataReaderItemGeneric<bool>(dr, "bIsActive", true);

            info.TrackTagList = new List<DTTrackTagInfo>();
            // Loads the tags linked to this track, ordered by IndexInTrack, so stored indexes 3,
            // 1, 2 are added as 1, 2, 3; each track read issues this extra query.
            var sortedEntityList = GetEntitiesByOtherEntityId<DTTrackTagInfo, DTTrackInfo>(info.ID).OrderBy(t => t.IndexInTrack);
            foreach (BaseEntityInfo entityInfo in sortedEntityList)
            {
                info.TrackTagList.Add((DTTrackTagInfo)entityInfo);
            }
            return info;
        }

        /// <summary>
        /// Only the track's own columns are written; TrackTagList is left out because tags are
        /// saved as separate rows, as UpdateTrack does.
        /// </summary>
        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            DTTrackInfo trackInfo = (DTTrackInfo)info;

            Hashtable hash = new Hashtable();
            AddObj2Hash(hash, DTTrackNames.Instance.GetIdName(), trackInfo.ID);
            AddObj2Hash(hash, "tDTTrackDesc", trackInfo.tDesc);
            AddObj2Hash(hash, "dtAvailableFrom", trackInfo.dtAvailableFrom);
            AddObj2Hash(hash, "bValidTime", trackInfo.bValidTime);
            AddObj2Hash(hash, "dtAvailableUntil", trackInfo.dtAvailableUntil);
            AddObj2Hash(hash, "bIsActive", trackInfo.IsActive);
            return hash;
        }

        static int counter = 0;
        /// <summary>
        /// Both kinds of plan present gives InBothMode, only real gives InReportMode, only planned
        /// gives InPlanMode, and none gives InNoMode; an exception gives NONE.
        /// </summary>
        public DTEntityStatus GetTrackStatus(DTTrackInfo trackInfo)
        {
            try
            {
                var patrollings = GetEntitiesByOtherEntityId<DTPatrollingPlanInfo, DTTrackInfo>(trackInfo.ID);
                var realPatrollings = patrollings.Where(p => p.dtRealTimeStamp != BaseEntityInfo.DEFAULT_DATE).ToArray();
                var plannedPatrollings = patrollings.Where(p => p.dtRealTimeStamp == BaseEntityInfo.DEFAULT_DATE).ToArray();

                if (realPatrollings.Length != 0 && plannedPatrollings.Length != 0)
                    return DTEntityStatus.InBothMode;
                if (realPatrollings.Length != 0 && plannedPatrollings.Length == 0)
                    return DTEntityStatus.InReportMode;
                if (realPatrollings.Length == 0 && plannedPatrollings.Length != 0)
                    return DTEntityStatus.InPlanMode;
                if (realPatrollings.Length == 0 && plannedPatrollings.Length == 0)
                    return DTEntityStatus.InNoMode;

                return DTEntityStatus.NONE;
            }
            catch (Exception ex) { return DTEntityStatus.NONE; }
        }

        /// <summary>
        /// The outcome depends on the status. Report or both: the track is kept and saved with
        /// IsActive false. Plan or both: each planned patrolling is deleted and real ones stay. No
        /// mode or plan: the track row is deleted. For example, InBothMode deactivates the track
        /// and removes only its planned patrollings. Patrols are deleted in every case, and the
        /// result is false only on an exception.
        /// </summary>
        public bool DeleteTrack(DTTrackInfo track)
        {
            try
            {
                // Delete track according to approprate rule.
                // Check if track is related to something.
                // If it is related you can't delete this track.
                // - Related entities are patrol, and patrolling.
                // Check real and plan and entity status

                DTPatrolDataInfo[] reports = GetEntitiesByOtherEntityId<DTPatrolDataInfo, DTTrackInfo>(track.ID);
                // Patrols and patrollings are fetched before any deletion, so later steps work on
                // the links as they were on entry.
                DTPatrolInfo[] patrols = GetEntitiesByOtherEntityId<DTPatrolInfo, DTTrackInfo>(track.ID);
                var patrollings = GetEntitiesByOtherEntityId<DTPatrollingPlanInfo, DTTrackInfo>(track.ID);
                var plannedPatrollings = patrollings.Where(p => p.dtRealTimeStamp == DTPatrollingPlanDB.DEFAULT_DATE).ToArray();

                DTEntityStatus status = GetTrackStatus(track);

                // Deactive
                if (status == DTEntityStatus.InReportMode || status == DTEntityStatus.InBothMode)
                {   
                    // Actually the track would not be deleted, just flag as not active.
                    track.IsActive = false;
                    UpdateEntity(track);
                }

                if (status == DTEntityStatus.InPlanMode || status == DTEntityStatus.InBothMode)
                {
                    // Delete all planned patrollings
                    foreach (DTPatrollingPlanInfo patrolingPlanInfo in plannedPatrollings)
                    {
                        DTPatrollingPlanDB.Instance.DeletePatrolingPlan(patrolingPlanInfo);
                    }
                }


                if (status == DTEntityStatus.InNoMode || status == DTEntityStatus.InPlanMode)
                {
                    DeleteEntity<DTTrackInfo>(track.ID);
                }

                // Delete all patrols
                if (patrols != null && patrols.Length != 0)
                {
                    foreach (DTPatrolInfo p in patrols)
                    {
                        DTPatrolDB.Instance.DeletePatrol(p);
                    }
                }

                return true;
            }
            catch (Exception ex) { return false; }
        }

        public DTTrackInfo UpdateTrack(DTTrackInfo track)
        {
            try
            {
                var patrols = GetEntitiesByOtherEntityId<DTPatrolInfo, DTTrackInfo>(track.ID);
                // The stored copy supplies both the comparison for isDifferent and the old tag
                // list deleted below; the method returns the passed track, or null on an
                // exception.
                var dbTrack = GetEntityById<DTTrackInfo>(track.ID);

                // New track will always be different. because of the track key.
                bool isDifferent = !track.Equals(dbTrack);

                // Compute track status
                DTEntityStatus status = GetTrackStatus(track);

                // If the track is in report/both state, it is only flagged as not active.
                if (status == DTEntityStatus.InReportMode || status == DTEntityStatus.InBothMode)
                {
                    // A track with real reports is not edited; it is only saved as inactive, and
                    // its stored tags stay as they are.
                    track.IsActive = false;
                    UpdateEntity(track);
                }
                else if (isDifferent)
                {
                    // The row is saved first, then tags are replaced wholesale: every stored tag
                    // is deleted and the incoming list is inserted afresh.
                    UpdateEntity(track);
                    var trackTags = track.TrackTagList.ToArray();
                    var trackTagsInDB = dbTrack.TrackTagList.ToArray();

                    // Delete old track tags
                    foreach (DTTrackTagInfo trackTag in trackTagsInDB)
                    {
                        DeleteEntity<DTTrackTagInfo>(trackTag.ID);
                    }

                    // Insert track tags
                    int indexInTrack = 1;
                    // Renumbers by list position from 1, so three tags get 1, 2, 3 whatever they
                    // held before; a tag with DTTrackId 0 is bound to this track.
                    foreach (DTTrackTagInfo trackTagInfo in trackTags)
                    {
                        if (trackTagInfo.DTTrackId == 0)
                            trackTagInfo.DTTrackId = track.ID;

                        trackTagInfo.IndexInTrack = indexInTrack++;
                    }

                    InsertEntities<DTTrackTagInfo>(trackTags);
                }

                // Update patrols
                foreach (DTPatrolInfo patrol in patrols)
                {
                    // Patrols are updated in order after the track; the first false result skips
                    // the rest, and the track is still returned.
                    bool retVal = DTPatrolDB.Instance.UpdatePatrol(patrol);
                    if (!retVal)
                        return track;
                }

                return track;
            }
            catch (Exception ex) { return null; }
        }

        /// <summary>
        /// True when both tracks share ID, bValidTime and both availability times, so only the
        /// description, activity flag or tags differ; an exception gives false.
        /// </summary>
        private bool IfOnlyDescChange(DTTrackInfo sourceTrack, DTTrackInfo dbTrack)
        {
            try
            {
                bool result = true;

                // We change only description
                if (sourceTrack.ID != dbTrack.ID ||
                    sourceTrack.bValidTime != dbTrack.bValidTime ||
                    sourceTrack.dtAvailableFrom != dbTrack.dtAvailableFrom ||
                    sourceTrack.dtAvailableUntil != dbTrack.dtAvailableUntil)
                    result = false;

                return result;
            }
            catch (Exception ex) { return false; }
        }
    }
}
