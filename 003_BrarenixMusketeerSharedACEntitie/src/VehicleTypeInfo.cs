/*
 * Serializable vehicle type whose description is localized only when tDesc equals Car, which gives
 * Strings.strCar; any other tDesc is returned unchanged.
 */
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [System.Serializable]
    [DataContract]
    public sealed class VehicleTypeInfo : BaseEntityInfo
    {
        protected override string GetLocalizedDescription()
        {
            switch (tDesc)
            {
                case Car: return Strings.strCar;
                default: return tDesc;
            }
        }
    }
}
