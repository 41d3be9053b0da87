/*
 * Serializable record pairing an LPR camera with an output slot on a panel.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [System.Serializable]
    [DataContract]
    public sealed class LPROutputInfo : BaseEntityInfo
    {
        [DataMember]
        public int LPRCameraId { get; set; }

        [DataMember]
        public byte wOtputSlot { get; set; }

        [DataMember]
        public int PanelId { get; set; }
    }
}
