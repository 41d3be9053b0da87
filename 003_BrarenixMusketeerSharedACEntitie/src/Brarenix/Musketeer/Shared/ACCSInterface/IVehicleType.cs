/*
 * Server calls on VehicleTypeInfo records: reading all of them or one by id, inserting with an int
 * result, updating, and deleting by id.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by VehiclTypeDB.
    /// </summary>
    public interface IVehicleType
    {
        VehicleTypeInfo[] GetVehicleType();
        VehicleTypeInfo GetVehicleTypeById(int Idytpe);
        int InsertVehicleType(VehicleTypeInfo dep);
        void UpdateVehicleType(VehicleTypeInfo type);
        void DeleteVehicleType(int typeID);
    }
}
