using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// An expansion board (D805, R805, P805, S805) on an AC825 network. It keeps its own hardware
    /// id and shares the AC825 limits and event numbering; it is not an AC825 itself (Is825 stays
    /// false), so code that casts Is825 panels to Ac825PanelInfo passes it by.
    /// </summary>
    [DataContract]
    [Serializable]
    public sealed class PanelExt825Info : BasePanelInfo
    {
        public PanelExt825Info()
            : base()
        {
            this.wACType = eACType.Ext825_D805;
        }

        [DataMember]
        public override int IdHardware { get; set; }

        [DataMember]
        public override int MaxUsersCards
        {
            get { return Ac825PanelInfo.GetMaxUsersCards(); }
            protected set { }
        }

        [DataMember]
        public override int MaxTimeZones
        {
            get { return 256; }
            protected set { }
        }

        public override IEnumerable<InOutInfo> GetInputsDefaults()
        {
            return InOutInfo.GetInputsDefaults(this);
        }

        public override IEnumerable<InOutInfo> GetOutputsDefaults()
        {
            return InOutInfo.GetOutputsDefaults(this);
        }

        public override bool IsMaxEventNum()
        {
            return (iEventNum > 500000);
        }

        public override bool IsValidEventNumber(int iEventNumRes)
        {
            return base.IsValidEventNumber(iEventNumRes) && iEventNumRes <= 500000;
        }

        public override string GetPanelType()
        {
            return "";
        }

        public override int ValidEventNum(int dif)
        {
            return Ac825PanelInfo.GetValidEventNum(this.iEventNum + dif);
        }

        /// <summary>
        /// Same layout as the AC825: one slot per door and output, 1-based ids, configured outputs
        /// (cloned) over the door names.
        /// </summary>
        public override InOutInfo[] PanelOutputsAndDoorArrray(InOutInfo[] outInfo, DoorInfo[] doorInfo)
        {
            int len = (doorInfo == null ? 0 : doorInfo.Length) + (outInfo == null ? 0 : outInfo.Length);
            InOutInfo[] ret = new InOutInfo[len];
            for (int i = 0; i < ret.Length; i++)
                ret[i] = new InOutInfo();
            if (doorInfo != null)
                foreach (DoorInfo door in doorInfo)
                    ret[door.IdOutput - 1].tDesc = door.tDesc;
            if (outInfo != null)
                foreach (InOutInfo oinfo in outInfo)
                    ret[oinfo.IdInOut - 1] = (InOutInfo)oinfo.Clone();
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i].IdInOut = i + 1;
                ret[i].IdPanel = this.ID;
                ret[i].ID = ret[i].IdInOut;
                ret[i].eInfType = eInfoType.Output;
            }
            return ret;
        }
    }
}
