/*
 * A serializable entity that carries only a computer name, tPCName.
 */
using System;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.ResourceCultures;
using System.ComponentModel.DataAnnotations;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class EventFilterInfo : BaseEntityInfo
    {

        [DataMember]
        public String tPCName { get; set; }

        public EventFilterInfo()
        {
        }
    }
}
