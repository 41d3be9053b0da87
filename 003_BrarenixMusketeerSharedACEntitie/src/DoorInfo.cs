using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Identification - Information about doors and door properties in the panel.
    /// </summary>
    [Serializable]
    [DataContract]
    [CLSCompliant(false)]
    public sealed class DoorInfo:BaseEntityInfo
    {
        /// <summary>
        /// Defaults are REX and online on, relock on door close, door number 1, strike 4 s,
        /// extended strike 8 s, held alert 30 s, forced 0 s and recording 10 s. Each timer is the
        /// seconds past DEFAULT_DATE, so only the time part carries the length.
        /// </summary>
        public DoorInfo()
        {
            //presetData
            bRex = true;
            bOnline = true;
            wAutoRelock = eAutoRelock.DoorClosed;
            dtStrike = DEFAULT_DATE.AddSeconds(4);
            dtStrikeExtended = DEFAULT_DATE.AddSeconds(8);
            dtHeldAlert = DEFAULT_DATE.AddSeconds(30);
            dtForced = DEFAULT_DATE;
            wDoorNumber = 1;
            dtVallafenRecording = DEFAULT_DATE.AddSeconds(10);
            eCameraType = eCameraType.Vallafen;
        }

        /// <summary>
        /// A door as read from its row: the defaults above, then the stored identity and flags.
        /// </summary>
        public DoorInfo(int ID, byte wDoorNumber, int IdPanel, string tDesc, bool bAnswerStatus, bool bFirstDelay, short DoorStatus)
            : this()
        {
            this.ID = ID;
            this.wDoorNumber = wDoorNumber;
            this.IdPanel = IdPanel;
            this.tDesc = tDesc;
            this.bAnswerStatus = bAnswerStatus;
            this.bFirstDelay = bFirstDelay;
            this.DoorStatus = DoorStatus;
        }

        [DataMember]
        public int iCamera { get; set; }

        [DataMember]
        public int iCameraOption { get; set; }

        [DataMember]
        public bool bSetRecordCameraA { get; set; }

        [DataMember]
        public bool bSetRecordCameraB { get; set; }

        [DataMember]
        public byte wStatusCamera { get; set; }

        /// <summary>
        /// Door Output Object ID
        /// (IdOutput == AC215_BITMAP || IdOutput == AC225_BITMAP) ? strNone else GetOutputById
        /// </summary>
         [DataMember]
        public int IdOutput { get; set; }


        /// <summary>
        /// AC215 Door Output Polarity (strike):
        /// 0 = Normally Open
        /// 1 = Normally Closed
        /// </summary>
        [DataMember]
        public bool bPolarity { get; set; }

        /// <summary>
        /// Door is normally closed
        /// </summary>
        public bool bIsNormallyClosed
        {
            // This is not a data member: it shares storage with bPolarity, so only bPolarity is
            // serialized.
            get { return bPolarity; }
            set { bPolarity = value; }
        }

        /// <summary>
        /// Timer for second delay
        /// 1 = second delay
        ///</summary> 
        [DataMember]
        public bool bFirstDelay { get; set; }

        /// <summary>
        /// Forced Mode:
        /// 0 = None
        /// 1 = Enabled
        ///</summary>
        [DataMember]
        public bool bForced { get; set; }

        /// <summary>
        /// Held Alert Mode:
        /// 0 = None
        /// 1 = Enabled
        ///</summary>
        [DataMember]
        public bool bHeldAlert { get; set; }

        /// <summary>
        /// Interlock Mode:
        /// 0 = None
        /// 1 = Enabled
        ///</summary>
        [DataMember]
        public bool bInterlock { get; set; }

        /// <summary>
        /// REX Mode:
        /// 0 = None
        /// 1 = Enabled
        ///</summary>
        [DataMember]
        public bool bRex { get; set; }

        /// <summary>
        /// Request Timeout Monitor
        /// Is TRUE when user move door lock (TRUE if Message:A1,00,00,06,30,11,00,04,15,00,00,00,0F is recived)
        /// Is FALSE when user close it (FALSE if Message:A1,00,00,06,31,11,00,04,15,00,00,00,0F is recived)
        /// </summary>
        [DataMember]
        public bool bAnswerStatus { get; set; }
    
        /// <summary>
        /// Door Monitor Option:
        /// 0 = Not Used
        /// 1 = Used
        ///</summary>
        [DataMember]
        public bool bMonitor { get; set; }

        /// <summary>
        /// Door On-Line Option:
        /// 0 = Disable
        /// 1 = Enable
        ///</summary>
        [DataMember]
        public bool bOnline { get; set; }

        /// <summary>
        /// Strike Timer
        /// dtStrike (DateTime.Year == 2001) ? DEFAULT_DATE else dtStrike
        /// </summary> 
        [DataMember]
        public DateTime dtStrike { get; set; }

        /// <summary>
        /// Strike Extended Timer
        /// dtStrikeExtended (DateTime.Year == 2001) ? DEFAULT_DATE else dtStrikeExtended
        ///</summary>
        [DataMember]
        public DateTime dtStrikeExtended { get; set; }

        /// <summary>
        /// Held Alert Timer
        /// dtHeldAlert (DateTime.Year == 2001) ? DEFAULT_DATE else dtHeldAlert
        ///</summary> 
        [DataMember]
        public DateTime dtHeldAlert { get; set; }

        /// <summary>
        /// Forced Door Timer
        /// dtForced (DateTime.Year == 2001) ? DEFAULT_DATE else dtForced
        ///</summary> 
        [DataMember]
        public DateTime dtForced { get; set; }

        /// <summary>
        /// bit0 - Strike Timer
        /// bit1 - Strike Extended Timer
        /// bit2 - Held Alert Timer
        /// bit3 - Forced Door Timer
        /// bit4 - Door Status (1 = Closed and Locked)
        /// bit5 - Door Status (1 = Open and Time is Up)
        /// bit6 - Door Status (1 = Open and Input is Saved)
        /// bit7 - Door Status (1 = Denied)
        /// </summary>
        [DataMember]
        public short DoorStatus { get; set; }

        /// <summary>
        /// AutoRelock options
        /// 1 = AutoRelock after open door
        /// 2 = AutoRelock after close door
        /// </summary>
        [DataMember]
        public eAutoRelock wAutoRelock { get; set; }

        /// <summary>
        /// local panel ID, using while download doors
        /// </summary>
        [DataMember]
        public int IdPanel { get; set; }

        /// <summary>
        /// Number of door
        /// </summary>
        [DataMember]
        public byte wDoorNumber { get; set; }

        /// <summary>
        /// Object of client panel
        /// </summary>
        [DataMember]
        public BasePanelInfo Panel { get; set; }

        [DataMember]
        public DateTime dtVallafenRecording { get; set; }

        // AC215
        [DataMember]
        public eCameraType eCameraType { get; set; }

        /// <summary>
        /// 0x2f Miscellaneous 225 Case: "Door Closed"
        /// </summary>
        [DataMember]
        public bool Input425Monitor { get; set; }

        /// <summary>
        /// Clone of all properties
        /// </summary>
        public override object Clone()
        {
            DoorInfo doorInfoClone = (DoorInfo) base.Clone();
            // Panel is cloned too, so edits to the clone's panel do not reach the original. A null
            // Panel is not cloned.
            if (Panel != null)
                doorInfoClone.Panel = (BasePanelInfo) Panel.Clone();
            return doorInfoClone;
        }

        /// <summary>
        /// Number of doors for each 825/805 type, e.g. AC825_D805 has 10. Any type not listed,
        /// Ext825_R805 among them, gives 0.
        /// </summary>
        public static int DoorLenAC825_805(eACType ACType)
        {
            switch (ACType)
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
        /// panelInfo must not be null, since it is read without a check.
        /// </summary>
        public static int DoorLenAC215_425(PanelInfo panelInfo)
        {
            int doorLen = 0;
            // 425 panels have 4 doors with an MDD04 board, else 2. Other panels have 2 with an
            // MDD02 board, else 1.
            if (panelInfo.Is425())
                doorLen = panelInfo.wIODOBoardExist == eACIODOBoardExist.MDD04 ? 4 : 2;
            else
                doorLen = panelInfo.wIODOBoardExist == eACIODOBoardExist.MDD02 ? 2 : 1;
            // A double panel doubles the count, e.g. a 425 with MDD04 gives 8.
            return panelInfo.bDoublePanel ? 2 * doorLen : doorLen;
        }
    }
}
