using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Global APB Information object for Musketeer 
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class GlobalApInfo : BaseEntityInfo
    {
        /// <summary>
        /// Default delay
        /// </summary>
        public static readonly DateTime DEFAULT_DELAY = new DateTime(2000, 1, 1, 23, 59, 0);

        #region constructor
        public GlobalApInfo() 
        { 
        }
        #endregion

        #region members

        /// <summary>
        /// Gets or Sets Time zone for APB reset time
        /// </summary>
        [DataMember]
        public int      IdTimeZone { get; set; }

        /// <summary>
        /// Gets or Sets Soft/Hard mode
        /// </summary>
        [DataMember]
        public bool     bSoft { get; set; }

        /// <summary>
        /// Gets or Sets Access area id
        /// </summary>
        [DataMember]
        public int IdAccessArea { get; set; }

        #endregion
    }
}
