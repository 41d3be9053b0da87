using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.SharedResources.Properties;


namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Common base for controller panels: limits, event counter, timeouts and the child arrays for
    /// readers, inputs, outputs, doors, links and groups.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class BasePanelInfo : BaseEntityInfo
    {

        #region Public properties

        /// <summary>
        /// Only the time part is meaningful (3 minutes); the date is a fixed placeholder, as the
        /// property comment explains.
        /// </summary>
        public static readonly DateTime DEFAULT_COMMUNICATION_TIMEOUT = new DateTime(2002, 12, 12, 0, 3, 0);

        #endregion

        private int _iEventNum;

        #region Constructors

        protected BasePanelInfo()
            : base()
        {
            tFirmware = String.Empty;
            // Antipass time zone starts at 1.
            IdTimezoneAntipass = 1;
            tBootloader = String.Empty;
            dtCommunicationTimeout = BasePanelInfo.DEFAULT_COMMUNICATION_TIMEOUT;
            dtLastDate = DEFAULT_DATE;
            dtPanelClock = DEFAULT_DATE;
            // Time zone location starts at 12.
            iTimeZoneLocation = 12;
            // Default USB alarm range sent to panels.
            wUSBAlarmRange = 75; 
            wEventFilter = 0;
            lTimespanTicks = 0;
            bFilterEventsInserted = false;
            bDayLight = false;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Overridden to true by AC825 panels; callers use it to branch on the family without
        /// checking the type.
        /// </summary>
        [DataMember]
        public virtual bool Is825 { get { return false; } protected set { value = false; } }

        [DataMember]
        public bool bCurrentUserCount { get; set; }
        
        [DataMember]
        public virtual eACType wACType { get; set; }

        [DataMember]
        public eACIODOBoardExist wIODOBoardExist { get; set; }

        [DataMember]
        public Int32 iFullUploadNum { get; set; }

     
        [DataMember]
        public abstract int IdHardware { get; set; }
        /// <summary>
        /// Capacity fixed per panel type; the setter is protected so it cannot be set from outside.
        /// </summary>
        [DataMember]
        public abstract int MaxUsersCards { get; protected set; }
     
        [DataMember]
        public abstract int MaxTimeZones { get; protected set; }
        /// <summary>
        /// The USB alarm range. Will be send over USB protocol to IRS50X panels.
        /// </summary>
        [DataMember]
        public Byte wUSBAlarmRange { get; set; }

        /// <summary>
        /// The time zone location. Will be used to display the time correctly when time zones spans along several locations.
        /// </summary>
        [DataMember]
        public Int32 iTimeZoneLocation { get; set; }

        /// <summary>
        /// The Day Light saving value. Will be configured to the IRS50X controller
        /// </summary>
        [DataMember]
        public bool bDayLight { get; set; }

        /// <summary>
        /// Communication timeout in panel advanced dialog
        /// The DateTime object is used as a TimeSpan object stored per hours:minutes
        /// </summary>
        [DataMember]
        public DateTime dtCommunicationTimeout { get; set; }

        /// <summary>
        /// EXTERNAL SOUNDER
        /// </summary>
        [DataMember]
        public Byte wSounder { get; set; }
        [DataMember]
        public Byte wSounderManual { get; set; }

        [DataMember]
        public String tBootloader { get; set; }

        [DataMember]
        public bool bFilterEventsInserted { get; set; }

        [DataMember]
        public Byte wEventFilter { get; set; }

        [DataMember]
        public Boolean bAntipassSoft { get; set; }
        [DataMember]
        public Int32 IdTimezoneAntipass { get; set; }

        #region Database fields

        /// <summary>
        /// The network identificator immediately corresponding to the panel. It has to be 
        /// filled before each call CreatePanel. 
        /// </summary>

        //Network ID for network panels, 
        //Site Id for 825 panels
        [DataMember]
        public int IdNetwork { get; set; }

        /// <summary>
        /// Even that panel is AC325B that it has DOUBLE MODE, HI SECURITY and USB COUNTER
        /// </summary>
          [DataMember]
        public bool bDoublePanel { get; set; }

          [DataMember]
          public bool bVersionOK { get; set; }

        /// <summary>
        /// Total number of events that value is got from panel
        /// </summary>
        [DataMember]
        public int iEventNum
        {
            get { return _iEventNum; }
            // Zero is stored as 1. Once the stored value is above 1 and the type reports it has
            // reached its maximum, any new value resets the counter to 1, which is how the count
            // wraps around.
            set
            {
                bool bMax=false;
                if (_iEventNum > 1)
                {
                    bMax= IsMaxEventNum();
                }
                _iEventNum = (!bMax && value!=0)? value:1;
            }
        }
        
        /// <summary>
        /// The date and time of the latest event uploaded from the panel.
        /// This value is updated on every alarm event request.
        /// </summary>
        [DataMember]
        public DateTime dtLastDate { get; set; }

        /// <summary>
        /// Panel clock date and time
        /// </summary>
        [DataMember]
        public DateTime dtPanelClock { get; set; }

        /// <summary>
        /// PANEL FIRMWARE 
        /// </summary>
        [DataMember]
        public String tFirmware { get; set; }

        /// <summary>
        /// Timespan ticks for duration of events
        /// </summary>
        [DataMember]
        public long lTimespanTicks { get; set; }

        #endregion

        #endregion

        #region Entiies

        /// <summary>
        /// Readers array. Can be null if the panel does not contain readers 
        /// (e.g. expansion controller).
        /// </summary>
        [DataMember]
        public ReaderInfo[] Readers { get; set; }

        /// <summary>
        /// Inputs array. Can have zero length if the panel does not have Inputs 
        /// (e.g. expansion controller).
        /// </summary>
        [DataMember]
        public InOutInfo[] Inputs { get; set; }

        /// <summary>
        /// Outputs array. Can have zero length if the panel does not have Outputs 
        /// (e.g. expansion controller).
        /// </summary>
        [DataMember]
        public InOutInfo[] Outputs { get; set; }

        /// <summary>
        /// Links array
        /// </summary>
        [DataMember]
        public LinksPanelInfo[] Links { get; set; }

        /// <summary>
        /// There can be whether 4 or 8 doors for AC325/425 or 2/4 doors for EXAC.
        /// </summary>
        [DataMember]
        public DoorInfo[] Doors { get; set; }

        /// <summary>
        /// Array of output groups
        /// </summary>
        [DataMember]
        public GroupInfo[] OutputGroups { get; set; }

        /// <summary>
        /// Array of input groups
        /// </summary>
        [DataMember]
        public GroupInfo[] InputGroups { get; set; }

        [DataMember]
        public ACHLXLinkInfo[] ACHLXLinks { get; set; }


        #region Misc
        /// <summary>
        /// Not in DB Need to work in memory to see if any of the childs changed go out to set record to update in db if so
        /// </summary>
        [DataMember]
        public bool bUpdateComponents
        {
            get;
            set;
        }
        #endregion Misc
        #endregion

        #region Overloaded methods

        /// <summary>
        /// Each child array is copied item by item; null entries stay null and keep their position.
        /// ACHLXLinks is not copied here.
        /// </summary>
        public override Object Clone()
        {
            BasePanelInfo clone = (BasePanelInfo)base.Clone();
            if (Readers != null)
                clone.Readers = Readers.Select(ent => ent!=null?(ReaderInfo)ent.Clone(): null).ToArray();
            if (Inputs != null)
                clone.Inputs = Inputs.Select(ent => ent != null?(InOutInfo)ent.Clone():null).ToArray();
            if (Outputs != null)
                clone.Outputs = Outputs.Select(ent => ent!=null?(InOutInfo)ent.Clone():null).ToArray();
            if (Links != null)
                clone.Links = Links.Select(ent => ent!=null?(LinksPanelInfo)ent.Clone():null).ToArray();
            if (Doors != null)
                clone.Doors = Doors.Select(ent => ent!=null?(DoorInfo)ent.Clone():null).ToArray();
            if (OutputGroups != null)
                clone.OutputGroups = OutputGroups.Select(ent => ent!=null?(GroupInfo)ent.Clone():null).ToArray();
            if (InputGroups != null)
                clone.InputGroups = InputGroups.Select(ent => ent!=null?(GroupInfo)ent.Clone():null).ToArray();
            return clone;
        }

        #endregion

        #region Other methods

        /// <summary>
        /// The "B" suffix goes only on MD boards of AC25B and AC225B panels; the 805 boards never
        /// get it. A board not listed gives an empty string.
        /// </summary>
        public static string PanelBoardName(eACIODOBoardExist board, eACType acType)
        {
            string BSign = "";

            if (acType == eACType.AC25B || acType == eACType.AC225B)
                BSign = "B";

            switch (board)
            {
                case eACIODOBoardExist.None: { return Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strNone; }
                case eACIODOBoardExist.MDIO84: { return "MD-IO84" + BSign; }
                case eACIODOBoardExist.MDD02: { return "MD-D02" + BSign; }
                case eACIODOBoardExist.MDD04: { return "MD-D04" + BSign; }
                case eACIODOBoardExist.D805: { return "D-805"; }
                case eACIODOBoardExist.S805: { return "S-805"; }
                case eACIODOBoardExist.R805: { return "R-805"; }
                case eACIODOBoardExist.P805: { return "P-805"; }
            }
            return "";                
        }


        /// <summary>
        /// Sends back whether this type is 825
        /// </summary>
        /// <param name="type">The type that is checked</param>
        /// <returns></returns>
        public static bool Is825byType(eACType type)
        {
            switch (type)
            {
                case eACType.AC825:
                case eACType.AC825_ETH: return true;
            }
            return false;
        }

        public static bool IsExt825byType(eACType type)
        {
            switch (type)
            {
                case eACType.AC5B:
                case eACType.AC165B:
                case eACType.AC215:
                case eACType.AC215B: return true;
            }
            return false;
        }

        public static bool DoublePanelPossible(eACType type)
        {
            switch (type)
            {
                case eACType.AC25B:
                case eACType.AC225B:
                case eACType.AC325B: return true;
            }
            return false;
        }
        /// <summary>
        /// Work As Replacing but for mixed boards extentions
        /// We have at the moment DOOR DRD and DOOR DIO OUt
        /// </summary>
        /// <param name="outInfo"></param>
        /// <param name="doorInfo"></param>
        /// <returns></returns>
        public abstract InOutInfo[] PanelOutputsAndDoorArrray(InOutInfo[] outInfo, DoorInfo[] doorInfo);

        /// <summary>
        /// NOT USED
        /// </summary>
        public InOutInfo[] OutputsAndDoorArrray()
        {
            return PanelOutputsAndDoorArrray(this.Outputs, this.Doors);
        }

        /// <summary>
        /// True for every "B" model panel type.
        /// </summary>
        public bool IsPanelB()
        {
            switch (this.wACType)
            {
                case eACType.AC215B:
                case eACType.AC225B:
                case eACType.AC25B:
                case eACType.AC325B:
                case eACType.AC425B:
                case eACType.AC5B:
                case eACType.AC165B: return true;
            }
            return false;
        }
        /// <summary>
        /// Default to IdHardware means ac1441 it will be overwritten
        /// </summary>
        public string SetDefaultDescription()
        {
            // Builds a description like "3\Panel 2" from the network id and hardware id, stores it
            // in tDesc and returns it. Set IdNetwork first.
            this.tDesc = IdNetwork.ToString() + "\\" + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strPanel + " " + IdHardware.ToString();
            return tDesc;
        }

        public virtual bool IsValidEventNumber(int iEventNumRes)
        {
            // Zero and negative numbers are never valid; subclasses add upper limits.
            return (iEventNumRes > 0);    
        }
        public abstract bool IsMaxEventNum();
        public abstract string GetPanelType();
        public abstract int ValidEventNum(int dif);
        public abstract IEnumerable<InOutInfo> GetInputsDefaults();
        public abstract IEnumerable<InOutInfo> GetOutputsDefaults();

        #endregion
    
    }
    
}
