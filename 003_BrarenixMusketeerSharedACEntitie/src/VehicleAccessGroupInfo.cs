/*
 * Serializable vehicle access group whose master status and localized description both come from
 * tDesc, with a clone that deep-copies its LPR camera time zone entries.
 */
using System.Linq;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [System.Serializable, DataContract]
    public sealed class VehicleAccessGroupInfo : BaseEntityInfo
    {
        public const int LPR_MASTER_ID = 1;
        /// <summary>
        /// Evaluates to 1000000 while LPR_MASTER_ID is 1.
        /// </summary>
        public const int UNAUTHORIZED_ID = LPR_MASTER_ID * 1000000;

        [DataMember]
        public VehicleAccessGrpCameraTZInfo[] TimezoneLPR { get; set; }

        /// <summary>
        /// Hides the base IsMaster: the getter compares tDesc with LPR_Master, and the empty setter
        /// drops any value written, including one set during deserialization.
        /// </summary>
        [DataMember(Order = 0)]
        public new bool IsMaster
        {
            get { return (tDesc == LPR_Master); }
            private set { }
        }

        protected override string GetLocalizedDescription()
        {
            switch (tDesc)
            {
                case LPR_Master: return Strings.strLPRMaster;
                default: return tDesc;
            }
        }

        public override object Clone()
        {
            VehicleAccessGroupInfo clone = (VehicleAccessGroupInfo)base.Clone();
            if (TimezoneLPR != null)
            {
                // Every element must be non-null here; a null TimezoneLPR array is kept as the
                // base clone left it.
                clone.TimezoneLPR = TimezoneLPR.Select(ent => (VehicleAccessGrpCameraTZInfo)ent.Clone()).ToArray();
            }
            return clone;
        }
    }
}
