/*
 * User field records are listed whole, inserted with an int returned, updated one at a time or in
 * bulk, and deleted by id or all together.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by UserFieldDB.
    /// </summary>
    public interface IUserField
    {
        UserFieldInfo[] GetUserFields();
        int InsertUserField(UserFieldInfo userField);
        void UpdateUserField(UserFieldInfo userField);
        /// <summary>
        /// Takes three separate arrays in one call, split by the caller into records to insert,
        /// update and delete.
        /// </summary>
        void MassUpdateUserFields(UserFieldInfo[] toinsert, UserFieldInfo[] toupdate, UserFieldInfo[] todelete);
        void DeleteUserFieldByID(int FieldId);
        void DeleteUserFields();
    }
}
