/*
 * Manual operation request for a panel, carrying the user, operation type, reader mode and an
 * array of global IDs it applies to.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class ManualOperaionInfo : BaseEntityInfo
    {
        public ManualOperaionInfo()
        {
            // dtTime starts at the shared DEFAULT_DATE rather than DateTime's minimum value.
            dtTime = DEFAULT_DATE;
        }

        [DataMember]
        public int iUserSlot { get; set; }

        [DataMember]
        public int iType { get; set; }

        [DataMember]
        public int IdPanel { get; set; }

        [DataMember]
        public int UserID { get; set; }

        [DataMember]
        public eManual ManualType { get; set; }

        [DataMember]
        public DateTime dtTime { get; set; }

        /// <summary>
        /// Reader Mode 0x1b
        /// </summary>
        [DataMember]
        public int iMode { get; set; }

        /// <summary>
        /// Array of global IDs
        ///</summary> 
        [DataMember]
        public int[] arrId { get; set; }

        public override object Clone()
        {
            ManualOperaionInfo manOperation = (ManualOperaionInfo)base.Clone();
            // A null arrId stays as the base clone left it; otherwise the clone gets its own copy
            // of the IDs.
            if (arrId != null)
                manOperation.arrId = (int[])arrId.Clone();

            return manOperation;
        }
    }
}
