using ServiceConsumptionObject;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    public sealed partial class frmServerRequest
    {
        /// <summary>
        /// The names of the vehicle makers (ManufactorBrandModule).
        /// </summary>
        public static string[] VehicleManufactor_GetManufactorsName()
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return PoolingServiceHandling.Instance._service.GetManufactorsName(); };
                ShowOwnedDialog(dlg);
                return (string[])dlg.objResult;
            }
        }

        /// <summary>
        /// A maker with its models, or null if the server has no such maker.
        /// </summary>
        public static VehicleManufactorInfo VehicleManufactor_GetManufactorByName(string pName)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return PoolingServiceHandling.Instance._service.GetManufactorByName(pName); };
                ShowOwnedDialog(dlg);
                return (VehicleManufactorInfo)dlg.objResult;
            }
        }
    }
}
