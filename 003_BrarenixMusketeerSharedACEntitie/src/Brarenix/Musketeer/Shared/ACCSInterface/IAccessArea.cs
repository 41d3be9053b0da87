/*
 * Declares the access-area operations that IACCSService inherits. They cover AccAreaInfo lookups,
 * car-parking queries, several yes/no checks and the writes.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by AccAreaDB.
    /// </summary>
    public interface IAccessArea
    {
        AccAreaInfo[] GetAccessArea();
        /// <summary>
        /// Filters on the IdParent argument, not on the area's own id, which GetAccessAreaByID
        /// takes.
        /// </summary>
        AccAreaInfo[] GetAccessAreaByParentID(int IdParent);
        AccAreaInfo GetAccessAreaByID(int IdAccessArea);
        AccAreaInfo[] GetCarParkingAccessAreas();
        /// <summary>
        /// Despite its Get prefix, this returns a bool, not a list of users.
        /// </summary>
        bool GetUsersByCarParking(int IdAccessArea);
        AccAreaInfo[] GetAvailableAccessAreasForCarParking();
        AccAreaInfo[] GetAccessAreaCarParkingByPanel(int IdPanel);
        bool GetAccessAreaCarParkingExist();
        bool IsAccessAreaWithOldPanel(int IdAccessArea);
        int InsertAccessArea(AccAreaInfo dep);
        void UpdateAccessArea(AccAreaInfo dep);
        /// <summary>
        /// Updating the counter and updating the maximum counter are separate calls, each taking
        /// the whole AccAreaInfo.
        /// </summary>
        void UpdateAccessAreaCounter(AccAreaInfo dep);
        void UpdateAccessAreaMaxCounter(AccAreaInfo dep);
        /// <summary>
        /// Deletion takes the whole AccAreaInfo rather than an int id.
        /// </summary>
        void DeleteAccessAreaWithAccInfo(AccAreaInfo accInfo);
        bool IsOccupiedByGlobalApOrCarParking(int IdAccessArea);
    }
}
