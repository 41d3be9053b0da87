/*
 * Describes one reader on a panel: its type codes, keypad, anti-passback, operation modes and time
 * zones, site codes, reader formats, door and camera links, and dual-authentication settings.
 * Static helpers give the reader count for each panel type, the label for a reader slot on
 * 825-family panels, and the default reader list for a new panel. GetReadersDefault picks the 825
 * builder or the 215-to-525 builder by the panel's runtime class. In the default lists, readers
 * are numbered from 1 and, unless the panel is a double panel, split into in and out readers.
 * Clone copies the door, cameras and site codes.
 */
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System;
using Brarenix.Musketeer.Shared.SharedResources;
using Resources = Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [CLSCompliant(false), DataContract, Serializable()]
    public sealed class ReaderInfo : BaseEntityInfo
    {
        /// <summary>
        /// Defaults are: time zone and anti-passback time zone 1, card-only operation, dual
        /// authentication as the time-zone mode, door opening on grant, keypad inactive, reader
        /// type 1 and empty site codes. Dual authentication gets timeout 10 and session 2 but stays
        /// disabled. Reader type 1 is not in IsRull's false list, so a new reader reports
        /// IsRuleType true.
        /// </summary>
        public ReaderInfo()
        {
            IdTimezone = 1;
            eOperation = eOperationMode.CardOnly;
            eOperationTZ = eOperationMode.DualAuthentication;
            bOpenDoor = true;
            IdTimezoneAntipass = 1;
            eKeypad = eKeypadType.Inactive;
            eReader = 1;
            SiteCodes = new List<SiteCodeInfo>();
            ReaderFormats = new ValidatedArray<ReaderFormatInfo>(2, null);
            dtVallafenRecording = DEFAULT_DATE.AddSeconds(10);
            eCardAndCardUser = eCardAndCardUsers.Two;
            DualAuthenticationTimeout = 10;
            DualAuthenticationSession = 2;
        }

        #region DataMembers
        [DataMember]
        public bool bFingerprint { get; set; }
        [DataMember]
        public bool bAntipassEnabled { get; set; }
        [DataMember]
        public byte wReader { get; set; }
        /// <summary>
        /// current site codes
        /// </summary>
        [DataMember]
        public List<SiteCodeInfo> SiteCodes { get; private set; }
        /// <summary>
        /// Reader1 type 
        /// </summary>
        [DataMember]
        public byte eReader { get; set; }
        /// <summary>
        /// Reader2 type 
        /// </summary>
        [DataMember]
        public byte eReader2 { get; set; }
        [DataMember]
        public eKeypadType eKeypad { get; set; }
        /// <summary>
        /// bit0=Anti-Passback enabled in software level
        /// </summary>
        [DataMember]
        public bool bAntipassSoft { get; set; }
        /// <summary>
        /// double dTimeAntipDelay =TimeSpan in minutes.
        /// If the second granted transaction of a id is granted within this period, it is rejected by the panel.
        /// The time delay is up to the next minute as counted from time of entrance.
        /// </summary>
        [DataMember]
        public double dTimeAntipDelay { get; set; }
        [DataMember]
        public int IdTimezoneAntipass { get; set; }
        /// <summary>
        /// bit0 = Check card FacilityCode. 
        /// When bit0=’0’ the panel won’t test for facility code.
        /// </summary>
        [DataMember]
        public bool bCheckSite { get; set; }
        /// <summary>
        /// bit1 = Report card’s anti-passback counter. 
        /// </summary>
        [DataMember]
        public bool bCounter { get; set; }
        /// <summary>
        /// bit2 = Open door on card granted. 
        /// </summary>
        [DataMember]
        public bool bOpenDoor { get; set; }
        //mode of operation
        [DataMember]
        public eOperationMode eOperationTZ { get; set; }
        //mode of operation
        [DataMember]
        public eOperationMode eOperation { get; set; }
        [DataMember]
        public int IdTimezone { get; set; }     
        //Related Door ID(if exist), 0=no related door
        [DataMember]
        public int IdDoor { get; set; }
        [DataMember]
        public int IdPanel { get; set; }
        [DataMember]
        public bool bReaderOut { get; set; }
        /// <summary>
        /// bCameraPopUpGranted
        /// </summary>
        [DataMember]
        public bool bCameraGranted { get; set; }
        /// <summary>
        /// bCameraPopUpDenied
        /// </summary>
        [DataMember]
        public bool bCameraDenied { get; set; }
        /// <summary>
        /// bVideoRecorded
        /// </summary>
        [DataMember]
        public bool bCameraRecorded { get; set; }
        [DataMember]
        public bool bCameraLogged { get; set; }
        [DataMember]
        public int iCamera { get; set; }
        /// <summary>
        /// 0-camera 1 1-camera 2
        /// </summary>
        [DataMember]
        public int iCameraOption { get; set; }
        [DataMember]
        public DoorInfo Door { get; set; }
        [DataMember]
        public CameraVallaFenInfo[] Camera { get; set; }
        [DataMember]
        public DateTime dtVallafenRecording { get; set; }
        [DataMember]
        public ValidatedArray<ReaderFormatInfo> ReaderFormats { get; set; }
        [DataMember]
        public byte wTK_AccessControl { get; set; }
        [DataMember]
        public byte wTK_TimeAttendance { get; set; }
        [DataMember]
        public eCameraType eCameraType { get; set; }
        [DataMember]
        public bool bRLed { get; set; }
        /// <summary>
        /// Computed from eReader on every read. The private setter only writes to its parameter, so
        /// a serialized or assigned value is dropped.
        /// </summary>
        [DataMember(Order = 0)]
        public bool IsRuleType
        {
            get
            {
                return IsRull(eReader);
            }
            private set { value = false; }
        }
        [DataMember]
        public eCardAndCardUsers eCardAndCardUser { get; set; }
        [DataMember]
        public bool bIsMuster { get; set; }
        [DataMember]
        public byte DualAuthenticationTimeout { get; set; }
        [DataMember]
        public byte DualAuthenticationSession { get; set; }
        [DataMember]
        public bool DualAuthenticationIsEnabled { get; set; }
        #endregion DataMembers
           
        #region Methods

        /// <summary>
        /// Reports 2 readers with no board and 4 with an MDD02. Every other board value, including
        /// MDIO84 and MDD04, gives 0. The method reads no instance state.
        /// </summary>
        public int ReadertsNumber(eACIODOBoardExist wIODOBoard)
        {
            switch (wIODOBoard)
            {
                case eACIODOBoardExist.None:
                    return 2;
                case eACIODOBoardExist.MDD02:
                    return 4;
            }
            return 0;
        }

        /// <summary>
        /// Ac825PanelInfo and PanelExt825Info go to the 825 builder. Every other panel is cast to
        /// PanelInfo, so a BasePanelInfo of another class throws InvalidCastException.
        /// </summary>
        public static ReaderInfo[] GetReadersDefault(BasePanelInfo Panel)
        {
            if (Panel is Ac825PanelInfo || Panel is PanelExt825Info)
            {
                return GetReadersDefaultAC825(Panel);
            }
            else
            {
                return GetReadersDefaultAC215to525((PanelInfo)Panel);
            }
        }
        /// <summary>
        /// A type with no known reader count gets an empty array. A double panel marks every reader
        /// as an in reader; otherwise readers pair up, with odd numbers in and even numbers out.
        /// Example with 6 readers, pass i=2: slot 2 gets reader 3 (in) and slot 3 gets reader 4
        /// (out).
        /// </summary>
        private static ReaderInfo[] GetReadersDefaultAC825(BasePanelInfo Panel)
        {
            int iReadersCount = ReaderLenAC825_805(Panel.wACType);
            if (iReadersCount == 0)
                return new ReaderInfo[] { };
            
            ReaderInfo[] readers;
            if (Panel.bDoublePanel)
            {
                readers = new ReaderInfo[iReadersCount];
                for (int i = 1; i <= iReadersCount; i++)
                    readers[i - 1] = new ReaderInfo()
                    {
                        tDesc = Resources.Strings.strReader + " " +i.ToString(),
                        wReader = (byte)(i),
                        bReaderOut = false
                    };
            }
            else
            {
                readers = new ReaderInfo[iReadersCount];
                // Steps over pairs, so iReadersCount >> 1 is the pair count: 6 readers give three
                // passes and 10 give five.
                for (int i = 1; i <= iReadersCount >> 1; i++)
                {
                    readers[((i - 1) << 1)] = new ReaderInfo()
                    {
                        tDesc = Resources.Strings.strReader + " " + (((i - 1) << 1) + 1).ToString(),
                        wReader = (byte)(((i - 1) << 1) + 1),
                        bReaderOut = false
                    };
                    readers[((i - 1) << 1) + 1] = new ReaderInfo()
                    {
                        tDesc = Resources.Strings.strReader + " " + (((i - 1) << 1) + 2).ToString(),
                        wReader = (byte)(((i - 1) << 1) + 2),
                        bReaderOut = true
                    };
                }
            }
            // Appends "(OSDP)" to the labels of readers 5 and 6 (slots 4 and 5), which needs an
            // array of at least six readers.
            if (BasePanelInfo.Is825byType(Panel.wACType))
            {
                for (int i = 4; i <= 5; i++)
                    readers[i].tDesc += "(OSDP)";
            }

            return readers;
        }
        /// <summary>
        /// Counts the readers of 825-family types: 6 for the base type and the R805, S805 and P805
        /// variants, 10 for AC825_D805, 4 for Ext825_D805, and 0 for anything else.
        /// GetReadersDefaultAC825 treats 0 as no readers.
        /// </summary>
        public static int ReaderLenAC825_805(eACType ACType)
        {
           switch(ACType)
            {
               case eACType.AC825:
               case eACType.AC825_R805:
               case eACType.AC825_S805:
               case eACType.AC825_P805:
                   return 6;
               case eACType.AC825_D805:
                   return 10;
               case eACType.Ext825_D805:
                    return 4;
            }
           return 0;
        }
        /// <summary>
        /// With bBoardOnly set, only MDD02 types (2), MDD04 types and AC825_D805 (4) count, and
        /// everything else is 0. Otherwise it returns the full count: AC425_MDD04 gives 8 against 4
        /// board-only, while MDIO84 variants keep their base count. Unknown is 0 in both modes.
        /// </summary>
        public static int ReadersPerPanel(eACType ACType, bool bBoardOnly=false)
        {
            if (ACType == eACType.Unknown)
                return 0;
            if (bBoardOnly)
            {
                switch (ACType)
                {
                    case eACType.AC225_MDD02:
                    case eACType.AC525_MDD02: 
                    case eACType.AC225B_MDD02:
                         return 2;

                    case eACType.AC425_MDD04: 
                    case eACType.AC425B_MDD04:
                    case eACType.AC825_D805:
                         return 4;
                }
                return 0;
            }
            switch (ACType)
            {
                case eACType.AC215: 
                case eACType.AC215_SPV:
                case eACType.AC225:  
                case eACType.AC215_PRO:
                case eACType.AC215B: 
                case eACType.AC225B: 
                    return 2;

                case eACType.AC225_MDD02: 
                case eACType.AC225B_MDD02: 
                    return 4;   

                case eACType.AC225_MDIO84:
                case eACType.AC225B_MDIO84: 
                    return 2;

                case eACType.AC425: 
                case eACType.AC425B: 
                    return 4;

                case eACType.AC425_MDD04: 
                case eACType.AC425B_MDD04: 
                    return 8;

                case eACType.AC425_MDIO84: 
                case eACType.AC425B_MDIO84: 
                    return 4;

                case eACType.AC525: 
                     return 2;

                case eACType.AC525_MDD02: 
                    return 4;

                case eACType.AC525_MDIO84:
                    return 2;

                case eACType.AC825:
                case eACType.AC825_R805:
                case eACType.AC825_S805:
                case eACType.AC825_P805:
                    return 6;

                case eACType.AC825_D805:
                    return 10;
                case eACType.Ext825_D805:
                    return 4;
            }
            return 0;
        }
        /// <summary>
        /// For types that Is825byType accepts, slots up to 4 get a plain label and slots 5 and 6
        /// get "(OSDP)". Every other case falls through to the switch.
        /// </summary>
        public static string ReaderLocationAC825_805(eACType ACType, int slot)
        {
            if(BasePanelInfo.Is825byType(ACType))
            {
                if (slot <= 4)
                    return Resources.Strings.strReader + " " + slot.ToString();
                else if ((slot == 5) ||(slot == 6))
                    return Resources.Strings.strReader + " " + slot.ToString() + "(OSDP)";
            }
           // AC825_D805 numbers its D slots after the AC825's six readers, so slot 7 becomes "1D"
           // and slot 10 becomes "4D". Ext825_D805 keeps the slot number with a "D", and any other
           // type gets a plain label.
           switch(ACType)
            {
               case eACType.AC825_D805:
                int lenac825 = ReaderLenAC825_805(eACType.AC825);
                   return Resources.Strings.strReader + " " + (slot - lenac825).ToString() + "D";
               case eACType.Ext825_D805:
                    return Resources.Strings.strReader + " " + slot.ToString() + "D";
            }
            return Resources.Strings.strReader + " " + slot.ToString();
        }
        /// <summary>
        /// Panels whose Is425 is true get 8 readers with an MDD04 board and 4 otherwise; all other
        /// panels get 4 with an MDD02 and 2 otherwise. Each reader number k goes in array slot k-1.
        /// </summary>
        public static ReaderInfo[] GetReadersDefaultAC215to525(PanelInfo Panel)
        {
            ReaderInfo[] readers;
            byte k = 0;
            int i;
            if (Panel.Is425())
            {
                i = Panel.wIODOBoardExist == eACIODOBoardExist.MDD04 ? 8: 4;
                readers = new ReaderInfo[i];
                if (!Panel.bDoublePanel)
                {
                    // Walks j = 1, 3, 5, 7 and writes one in reader and one out reader per pass,
                    // giving readers 1 and 2 in, 3 and 4 out, 5 and 6 in, and 7 and 8 out. Example
                    // j=3: k=2 fills slot 1 as in, then k=4 fills slot 3 as out.
                    for (int j = 1; j <= i; j += 2)
                    {
                        // Picks the in reader for this pass: j itself for 1 and 5, j-1 for 3 and
                        // 7.
                        switch(j)
                        {
                            case 1:
                            case 5:
                            k = (byte)j; 
                            break;
                            case 3: 
                            case 7:
                            k = (byte)(j-1);
                            break;
                            default:
                            continue;
                        }
                        readers[k-1] = new ReaderInfo()
                        {
                            wReader = k,
                            tDesc = Resources.Strings.strReader + " " + k.ToString(),
                            bReaderOut = false
                        };
                        // Picks the out reader: j+2 for 1 and 5, j+1 for 3 and 7, which is why in
                        // and out readers come in runs of two.
                        switch(j)
                        {
                            case 1:
                            case 5:
                                k = (byte)(j + 2); 
                                break;
                            case 3: 
                            case 7:
                                k = (byte)(j+1);
                                break;
                        }
                        readers[k-1] = new ReaderInfo()
                        {
                            wReader = k,
                            tDesc = Resources.Strings.strReader + " " + k.ToString(),
                            bReaderOut = true
                        };
                    }
                }
                else
                {
                    for (int j = 1; j <= i; j++)
                        readers[j-1] = new ReaderInfo()
                        {
                            tDesc = Resources.Strings.strReader + " " + j.ToString(),
                            wReader = (byte)(j),
                            bReaderOut = false
                        };
                }
            }
            else
            {
                i = Panel.wIODOBoardExist == eACIODOBoardExist.MDD02 ? 4 : 2 ;
                readers = new ReaderInfo[i];
                for (int j = 1; j <= i; j++)
                {
                    // Each reader here gets wReader j, the same number that tDesc carries.
                    readers[j - 1] = new ReaderInfo()
                    {
                        tDesc = Resources.Strings.strReader + " " + j.ToString(),
                        wReader = (byte)(j),
                        bReaderOut = false
                    };
                    // On a single panel, readers 2 and 4 become out readers and 1 and 3 stay in; a
                    // double panel keeps every reader as in.
                    if (!Panel.bDoublePanel)
                    {
                        switch (j)
                        {
                                case 2:
                                case 4:
                                    readers[j - 1].bReaderOut = true;
                                    break;
                        }
                   
                    }
                }
            }
            return readers;
        }
        #endregion Methods

        /// <summary>
        /// Starts from the base copy and replaces Door with its Clone. Camera and SiteCodes are
        /// rebuilt from each element's Clone, with null elements kept as null, so the clone gets
        /// new collections.
        /// </summary>
        public override object Clone()
        {
            ReaderInfo Clone = (ReaderInfo)base.Clone();

           if (this.Door != null)
               Clone.Door = (DoorInfo)this.Door.Clone();

            if (this.Camera != null)
               Clone.Camera = this.Camera.Select(ent => ent != null ? (CameraVallaFenInfo)ent.Clone() : null).ToArray();


            if (this.SiteCodes != null)
                Clone.SiteCodes = this.SiteCodes.Select(ent => ent != null ? (SiteCodeInfo)ent.Clone() : null).ToList();
            
            return Clone;
        }
        /// <summary>
        /// Returns false for exactly four reader type codes and true for every other value.
        /// </summary>
        private bool IsRull(int iReaderType)
        {
            switch (iReaderType)
            {
                case 0:
                case 0x02:
                case 0x0C:
                case 0x67:
                    return false;
                default:
                    return true;
            }
        }
    }
}
