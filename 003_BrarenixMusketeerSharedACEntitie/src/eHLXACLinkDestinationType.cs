using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Indexes a link destination from 0. Keep the values fixed, because they may be stored.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum eHLXACLinkDestinationType
    {
        [EnumMember]
        Outputs = 0,
        [EnumMember]
        Sounders = 1,
        [EnumMember]
        Cameras = 2,
        /// <summary>
        /// A destination named by its id only, with no network or panel.
        /// </summary>
        ID = Cameras,
    }
}
