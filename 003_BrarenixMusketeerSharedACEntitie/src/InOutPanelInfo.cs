using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Places one input or output of a panel into an input/output group.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class InOutPanelInfo : BaseEntityInfo
    {
        #region Properties

        /// <summary>
        /// The input/output group ID to which the input belongs.
        /// </summary>
        [DataMember]
        public int IdInOutGroup { get; set; }

        /// <summary>
        /// The input ID.
        /// </summary>
        [DataMember]
        public int IdInOut { get; set; }

        /// <summary>
        /// The panel id.
        /// </summary>
        [DataMember]
        public int IdPanel { get; set; }

        #endregion


        #region Constructors

        public InOutPanelInfo()
        {

        }

        #endregion
    }
}
