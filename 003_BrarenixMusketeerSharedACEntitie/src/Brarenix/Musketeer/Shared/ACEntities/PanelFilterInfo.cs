using System.Collections.Generic;
using System.Linq;
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class PanelFilterInfo : BaseEntityInfo
    {
        public PanelFilterInfo()
        {
        }

        /// <summary>
        /// A filter for one panel item: ByteFilter names the item (door output or input number)
        /// and BitFilter the panel event code to report for it.
        /// </summary>
        public PanelFilterInfo(int byteFilter, byte bitFilter, int idPanel)
        {
            ByteFilter = (byte)byteFilter;
            BitFilter = bitFilter;
            IdPanel = idPanel;
        }

        /// <summary>
        /// The filters a panel starts with: events 32 and 36 for every door output and the input
        /// events (evInput, evInputArmed) for every REX input, in that order.
        /// </summary>
        public static PanelFilterInfo[] PanelFilterInfoDefault(BasePanelInfo panel)
        {
            var list = new List<PanelFilterInfo>();
            if (panel.Doors != null)
                foreach (DoorInfo door in panel.Doors.Where(d => d != null))
                {
                    list.Add(new PanelFilterInfo(door.IdOutput, 32, panel.ID));
                    list.Add(new PanelFilterInfo(door.IdOutput, 36, panel.ID));
                }
            if (panel.Inputs != null)
                foreach (InOutInfo input in panel.Inputs.Where(i => i != null && i.eTypeFunction == eInOutType.REX))
                {
                    list.Add(new PanelFilterInfo(input.IdInOut, (byte)AC215Events.evInput, panel.ID));
                    list.Add(new PanelFilterInfo(input.IdInOut, (byte)AC215Events.evInputArmed, panel.ID));
                }
            return list.ToArray();
        }

        [DataMember]
        public byte BitFilter { get; set; }
        [DataMember]
        public byte ByteFilter { get; set; }
        [DataMember]
        public int IdPanel { get; set; }
    }
}
