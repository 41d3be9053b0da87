using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Service-side kinds shared by the data records.
    /// </summary>
    public static class DBServices
    {
        /// <summary>
        /// The kinds of device a camera record may be linked to.
        /// </summary>
        [DataContract, Serializable, Flags]
        public enum CameraLinkedDevices
        {
            [EnumMember]
            None = 0,
        }
    }
}
