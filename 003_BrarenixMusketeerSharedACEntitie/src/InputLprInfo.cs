/*
 * Serializable record linking a panel and an LPR camera to an output slot number.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [System.Serializable]
    [DataContract]
    public sealed class InputLprInfo : BaseEntityInfo
    {
        [DataMember]
        public int PanelId { get; set; }

        [DataMember]
        public int LPRCameraId { get; set; }

        [DataMember]
        public byte wOtputSlot { get; set; }
    }
}
