/*
 * Holds a user field of type eUserFieldType together with its UserFieldListInfo entries in
 * FieldList.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class UserFieldInfo : BaseEntityInfo
    {
        [DataMember]
        public UserFieldListInfo[] FieldList { get; set; }
        [DataMember]
        public eUserFields eUserFieldType { get; set; }
    }
}
