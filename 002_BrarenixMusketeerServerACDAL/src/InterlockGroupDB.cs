/*
 * Stores interlock groups (a network, a description, a lock time and a per-network NetworkGroupID)
 * together with their door links, and turns each change into download entries for the network's
 * 825-hardware panel. Rows are read through FillWithDataReader and written through
 * FillToHashTable, which must use the same column names. Inserts and updates save the group first,
 * then its door rows, then queue a SET_DOORS_INTERLOCK_GROUPS download, and then ask
 * InterlockGroupDoorDB to align outputs across groups that share a door.
 * GetInterlockGroupsForDownloadID and InsertInterlockGroupToDownload treat NetworkGroupID in
 * blocks of four.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;
namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class InterlockGroupDB : BaseDB<InterlockGroupDB>, IInterlockGroup
    {
        /// <summary>
        /// Binds this DAL to InterlockGroupInfo in the InterlockGroupNames table, which also
        /// supplies the ID column name used by the reads and writes below.
        /// </summary>
        public InterlockGroupDB()
        {
            names = InterlockGroupNames.Instance;
            names.AddDal(typeof(InterlockGroupInfo), this);
        }

        /// <summary>
        /// Builds an InterlockGroupInfo from the current reader row, reading each column by name
        /// with the default value given beside it (0, an empty string or
        /// BaseEntityInfo.DEFAULT_DATE). The door list is not loaded here.
        /// </summary>
        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            InterlockGroupInfo tmp = new InterlockGroupInfo();
            tmp.ID = GetDataReaderItemGeneric<int>(dr, InterlockGroupNames.Instance.GetIdName(), 0);
            tmp.NetworkID = GetDataReaderItemGeneric<int>(dr, "NetworkID", 0);
            tmp.tDesc = GetDataReaderItemGeneric<string>(dr, "tInterlockGroupDescription", "");
            tmp.dtLockTime = GetDataReaderItemGeneric<DateTime>(dr, "dtLockTime", BaseEntityInfo.DEFAULT_DATE);
            tmp.NetworkGroupID = GetDataReaderItemGeneric<int>(dr, "NetworkGroupID", 0);
            return tmp;
        }

        /// <summary>
        /// This is the inverse of FillWithDataReader: the keys are column names, so a column
        /// renamed in one method must be renamed in the other. InterlockGroupDoors is not included,
        /// because doors are written separately.
        /// </summary>
        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            InterlockGroupInfo grp = (InterlockGroupInfo)info;
            Hashtable tmp = new Hashtable();
            AddObj2Hash(tmp, InterlockGroupNames.Instance.GetIdName(), grp.ID);
            AddObj2Hash(tmp, "NetworkID", grp.NetworkID);
            AddObj2Hash(tmp, "tInterlockGroupDescription", grp.tDesc);
            AddObj2Hash(tmp, "dtLockTime", grp.dtLockTime);
            AddObj2Hash(tmp, "NetworkGroupID", grp.NetworkGroupID);
            return tmp;
        }

        /// <summary>
        /// Asks the base GetID for a value in the group ID column across the whole table, with
        /// int.MaxValue as the bound and no filter.
        /// </summary>
        public int GetFreeID()
        {
            return GetID("tblInterlockGroup", InterlockGroupNames.Instance.GetIdName(), int.MaxValue, "", false);
        }

        /// <summary>
        /// Loads one group, then loads its door links in a second query on IdInterlockGroup.
        /// </summary>
        public InterlockGroupInfo GetInterlockGroupByID(int id)
        {
            InterlockGroupInfo grp = GetEntityById<InterlockGroupInfo>(id);
            grp.InterlockGroupDoors = GetEntitysByFieldSorted<InterlockGroupDoorInfo>("IdInterlockGroup", id.ToString(), "");
            return grp;
        }

        /// <summary>
        /// Returns a network's groups sorted by description; each group needs one extra query to
        /// fill its doors.
        /// </summary>
        public InterlockGroupInfo[] GetInterlockGroupsByNetworkID(int id)
        {
            InterlockGroupInfo[] grps = GetEntitysByFieldSorted<InterlockGroupInfo>("NetworkID", id.ToString(), "tInterlockGroupDescription");
            foreach(InterlockGroupInfo grp in grps)
                grp.InterlockGroupDoors = GetEntitysByFieldSorted<InterlockGroupDoorInfo>("IdInterlockGroup", grp.ID.ToString(), "");
            return grps;
        }

        /// <summary>
        /// Returns the network's groups whose NetworkGroupID falls in block ind of four, from
        /// (ind-1)*4+1 to ind*4 inclusive, sorted by NetworkGroupID. For example, ind 1 gives 1..4
        /// and ind 3 gives 9..12.
        /// </summary>
        public InterlockGroupInfo[] GetInterlockGroupsForDownloadID(int Netid, int ind)
        {
            string filt = FilterBuilder("NetworkID", Netid, OperatorsEnum.Equal);
            filt = FilterBuilderConcat(filt, "NetworkGroupID", (ind - 1) * 4 + 1, OperatorsEnum.GreaterThanOrEqual, false, null, RelationsEnum.And, true);
            filt = FilterBuilderConcat(filt, "NetworkGroupID", ind * 4, OperatorsEnum.LessThanOrEqual, false, null, RelationsEnum.And, true);

            List<InterlockGroupInfo> dbr = new List<InterlockGroupInfo>();
            string sql = CreateSELECTExpr("tblInterlockGroup", "", filt, "NetworkGroupID", 0);
            using (IDbConnection connection = CreateConnection("GetInterlockGroupsForDownloadID"))
            {
                using (IDbCommand command = CreateCommand(sql, connection))
                {
                    using (IDataReader dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            dbr.Add((InterlockGroupInfo)FillWithDataReader(dr));
                        }
                    }
                }
            }
            // Doors are loaded only after the reader and its connection have been closed.
            foreach (InterlockGroupInfo grp in dbr)
                grp.InterlockGroupDoors = GetEntitiesByOtherEntityId<InterlockGroupDoorInfo, InterlockGroupInfo>(grp.ID);
            return dbr.ToArray();
        }

        /// <summary>
        /// Takes a NetworkGroupID from GetID, filtered to this network and bounded by 64. A result
        /// of 0 is treated as failure, and null is returned before anything is written.
        /// </summary>
        public InterlockGroupInfo InsertInterlockGroup(InterlockGroupInfo readgrp)
        {
            readgrp.NetworkGroupID = GetID("tblInterlockGroup", "NetworkGroupID", 64, "NetworkID=" + readgrp.NetworkID.ToString(), false);
            if (readgrp.NetworkGroupID == 0) return null;
            int id = InsertReturnId<InterlockGroupInfo>(readgrp);
            // The doors, the download entry and the output sync run only when the insert returned
            // a positive ID. Otherwise the group is returned with only its NetworkGroupID changed.
            if (id > 0)
            {
                InsertInterlockGroupDoors(readgrp.InterlockGroupDoors, id);
                // The download targets the network's 825-hardware panel and carries the group ID
                // and its NetworkGroupID.
                DownloadDB.Instance.InsertDownload(new DownloadInfo(readgrp.NetworkID, PanelsDB.Instance.GetPanelByHardware(readgrp.NetworkID,
                    Ac825PanelInfo.IdHardware825).ID, AC215Commands.SET_DOORS_INTERLOCK_GROUPS, readgrp.ID, readgrp.NetworkGroupID, 0));
                // This must run after the doors are inserted. It copies each door's output onto
                // that door's links in other groups and queues downloads for those groups.
                InterlockGroupDoorDB.Instance.UpdateOutputInInterlockGroupDoor(readgrp);
            }
            return readgrp;
        }

        /// <summary>
        /// Stamps every door link with the owning group ID before the bulk insert. Any exception,
        /// including one from a null array, is logged and swallowed, so callers still queue
        /// downloads when no door was saved.
        /// </summary>
        private void InsertInterlockGroupDoors(InterlockGroupDoorInfo[] doors, int interlockGroupID)
        {
            try
            {
                for (int i = 0; i < doors.Length; i++)
                {
                    doors[i].InterlockGroupID = interlockGroupID;
                }
                InsertEntities(doors);
            }
            catch (Exception ex)
            {
                Brarenix.Musketeer.Shared.RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Queues one download per block of four group numbers, from 1 up to the block that holds
        /// the highest NetworkGroupID. When the network has no groups, nothing is queued.
        /// </summary>
        public void InsertInterlockGroupToDownload(int netwid, int panelid)
        {
            //get max ID
            InterlockGroupInfo[] grps = GetEntitysByFieldSorted<InterlockGroupInfo>("NetworkID", netwid.ToString(), "NetworkGroupID");
            if (grps == null || grps.Length == 0) return;
            // The groups are sorted by NetworkGroupID, so the last one holds the highest. For
            // example, a highest value of 9 gives 9/4+1 = 3, so blocks 1..3 cover 1..12.
            int maxindex = (grps[grps.Length - 1].NetworkGroupID / 4) + 1;
            for (int i = 1; i <= maxindex; i++)
            {
                // The block index i goes where other entries pass the group ID, and 0xff goes
                // where they pass NetworkGroupID.
                DownloadDB.Instance.InsertDownload(new DownloadInfo(netwid, panelid, AC215Commands.SET_DOORS_INTERLOCK_GROUPS, i, 0xff, 0));
            }

        }

        /// <summary>
        /// Replaces the door set as a whole: the group row is updated, all its door links are
        /// deleted, and the current InterlockGroupDoors are inserted. The same download and output
        /// sync as an insert then follow.
        /// </summary>
        public InterlockGroupInfo UpdtaInterlockGroup(InterlockGroupInfo readgrp)
        {
            UpdateEntity<InterlockGroupInfo>(readgrp);
            DeleteEntitiesByField<InterlockGroupDoorInfo>("IdInterlockGroup", readgrp.ID.ToString(), "tblInterlockGroupDoor");
            InsertInterlockGroupDoors(readgrp.InterlockGroupDoors, readgrp.ID);
            DownloadDB.Instance.InsertDownload(new DownloadInfo(readgrp.NetworkID, PanelsDB.Instance.GetPanelByHardware(readgrp.NetworkID,
                Ac825PanelInfo.IdHardware825).ID, AC215Commands.SET_DOORS_INTERLOCK_GROUPS, readgrp.ID, readgrp.NetworkGroupID, 0));
            InterlockGroupDoorDB.Instance.UpdateOutputInInterlockGroupDoor(readgrp);
            return readgrp;
        }

        public void DeleteInterlockGroupsByID(InterlockGroupInfo grp)
        {
            // The panel is looked up before the delete. The download still carries the removed
            // group's ID and NetworkGroupID.
            int panel_id = PanelsDB.Instance.GetPanelByHardware(grp.NetworkID, Ac825PanelInfo.IdHardware825).ID;
            DeleteChildEntities<InterlockGroupInfo, InterlockGroupDoorInfo>(grp.ID);
            DownloadDB.Instance.InsertDownload(new DownloadInfo(grp.NetworkID, panel_id, AC215Commands.SET_DOORS_INTERLOCK_GROUPS, grp.ID, grp.NetworkGroupID, 0));
            
        }

        /// <summary>
        /// Deletes every group of a network along with its door links; unlike the single-group
        /// delete, it queues no download.
        /// </summary>
        internal void DeleteInterlockGroupsByNetwork(int idnet)
        {
            InterlockGroupInfo[] grps = GetEntitysByFieldSorted<InterlockGroupInfo>("NetworkID", idnet.ToString(), "");
            foreach (InterlockGroupInfo grp in grps)
            {
                DeleteChildEntities<InterlockGroupInfo, InterlockGroupDoorInfo>(grp.ID);
            }
        }


        /// <summary>
        /// When a panel is handled here, links to its doors are deleted and links to its outputs
        /// get IdOutput set to 0. Every group touched either way then gets a download on the
        /// network's 825 panel, not on the panel passed in.
        /// </summary>
        internal void DeleteInterlockGroupsByPanel(BasePanelInfo panel)
        {
            DoorInfo[] doors = BaseDB<DoorsDB>.Instance.GetDoorsByPanel(panel.ID);
            if (doors == null || doors.Length == 0)
                return;
            // Gathers the affected group IDs lazily across both loops; duplicates are removed only
            // at the end.
            IEnumerable<int> grpsIds = Enumerable.Empty<int>();
            foreach (DoorInfo door in doors)
            {
                InterlockGroupDoorInfo[] igds = this.GetEntitysByFieldSorted<InterlockGroupDoorInfo>("DoorID", door.ID.ToString(), "");
                if (igds.Length > 0)
                {
                    IEnumerable<int> ids = (from id in igds select id.InterlockGroupID).Distinct();
                    grpsIds = grpsIds.Concat(ids);
                    DeleteEntitiesByField<InterlockGroupDoorInfo>("DoorID", door.ID.ToString(), "tblInterlockGroupDoor");
                }
            }

            InOutInfo[] outs = BaseDB<OutputDB>.Instance.GetOutputsByPanel(panel.ID);
            foreach (InOutInfo output in outs)
            {
                InterlockGroupDoorInfo[] igds = this.GetEntitysByFieldSorted<InterlockGroupDoorInfo>("IdOutput", output.ID.ToString(), "");
                if (igds.Length > 0)
                {
                    foreach (InterlockGroupDoorInfo igd in igds)
                    {
                        igd.IdOutput = 0;
                        this.UpdateEntity(igd);
                    }
                    grpsIds = grpsIds.Concat((from ig in igds select ig.InterlockGroupID));
                }
            }

            // Count() runs the whole Concat chain. If no group was affected, no lookup and no
            // download take place.
            if (grpsIds == null || grpsIds.Count() == 0)
                return;
            int panelid = PanelsDB.Instance.GetPanelByHardware(panel.IdNetwork, Ac825PanelInfo.IdHardware825).ID;
            InterlockGroupInfo[] grps = this.GetEntitysByFieldSorted<InterlockGroupInfo>("NetworkID", panel.IdNetwork.ToString(), "NetworkGroupID");
            foreach (int grpId in grpsIds.Distinct())
            {
                InterlockGroupInfo grpobj = this.GetEntityById<InterlockGroupInfo>(grpId);
                // Groups that are no longer found, or that have no NetworkGroupID, are skipped.
                if (grpobj != null && grpobj.NetworkGroupID > 0)
                    DownloadDB.Instance.InsertDownload(new DownloadInfo(panel.IdNetwork, panelid, AC215Commands.SET_DOORS_INTERLOCK_GROUPS, grpId, grpobj.NetworkGroupID, 0));
            }
        }
    }
}
