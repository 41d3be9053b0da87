using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class UserStatusInfo : BaseEntityInfo
    {
        /// <summary>
        /// A panel keeps a user counter in 16 bits, so a value below 0 or above 65535 cannot be
        /// right.
        /// </summary>
        public bool UserCounerInvalid()
        {
            return iCounter < 0 || iCounter > ushort.MaxValue;
        }

        [DataMember]
        public int IdEmp { get; set; }
        [DataMember]
        public int PanelId { get; set; }
        [DataMember]
        public bool bCounter { get; set; }
        [DataMember]
        public int iCounter { get; set; }
    }
}
