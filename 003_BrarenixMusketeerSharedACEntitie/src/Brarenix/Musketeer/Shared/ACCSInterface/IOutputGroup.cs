/*
 * Declares storage of output groups as GroupInfo: listing, lookup by panel or id, insert, update
 * and delete.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by OutputGroupDB.
    /// </summary>
    public interface IOutputGroup
    {
        GroupInfo[] GetOutputGroup();
        GroupInfo[] GetOutputGroupsByPanel(int idPanel);
        GroupInfo GetOutputGroupsByID(int idOutputGroup);
        int InsertOutputGroup(GroupInfo outputGroup);
        void UpdateOutputGroup(GroupInfo outputGroup);
        /// <summary>
        /// Delete takes the whole GroupInfo, whereas IInputGroup deletes by an int id.
        /// </summary>
        void DeleteOutputGroup(GroupInfo outputGroup);
    }
}
