/*
 * Server calls on door warnings: fetch one by door id and computer name, insert one (returning an
 * int), update one, and delete one by its id.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by DoorWarningDB.
    /// </summary>
    public interface IDoorWarning
    {
        DoorWarningInfo GetDoorWarningByDoorAndPC(int idDoor, string pcName);
        int InsertDoorWarning(DoorWarningInfo doorWarning);
        void UpdateDoorWarning(DoorWarningInfo doorWarning);
        void DeleteDoorWarning(int idDoorWarning);
    }
}
