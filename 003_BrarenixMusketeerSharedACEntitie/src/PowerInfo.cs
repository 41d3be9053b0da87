/*
 * Serializable entity that adds one string value, tValue, to the base entity fields.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable, DataContract]
    public sealed class PowerInfo : BaseEntityInfo
    {
        #region Properties

        [DataMember]
        public string tValue { get; set; }

        #endregion
    }
}
