/*
 * Fetches the doors the current operator may open (by operator ID for limited operators, otherwise
 * all available doors) and shows them in a modal frmDoorsOpen dialog only when at least one comes
 * back.
 */
#region Usings
using Brarenix.Musketeer.Shared.ACEntities;
#endregion Usings

namespace Brarenix.Musketeer.Client
{
    public static class ManualOpenDoors
    {
        public static void OpenDoors()
        {
            DoorInfo[] doorInfo = Program.curOperator.Limited ?
                                    frmServerRequest.Doors_GetDoorAvailableByOperator(Program.curOperator.ID) :
                                    frmServerRequest.Doors_GetDoorAvailable();
            if (doorInfo != null && doorInfo.Length > 0)
            {
                using (frmDoorsOpen com = new frmDoorsOpen(doorInfo))
                {
                    com.ShowDialog();
                }
            }
        }


    }
}
