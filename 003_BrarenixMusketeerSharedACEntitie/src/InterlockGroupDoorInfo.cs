/*
 * Membership row placing one door, DoorID, together with its output, IdOutput, into the interlock
 * group InterlockGroupID.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    
    public sealed class InterlockGroupDoorInfo : BaseEntityInfo
    {
        #region Properties
        [DataMember]
        public int InterlockGroupID { get; set; }//Network grouip Id
        [DataMember]
        public int DoorID { get; set; }
        [DataMember]
        public int IdOutput { get; set; }
        #endregion
        #region Constructors

        public InterlockGroupDoorInfo()
        {
        }

        #endregion
    }
}
