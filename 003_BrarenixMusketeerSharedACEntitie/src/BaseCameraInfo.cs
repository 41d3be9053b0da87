/*
 * Serializable base camera record that adds a server description and a site id; the constructor
 * starts them at an empty string and site 1.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract, Serializable]
    public class BaseCameraInfo : BaseEntityInfo
    {
        [DataMember]
        public virtual string ServerDescription { get; set; }
        [DataMember]
        public int SiteId { get; set; }

        public BaseCameraInfo()
        {
            ServerDescription = string.Empty;
            SiteId = 1;
        }
    }
}
