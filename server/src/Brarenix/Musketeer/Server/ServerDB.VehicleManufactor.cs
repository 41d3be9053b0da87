// The vehicle makers' reads that the client's maker and model screens ask for, handed to VehicleManufatorDB.
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server
{
    public partial class ServerDB
    {
        string[] IVehicleManufactor.GetManufactorsName() => VehicleManufatorDB.Instance.GetManufactorsName();
        VehicleManufactorInfo IVehicleManufactor.GetManufactorByName(string pName) => VehicleManufatorDB.Instance.GetManufactorByName(pName);
    }
}
