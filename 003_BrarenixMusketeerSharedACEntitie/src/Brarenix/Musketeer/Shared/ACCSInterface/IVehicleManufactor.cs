/*
 * Manufacturers are keyed by a name string: delete and lookup take a name, the listing returns
 * names only, and insert returns nothing.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by VehicleManufatorDB.
    /// </summary>
    public interface IVehicleManufactor
    {
        void InsertMaufactor(VehicleManufactorInfo pManufactor);
        void DeleteManufactor(string pName);
        void UpdateManufactor(VehicleManufactorInfo pManufactor);
        string[] GetManufactorsName();
        VehicleManufactorInfo GetManufactorByName(string pName);
    }
}
