/*
 * Vehicle access group records are listed whole, fetched by integer id, inserted with an int
 * returned, updated, and deleted by id.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by VehicleAccessGroupDB.
    /// </summary>
    public interface IVehicleAccessGroup
    {
        VehicleAccessGroupInfo[] GetVehicleAccessGroup();
        VehicleAccessGroupInfo GetVehicleAccessGroupById(int IdVehicleAccessGroup);
        int InsertVehicleAccessGroup(VehicleAccessGroupInfo wVehicleAccessGroup);
        void UpdateVehicleAccessGroup(VehicleAccessGroupInfo wVehicleAccessGroup);
        void DeleteVehicleAccessGroup(int iVehicleAccessGroupID);
    }
}
