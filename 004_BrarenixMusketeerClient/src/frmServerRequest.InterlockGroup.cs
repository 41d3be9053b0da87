using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Interlock group saves of the interlock groups grid, through the reads and writes of any
    /// entity type: the group's row, then its door rows replaced.
    /// </summary>
    public sealed partial class frmServerRequest
    {
        public static InterlockGroupInfo InterlockGroup_UpdateInterlock(InterlockGroupInfo inter)
        {
            Common_UpdateEntity(inter);
            Common_DeleteChildEntities<InterlockGroupInfo, InterlockGroupDoorInfo>(inter.ID);
            foreach (InterlockGroupDoorInfo door in inter.InterlockGroupDoors ?? new InterlockGroupDoorInfo[0])
            {
                door.InterlockGroupID = inter.ID;
                Common_InsertReturnId(door);
            }
            return inter;
        }

        public static void InterlockGroup_DeleteInterlockGroup(InterlockGroupInfo inter)
        {
            Common_DeleteChildEntities<InterlockGroupInfo, InterlockGroupDoorInfo>(inter.ID);
            Common_DeleteEntity<InterlockGroupInfo>(inter.ID);
        }
    }
}
