using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Each group holds one kind of member, chosen by eInfType.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class GroupInfo : BaseEntityInfo
    {
        /// <summary>
        /// Type - User, Door, Input or Output
        /// </summary>
       [DataMember]
        public eInfoType eInfType { get; set; }
    }
}
