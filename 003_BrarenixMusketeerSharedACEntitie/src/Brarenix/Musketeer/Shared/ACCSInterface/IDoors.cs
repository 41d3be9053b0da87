/*
 * Declares door operations reached through IACCSService. Doors are read whole, by availability,
 * operator, panel, network or id, and there are two kinds of update.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by DoorsDB.
    /// </summary>
    public interface IDoors
    {
        DoorInfo[] GetDoors();
        DoorInfo[] GetDoorAvailable();
        DoorInfo[] GetDoorAvailableByOperator(int operID);
        DoorInfo[] GetDoorsByPanel(int idPanel);
        DoorInfo[] GetDoorsFirstPersonByPanel(int idPanel);
        DoorInfo GetDoorById(int idDoor);
        void UpdateDoor(DoorInfo door);
        DoorInfo[] GetDoorsByNetwork(int idnet);
        /// <summary>
        /// Finds the door by its number and panel id, not by the door id that GetDoorById takes.
        /// </summary>
        void UpdateDoorInterlock(int wDoorNumber, int idPanel, bool bInterlock);
    }
}
