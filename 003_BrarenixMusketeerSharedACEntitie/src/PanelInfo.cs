/*
 * Models a panel of the 215, 225, 425 and 525 families, where capacities, limits and labels are
 * derived from wACType rather than stored. Static helpers map a numeric type code to user-card
 * capacity, time-zone capacity and event-number limits. The instance overrides pass this panel's
 * own type into those helpers, so changing wACType changes MaxUsersCards, MaxTimeZones and
 * event-number handling at once. PanelOutputsAndDoorArrray builds the full output list from the
 * I/O board setting, and Clone copies the camera array element by element.
 */
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System;
using Brarenix.Musketeer.Shared.SharedResources;
namespace Brarenix.Musketeer.Shared.ACEntities
{
    [CLSCompliant(false), DataContract, Serializable()]
    public sealed class PanelInfo : BasePanelInfo
    {
        /// <summary>
        /// A new panel defaults to an AC215 with both PTZ presets at 1, analog and manual time zone
        /// off, and the not-connected record time at DEFAULT_DATE.
        /// </summary>
        public PanelInfo()
        {
            wACType = eACType.AC215;
            bPTZpresetCamera2 = 1;
            bPTZpresetCamera1 = 1;
            dtNotConnectRecord = DEFAULT_DATE;
            bAnalog = false;
            bTimeZoneManual = false;
        }

        [DataMember]
        public DateTime dtNotConnectRecord { get; set; }
        [DataMember]
        public bool bTimeZoneManual { get; set; }
        [DataMember]
        public byte bPTZpresetCamera1 { get; set; }
        [DataMember]
        public byte bPTZpresetCamera2 { get; set; }
        [DataMember]
        public bool bAnalog { get; set; }
        [DataMember]
        public override int IdHardware{ get; set; }
        [DataMember]
        public bool bAnswerClock { get; set; }
        [DataMember]
        public CameraVallaFenInfo[] Cameras { get; set; }

        /// <summary>
        /// Derived from wACType on every read. The setter only assigns to its own parameter, so a
        /// value set by a caller or by deserialization is dropped and the next read recomputes it.
        /// Example: an AC215 reports 5000 and an AC425 reports 30000.
        /// </summary>
        [DataMember(Order = 0)]
        public override int MaxUsersCards
        {
            get
            {
                return GetMaxUsersCards((int)this.wACType);
            }
            protected set { value = 0; }
        }

        /// <summary>
        /// Works like MaxUsersCards: 32 for the AC215 and AC215B, 128 for any other type, and any
        /// assigned value is dropped.
        /// </summary>
        [DataMember]
        public override int MaxTimeZones
        {
            get
            {
                return GetMaxTimeZones((int)this.wACType);
            }
            protected set { value = 0; }
        }
        public static int GetMaxTimeZones(int wactype)
        {
            return Is215(wactype) ? 32 : 128;
        }
        public static int GetMaxUsersCards(int wactype)
        {
            return Is215(wactype) ? 5000 : 30000;
        }
        /// <summary>
        /// Only AC215 and AC215B count here, so AC215_SPV and AC215_PRO get the larger limits in
        /// the helpers that call this.
        /// </summary>
        public static bool Is215(int wactype)
        {
            return wactype == (int)eACType.AC215 ||
                         wactype == (int)eACType.AC215B;
        }
        /// <summary>
        /// True only for AC215_SPV; AC215B is not included.
        /// </summary>
        public static bool Is215B(int wactype)
        {
            return wactype == (int)eACType.AC215_SPV ;
        }
        public bool Is225()
        {
            switch (wACType)
            {
                case eACType.AC225: 
                case eACType.AC225_MDIO84: 
                case eACType.AC225_MDD02: 
                case eACType.AC225B: 
                case eACType.AC225B_MDIO84: 
                case eACType.AC225B_MDD02: 
                    return true;
            }
            return false;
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
            return IsMaxEventNum(iEventNum, wACType);
        }
        /// <summary>
        /// Accepts a number only if the base check passes and the number is within this panel's
        /// limit, so 5001 is rejected on an AC215 or AC215B.
        /// </summary>
        public override bool IsValidEventNumber(int iEventNumRes)
        {
            return base.IsValidEventNumber(iEventNumRes) && !IsMaxEventNum(iEventNumRes, wACType);
        }
        /// <summary>
        /// Example: event 6000 is over the limit on an AC215 but not on an AC425, while 20001 is
        /// over it on every type.
        /// </summary>
        public static bool IsMaxEventNum(int iEventNum, eACType wACType)
        {
            return iEventNum > 20000 ||
                    iEventNum > 5000 && Is215((int)wACType);
        }
        public bool Is425()
        {
            switch (wACType)
            {
                case eACType.AC425:
                case eACType.AC425_MDIO84:
                case eACType.AC425_MDD04:
                case eACType.AC425B:
                case eACType.AC425B_MDIO84:
                case eACType.AC425B_MDD04:
                    return true;
            }
            return false;
        }
        public bool Is525()
        {
            switch (wACType)
            {
                case eACType.AC525:
                case eACType.AC525_MDIO84:
                case eACType.AC525_MDD02:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Returns a lowercase family key, with AC215_SPV sharing "ac215" and each module variant
        /// sharing its base key. Only the 425B variants use a capital letter ("ac425B"), so
        /// comparisons must match case. Types not listed give an empty string.
        /// </summary>
        public override string GetPanelType()
        {
            switch (wACType)
            {
                case eACType.AC215:
                case eACType.AC215_SPV:
                    return "ac215";
                case eACType.AC215_PRO:
                    return "ac215ip";
                case eACType.AC215B:
                    return "ac215b";
                case eACType.AC225:
                case eACType.AC225_MDIO84:
                case eACType.AC225_MDD02:
                    return "ac225";
                case eACType.AC225B:
                case eACType.AC225B_MDIO84:
                case eACType.AC225B_MDD02:
                    return "ac225b";
                case eACType.AC525:
                case eACType.AC525_MDIO84:
                case eACType.AC525_MDD02:
                    return "ac525";
                case eACType.AC425:
                case eACType.AC425_MDIO84:
                case eACType.AC425_MDD04:
                    return "ac425";
                case eACType.AC425B:
                case eACType.AC425B_MDIO84:
                case eACType.AC425B_MDD04:
                    return "ac425B";
                default:
                    return "";
            }
        }
        public override int ValidEventNum(int dif)
        {
            return  ValidEventNum(dif, wACType);
        }
        /// <summary>
        /// A non-positive number becomes 1, and a number past the type's limit is reduced by that
        /// limit once. On an AC215 or AC215B, 5003 becomes 3; on other types, 20002 becomes 2;
        /// numbers within the limit pass unchanged.
        /// </summary>
        public static int ValidEventNum(int eventnum, eACType wACType)
        {
            int res = eventnum <= 0 ? 1 : eventnum;
            switch (wACType)
            {
                case eACType.AC215:
                case eACType.AC215B:

                    if (res > 5000)
                        res -= 5000;
                    break;
                default:
                    if (res > 20000)
                        res -= 20000;
                    break;

            }
            return res;
        }
        /// <summary>
        /// Builds one output per slot: 4 without an I/O board, 8 with an MDIO84, MDD02 or MDD04,
        /// and null for any other board value. Both arrays must be non-null, and every door
        /// IdOutput and output IdInOut must be 1-based and within that count, or indexing throws.
        /// </summary>
        public override InOutInfo[] PanelOutputsAndDoorArrray(InOutInfo[] outInfo, DoorInfo[] doorInfo)
        {
            int iOutnum =1;
            switch (wIODOBoardExist)
            {
                case eACIODOBoardExist.None:
                    iOutnum = 4;
                    break;
                case eACIODOBoardExist.MDIO84:
                case eACIODOBoardExist.MDD02:
                case eACIODOBoardExist.MDD04:
                    iOutnum = 8;
                    break;
   
                default:
                    return null;
            }
            InOutInfo[] array = new InOutInfo[iOutnum];
            for (int i = 0; i <= array.Length - 1; i++)
            {
                array[i] = new InOutInfo();
            }
            // Door descriptions are written first. An output that also appears in outInfo is then
            // replaced by its clone and loses the door's description, while outputs not in outInfo
            // keep the door text. Example: with no board, a door with IdOutput 2 labels array[1].
            foreach (DoorInfo item in doorInfo)
                array[item.IdOutput-1].tDesc = item.tDesc;
            foreach (InOutInfo item in outInfo)
                array[item.IdInOut-1] = (InOutInfo)item.Clone();
           
            // Renumbers every slot from its position, so IdInOut and ID equal index+1 whatever the
            // source entries held. Each slot is also tied to this panel and marked as an output.
            for (int i = 0; i <= array.Length - 1; i++)
            {
                array[i].IdInOut =i+1;
                array[i].IdPanel = this.ID;
                array[i].ID = array[i].IdInOut;
                array[i].eInfType = eInfoType.Output;
            }
            return array;
        }
        /// <summary>
        /// Rebuilds the camera array, replacing each non-null camera with its own Clone result and
        /// keeping null slots as null.
        /// </summary>
        public override object Clone()
        {
            PanelInfo Clone = (PanelInfo)base.Clone();

            if (this.Cameras != null)
                Clone.Cameras = this.Cameras.Select(ent => ent != null ? (CameraVallaFenInfo)ent.Clone() : null).ToArray();

            return Clone;
        }
    }
}
