/*
 * Maps tag rows to DTTagInfo and back to a column-keyed Hashtable, reports a tag's status, and
 * deletes tags. GetTagStatus checks whether any patrol data and any patrolling plan refer to the
 * tag. DeleteTag deactivates the tag if patrol data refers to it, removes it otherwise, and then
 * passes each track linked to the tag to DTTrackDB.DeleteTrack.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL {
    public class DTTagDB : BaseDB<DTTagDB>, IDTTag {
        public DTTagDB() {
            // Set the names.
            names = DTTagNames.Instance;
            // Set the Type <-> DAL relationship
            names.AddDal(typeof(DTTagInfo), this);
        }

        public override BaseEntityInfo FillWithDataReader(IDataReader dr) {
            DTTagInfo dti = new DTTagInfo();
            dti.ID = GetDataReaderItemGeneric<int>(dr, names.GetIdName(), 0);
            dti.tDesc = GetDataReaderItemGeneric<string>(dr, "tDTTagDesc", string.Empty);
            dti.iColor = GetDataReaderItemGeneric<int>(dr, "iColor", 0);
            dti.tLocation = GetDataReaderItemGeneric<string>(dr, "tLocation", string.Empty);
            dti.WalletID = GetDataReaderItemGeneric<int>(dr, "WalletID", 0);
            dti.IndexInWallet = GetDataReaderItemGeneric<int>(dr, "IndexInWallet", 0);
            dti.DigitalTagID = GetDataReaderItemGeneric<int>(dr, "DigitalTagID", 0); ;
            dti.eventName = GetDataReaderItemGeneric<string>(dr, "eventName", string.Empty);
            // When bIsActive is missing the tag counts as active. When IdDTTagType is missing the
            // tag type is Card.
            dti.IsActive = GetDataReaderItemGeneric<bool>(dr, "bIsActive", true);
            dti.IdDTTagType = GetDataReaderItemGeneric<DTTagType>(dr, "IdDTTagType", DTTagType.Card);

            return dti;
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info) {
            DTTagInfo dti = (DTTagInfo)info;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            AddObj2Hash(ht, DTTagNames.Instance.GetIdName(), dti.ID);
            AddObj2Hash(ht, "tDTTagDesc", dti.tDesc);
            AddObj2Hash(ht, "iColor", dti.iColor);
            AddObj2Hash(ht, "tLocation", dti.tLocation);
            AddObj2Hash(ht, "WalletID", dti.WalletID);
            AddObj2Hash(ht, "IndexInWallet", dti.IndexInWallet);
            AddObj2Hash(ht, "DigitalTagID", dti.DigitalTagID);
            AddObj2Hash(ht, "eventName", dti.eventName);
            AddObj2Hash(ht, "bIsActive", dti.IsActive);
            AddObj2Hash(ht, "IdDTTagType", dti.IdDTTagType);

            return ht;
        }

        /// <summary>
        /// The four branches cover every combination of patrol data and plan references. Both
        /// present gives InBothMode, only patrol data gives InReportMode, only plans give
        /// InPlanMode, and neither gives InNoMode. Any exception gives NONE.
        /// </summary>
        public DTEntityStatus GetTagStatus(DTTagInfo tagInfo)
        {
            try
            {
                string result = string.Empty;
                BaseEntityInfo emptyEntity = new DTPatrolDataInfo();

                DTPatrolDataInfo[] patrolAsArray =
                    GetEntitiesByOtherEntityId<DTPatrolDataInfo, DTTagInfo>(tagInfo.ID);
                DTPatrollingPlanInfo[] patrolPlanAsArray =
                    GetEntitiesByOtherEntityId<DTPatrollingPlanInfo, DTTagInfo>(tagInfo.ID);
                                

                if (patrolAsArray.Length != 0 && patrolPlanAsArray.Length != 0)
                    return DTEntityStatus.InBothMode;

                if (patrolAsArray.Length != 0 && patrolPlanAsArray.Length == 0)
                    return DTEntityStatus.InReportMode;

                if (patrolAsArray.Length == 0 && patrolPlanAsArray.Length != 0)
                    return DTEntityStatus.InPlanMode;

                if (patrolAsArray.Length == 0 && patrolPlanAsArray.Length == 0)
                    return DTEntityStatus.InNoMode;
                
                else
                    return DTEntityStatus.NONE;

            }

            catch (Exception)
            {                
                return DTEntityStatus.NONE;
            }
        }

    
        /// <summary>
        /// Returns true when every step finishes. Any exception returns false, and steps that had
        /// already run are not undone.
        /// </summary>
        public bool DeleteTag(DTTagInfo tag)
        {
            try
            {
                DTPatrolDataInfo[] patrolAsArray = GetEntitiesByOtherEntityId<DTPatrolDataInfo, DTTagInfo>(tag.ID);
                DTTrackTagInfo[] trackTagAsArray = GetEntitiesByOtherEntityId<DTTrackTagInfo, DTTagInfo>(tag.ID);


                // Keeps one track-tag link per track id. For example, links to tracks 3, 3 and 8
                // reduce to tracks 3 and 8.
                IEnumerable<DTTrackTagInfo> groupedTrackTagByDTTrackID = trackTagAsArray.GroupBy(t => t.DTTrackId).Select(x => x.First());

                List<DTPatrolInfo> patrolList = new List<DTPatrolInfo>();

                List<DTTrackInfo> trackList = new List<DTTrackInfo>();
                foreach (DTTrackTagInfo item in groupedTrackTagByDTTrackID)
                {
                    DTTrackInfo track = GetEntityById<DTTrackInfo>(item.DTTrackId);
                    if (!trackList.Contains(track))
                        trackList.Add(track);

                    DTPatrolInfo[] patrolByTrackAsArray = GetEntitiesByOtherEntityId<DTPatrolInfo, DTTrackInfo>(item.DTTrackId);

                        if (!patrolByTrackAsArray.All(t => patrolList.Contains(t)))
                        {
                                patrolList.AddRange(patrolByTrackAsArray);
                        }
                }


                // Decides between a soft delete and a hard delete. A tag that recorded patrol data
                // keeps its row but is marked inactive, so that data still points to it. A tag
                // with no patrol data is deleted outright.
                IEnumerable<DTPatrolDataInfo> PatrolsDeleteFilter = patrolAsArray.Where(patrol => patrol.IdDTTag == tag.ID).Distinct();

                if (PatrolsDeleteFilter.Any())
                {
                    tag.IsActive = false;
                    this.UpdateEntity(tag);
                }
                else
                {
                    this.DeleteEntity<DTTagInfo>(tag.ID);
                }

                // Runs after the tag has been deactivated or deleted. What happens to each track
                // is decided inside DeleteTrack.
                foreach (DTTrackInfo item in trackList)
                {
                   BaseDB<DTTrackDB>.Instance.DeleteTrack(item);
                }


                
                return true;   
            }
            catch (Exception)
            {
                return false;
            }
        }


    }
}
