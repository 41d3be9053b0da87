using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Global Antipassback Details info object
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class GlobalAntipReaderInfo : BaseEntityInfo
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public GlobalAntipReaderInfo()
            : base()
        {
        }

        /// <summary>
        /// Overloaded constuctor to build an entyty out of discrete components
        /// </summary>
        /// <param name="IdAntipGroup">Id Anti passback group </param>
        /// <param name="IdReader">Reader Id</param>
        /// <param name="IdPanel">Panel Id</param>
        /// <param name="wBlock">Block Flags</param>
        /// <param name="IdTimeZone">Time Zone Id</param>
        /// <param name="bSoft">Soft/Hard mode flag</param>
        public GlobalAntipReaderInfo(int IdAntipGroup, int IdReader, int IdPanel, byte wBlock, int IdTimeZone, bool bSoft)
        {
            // IdAutoAntip is not set by this constructor and stays 0.
            this.IdPanel = IdPanel;
            this.IdReader = IdReader;
            this.IdAntipGroup = IdAntipGroup;
            this.wBlock = wBlock;
            this.IdTimeZone = IdTimeZone;
            this.bSoft = bSoft;
        }
        #endregion

        #region members

        [DataMember]
        public int IdTimeZone { get; set; }

        [DataMember]
        public long IdAutoAntip { get; set; }

        [DataMember]
        public int IdPanel { get; set; }

        [DataMember]
        public int IdAntipGroup { get; set; }

        [DataMember]
        public int IdReader { get; set; }

        [DataMember]
        public byte wBlock { get; set; }

        [DataMember]
        public bool bSoft { get; set; }
    	#endregion
    }
}
