/*
 * Interlock group within the network NetworkID. It holds its member door rows in
 * InterlockGroupDoors, a lock time in dtLockTime, and NetworkGroupID for the group's network id.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    
    public sealed class InterlockGroupInfo : BaseEntityInfo
    {
        #region Properties
        [DataMember]
        public int NetworkID { get; set; }
        [DataMember]
        public DateTime dtLockTime { get; set; }

        #endregion Properties

        #region Entities
        /// <summary>
        /// Each element's InterlockGroupID identifies the group it belongs to.
        /// </summary>
        [DataMember]
        public InterlockGroupDoorInfo[] InterlockGroupDoors { get; set; }
        /// <summary>
        /// This is the group netwrok id , refferd, GroupInfo.IdInOutGroup 
        /// </summary>
        [DataMember]
        public Int32 NetworkGroupID { get; set; }
        #endregion Entities

        #region Constructors

        public InterlockGroupInfo()
        {
        }

        #endregion
    }
}
