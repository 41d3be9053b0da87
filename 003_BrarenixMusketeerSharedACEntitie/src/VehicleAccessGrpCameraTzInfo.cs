using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Gives a vehicle access group a time zone on one LPR camera.
    /// </summary>
    [System.Serializable, DataContract]
    public sealed class VehicleAccessGrpCameraTZInfo : BaseEntityInfo
    {
        public VehicleAccessGrpCameraTZInfo()
            : base()
        {
            // New links start with access group 1 and time zone 2. The camera id is left at 0
            // until it is set.
            IdVehicleAccessGroup = 1;
            IdTimeZone = 2;
        }

        /// <summary>
        /// Access group of the vehicle (vehicle)
        /// </summary>
        [DataMember]
        public int IdVehicleAccessGroup { get; set; }

        /// <summary>
        /// Time range of the access group vehicles
        /// </summary>
        [DataMember]
        public int IdTimeZone { get; set; }

        /// <summary>
        /// Id of the LPR camera
        /// </summary>
        [DataMember]
        public int IdLPRCamera { get; set; }
    }
}
