/*
 * Card-and-card-group records are read only as a full array; insert and update take a whole
 * record, insert returns an int, and delete takes just an int id.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by UserCardAndCardGroupDB.
    /// </summary>
    public interface IUserCardAndCardGroup
    {
        UserCardAndCardGroupInfo[] GetUserCardAndCardGroups();
        int InsertUserCardAndCardGroup(UserCardAndCardGroupInfo info);
        void UpdateUserCardAndCardGroup(UserCardAndCardGroupInfo info);
        void DeleteUserCardAndCardGroup(int id);
    }
}
