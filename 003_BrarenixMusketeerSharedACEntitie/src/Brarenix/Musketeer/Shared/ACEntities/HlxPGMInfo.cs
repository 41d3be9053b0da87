/*
 * Holds one panel's PGM settings as a serializable data contract: the arm, disarm, panic, trouble,
 * alarm and AC-loss settings, a pulse time, one trigger per remote control and one per zone. The
 * constructor sizes both trigger lists, and Clone copies them.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxPGMInfo : BaseEntityInfo
    {
        /// <summary>
        /// Fixed length of eRemoteControl; the zone list instead takes its length from the caller.
        /// </summary>
        public const int REMOTE_CONTROLS = 8;

        /// <summary>
        /// Builds an empty zone list (zero entries) but still eight remote-control triggers.
        /// </summary>
        public HlxPGMInfo()
            : this(0)
        {
        }

        /// <summary>
        /// One trigger per remote control (8) and one per zone of the panel.
        /// </summary>
        public HlxPGMInfo(int zonenumber)
        {
            // Every slot starts at the enum's default, e.g. zonenumber 32 gives 32 default zone
            // triggers; a negative zonenumber makes Enumerable.Repeat throw
            // ArgumentOutOfRangeException.
            eRemoteControl = Enumerable.Repeat(default(ePGMTrigger), REMOTE_CONTROLS).ToList();
            eZone = Enumerable.Repeat(default(ePGMTrigger), zonenumber).ToList();
        }

        public override object Clone()
        {
            var obj = (HlxPGMInfo)base.Clone();
            // ToList builds a new list, so edits on the clone never reach this object; a null list
            // stays null.
            obj.eRemoteControl = eRemoteControl?.ToList();
            obj.eZone = eZone?.ToList();
            return obj;
        }

        [DataMember]
        public int PanelId { get; set; }
        [DataMember]
        public bool bAcLoss { get; set; }
        [DataMember]
        public bool bAlarm { get; set; }
        [DataMember]
        public ePGMArm eArmAway { get; set; }
        [DataMember]
        public ePGMArm eArmHome { get; set; }
        [DataMember]
        public ePGMArm eDisarm { get; set; }
        [DataMember]
        public ePGMAction ePanic { get; set; }
        [DataMember]
        public List<ePGMTrigger> eRemoteControl { get; set; }
        [DataMember]
        public ePGMAction eTrouble { get; set; }
        [DataMember]
        public List<ePGMTrigger> eZone { get; set; }
        [DataMember]
        public int iPulseTime { get; set; }
        [DataMember]
        public byte wExitEntryAnnunciation { get; set; }
    }
}
