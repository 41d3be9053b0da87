/*
 * Camera-timezone records for vehicle access groups are listed whole, inserted in bulk, updated
 * one at a time and deleted.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by VehicleAccessGrpCameraTZDB.
    /// </summary>
    public interface IVehicleAccessGrpCameraTZ
    {
        VehicleAccessGrpCameraTZInfo[] GetVehicleAccessGrpCameraTZ();
        /// <summary>
        /// The bulk insert returns an array of the same record type, not an array of ids.
        /// </summary>
        VehicleAccessGrpCameraTZInfo[] InsertMassVehicleAccessGrpCameraTZ(VehicleAccessGrpCameraTZInfo[] artz);
        void UpdateVehicleAccessGrpCameraTZ(VehicleAccessGrpCameraTZInfo wVehicleAccessGrpCameraTZ);
        /// <summary>
        /// Delete takes a whole record, not an id.
        /// </summary>
        void DeleteVehicleAccessGrpCameraTZByTz(VehicleAccessGrpCameraTZInfo wVehicleAccessGrpCameraTZ);
    }
}
