/*
 * Models an 825-type controller on top of the shared panel model: fixed hardware id and capacity
 * limits, eight tamper and voltage flags that bytVoltageStatus packs into one byte, extension
 * boards, and the event-number rules. Event counters wrap at 500000. The base iEventNum setter
 * calls IsMaxEventNum, so once the stored count passes 500000 the next assignment resets it to 1,
 * while ValidEventNum and GetValidEventNum fold an offset count back into range.
 * PanelOutputsAndDoorArrray merges door descriptions and output copies into one array indexed by
 * output number.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.SharedResources.Properties;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class Ac825PanelInfo : BasePanelInfo
    {

        /// <summary>
        /// Every instance reports this value through IdHardware.
        /// </summary>
        public static byte IdHardware825 = 1;
        /// <summary>
        /// Special event numbers that IsValidEventNumber accepts even though they lie above the
        /// 500000 range.
        /// </summary>
        public static int EventNumConfigMode = 5000000;
        public static int EventNumSDCardAlert = 1000000;

        /// <summary>
        /// Runs after the base constructor's defaults, then sets single-panel mode, the 825 type,
        /// no IO board and an unknown MCU.
        /// </summary>
        public Ac825PanelInfo()
            : base()
        {
            base.bDoublePanel = false;
            this.wACType = eACType.AC825;
            this.wIODOBoardExist = eACIODOBoardExist.None;
            this.MCU_Type = MCU_Type_AC825.Unknown;

         
        }

        #region Propertyes overridden

        [DataMember]
        public override int IdHardware
        {
            get { return Ac825PanelInfo.IdHardware825; }
            // The assigned value is discarded, so reads always yield IdHardware825.
            set { value = 0; }
        }

        [DataMember]
        public override eACType wACType { get; set; }

        /// <summary>
        /// The capacity limits are constants; the protected setters discard any assigned value.
        /// </summary>
        [DataMember]
        public override int MaxUsersCards
        {
            get { return 100000; }
            protected set { value = 0; }
        }
        [DataMember]
        public override int MaxTimeZones
        {
            get { return 256; }
            protected set { value = 0; }
        }

        /// <summary>
        /// TAMPER MAIN PANEL CASE STATUS.True: Normal , False: OpenCase
        /// </summary>
        [DataMember]
        public bool bCaseTamper { get; set; }
        /// <summary>
        ///  TAMPER / STATUS LOW VOLTAGE 12 VOUT. True: Normal , False: OpenCase
        /// </summary>
        [DataMember]
        public bool bVOutStatus { get; set; }
        /// <summary>
        ///  TAMPER / STATUS LOW VOLTAGE 12 VIN. True: Normal , False: OpenCase
        /// </summary>
        [DataMember]
        public bool bVInStatus { get; set; }
        /// <summary>
        ///  TAMPER / STATUS LOW VOLTAGE BATTERY. True: Normal , False: OpenCase
        /// </summary>
        [DataMember]
        public bool bBatteryStatus { get; set; }
        /// <summary>
        ///  TAMPER / STATUS LOW VOLTAGE AUX. True: Normal , False: OpenCase
        /// </summary>
        [DataMember]
        public bool bAuxStatus { get; set; }
        /// <summary>
        ///  TAMPER / STATUS LOW VOLTAGE READERS. True: Normal , False: OpenCase
        /// </summary>
        [DataMember]
        public bool bReadersVoltage { get; set; }
        /// <summary>
        ///  TAMPER / STATUS LOW VOLTAGE VOLTAGE IN FOR EXPANDERS. True: Normal , False: OpenCase
        /// </summary>
        [DataMember]
        public bool bVexpStatus { get; set; }
        
        [DataMember]
        public bool bSrcOfSystem { get; set; }

        [DataMember]
        public bool bAuxPowerBoard { get; set; }
        [DataMember(Order = 0)]
        public byte bytVoltageStatus
        {
            get
            {
                // Bit layout: Aux 0x01, VIn 0x02, Vexp 0x04, Readers 0x08, SrcOfSystem 0x10,
                // AuxPowerBoard 0x20, Battery 0x40, CaseTamper 0x80. For example, only Aux,
                // Battery and CaseTamper true gives 0x01|0x40|0x80 = 0xC1 (193).
                byte  ret = (byte)(((bAuxStatus) ? (byte)0x01 : (byte)0)
                                | ((bVInStatus) ? (byte)0x02 : (byte)0)
                                | ((bVexpStatus) ? (byte)0x04 : (byte)0)
                                | ((bReadersVoltage) ? (byte)0x08 : (byte)0)
                                | ((bSrcOfSystem) ? (byte)0x10 : (byte)0)
                                | ((bAuxPowerBoard) ? (byte)0x20 : (byte)0)
                                | ((bBatteryStatus) ? (byte)0x40 : (byte)0)
                                | ((bCaseTamper) ? (byte)0x80 : (byte)0));
                return ret;
            }
            private set
            {
                // A value written here is dropped; the byte always comes from the flags.
                value = 0;
            }
        }

        [DataMember]
        public override bool Is825 { get { return true; } protected set { base.Is825 = false; } }

        #endregion  Propertyes overridden

        

        #region Other properties


        /// <summary>
        ///  MDAC825 EXTENSIONS 
        /// </summary>
        [DataMember]
        public PanelExt825Info[] ExtensionanelExt825 { get; set; }

       
        /// <summary>
        /// ETHERNET PANEL: 0:AC825 ;  1: AC825-ETH
        /// </summary>
        [DataMember]
        public MCU_Type_AC825 MCU_Type { get; set; }


        #endregion



        #region Poly Util

        /// <summary>
        /// Returns the same limit as MaxUsersCards without needing an instance; keep the two equal.
        /// </summary>
        public static int GetMaxUsersCards()
        {
            return 100000;
        }

        #endregion Poly Util

        #region Methods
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
            // The test is strictly greater, so 500000 itself is not yet past the limit.
            return (iEventNum > 500000);
        }
        public override bool IsValidEventNumber(int iEventNumRes)
        {
            // Valid means positive (the base check) and either at most 500000 or one of the two
            // special numbers. For example, 500001 is rejected and 1000000 is accepted.
            return base.IsValidEventNumber(iEventNumRes) && ((iEventNumRes <= 500000) || (iEventNumRes == Ac825PanelInfo.EventNumSDCardAlert) || (iEventNumRes==EventNumConfigMode));
        }
        public override string GetPanelType()
        {
            switch (this.wACType)
            {
                case eACType.AC825:
                case eACType.AC825_ETH:
                    return "ac825";
            }
            // Any other type gets an empty string.
            return "";
        }
        public override int ValidEventNum(int dif)
        {
            // Example: iEventNum 499998 with dif 5 gives 500003, folded to 3.
            return Ac825PanelInfo.GetValidEventNum(this.iEventNum + dif);
        }
        public static int GetValidEventNum(int eventnum)
        {
            int ret = eventnum;
            // Subtracts only once: 500000 stays, 500001 becomes 1, and 1000001 becomes 500001.
            if (ret > 500000)
                ret -= 500000;
            return ret;
        }

        public override InOutInfo[] PanelOutputsAndDoorArrray(InOutInfo[] outInfo, DoorInfo [] doorInfo)
        {
            // One slot per door plus one per output; a null array counts as zero.
            int len = (doorInfo == null ? 0 : doorInfo.Length) + (outInfo==null?0:outInfo.Length);
            InOutInfo[] ret = new InOutInfo[len];
            //Create io array
            for (int i = 0; i <= ret.Length - 1; i++)
            {
                ret[i] = new InOutInfo();
            }
            //Add in doors description
            if (doorInfo != null)
            {
                foreach (DoorInfo door in doorInfo)
                {
                    // IdOutput is a 1-based slot number and must lie within 1..len, or indexing
                    // throws.
                    ret[door.IdOutput - 1].tDesc = door.tDesc;
                }
            }
            //Add in out
            if (outInfo != null)
            {
                foreach (InOutInfo oinfo in outInfo)
                {
                    // Runs after the doors, so an output clone replaces a door's slot entirely,
                    // including its description.
                    ret[oinfo.IdInOut - 1] = (InOutInfo)oinfo.Clone();
                }
            }
            //Set real values
            for (int i = 0; i <= ret.Length - 1; i++)
            {
                // Slots are renumbered by position, so every entry, blank ones included, becomes
                // an output of this panel whose ID equals its 1-based number. For example, 2 doors
                // and 1 output give slots 1..3.
                ret[i].IdInOut = i + 1;
                ret[i].IdPanel = this.ID;
                ret[i].ID = ret[i].IdInOut;
                ret[i].eInfType = eInfoType.Output;
            }
            return ret;
        }
  
        /// <summary>
        /// extension Id Reference
        /// </summary>
        public static Dictionary<Int32, PanelExt825Info> AC825ExtensionHardID(Ac825PanelInfo panel825)
        {
            // Keyed by each extension's IdHardware. A null extension array yields an empty
            // dictionary, and two extensions with the same IdHardware make Add throw.
            Dictionary<Int32, PanelExt825Info> extensions825 = new Dictionary<Int32, PanelExt825Info>();
           
            if (panel825.ExtensionanelExt825 != null)
            {
                foreach (PanelExt825Info ext in panel825.ExtensionanelExt825)
                {
                    extensions825.Add(ext.IdHardware, ext);
                }
            }
            return extensions825;
        }

        #endregion  Methods



    }
}
