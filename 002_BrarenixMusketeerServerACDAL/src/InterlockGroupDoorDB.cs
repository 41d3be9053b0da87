/*
 * Stores the links that tie an interlock group to a door and, optionally, to an output, and keeps
 * those links consistent as outputs change. Rows map to InterlockGroupDoorInfo through
 * FillWithDataReader and FillToHashTable, which must share column names. InterlockGroupDB calls
 * UpdateOutputInInterlockGroupDoor after saving a group, so a door carries the same output in
 * every group that uses it. Each group changed that way gets a download entry and an edit message.
 * DeleteOutput and DeleteDoor clear the links to a given output or door.
 */
using System.Collections;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
namespace Brarenix.Musketeer.Server.ACDAL
{
    public class InterlockGroupDoorDB : BaseDB<InterlockGroupDoorDB>, IInterlockGroupDoor
    {
        /// <summary>
        /// Binds this DAL to InterlockGroupDoorInfo in InterlockGroupDoorNames, which also supplies
        /// the ID column name.
        /// </summary>
        public InterlockGroupDoorDB()
        {
            names = InterlockGroupDoorNames.Instance;
            names.AddDal(typeof(InterlockGroupDoorInfo), this);
        }

        /// <summary>
        /// IdInterlockGroup maps to InterlockGroupID, and every column falls back to the 0 given
        /// beside it.
        /// </summary>
        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            InterlockGroupDoorInfo tmp = new InterlockGroupDoorInfo();
            tmp.ID = GetDataReaderItemGeneric<int>(dr, InterlockGroupDoorNames.Instance.GetIdName(), 0);
            tmp.InterlockGroupID = GetDataReaderItemGeneric<int>(dr, "IdInterlockGroup", 0);
            tmp.DoorID = GetDataReaderItemGeneric<int>(dr, "DoorID", 0);
            tmp.IdOutput = GetDataReaderItemGeneric<int>(dr, "IdOutput", 0);
            return tmp;
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            InterlockGroupDoorInfo grp = (InterlockGroupDoorInfo)info;
            Hashtable tmp = new Hashtable();
            AddObj2Hash(tmp, InterlockGroupDoorNames.Instance.GetIdName(), grp.ID);
            AddObj2Hash(tmp, "IdInterlockGroup", grp.InterlockGroupID);
            AddObj2Hash(tmp, "DoorID", grp.DoorID);
            AddObj2Hash(tmp, "IdOutput", grp.IdOutput);
            return tmp;
        }


        /// <summary>
        /// checks that the door belongs to fewer than 10 other interlock groups
        /// </summary>
        /// <param name="DoorID"></param>
        /// <param name="GrpId"></param>
        /// <returns></returns>
        public bool GetSelectedDoorByUsingCountValidation(int DoorID,int GrpId)
        {
            int intCountRes = 0;
            IDbConnection con = CreateConnection("GetSelectedDoorByUsingCountValidation");

            // Counts this door's link rows outside group GrpId, so the group being edited does not
            // count against itself.
            string Filters = FilterBuilder("DoorID", DoorID, OperatorsEnum.Equal);
            Filters = FilterBuilderConcat(Filters, "IdInterlockGroup", GrpId, OperatorsEnum.NotEqual, false, null, RelationsEnum.And, true);

            string sql = CreateSELECTCOUNTExpr("tblInterlockGroupDoor", Filters);
            IDbCommand cmd = CreateCommand(sql, con);
            try
            {
                // A null scalar counts as 0. With 9 other rows the result is true; with 10 it is
                // false. Rows are counted, not distinct groups.
                intCountRes = (int)(cmd.ExecuteScalar() ?? 0);
                return (intCountRes < 10);
            }
            finally
            {
                // The connection is freed even when the query throws.
                FreeConnection(con);
            }
        }

        /// <summary>
        /// Returns the links that use the given output, with IdOutput set to -1 only on the
        /// returned objects, not in the database. DeleteOutput then writes them back that way.
        /// </summary>
        public InterlockGroupDoorInfo[] GetInterlockGroupDoorsByOutput(int outID)
        {
            List<InterlockGroupDoorInfo> lst = new List<InterlockGroupDoorInfo>();
            using (IDbConnection connection = CreateConnection("GetInterlockGroupDoorsByOutput"))
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    string filt = FilterBuilder("IdOutput", outID, OperatorsEnum.Equal);
                    command.CommandText = CreateSELECTExpr("tblInterlockGroupDoor", filt);
                    using (IDataReader dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            InterlockGroupDoorInfo igd=(InterlockGroupDoorInfo)FillWithDataReader(dr);
                            if (igd != null)
                            {
                                igd.IdOutput = -1;
                                lst.Add(igd);
                            }
                        }
                    }
                }
            }
            return lst.ToArray();
        }

        /// <summary>
        /// For each door in the group, finds that door's links in other groups whose output
        /// differs, copies this group's output onto them and saves them. For example, door 5 with
        /// output 7 here and output 3 in group 12 leaves group 12's link at 7.
        /// </summary>
        internal void UpdateOutputInInterlockGroupDoor(InterlockGroupInfo interlockGroup)
        {
            List<int> ids = new List<int>();
            foreach (InterlockGroupDoorInfo igd in interlockGroup.InterlockGroupDoors)
            {
                InterlockGroupDoorInfo[] igds = this.GetEntitysByFieldSorted<InterlockGroupDoorInfo>("DoorID", igd.DoorID.ToString(), "");
                foreach(InterlockGroupDoorInfo igdobj in igds)
                {
                    // Links of this same group are skipped, and so are links that already hold the
                    // same output, so an unchanged door writes nothing.
                    if (interlockGroup.ID != igdobj.InterlockGroupID && igd.IdOutput != igdobj.IdOutput)
                    {
                        igdobj.IdOutput = igd.IdOutput;
                        this.UpdateEntity(igdobj);
                        ids.Add(igdobj.InterlockGroupID);
                    }
                }
            }
            if (ids.Count > 0)
            {
                int panelid = PanelsDB.Instance.GetPanelByHardware(interlockGroup.NetworkID, Ac825PanelInfo.IdHardware825).ID;
                // Each changed group is handled once: a download is queued on the network's 825
                // panel, and an edit message is added that names the group's description.
                foreach (int id in ids.Distinct())
                {
                    InterlockGroupInfo grp = this.GetEntityById<InterlockGroupInfo>(id);
                    DownloadDB.Instance.InsertDownload(new DownloadInfo(grp.NetworkID, panelid, AC215Commands.SET_DOORS_INTERLOCK_GROUPS, id, grp.NetworkGroupID, 0));
                    MessagesDB.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"), Strings.strInterlockGroup,
                        Strings.GetEngByName("strInterlockGroup"), grp.tDesc, grp.tDesc, 0);
                }
            }
        }

        /// <summary>
        /// Deletes every link to the door, across all groups, in one statement and without queuing
        /// a download.
        /// </summary>
        internal void DeleteDoor(int doorid)
        {
            string filt = FilterBuilder("DoorID", doorid, OperatorsEnum.Equal);
            using (IDbConnection connection = CreateConnection("DeleteDoor"))
            {
                using (IDbCommand command = CreateCommand(CreateDELETEExpr("tblInterlockGroupDoor", filt), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Saves the -1 set by GetInterlockGroupDoorsByOutput, which detaches the output from each
        /// link while keeping the links.
        /// </summary>
        internal void DeleteOutput(int outid)
        {
            InterlockGroupDoorInfo[] igds = GetInterlockGroupDoorsByOutput(outid);
            this.UpdateEntities<InterlockGroupDoorInfo>(igds);
        }
    }
}
