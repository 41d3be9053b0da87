/*
 * Serves as the element type of UserFieldInfo.FieldList and adds FieldId to the base entity.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class UserFieldListInfo : BaseEntityInfo
    {
        [DataMember]
        public int FieldId { get; set; }
    }
}
