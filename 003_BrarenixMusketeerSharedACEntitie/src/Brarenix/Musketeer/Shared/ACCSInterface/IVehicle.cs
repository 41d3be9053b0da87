/*
 * Vehicle records are listed, fetched by id or by type, inserted with an int returned, updated and
 * deleted by id.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by VehicleDB.
    /// </summary>
    public interface IVehicle
    {
        VehicleInfo[] GetVehicles();
        VehicleInfo GetVehicleById(int vhicle);
        /// <summary>
        /// Returns one int for an access group id, not an array of vehicles.
        /// </summary>
        int GetVehiclesByVehicleAccessGroup(int id);
        bool GetIfVehicleInType(int id);
        VehicleInfo[] GetVehicleByType(int id);
        int InsertVehicle(VehicleInfo p_Info);
        /// <summary>
        /// Returns a plain int and takes no arguments.
        /// </summary>
        int GetFreeIDSecond();
        void UpdateVehicle(VehicleInfo info);
        void DeleteVehicle(int p_id);
    }
}
