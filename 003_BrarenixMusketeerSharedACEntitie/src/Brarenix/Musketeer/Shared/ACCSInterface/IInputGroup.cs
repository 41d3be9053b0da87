/*
 * Declares storage of input groups as GroupInfo. Groups can be listed, read by id or by panel,
 * inserted, updated and deleted by id.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by InputGroupDB.
    /// </summary>
    public interface IInputGroup
    {
        GroupInfo[] GetInputGroups();
        GroupInfo GetInputGroupsByID(int idInputGroup);
        GroupInfo[] GetInputGroupsByPanel(int idPanel);
        /// <summary>
        /// Returns an int rather than the stored GroupInfo.
        /// </summary>
        int InsertInputGroup(GroupInfo inputGroup);
        void UpdateInputGroup(GroupInfo inputGroup);
        void DeleteInputGroup(int inputGroupId);
    }
}
