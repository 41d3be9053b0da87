/*
 * Car-parking group records are listed whole, fetched by id or by access area, counted as a single
 * int, inserted with an int returned, updated, and deleted by id or by access area.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by UserGroupCarParkingDB.
    /// </summary>
    public interface IUserGroupCarParking
    {
        UserGroupCarParkingInfo[] GetUserGroupCarParking();
        UserGroupCarParkingInfo GetUserGroupCarParkingById(int IdGrp);
        UserGroupCarParkingInfo[] GetUserGroupCarParkingByAccAreaId(int IdGrp);
        int GetUserGroupCarParkingNum();
        int InsertUserGroupCarParking(UserGroupCarParkingInfo grp);
        void UpdateUserGroupCarParking(UserGroupCarParkingInfo grp);
        /// <summary>
        /// Besides the full UpdateUserGroupCarParking there are two narrower updates, one for the
        /// counter and one for the maximum counter, yet each still takes the whole record.
        /// </summary>
        void UpdateUserGroupCarParkingCounter(UserGroupCarParkingInfo grp);
        void UpdateUserGroupCarParkingMaxCounter(UserGroupCarParkingInfo grp);
        void DeleteUserGroupCarParkingById(int grpinfoID);
        void DeleteUserGroupCarParkingByAccArea(int accId);
    }
}
