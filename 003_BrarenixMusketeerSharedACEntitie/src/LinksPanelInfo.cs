/*
 * Link rule for a panel: a source (input, output, reader, door, panel or car parking) with an
 * event, and the destination, camera, alarm and timing settings that go with it. Both constructors
 * seed the source, event and timers through DefaultSettings, with the parameterless one assuming
 * an AC225 panel. The static helpers turn a panel type plus a slot or encoded source number into a
 * display name. GetLinkSourceName removes the per-kind offset from the source number and hands the
 * slot to the input, output or reader naming helpers, which pick a naming scheme by panel family.
 */
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Link panel info - link between two parts of panels
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class LinksPanelInfo : BaseEntityInfo
    {
        #region Ctor
        // ------------------------------- CTORs -------------------------------
        // constructor
        public LinksPanelInfo(eACType ACType)
        {
            // The panel type only decides which source and event the link starts with.
            DefaultSettings( ACType);
        }

        // constructor
        public LinksPanelInfo()
        {
            // Without a panel type the AC225 defaults are used, that is input source 33 with the
            // input-active event.
            DefaultSettings( eACType.AC225);
        }
        #endregion

        [DataMember]
        public bool bSound { get; set; }

        [DataMember]
        public bool bGlobalOutput { get; set; }

        [DataMember]
        public string tPath { get; set; }

        [DataMember]
        public int iCamera { get; set; }

        [DataMember]
        public eCameraPopupOption eCameraPopupOption { get; set; }
         
        [DataMember]
        public eCameraCloseWindow eCameraCloseWindow { get; set; }

        [DataMember]
        public DateTime dtCameraTimeClose { get; set; }

        [DataMember]
        public byte wPTZPresetPozition { get; set; }

        [DataMember]
        public bool bAlarm { get; set; }
        
        [DataMember]
        public Color cColor { get; set; }
        
        [DataMember]
        public string tHandleMsg { get; set; }

        [DataMember]
        public byte iPriority { get; set; }

        [DataMember]
        public byte iReport { get; set; }

        [DataMember]
        public int IdTimeZone { get; set; }

        [DataMember]
        public eOperationLink eOperation { get; set; }

        [DataMember]
        public byte wDestination { get; set; }

        [DataMember]
        public eDeviceType eDestinationType { get; set; }

        [DataMember]
        public eEventType eEvent { get; set; }

        [DataMember]
        public eLinkSorce eSourceType { get; set; }

        [DataMember]
        public byte wSource { get; set; }

        [DataMember]
        public string tEventDesc { get; set; }

        [DataMember]
        public DateTime dtTime { get; set; }

        [DataMember]
        public int IdPanel { get; set; }

        [DataMember]
        public string DestinationDesc { get; set; }

        [DataMember]
        public DateTime dtVallafenRecording { get; set; }

        [DataMember]
        public bool ToggleClose { get; set; }

        [DataMember]
        public eCameraType eCameraType { get; set; }

        [DataMember]
        public bool bGlobalOutputManual { get; set; }

        [DataMember]
        public bool bGlobalOutputManualClosed { get; set; }

        [DataMember]
        public int DestinationPanelId { get; set; }

        [DataMember]
        public int iDelayTarget { get; set; }

        #region Methods
        /// <summary>
        /// Returns link source name by global index
        /// </summary>
        /// <returns>Return link source name by global index</returns>
        public static string PanelInputLocation(byte slot, eACType ACType)
        {
            // Any exception from the naming lookups is written to the trace and turns into an
            // empty string rather than propagating.
            try
            {
                // The AC425 family numbers inputs plainly, and the AC825 family delegates to
                // InOutInfo. That family includes Ext825_S805 and Ext825_P805 but not Ext825_R805.
                // All other types use the split numbering below.
                switch (ACType)
                {
                    // from AC225_425TechManualRev1.4.21
                    case eACType.AC425:
                    case eACType.AC425_MDIO84:
                    case eACType.AC425_MDD04:
                    case eACType.AC425B:
                    case eACType.AC425B_MDIO84:
                    case eACType.AC425B_MDD04:
                        return Strings.strInput + " " + slot.ToString();
                    // from AC225_425TechManualRev1.3.19 8.1.1
                    case eACType.AC825:
                    case eACType.AC825_D805:
                    case eACType.AC825_R805:
                    case eACType.AC825_S805:
                    case eACType.AC825_P805:
                    case eACType.Ext825_D805:
                    case eACType.Ext825_S805:
                    case eACType.Ext825_P805:
                        return InOutInfo.InputLocationAC825_805(ACType, slot, true);
                    default:
                        // Slots 2, 3 and 4 are shown as 1A, 2 and 2A after the input text, so slot
                        // 3 reads as input 2; slot 1 and slots above 4 keep their own number.
                        switch (slot)
                        {
                            case 2:
                                return Strings.strInput + " 1A";
                            case 3:
                                return Strings.strInput + " 2";
                            case 4:
                                return Strings.strInput + " 2A";
                        }

                        return Strings.strInput + " " + slot.ToString();
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns link source name
        /// </summary>
        /// <returns>Return link source name</returns>
        public static string GetLinkSourceName(eACType ACType, byte wSource, eLinkSorce eLinkType)
        {
            string LinkSource = "";
            switch (eLinkType)
            {
                // Input sources are numbered from 33, so 33 becomes input slot 1; a value below 32
                // goes negative and wraps around when cast to byte in an unchecked context.
                case eLinkSorce.Input: LinkSource = PanelInputLocation((byte)(wSource - 32),ACType); break;
                case eLinkSorce.Output:
                    // Output sources use two ranges: values up to 32 have 16 removed (17 gives
                    // slot 1), and higher values have 128 removed (129 gives slot 1).
                    if (wSource <= 32)
                        LinkSource = PanelOutputLocation((byte)(wSource - 16),ACType);
                    else
                        LinkSource = PanelOutputLocation((byte)(wSource - 128),ACType);
                    break;
                case eLinkSorce.Reader:
                    {
                        // Reader sources start after 64, so 65 is reader slot 1. 825 and Ext825
                        // panel types name it through ReaderInfo, and the rest as the reader text
                        // plus the slot.
                        int slot = wSource - 64;
                        if (BasePanelInfo.Is825byType(ACType) || BasePanelInfo.IsExt825byType(ACType))
                        {
                            LinkSource = ReaderInfo.ReaderLocationAC825_805(ACType, slot);
                        }
                        else
                        {
                            LinkSource = Strings.strReader + " " + slot.ToString();
                        }
                        break;
                    }
                // Door sources start after 96, so 97 is shown as door 1.
                case eLinkSorce.Door: LinkSource = Strings.strDoor + " " + (wSource - 96).ToString(); break;
                case eLinkSorce.Panel: LinkSource = Strings.strPanel; break;
                case eLinkSorce.CarParking:
                    {
                        // Source 0 names the car parking access area; any other value is shown as
                        // that car parking group number.
                        LinkSource = wSource == 0 ? Strings.strCarParking + "-" + Strings.strAccessArea : Strings.strCarParkingGroup + " " + wSource.ToString();
                    }
                    break;
            }
            return LinkSource;
        }

        /// <summary>
        /// Returns Reader Location
        /// </summary>
        /// <param name="slot">global slot of reader</param>
        /// <returns>Return reader location</returns>
        public static string PanelReaderLocation(byte slot, eACType ACType)
        {
            // Unlike the reader branch of GetLinkSourceName, only the listed AC825 types and
            // Ext825_D805 go to ReaderInfo. Every other type gets the reader text and the slot,
            // and nothing here catches exceptions.
            switch (ACType)
            {
                case eACType.AC825:
                case eACType.AC825_D805:
                case eACType.AC825_R805:
                case eACType.AC825_S805:
                case eACType.AC825_P805:
                case eACType.Ext825_D805:
                    return ReaderInfo.ReaderLocationAC825_805(ACType, slot);
                default:
                    return Strings.strReader + " " + slot.ToString();
            }
        }

        /// <summary>
        /// Returns output location name
        /// </summary>
        /// <returns>Return output location name</returns>
        public static string PanelOutputLocation(byte slot, eACType ACType)
        {
            try
            {
                // Same family split as PanelInputLocation, except that the InOutInfo list here
                // holds Ext825_R805 and not Ext825_S805.
                switch (ACType)
                {
                    // from AC225_425TechManualRev1.4.21
                    case eACType.AC425:
                    case eACType.AC425_MDIO84:
                    case eACType.AC425_MDD04:
                    case eACType.AC425B:
                    case eACType.AC425B_MDIO84:
                    case eACType.AC425B_MDD04:
                        return Strings.strOutput + " " + slot.ToString();
                    // from AC225_425TechManualRev1.3.19 8.1.2
                    case eACType.AC825:
                    case eACType.AC825_D805:
                    case eACType.AC825_R805:
                    case eACType.AC825_S805:
                    case eACType.AC825_P805:
                    case eACType.Ext825_D805:
                    case eACType.Ext825_R805:
                    case eACType.Ext825_P805:
                        return InOutInfo.OutputLocationAC825_805(ACType, slot, true);
                    default:
                        // Slots 2 to 4 map to 1A, 2 and 2A as for inputs; for example slot 4 reads
                        // as output 2A.
                        switch (slot)
                        {
                            case 2:
                                return Strings.strOutput + " 1A";
                            case 3:
                                return Strings.strOutput + " 2";
                            case 4:
                                return Strings.strOutput + " 2A";
                        }

                        return Strings.strOutput + " " + slot.ToString();
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
            }
            return string.Empty;
        }

        #region private ACMethods
        // ------------------------------- private Methods -------------------------------

        private void DefaultSettings(eACType ACType)
        {
            // Ext825_R805 defaults to output source 17 with the output-on event, which
            // GetLinkSourceName decodes as output slot 1 (17 - 16). Every other type gets input
            // source 33, decoded as input slot 1.
            if (ACType == eACType.Ext825_R805)
            {
                wSource = 17;
                eSourceType = eLinkSorce.Output;
                eEvent = eEventType.OutOn;
            }
            else
            {
                wSource = 33;
                eSourceType = eLinkSorce.Input;
                eEvent = eEventType.InputActive;
            }

            // Timer lengths are held as DateTime values whose seconds part carries the duration: 4
            // seconds in dtTime, and 10 seconds each for recording and for closing the camera
            // window.
            dtTime = new DateTime(2001, 1, 1, 0, 0, 4);
            dtVallafenRecording = new DateTime(2001, 1, 1, 0, 0, 10);
            dtCameraTimeClose = new DateTime(2001, 1, 1, 0, 0, 10);
            iDelayTarget = 0;
        }
        #endregion
        #endregion
    }
}
