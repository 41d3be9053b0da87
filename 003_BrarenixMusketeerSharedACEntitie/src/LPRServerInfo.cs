using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Folder locations that an LPR server reads plate data and vehicle images from.
    /// </summary>
    [System.Serializable]
    [DataContract]
    public sealed class LPRServerInfo : BaseEntityInfo
    {
        /// <summary>
        /// Access the path of the vehicle recognition
        /// </summary>
        [DataMember]
        public string DataPlatePath { get; set; }

        /// <summary>
        /// Access the image path of the vehicle
        /// </summary>
        [DataMember]
        public string MonitorPath { get; set; }
    }
}
