/*
 * Holds the PGM settings and a keypad PGM flag for one HLX panel. Clone gives the copy its own PGM
 * list. OnIDChanged sets each PGM entry's PanelId to this object's ID, which keeps the entries
 * tied to the panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Summary description for HlxAutomationSettingsInfo
    /// PGM and miscellaneous settings for the HLX panel
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class HlxAutomationSettingsInfo : BaseEntityInfo
    {        
        #region Constructor
        /// <summary>
        /// Has no parameterless constructor, so every instance is built with a count.
        /// </summary>
        public HlxAutomationSettingsInfo(int zonenumber)
            : base()
        {            
            this.bPanelKeypadPGM = false;
            // zonenumber only sets the starting capacity; the list itself starts empty.
            this.PGM = new List<HlxPGMInfo>(zonenumber);
        }
        #endregion

        #region DataMember Properties        
        [DataMember]
        public bool bPanelKeypadPGM { get; set; }

        /// <summary>
        /// The private setter means only this class, here and in Clone, replaces the list; callers
        /// change its contents instead.
        /// </summary>
        [DataMember]
        public List<HlxPGMInfo> PGM { get; private set; }
        #endregion

        #region Methods
        public override string FieldDescription(string field, int ind)
        {
            switch (field)
            {                                
                case "bPanelKeypadPGM": return SharedResources.Resources.Strings.strPanelKeypadPGMFunction;
                default: return base.FieldDescription(field, ind);
            }
        }

        public override Object Clone()
        {
            HlxAutomationSettingsInfo obj = (HlxAutomationSettingsInfo)base.Clone();
            // The clone gets its own copy of the PGM list and of each PGM entry.
            obj.PGM = this.PGM == null ? null : this.PGM.Select(pgm => pgm == null ? null : (HlxPGMInfo)pgm.Clone()).ToList();
            return obj;
        }

        /// <summary>
        /// The base logic runs first, then the new ID is pushed into every non-null PGM entry; null
        /// entries are skipped.
        /// </summary>
        protected override void OnIDChanged()
        {
            base.OnIDChanged();
            if (PGM != null)
            {
                foreach (HlxPGMInfo pgm in PGM.Where(pgm => pgm != null))
                {
                    pgm.PanelId = ID;
                }
            }
        }
    	#endregion

    }
}
