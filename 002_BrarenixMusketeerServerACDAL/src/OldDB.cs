/*
 * Reads access-control configuration, history and photos from the database that
 * CreateOldConnection opens, and maps each row onto the shared entity classes. Each public-facing
 * getter follows the same path. It opens its own connection and builds a SELECT with the BaseDB
 * helpers. It then passes every row of the reader to a static Fill…WithDataReader mapper, closes
 * the reader and frees the connection in a finally block, and returns an array. The mappers hold
 * the column-to-field rules: renamed columns, 0-based values shifted to 1-based IDs, and stored
 * codes turned into enums. The getters share no state apart from the image converter used to turn
 * photo files into bytes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;


namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Sealed reader over the database reached through CreateOldConnection; BaseDB&lt;OldDB&gt;
    /// supplies the connection, command and SQL-building helpers used by every method here.
    /// </summary>
    public sealed class OldDB : BaseDB<OldDB>
    {
        /// <summary>
        /// Row cap written into the TOP clause of the tblEvents query in GetAccessEvents; the
        /// tblEventsBuff query has no cap.
        /// </summary>
        private const int ACCESS_EVENT_LIMIT = 100000;

        /// <summary>
        /// Builds a NetworkInfo from one tblNetworks row: ID, description and speed first, then the
        /// stored wType code picks the network kind and the enabled flag, and the kind decides
        /// which extra columns are read.
        /// </summary>
        private static NetworkInfo FillNetworkWithDataReader(IDataReader dr)
        {
            // iSpeed indexes SPEED with the stored code, so code 0 gives 9600 and code 3 gives
            // 115200; only codes 0 to 3 have an entry in that table.
            NetworkInfo net = new NetworkInfo()
            {
                ID = (Int16)BaseDB.GetDataReaderItem(dr, "IdNet", (Int16)0), 
                tDesc = ((string)BaseDB.GetDataReaderItem(dr, "tDesc", string.Empty)).Trim(), 
                iSpeed = SPEED[(byte)BaseDB.GetDataReaderItem(dr, "iSpeed", (byte)0)], 
            };
            // Codes 0 and 1 both mean a serial link and differ only in bEnabled; codes 2 and 3 are
            // always enabled. Any other code sets neither wType nor bEnabled, so the second switch
            // then sees whatever wType the new NetworkInfo started with.
            byte wType = (byte)BaseDB.GetDataReaderItem(dr, "wType", (byte)0);
            switch (wType)
            {
                case 0: //COM Port
                    net.wType = eNetworkType.Serial;
                    net.bEnabled = false;
                    break;

                case 1: //COM Port
                    net.wType = eNetworkType.Serial;
                    net.bEnabled = true;
                    break;

                case 2: //TCP
                    net.wType = eNetworkType.TCPIP;
                    net.bEnabled = true;
                    break;

                case 3: //Modem
                    net.wType = eNetworkType.Modem;
                    net.bEnabled = true;
                    break;
            }
            // Only the columns that belong to the chosen kind are read; a TCP row never has its
            // modem columns touched, and the reverse is also true.
            switch (net.wType)
            {
                case eNetworkType.Serial:
                    // A serial network reuses its own IdNet as the COM port number, so network 3
                    // is set to COM port 3.
                    net.iComPort = (byte)(Int16)BaseDB.GetDataReaderItem(dr, "IdNet", (Int16)0);
                    break;

                case eNetworkType.TCPIP:
                    {
                        net.iPort = (int)BaseDB.GetDataReaderItem(dr, "iPort", 0);
                        net.wIp1 = (byte)BaseDB.GetDataReaderItem(dr, "tIp1", (byte)0);
                        net.wIp2 = (byte)BaseDB.GetDataReaderItem(dr, "tIp2", (byte)0);
                        net.wIp3 = (byte)BaseDB.GetDataReaderItem(dr, "tIp3", (byte)0);
                        net.wIp4 = (byte)BaseDB.GetDataReaderItem(dr, "tIp4", (byte)0);
                        // bRemoteLan is a boolean column turned into a byte, giving 1 for true and
                        // 0 for false.
                        net.wRemoteLan = Convert.ToByte(BaseDB.GetDataReaderItem(dr, "bRemoteLan", false));
                    }
                    break;

                case eNetworkType.Modem:
                    {
                        net.tPhoneNumber = (string)BaseDB.GetDataReaderItem(dr, "tPhoneNumber", string.Empty);
                        net.wTimeZone = (byte)BaseDB.GetDataReaderItem(dr, "wTimeZone", (byte)0);
                        net.tPassword = (string)BaseDB.GetDataReaderItem(dr, "tPassword", string.Empty);
                        net.wModDisc = (byte)BaseDB.GetDataReaderItem(dr, "bModDisc", (byte)0);
                        net.tInitStrPanel = (string)BaseDB.GetDataReaderItem(dr, "tInitStrPanel", string.Empty);
                        net.tInitStrPC = (string)BaseDB.GetDataReaderItem(dr, "tInitStrPC", string.Empty);
                        net.bUseDefPanel = (bool)BaseDB.GetDataReaderItem(dr, "bUseDefPanel", false);
                        net.bUseDefPC = (bool)BaseDB.GetDataReaderItem(dr, "bUseDefPC", false);
                        net.wNetRetr = (byte)BaseDB.GetDataReaderItem(dr, "bNetRetr", (byte)0);
                        net.wDialRetMod = (byte)BaseDB.GetDataReaderItem(dr, "bDialRetMod", (byte)0);
                        net.wCallInit = (byte)BaseDB.GetDataReaderItem(dr, "bCallInit", (byte)0);
                        net.tNetModDialStr = (string)BaseDB.GetDataReaderItem(dr, "tNetModDialStr", string.Empty);
                        net.tNumPCModem = (string)BaseDB.GetDataReaderItem(dr, "tNumPCModem", string.Empty);
                        net.wRetPC = (byte)BaseDB.GetDataReaderItem(dr, "bRetPC", (byte)0);
                        net.bDefDial = (bool)BaseDB.GetDataReaderItem(dr, "bDefDial", false);
                        net.bControlModem = (bool)BaseDB.GetDataReaderItem(dr, "bControlModem", false);
                        // Unlike the other modem counters, the two retry fields here default to 1,
                        // not 0.
                        net.wRetPanel = (byte)BaseDB.GetDataReaderItem(dr, "bRetPanel", (byte)1);
                        net.wModRetr = (byte)BaseDB.GetDataReaderItem(dr, "bModRetr", (byte)1);
                        // Modem networks also reuse IdNet as their COM port, the same as serial
                        // ones.
                        net.iComPort = (byte)(Int16)BaseDB.GetDataReaderItem(dr, "IdNet", (Int16)0);
                    }
                    break;
            }
            return net;
        }
                
        /// <summary>
        /// Maps one tblAccessTimeReader row to a reader/time-zone pair; the access group ID is not
        /// read here and is set by the caller, GetAccReaderTZ.
        /// </summary>
        private static AccReaderTZInfo FillAccReaderTZWithDataReader(IDataReader dr)
        {
            return new AccReaderTZInfo()
            {
                IdReader = (int)BaseDB.GetDataReaderItem(dr, "IdReader", 0),
                IdTimeZone = (byte)BaseDB.GetDataReaderItem(dr, "IdTimeZone", (byte)TimeZoneType.ACCESS_GROUPS)
            };
        }

        /// <summary>
        /// Maps a tblAccessGroup row; every group loaded this way is marked enabled, because the
        /// table has no flag for it and GetAccessGrp has already done the filtering.
        /// </summary>
        private static AccGrpInfo FillAccGrpWithDataReader(IDataReader dr)
        {
            return new AccGrpInfo() 
            {
                ID = (Int16)BaseDB.GetDataReaderItem(dr, "iAGNum", (Int16)0), 
                tDesc=((string)BaseDB.GetDataReaderItem(dr, "tAGDes", string.Empty)).Trim(), 
                bEnabled=true 
            };
        }

        /// <summary>
        /// Maps one tblPanel row to a PanelInfo; the hardware type string and two option columns
        /// then decide the controller model and any extension board.
        /// </summary>
        private static PanelInfo FillPanelWithDataReader(IDataReader dr)
        {
            // bDoublePanel is true only for wType 2. The stored time-zone location is 0-based and
            // becomes 1-based here, so a stored 0 gives 1.
            var tmp = new PanelInfo()
            {
                IdNetwork = (Int16)BaseDB.GetDataReaderItem(dr, "IdNetwork", (Int16)0), 
                ID = (Int16)BaseDB.GetDataReaderItem(dr, "IDPanel", (Int16)0), 
                tDesc = ((string)BaseDB.GetDataReaderItem(dr, "tDescPanel", string.Empty)).Trim(), 
                bDoublePanel=((byte)BaseDB.GetDataReaderItem(dr, "wType", (byte)1) == 2), 
                bAnalog = (bool)BaseDB.GetDataReaderItem(dr, "bAnalog", false), 
                bPTZpresetCamera1=(byte)BaseDB.GetDataReaderItem(dr, "bPTZpresetCamera1", (byte)0), 
                bPTZpresetCamera2=(byte)BaseDB.GetDataReaderItem(dr, "bPTZpresetCamera2", (byte)0), 
                wUSBAlarmRange=(byte)BaseDB.GetDataReaderItem(dr, "bUSBAlarmRange", (byte)0), 
                iTimeZoneLocation = (Int16)BaseDB.GetDataReaderItem(dr, "bTimeZoneLocation", (Int16)0) + 1 
            };
            bool bIO = (bool)BaseDB.GetDataReaderItem(dr, "bIO", false);
            string tHardType = (string)BaseDB.GetDataReaderItem(dr, "tHardType", "1");
            byte bDoorRdr = (byte)BaseDB.GetDataReaderItem(dr, "bDoorReader", (byte)0);
            // bVersionOK starts true and is cleared only by the default branch, so an unknown
            // hardware type leaves wACType unset and marks the panel as not matching.
            tmp.bVersionOK = true;
            // Types "4" and "5" are the two families with variants. An I/O board (bIO) wins over a
            // door-reader board (bDoorReader == 1), and with neither the plain model is used and
            // wIODOBoardExist keeps its initial value.
            switch (tHardType)
            {
                case "1": tmp.wACType = eACType.AC215; break;
                case "2": tmp.wACType = eACType.AC215B; break;
                // Example: tHardType "4", bIO false, bDoorReader 1 gives AC225_MDD02 with no I/O
                // board; with bIO true it would give AC225_MDIO84 whatever bDoorReader holds.
                case "4": if (bIO){ tmp.wACType = eACType.AC225_MDIO84; tmp.wIODOBoardExist = eACIODOBoardExist.MDIO84; } 
                         else if (bDoorRdr == 1) { tmp.wACType = eACType.AC225_MDD02; tmp.wIODOBoardExist = eACIODOBoardExist.None; }
                         else { tmp.wACType = eACType.AC225; } break;
                case "5": if (bIO){ tmp.wACType = eACType.AC425_MDIO84; tmp.wIODOBoardExist = eACIODOBoardExist.MDIO84; } 
                         else if (bDoorRdr == 1) { tmp.wACType = eACType.AC425_MDD04; tmp.wIODOBoardExist = eACIODOBoardExist.None; }
                         else { tmp.wACType = eACType.AC425;} break;
                // Types such as "3", or any string not listed, land here.
                default: tmp.bVersionOK = false; break;
            }
            return tmp;
        }
        
        /// <summary>
        /// Maps a tblHolidays row; bEvery marks a holiday that repeats.
        /// </summary>
        private static HolidayInfo FillHolidayWithDataReader(IDataReader dr)
        {
            HolidayInfo holiday = new HolidayInfo();

            holiday.bEvery = (bool)BaseDB.GetDataReaderItem(dr, "bEvery", false);
            // The date is read only when the column is not DBNull; otherwise dtDate keeps the
            // value the new HolidayInfo gave it.
            if (dr["dtDate"] != DBNull.Value)
            {
                holiday.dtDate = (DateTime)BaseDB.GetDataReaderItem(dr, "dtDate", new DateTime());
            }
            holiday.tDesc = ((string)BaseDB.GetDataReaderItem(dr, "tDesc", string.Empty)).Trim();
            return holiday;
        }

        /// <summary>
        /// Maps one tblLinks row to a LinksPanelInfo: a rule that ties an event from a source on a
        /// panel to an operation on a destination device, with optional alarm handling.
        /// </summary>
        private static LinksPanelInfo FillLinksPanelWithDataReader(IDataReader dr)
        {
            // AutoLink is read as a 64-bit value and narrowed to Int16 for the ID. The stored
            // time-zone index is 0-based and gets +1, so the fallback of 2 gives 3. The source
            // column is spelled bSourse in the table and is used as it stands.
            var lili = new LinksPanelInfo() 
            {
                IdPanel = (Int16)BaseDB.GetDataReaderItem(dr, "PanelNum", (Int16)0), 
                ID = (Int16)(long)BaseDB.GetDataReaderItem(dr, "AutoLink", (Int64)0), 
                bEnabled = (bool)BaseDB.GetDataReaderItem(dr, "bEnabled", true), 
                dtTime = (DateTime)BaseDB.GetDataReaderItem(dr, "dtOperTime", default(DateTime)), 
                eDestinationType = (eDeviceType)(byte)BaseDB.GetDataReaderItem(dr, "bDeviceType", (byte)0), 
                wDestination = (byte)BaseDB.GetDataReaderItem(dr, "bDevice", (byte)0), 
                eEvent = (eEventType)(byte)BaseDB.GetDataReaderItem(dr, "bEvent", (byte)eEventType.None), 
                eOperation = (eOperationLink)(byte)BaseDB.GetDataReaderItem(dr, "bOperation", (byte)0), 
                iPriority = (byte)(Int16)BaseDB.GetDataReaderItem(dr, "iPriority", (Int16)0), 
                iReport = (byte)(Int16)BaseDB.GetDataReaderItem(dr, "iReport", (Int16)0), 
                wSource = (byte)BaseDB.GetDataReaderItem(dr, "bSourse", (byte)eEventType.None), 
                IdTimeZone = (Int16)BaseDB.GetDataReaderItem(dr, "iTimezone", (Int16)2) + 1, 
                tEventDesc = ((string)BaseDB.GetDataReaderItem(dr, "tEventDesc", string.Empty)).Trim(), 
                bAlarm = (bool)BaseDB.GetDataReaderItem(dr, "bAlarm", true), 
                wPTZPresetPozition = (byte)BaseDB.GetDataReaderItem(dr, "bPTZPresetPosition", (byte)0) 
            };
            // bRIO codes 0 to 4 map in order to Panel, Reader, Door, Input and Output; any other
            // code leaves eSourceType unset.
            byte bRIO = (byte)BaseDB.GetDataReaderItem(dr, "bRIO", (byte)0);
            switch (bRIO)
            {
                case 0: lili.eSourceType = eLinkSorce.Panel; break;
                case 1: lili.eSourceType = eLinkSorce.Reader; break;
                case 2: lili.eSourceType = eLinkSorce.Door; break;
                case 3: lili.eSourceType = eLinkSorce.Input; break;
                case 4: lili.eSourceType = eLinkSorce.Output; break;
            }
            // The handling message and sounder settings are read only for alarm links; a non-alarm
            // link keeps their initial values.
            if (lili.bAlarm == true)
            {
                lili.tHandleMsg = (string)BaseDB.GetDataReaderItem(dr, "tHandleMsg", string.Empty);
                lili.bSound = (bool)BaseDB.GetDataReaderItem(dr, "bSounder", false);
                lili.tPath = (string)BaseDB.GetDataReaderItem(dr, "tSounder", string.Empty);
            }

            return lili;
        }
        
        /// <summary>
        /// Builds a TimezoneInfo from one tblTimeZones row. The row holds eight numbered periods,
        /// and each period holds a start time, a stop time and eight day flags. Every enabled
        /// day/period pair becomes one TZPeriodInfo in arrDays.
        /// </summary>
        private static TimezoneInfo FillTimezoneWithDataReader(IDataReader dr)
        {
            TimezoneInfo timezone = new TimezoneInfo() 
            {
                ID = (byte)BaseDB.GetDataReaderItem(dr, "ID", (byte)0), 
                tDesc = ((string)BaseDB.GetDataReaderItem(dr, "tDesc", string.Empty)).Trim(), 
            };
            // The day-flag column prefixes, Sunday through Saturday plus a holiday slot; the index
            // j later becomes the day number j + 1.
            string[] tbls = new string[8] {"bSun", "bMon", "bTue", "bWed", "bThu", "bFri", "bSat", "bHol" };

            // i runs over periods 1 to 8, and the column names append it, so period 3 reads
            // bSun3…bHol3, dtStart3 and dtStop3.
            for (int i = 1; i < 9; i++ )                
            {
                for (int j = 0; j < tbls.Length; j++)
                {
                    // A day/period pair is added only when its flag is true; a period with no
                    // enabled days adds nothing.
                    bool enabled = (bool)BaseDB.GetDataReaderItem(dr, tbls[j] + i.ToString(), false);
                    if (enabled)
                    {
                        // Only the hour and minute of these values are used; DateTime.Now is
                        // passed as the fallback.
                        DateTime start_time = (DateTime)BaseDB.GetDataReaderItem(dr, "dtStart" + i.ToString(), DateTime.Now);
                        DateTime end_time = (DateTime)BaseDB.GetDataReaderItem(dr, "dtStop" + i.ToString(), DateTime.Now);
                        // Each period gets a fixed base month in the year 2000, with day of month
                        // j + 2. Sunday (j = 0) lands on day 2 and the holiday slot (j = 7) on day
                        // 9, so the day and the time of day sit in one DateTime. eDay is j + 1,
                        // giving 1 for Sunday through 8 for holiday.
                        TZPeriodInfo tzp = new TZPeriodInfo()
                        {
                            eDay = (Int16)(j + 1),
                            IdTimezone = timezone.ID,
                            tStart = new DateTime(2000, 1, 1 + j + 1, start_time.Hour, start_time.Minute, 0),
                            tEnd = new DateTime(2000, 1, 1 + j + 1, end_time.Hour, end_time.Minute, 0)
                        };
                        // Entries are added period by period, and by day inside each period, so
                        // arrDays is grouped by period, not by day.
                        timezone.arrDays.Add(tzp);
                    }
                }
            }
            return timezone;
        }

        /// <summary>
        /// Maps one tblDoor row to a DoorInfo. Timing values such as strike and held-open alert are
        /// stored as DateTime offsets from a base date rather than as durations.
        /// </summary>
        private static DoorInfo FillDoorWithDataReader(IDataReader dr)
        {
            // bRex is stored inverted and flipped here, so a stored false gives true. The
            // held-alert fallback is half a minute past DEFAULT_DATE and the strike fallback 4
            // seconds past it. A few other IDs fall back to 1 instead of 0.
            DoorInfo door = new DoorInfo()
            {
                ID = (int)BaseDB.GetDataReaderItem(dr, "IDDoor", 1),
                IdPanel = (Int16)BaseDB.GetDataReaderItem(dr, "bPanel", (Int16)1),
                wDoorNumber = (byte)BaseDB.GetDataReaderItem(dr, "bDoor", (byte)1),
                tDesc = ((string)BaseDB.GetDataReaderItem(dr, "tDescription", string.Empty)).Trim(),
                bFirstDelay = (bool)BaseDB.GetDataReaderItem(dr, "bFirstDelay", false),
                bForced = (bool)BaseDB.GetDataReaderItem(dr, "bForcedDelay", false),
                bHeldAlert = (bool)BaseDB.GetDataReaderItem(dr, "bAjarDelay", false),
                bInterlock = (bool)BaseDB.GetDataReaderItem(dr, "bInterlock", false),
                bPolarity = (bool)BaseDB.GetDataReaderItem(dr, "bPolarity", false),
                bOnline = (bool)BaseDB.GetDataReaderItem(dr, "bOnline", false),
                bRex = !(bool)BaseDB.GetDataReaderItem(dr, "bRex", false),
                dtHeldAlert = (DateTime)BaseDB.GetDataReaderItem(dr, "dtAjarDelay", BaseEntityInfo.DEFAULT_DATE.AddMinutes(0.5d)),
                dtStrike = (DateTime)BaseDB.GetDataReaderItem(dr, "dtTimeOfStrike", BaseEntityInfo.DEFAULT_DATE.AddSeconds(4.0)),
                dtStrikeExtended = (DateTime)BaseDB.GetDataReaderItem(dr, "dtTimeOfStrikeExtendend", new DateTime()),
                dtForced = (DateTime)BaseDB.GetDataReaderItem(dr, "dtForcedDelay", new DateTime()),
                wAutoRelock = (eAutoRelock)(byte)BaseDB.GetDataReaderItem(dr, "wAutoRelock", (byte)eAutoRelock.DoorClosed)
            };
            return door;
        }
                
        /// <summary>
        /// Maps a membership row of an input or output group: a panel, an input or output number on
        /// it, and the group number. isinput picks which number column is read.
        /// </summary>
        private static InOutPanelInfo FillInputOutputOfGroupWithDataReader(IDataReader dr, bool isinput)
        {
            string bInOut = isinput ? "bInput" : "bOutput";
            InOutPanelInfo outinp = new InOutPanelInfo()
            {
                IdPanel = (Int16)BaseDB.GetDataReaderItem(dr, "iPanel", (Int16)0),
                IdInOut = (byte)BaseDB.GetDataReaderItem(dr, bInOut, (byte)0),
                IdInOutGroup = (byte)BaseDB.GetDataReaderItem(dr, "bGroup", (byte)0)
            };
            return outinp;
        }

        /// <summary>
        /// Maps a tblGlobalAntipGroup row. bSoft is true only when bSoftHard holds 1, so any other
        /// value means hard mode.
        /// </summary>
        private static GlobalApInfo FillGlobalApWithDataReader(IDataReader dr)
        {
            GlobalApInfo globalAp =
            new GlobalApInfo()
            {
                ID = (byte)BaseDB.GetDataReaderItem(dr, "iAntipNum", (byte)0),  //antiPass ID
                tDesc = ((string)BaseDB.GetDataReaderItem(dr, "tAntipDes", string.Empty)).Trim(),
                IdTimeZone = (byte)BaseDB.GetDataReaderItem(dr, "IdTimeZone", (byte)0),
                bSoft = (byte)BaseDB.GetDataReaderItem(dr, "bSoftHard", (byte)0) == 1,
                IdAccessArea = (int)BaseDB.GetDataReaderItem(dr, "lAccessArea", 0),
            };
            return globalAp;
        }
        
        /// <summary>
        /// Maps one tblOutputConf row. The 64-bit AutoOutput key is narrowed to int for the ID, and
        /// eInfType marks the record as an output, so it can share the InOutInfo type with inputs.
        /// </summary>
        private static InOutInfo FillOutputWithDataReader(IDataReader dr)
        {
            InOutInfo output = new InOutInfo()
            {
                ID = (int)(Int64)BaseDB.GetDataReaderItem(dr, "AutoOutput", (Int64)0),
                IdPanel = (Int16)BaseDB.GetDataReaderItem(dr, "bPanel", (Int16)0),
                IdInOut = (byte)BaseDB.GetDataReaderItem(dr, "bOutput", (byte)0),
                tDesc = ((string)BaseDB.GetDataReaderItem(dr, "tDescOut", string.Empty)).Trim(),
                eType = (eInputFunction)(byte)BaseDB.GetDataReaderItem(dr, "bGeneralType", (byte)0),
                eInfType = eInfoType.Output,
            };
            return output;
        }

        /// <summary>
        /// Maps one tblInputConf row the same way as outputs. The input's function comes from
        /// bOpenClose, and dtDelay falls back to DEFAULT_DATE.
        /// </summary>
        private static InOutInfo FillInputWithDataReader(IDataReader dr)
        {
            InOutInfo input = new InOutInfo()
            {
                ID = (int)(Int64)BaseDB.GetDataReaderItem(dr, "AutoInput", (Int64)0),
                dtDelay = (DateTime)BaseDB.GetDataReaderItem(dr, "dtDelay", BaseEntityInfo.DEFAULT_DATE),
                IdPanel = (Int16)BaseDB.GetDataReaderItem(dr, "bPanel", (Int16)0),
                IdInOut = (byte)BaseDB.GetDataReaderItem(dr, "bInput", (byte)0),
                tDesc = ((string)BaseDB.GetDataReaderItem(dr, "tDescIn", string.Empty)).Trim(),
                eType = (eInputFunction)(byte)BaseDB.GetDataReaderItem(dr, "bOpenClose", (byte)0),
                eInfType = eInfoType.Input
            };
            return input;
        }

        /// <summary>
        /// Maps an input or output group header; only the ID column name depends on isinput, and
        /// the description column is the same for both tables.
        /// </summary>
        private static GroupInfo FillInputOutputGroupWithDataReader(IDataReader dr, bool isinput)
        {
            GroupInfo outgrp = new GroupInfo();
            string bInOut = isinput ? "bInputGroup" : "bOutputGroup";
            outgrp.ID = (byte)BaseDB.GetDataReaderItem(
                       dr, bInOut, (byte)0);
            outgrp.tDesc = ((string)BaseDB.GetDataReaderItem(dr, "tDesc",
                    string.Empty)).Trim();
            return outgrp;
        }
        
        /// <summary>
        /// Expands one tblReader row into reader/area links. Sixteen numbered slots each hold an
        /// exit area and an enter area, and every positive ID becomes one entry, so a row yields
        /// from 0 to 32 links.
        /// </summary>
        private static IEnumerable<AccAreaReaderInfo> FillAccAreaReaderWithDataReader(IDataReader dr)
        {
            List<AccAreaReaderInfo> lst = new List<AccAreaReaderInfo>();
            int reader = (int)BaseDB.GetDataReaderItem(dr, "IDReader", 0);
            for (int i = 1; i < 17; i++)
            {
                int areaID = (Int32)BaseDB.GetDataReaderItem(dr, "lAreaExit" + i.ToString(), 0);
                // Zero or negative area IDs mean an empty slot and are skipped.
                if (areaID > 0)
                {
                    // Exit entries are flagged with bExit and are added before the enter entry of
                    // the same slot. For example, lAreaExit2 = 5 and lAreaEnter2 = 7 add (area 5,
                    // exit) and then (area 7).
                    AccAreaReaderInfo aarInfo = new AccAreaReaderInfo()
                    {
                        IdReader = reader,
                        IdAccessArea = areaID,
                        bExit = true
                    };
                    lst.Add(aarInfo);
                }
                areaID = (Int32)BaseDB.GetDataReaderItem(dr, "lAreaEnter" + i.ToString(), 0);
                if (areaID > 0)
                {
                    // Enter entries leave bExit at its initial value.
                    AccAreaReaderInfo aarInfo = new AccAreaReaderInfo()
                    {
                        IdReader = reader,
                        IdAccessArea = areaID,
                    };
                    lst.Add(aarInfo);
                }
            }
            return lst;
        }

        /// <summary>
        /// Maps one tblReader row to a ReaderInfo. Several byte columns become flags by comparing
        /// with 1, and both time-zone columns are 0-based and get +1.
        /// </summary>
        private static ReaderInfo FillReaderWithDataReader(IDataReader dr)
        {
            // bAntipassEnabled falls back to 1, so a reader counts as antipassback-enabled unless
            // the column says otherwise. wTimezone 0 becomes IdTimezone 1, and wAntipassTZ works
            // the same way.
            return new ReaderInfo()
            {
                ID = (int)BaseDB.GetDataReaderItem(dr, "IDReader", 0),
                IdPanel = (Int16)BaseDB.GetDataReaderItem(dr, "bPanel", (Int16)0),
                IdDoor = (int)BaseDB.GetDataReaderItem(dr, "IDDoor", 0),
                tDesc = ((string)BaseDB.GetDataReaderItem(dr, "tDescReader", string.Empty)).Trim(),
                bAntipassSoft = (byte)BaseDB.GetDataReaderItem(dr, "wAntipassTimed", (byte)0) == 1,
                bCounter = (bool)BaseDB.GetDataReaderItem(dr, "bCounter", false),
                bOpenDoor = (bool)BaseDB.GetDataReaderItem(dr, "bOpenDoor", false),
                bReaderOut = (byte)BaseDB.GetDataReaderItem(dr, "optReader", (byte)0) == 1,
                eKeypad = (eKeypadType)(byte)BaseDB.GetDataReaderItem(dr, "wKeypadType", (byte)eKeypadType.Inactive),
                eOperation = (eOperationMode)(byte)BaseDB.GetDataReaderItem(dr, "wDefaultMode", (byte)eOperationMode.CardOrPin),
                eReader = (byte)BaseDB.GetDataReaderItem(dr, "wReaderType", (byte)eReaderFormatType.ST_26),
                IdTimezone = (byte)BaseDB.GetDataReaderItem(dr, "wTimezone", (byte)0) + 1,
                bAntipassEnabled = (byte)BaseDB.GetDataReaderItem(dr, "bAntipassback", (byte)1) == 1,
                IdTimezoneAntipass = (byte)BaseDB.GetDataReaderItem(dr, "wAntipassTZ", (byte)0) + 1,
                wReader = ((byte)BaseDB.GetDataReaderItem(dr, "bReader", (byte)0))
            };
        }

        /// <summary>
        /// Maps a tblAccessAreas row. lHighArea links an area to its parent area, and bLevelNumEnd
        /// gives its level.
        /// </summary>
        private static AccAreaInfo FillAccAreaWithDataReader(IDataReader dr)
        {
            return new AccAreaInfo()
            {
                ID = (int)BaseDB.GetDataReaderItem(dr, "lArea", 0),
                tDesc = ((string)BaseDB.GetDataReaderItem(dr, "tDescription", string.Empty)).Trim(),
                IdParent = (int)BaseDB.GetDataReaderItem(dr, "lHighArea", 0),
                IdLevel = (int)BaseDB.GetDataReaderItem(dr, "bLevelNumEnd", 0)
            };
        }

        /// <summary>
        /// Maps one tblEmployees row to an EmployeeInfo, then derives the display name and company
        /// number and remaps one special access-group value.
        /// </summary>
        private static EmployeeInfo FillEmployeeWithDataReader(IDataReader dr)
        {
            // The department carries only its ID, with an empty description. The access group is
            // created with just an ID from bAccessGroup, which falls back to 1.
            EmployeeInfo emp = new EmployeeInfo()
            {
                ID = (Int16)BaseDB.GetDataReaderItem(dr, "iEmployeeNum", (Int16)0),
                tLastName = (string)BaseDB.GetDataReaderItem(dr, "tLastName", string.Empty),
                tFirstName = (string)BaseDB.GetDataReaderItem(dr, "tFirstName", string.Empty),
                UserDepartment = new DepartmentInfo()
                { 
                    ID = (Int32)BaseDB.GetDataReaderItem(dr, "iDepartmentID", 0), 
                    tDesc =""
                },
                bAccessDenied = (bool)BaseDB.GetDataReaderItem(dr, "bAccessDenied", false),
                bEnabledCount = (bool)BaseDB.GetDataReaderItem(dr, "bEnableCount", false),
                bExtended = (bool)BaseDB.GetDataReaderItem(dr, "bExtended", false),
                bHandicap = (bool)BaseDB.GetDataReaderItem(dr, "bHandicap", false),
                bValidDate = (bool)BaseDB.GetDataReaderItem(dr, "bValidDate", false),
                IdOutputsGroup = (byte)BaseDB.GetDataReaderItem(dr, "bOutputGroup", (byte)0),
                bMasterUser = (bool)BaseDB.GetDataReaderItem(dr, "bMaster", false),
                iCounter = (Int32)BaseDB.GetDataReaderItem(dr, "lCounter", 1),
                iVisitorDepartment = (Int32)BaseDB.GetDataReaderItem(dr, "iVisitorDepartment", 1),
                iVisitorUser = (Int32)BaseDB.GetDataReaderItem(dr, "iVisitorUser", 0),
                tVisitorUser = (string)BaseDB.GetDataReaderItem(dr, "tVisitorUser", string.Empty),
                iVisitorEnableArea = (Int32)BaseDB.GetDataReaderItem(dr, "iVisitorEnableArea", 0),
                bVisitDate = (bool)BaseDB.GetDataReaderItem(dr, "bVisitDate", false),
                dtVisitDateTime = (DateTime)BaseDB.GetDataReaderItem(dr, "dtVisitDateTime", DateTime.Now),
                tVisitorSpecialID = (string)BaseDB.GetDataReaderItem(dr, "tVisitorSpecialID", string.Empty),
                tEmailAddress = (string)BaseDB.GetDataReaderItem(dr, "tEmailAddress", string.Empty),
                tEmailTo = (string)BaseDB.GetDataReaderItem(dr, "tEmailTo", string.Empty),
                tEmailSubject = (string)BaseDB.GetDataReaderItem(dr, "tEmailSubject", string.Empty),
                tEmailMsg = (string)BaseDB.GetDataReaderItem(dr, "tEmailMsg", string.Empty),
                tTel = (string)BaseDB.GetDataReaderItem(dr, "tTel", string.Empty),
                tCar = (string)BaseDB.GetDataReaderItem(dr, "tCar", string.Empty),
                tMobile = (string)BaseDB.GetDataReaderItem(dr, "tMobile", string.Empty),
                tFax = (string)BaseDB.GetDataReaderItem(dr, "tFax", string.Empty),
                tHomeTel = (string)BaseDB.GetDataReaderItem(dr, "tHomeTel", string.Empty),
                tPosition = (string)BaseDB.GetDataReaderItem(dr, "tPosition", string.Empty),
                tNotes = (string)BaseDB.GetDataReaderItem(dr, "tNotes", string.Empty),
                tAddress = (string)BaseDB.GetDataReaderItem(dr, "tAddress", string.Empty),
                tEmail = (string)BaseDB.GetDataReaderItem(dr, "tEmail", string.Empty),
                dtStartDate = (DateTime)BaseDB.GetDataReaderItem(dr, "dtStartDate", DateTime.Now),
                dtStopDate = (DateTime)BaseDB.GetDataReaderItem(dr, "dtStopDate", DateTime.Now),
                dtEmpDate = (DateTime)BaseDB.GetDataReaderItem(dr, "dtEmpDate", DateTime.Now),
                tCodePIN = (string)BaseDB.GetDataReaderItem(dr, "tCodePIN", string.Empty),
                iAntipassbackImmunity = (bool)BaseDB.GetDataReaderItem(dr, "bAntpImmun", false) ? 2 : 1, //This is a reversed logic: 1 - normal antipass, 2 - antipass immunity
                UserAccGrp = new AccGrpInfo() { ID = (Int16)BaseDB.GetDataReaderItem(dr, "bAccessGroup", (Int16)1) }
            };
            // Group 32001 is stored as 1000000 and every other ID is kept; GetAccessGrp also loads
            // only groups below 32001.
            emp.UserAccGrp.ID = (emp.UserAccGrp.ID == 32001) ? 1000000 : emp.UserAccGrp.ID;
            // Display text is "Last, First", built from the names as stored, without trimming.
            emp.tDesc = emp.tLastName + ", " +  emp.tFirstName;
            // The company employee number is the same value as the record ID.
            emp.EmpNumCompany = emp.ID;
            return emp;
        }

        /// <summary>
        /// Maps a tblDepartment row; mID is the department key.
        /// </summary>
        private static DepartmentInfo FillDepartmentWithDataReader(IDataReader dr)
        {
            DepartmentInfo dept = new DepartmentInfo()
            {
                ID = (Int32)BaseDB.GetDataReaderItem(dr, "mID", 0),
                tDesc = ((string)BaseDB.GetDataReaderItem(dr, "tDepartmentName", string.Empty)).Trim()
            };
            return dept;
        }

        /// <summary>
        /// Maps one tblCard row. The card code is kept as text in the table and parsed here.
        /// </summary>
        private static CardInfo FillCardWithDataReader(IDataReader dr)
        {
            // ulong.Parse throws FormatException on text that is not a plain number. bDec is
            // shifted by one, so a stored 0 gives card type 1. The numeric fallbacks are MinValue
            // so that they cannot be mistaken for real IDs.
            CardInfo crd = new CardInfo()
            {
                iCardCode = ulong.Parse((string)BaseDB.GetDataReaderItem(dr, "tCard", "0", false)),
                iSiteCode = (Int32)BaseDB.GetDataReaderItem(dr, "iSiteCode", Int32.MinValue),
                IdEmpNum = (Int16)BaseDB.GetDataReaderItem(dr, "iUser", Int16.MinValue),
                wStatus = (byte)BaseDB.GetDataReaderItem(dr, "wStatus", (byte)0),
                eCardType = (byte)((byte)BaseDB.GetDataReaderItem(dr, "bDec", (byte)0) + 1),
                ID = (int)BaseDB.GetDataReaderItem(dr, "IdRecord", Int32.MinValue)                
            };
            return crd;
        }

        /// <summary>
        /// Maps one event row. Type, subtype and source are stored as two-digit hex text and parsed
        /// with NumberStyles.HexNumber, so "2F" gives 47 and "61" gives 97.
        /// </summary>
        private static EventPanelInfo FillEventsWithDataReader(IDataReader dr)
        {
            // The panel number comes from the bDoorNumber column. dtEventUpload records when the
            // row was read here, not when the event happened.
            EventPanelInfo evnt = new EventPanelInfo()
            {
                iEventType = byte.Parse((string)BaseDB.GetDataReaderItem(dr, "tByte6", "0", false), NumberStyles.HexNumber),
                iEventSubType = byte.Parse((string)BaseDB.GetDataReaderItem(dr, "tByte7", "0", false), NumberStyles.HexNumber),
                iEventSource = byte.Parse((string)BaseDB.GetDataReaderItem(dr, "tByte8", "0", false), NumberStyles.HexNumber),
                IdEmpNum = (Int16)BaseDB.GetDataReaderItem(dr, "iUserNum", (Int16)0),
                IdCardSlot = (Int16)BaseDB.GetDataReaderItem(dr, "iSlotNum", (Int16)0),
                IdPanel = (Int16)BaseDB.GetDataReaderItem(dr, "bDoorNumber", (Int16)0),
                IdReader = (int)BaseDB.GetDataReaderItem(dr, "iReader", 0),
                IdDoor = (int)BaseDB.GetDataReaderItem(dr, "iDoor", 0),
                IdInput = (int)BaseDB.GetDataReaderItem(dr, "iInput", 0),
                IdOutput = (int)BaseDB.GetDataReaderItem(dr, "iOutput", 0),        
                dtEventReal = (DateTime)BaseDB.GetDataReaderItem(dr, "dEvent_Date", DateTime.Now),
                dtEventUpload = DateTime.Now
            };
            return evnt;
        }

        /// <summary>
        /// Maps a tblVallaFenServer row; the server's IP address text is used as its description.
        /// </summary>
        private static VallaFenServerInfo FillVallaFenServerWithDataReader(IDataReader dr)
        {
            return new VallaFenServerInfo()
            {
                ID = (Int16)BaseDB.GetDataReaderItem(dr, "iServer", (Int16)0),
                tDesc = ((string)BaseDB.GetDataReaderItem(dr, "tVallaFenIPAdress", string.Empty)).Trim(),
                tVallaFenPassword = (string)BaseDB.GetDataReaderItem(dr, "tVallaFenPassword", string.Empty),
                tVallaFenUserName = (string)BaseDB.GetDataReaderItem(dr, "tVallaFenUserName", string.Empty)
            };
        }

        /// <summary>
        /// Maps a tblOperators row. Each permission field takes its level from one stored column,
        /// and several fields share one: Config, Groups, Timing and Users all read iConfig, and
        /// Networks and GlobalStatusMaps both read iUpdate.
        /// </summary>
        private static OperatorInfo FillOperatorWithDataReader(IDataReader dr)
        {
            // Reports is the only permission read as an int instead of a byte, so that column must
            // come back as a 32-bit value.
            return new OperatorInfo()
                       {
                           ID = (Int16) BaseDB.GetDataReaderItem(dr, "id", (Int16) 0),
                           tDesc = ((string) BaseDB.GetDataReaderItem(dr, "LoginName", string.Empty)).Trim(),
                           Password = (string) BaseDB.GetDataReaderItem(dr, "Password", string.Empty),
                           Config =(eOperatorAuthorized) (byte) BaseDB.GetDataReaderItem(dr, "iConfig", (byte) 0),
                           Events = (eOperatorAuthorized) (byte) BaseDB.GetDataReaderItem(dr, "iEvents", (byte) 0),
                           Networks =(eOperatorAuthorized) (byte) BaseDB.GetDataReaderItem(dr, "iUpdate", (byte) 0),
                           Operators = (eOperatorAuthorized) (byte) BaseDB.GetDataReaderItem(dr, "iOperators", (byte) 0),
                           Reports = (eOperatorAuthorized) (int) BaseDB.GetDataReaderItem(dr, "iReports", 0),
                           Visitors = (eOperatorAuthorized) (byte) BaseDB.GetDataReaderItem(dr, "iVisitor", (byte) 0),
                           Groups = (eOperatorAuthorized) (byte) BaseDB.GetDataReaderItem(dr, "iConfig", (byte) 0),
                           Timing = (eOperatorAuthorized) (byte) BaseDB.GetDataReaderItem(dr, "iConfig", (byte) 0),
                           Users = (eOperatorAuthorized) (byte) BaseDB.GetDataReaderItem(dr, "iConfig", (byte) 0),
                           GlobalStatusMaps = (eOperatorAuthorized) (byte) BaseDB.GetDataReaderItem(dr, "iUpdate", (byte) 0)
                       };
        }

        /// <summary>
        /// Baud-rate table indexed by the stored iSpeed code in FillNetworkWithDataReader.
        /// </summary>
        private static readonly int[] SPEED = { 9600, 19200, 57600, 115200 };

        /// <summary>
        /// Returns only the networks whose bEnabled column is true.
        /// </summary>
        internal IEnumerable<NetworkInfo> GetNetworks()
        {
            // Each getter opens its own connection, builds the SELECT, reads every row through the
            // matching mapper, and in finally closes the reader and then frees the connection,
            // even if a read or mapping throws.
            IDbConnection oldConnection = CreateOldConnection();
            string strFilter = BaseDB.FilterBuilder("bEnabled", true, OperatorsEnum.Equal);
            string sqlCmd = BaseDB.CreateSELECTExpr("tblNetworks", strFilter);
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<NetworkInfo> lstNetworks = new List<NetworkInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lstNetworks.Add(FillNetworkWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            // The list is copied to an array, so callers get a snapshot that does not depend on
            // the closed reader or connection.
            return lstNetworks.ToArray();
        }
        /// <summary>
        /// Returns enabled time zones, each with its day/period entries already expanded by
        /// FillTimezoneWithDataReader.
        /// </summary>
        internal IEnumerable<TimezoneInfo> GetTimezones()
        {
            IDbConnection oldConnection = CreateOldConnection();
            string strFilter = BaseDB.FilterBuilder("bEnabled", true, OperatorsEnum.Equal);
            string sqlCmd = BaseDB.CreateSELECTExpr("tblTimeZones", strFilter);
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<TimezoneInfo> lstTimezones = new List<TimezoneInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lstTimezones.Add(FillTimezoneWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstTimezones.ToArray();
        }
        /// <summary>
        /// Reads every panel with no filter; rows with an unknown hardware type are still returned,
        /// with bVersionOK false.
        /// </summary>
        internal IEnumerable<PanelInfo> GetPanels()
        {
            IDbConnection oldConnection = CreateOldConnection();
            string sqlCmd = BaseDB.CreateSELECTExpr("tblPanel");
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<PanelInfo> lstPanels = new List<PanelInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lstPanels.Add(FillPanelWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstPanels.ToArray();
        }
        /// <summary>
        /// Reads every door across all panels; GetDoorsByPanel is the filtered form.
        /// </summary>
        internal IEnumerable<DoorInfo> GetDoors()
        {
            IDbConnection oldConnection = CreateOldConnection();
            string sqlCmd = BaseDB.CreateSELECTExpr("tblDoor");
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<DoorInfo> lstDoors = new List<DoorInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lstDoors.Add(FillDoorWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstDoors.ToArray();
        }
        /// <summary>
        /// Reads every output definition from tblOutputConf.
        /// </summary>
        internal IEnumerable<InOutInfo> GetOutputs()
        {
            IDbConnection oldConnection = CreateOldConnection();
            string sqlCmd = BaseDB.CreateSELECTExpr("tblOutputConf");
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<InOutInfo> lstOutputs = new List<InOutInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lstOutputs.Add(FillOutputWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstOutputs.ToArray();
        }
        /// <summary>
        /// Reads input or output group headers. isinput picks both the table and the key column
        /// passed to CreateSELECTExpr, and the same flag is passed on to the mapper so that it
        /// reads the matching column.
        /// </summary>
        internal GroupInfo[] GetInputOutputGroups(bool isinput)
        {
            IDbConnection oldConnection = CreateOldConnection();

            string sqlCmd = isinput ? BaseDB.CreateSELECTExpr("tblInputGroup", "", "", "bInputGroup") : BaseDB.CreateSELECTExpr("tblOutputGroup", "", "", "bOutputGroup");
            
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<GroupInfo> outputGroups = new List<GroupInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    outputGroups.Add(FillInputOutputGroupWithDataReader(dr, isinput));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return outputGroups.ToArray();
        }
        /// <summary>
        /// Reads the membership rows of every input or output group; callers join them to the
        /// headers from GetInputOutputGroups by group number.
        /// </summary>
        internal InOutPanelInfo[] GetInputsOutputsOfGroups(bool isinput)
        {
            IDbConnection oldConnection = CreateOldConnection();

            string sqlCmd = BaseDB.CreateSELECTExpr(isinput ?
                "tblInputGroupInputs" : "tblOutputGroupOutputs");
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<InOutPanelInfo> outpgroup = new List<InOutPanelInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    InOutPanelInfo outinp = FillInputOutputOfGroupWithDataReader(dr, isinput);
                    outpgroup.Add(outinp);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return outpgroup.ToArray();
        }
        /// <summary>
        /// Reads every input definition from tblInputConf.
        /// </summary>
        internal IEnumerable<InOutInfo> GetInputs()
        {
            IDbConnection oldConnection = CreateOldConnection();
            string sqlCmd = BaseDB.CreateSELECTExpr("tblInputConf");
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<InOutInfo> lstInputs = new List<InOutInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lstInputs.Add(FillInputWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstInputs.ToArray();
        }
        /// <summary>
        /// Returns the doors whose bPanel matches the given panel number.
        /// </summary>
        internal DoorInfo[] GetDoorsByPanel(int bPanel)
        {
            IDbConnection oldConnection = CreateOldConnection();
            string strFilter = BaseDB.FilterBuilder("bPanel", bPanel, OperatorsEnum.Equal);
            string sqlCmd = BaseDB.CreateSELECTExpr("tblDoor", strFilter);
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<DoorInfo> lstDoors = new List<DoorInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lstDoors.Add(FillDoorWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstDoors.ToArray();
        }
        /// <summary>
        /// True when the door with this ID has at least one entry in tblDoorInterlock. The join
        /// matches on both door number and panel number, because door numbers repeat across panels.
        /// </summary>
        internal bool GetDoorsInterlock(int DoorID)
        {
            IDbConnection oldConnection = CreateOldConnection();
            string sqlCmd = "SELECT COUNT(tblDoor.IDDoor) FROM tblDoor INNER JOIN tblDoorInterlock ON tblDoor.bDoor = tblDoorInterlock.DoorNum AND tblDoor.bPanel = tblDoorInterlock.PanelNum WHERE tblDoor.IDDoor = " + DoorID.ToString();

            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);

            try
            {
                // The cast unboxes the scalar, so the COUNT result must come back as a 32-bit
                // integer.
                return ((int)cmd.ExecuteScalar()) > 0;
            }
            finally
            {
                FreeConnection(oldConnection);
            }
        }
        /// <summary>
        /// Returns six bytes of real-time antipassback settings for a panel: mode, time zone and
        /// four reader bytes. They are read from the panel's lowest-IDDoor door row.
        /// </summary>
        internal byte[] GetRealAntipByPanel(int bPanel)
        {
            // Stays all zeros when the panel has no door rows.
            byte[] b = new byte[6];
            IDbConnection oldConnection = CreateOldConnection();
            string strFilter = BaseDB.FilterBuilder("bPanel", bPanel, OperatorsEnum.Equal);
            string sqlCmd = BaseDB.CreateSELECTExpr("tblDoor", strFilter) + " ORDER BY IDDoor";
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                // Only the first row in IDDoor order is used, so settings on the panel's other
                // door rows are ignored.
                if (dr.Read())
                {
                    b[0] = (byte)BaseDB.GetDataReaderItem(dr, "wAntipassReal", (byte)0);
                    // The time zone is stored 0-based and shifted to 1-based, so a stored 0 gives
                    // 1.
                    b[1] = (byte)((byte)BaseDB.GetDataReaderItem(dr, "bAntipRealTZ", (byte)0) + 1);
                    b[2] = (byte)BaseDB.GetDataReaderItem(dr, "bAntipRealReader1", (byte)0);
                    b[3] = (byte)BaseDB.GetDataReaderItem(dr, "bAntipRealReader2", (byte)0);
                    b[4] = (byte)BaseDB.GetDataReaderItem(dr, "bAntipRealReader3", (byte)0);
                    b[5] = (byte)BaseDB.GetDataReaderItem(dr, "bAntipRealReader4", (byte)0);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return b;
        }
        /// <summary>
        /// Reads every reader with no filter; GetReadersByPanel limits the rows to one panel.
        /// </summary>
        internal IEnumerable<ReaderInfo> GetReaders()
        {
            IDbConnection oldConnection = CreateOldConnection();
            string sqlCmd = BaseDB.CreateSELECTExpr("tblReader");
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<ReaderInfo> lstReaders = new List<ReaderInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lstReaders.Add(FillReaderWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstReaders.ToArray();
        }
        /// <summary>
        /// Returns the readers whose bPanel matches the given panel number.
        /// </summary>
        internal ReaderInfo[] GetReadersByPanel(int bPanel)
        {
            IDbConnection oldConnection = CreateOldConnection();
            string strFilter = BaseDB.FilterBuilder("bPanel", bPanel, OperatorsEnum.Equal);
            string sqlCmd = BaseDB.CreateSELECTExpr("tblReader", strFilter);
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<ReaderInfo> lstReaders = new List<ReaderInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lstReaders.Add(FillReaderWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstReaders.ToArray();
        }
        /// <summary>
        /// Reads all employees; iEmployeeNum is passed to CreateSELECTExpr as its fourth argument.
        /// </summary>
        internal IEnumerable<EmployeeInfo> GetEmployees()
        {
            IDbConnection oldConnection = CreateOldConnection();
            string sqlCmd = BaseDB.CreateSELECTExpr("tblEmployees", "", "", "iEmployeeNum");
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<EmployeeInfo> lstEmployees = new List<EmployeeInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lstEmployees.Add(FillEmployeeWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstEmployees.ToArray();
        }
        /// <summary>
        /// Reads all departments; mID is passed to CreateSELECTExpr as its fourth argument.
        /// </summary>
        internal IEnumerable<DepartmentInfo> GetDepartments()
        {
            IDbConnection oldConnection = CreateOldConnection();
            string sqlCmd = BaseDB.CreateSELECTExpr("tblDepartment", "", "", "mID");
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<DepartmentInfo> lstDepartment = new List<DepartmentInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lstDepartment.Add(FillDepartmentWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstDepartment.ToArray();
        }
        /// <summary>
        /// Reads every card. One card row whose code text is not numeric makes
        /// FillCardWithDataReader throw, and that ends the whole read.
        /// </summary>
        internal IEnumerable<CardInfo> GetCards()
        {
            IDbConnection oldConnection = CreateOldConnection();
            string sqlCmd = BaseDB.CreateSELECTExpr("tblCard");
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<CardInfo> lstCards = new List<CardInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    var card = FillCardWithDataReader(dr);
                    lstCards.Add(card);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstCards.ToArray();
        }
        /// <summary>
        /// Returns the cards whose iUser matches the given employee number.
        /// </summary>
        internal IEnumerable<CardInfo> GetCardsByUserId(int userId)
        {
            IDbConnection oldConnection = CreateOldConnection();
            string strFilter = BaseDB.FilterBuilder("iUser", userId, OperatorsEnum.Equal);
            string sqlCmd = BaseDB.CreateSELECTExpr("tblCard", strFilter);
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<CardInfo> lstCards = new List<CardInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    var card = FillCardWithDataReader(dr);
                    lstCards.Add(card);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstCards.ToArray();
        }
        /// <summary>
        /// Reads access events from two tables through GetEventsFromOld: every column of
        /// tblEventsBuff, then at most ACCESS_EVENT_LIMIT rows of tblEvents with only the columns
        /// the event mapper uses.
        /// </summary>
        internal IEnumerable<EventPanelInfo> GetAccessEvents()
        {
            // Each string is the part of a SELECT between the keyword and WHERE; GetEventsFromOld
            // adds both ends.
            var lil = new[]{"* FROM tblEventsBuff", 
                            "TOP("+ACCESS_EVENT_LIMIT+") bDoorNumber, dEvent_Date, tByte6, tByte7, tByte8, iUserNum, iSlotNum, iReader, iDoor, iInput, iOutput " +
                            "FROM tblEvents"};
            return GetEventsFromOld(lil);

        }

        /// <summary>
        /// Runs each partial request on one shared connection, with the same event-type filter and
        /// ordering, and puts all rows into one list. Rows from the first request come first; each
        /// request is ordered on its own, newest first.
        /// </summary>
        private IEnumerable<EventPanelInfo> GetEventsFromOld(IEnumerable<string> requests)
        {
            IDbConnection con = CreateOldConnection();
            IDataReader dr = null;
            List<EventPanelInfo> lstEvents = new List<EventPanelInfo>();
            try
            {
                // tByte6 holds hex text, so the filter compares strings. Because AND binds tighter
                // than OR, it keeps types "11" through "2F" plus "61" and "63". The Select runs
                // lazily, so each command is built only when the loop reaches it.
                foreach (var cmd in requests.Select(request => CreateCommand("SELECT " + request + " WHERE " +
                                             "tByte6 >= '11' AND tByte6 <= '2F' OR tByte6 = '61' OR tByte6 = '63' " +
                                             "ORDER BY dEvent_Date DESC", con)))
                {
                    // Each reader is closed before the next command runs on the same connection;
                    // the finally block covers a reader left open when an exception stops the
                    // loop.
                    dr = cmd.ExecuteReader();
                    while(dr.Read())
                        lstEvents.Add(FillEventsWithDataReader(dr));
                    dr.Close();
                }
                return lstEvents.ToArray();
           }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(con);
            }
        }

        /// <summary>
        /// Builds a script of INSERT statements for tblEvents rows inside a fixed window set by two
        /// hard-coded timestamps. It copies the 22 listed columns of each row and separates the
        /// statements with ";".
        /// </summary>
        public string GetEventScript()
        {
            IDbConnection oldConnection = CreateOldConnection();

            // The window bounds are inclusive at both ends, through GreaterThanOrEqual and
            // LessThanOrEqual.
            DateTime dtmin = new DateTime(2011, 8, 24, 16,30, 0);
            DateTime dtmax = new DateTime(2011, 8, 25, 19, 40, 0);
            string strFilter = BaseDB.FilterBuilder("dEvent_Date", dtmin, OperatorsEnum.GreaterThanOrEqual);
            strFilter = BaseDB.FilterBuilderConcat(strFilter, "dEvent_Date", dtmax, OperatorsEnum.LessThanOrEqual, false, null, RelationsEnum.And);
            string sqlCmd = BaseDB.CreateSELECTExpr("tblEvents", "", strFilter);
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            
            StringBuilder evSb = new StringBuilder();
            // Columns copied into each INSERT; every name must exist in tblEvents, or the
            // dr[evName] lookup throws.
            string[] evNames = new string[] {
                "iEventNum",
                "bDoorNumber",
                "dtSave",
                "dEvent_Date",
                "tByte6",
                "tByte7",
                "tByte8",
                "iUserNum",
                "iSlotNum",
                "tCardCode",
                "iReader",
                "iDoor",
                "bCamera",
                "iUserSlot",
                "bAlarmHandl",
                "iInput",
                "iOutput",
                "iCamera",
                "tCameraIdent",
                "iServerVallafen",
                "Event_Desc",
                "tUserCardPIN"};
            IDataReader dr = null;
            
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // A new Hashtable is made for each row. Hashtable.Add throws on a duplicate
                    // key, so evNames must hold no repeats.
                    Hashtable colDBG = new Hashtable();
                    foreach (string evName in evNames)
                    {
                        colDBG.Add(evName, dr[evName]);
                    }
                    // A separator goes only between statements, so one row gives a single
                    // statement with no ";" and no rows give an empty string.
                    if (evSb.Length != 0) evSb.Append(";");
                    evSb.Append(BaseDB.CreateINSERTExpr("tblEvents", colDBG));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return evSb.ToString();
        }
        /// <summary>
        /// Reads every link rule but leaves out those whose event byte is in lstEriseLinkEvents.
        /// For example, a list holding only 5 drops every link with eEvent 5.
        /// </summary>
        internal IEnumerable<LinksPanelInfo> GetLinksPanel(List<byte> lstEriseLinkEvents)
        {
            IDbConnection oldConnection = CreateOldConnection();
            string sqlCmd = BaseDB.CreateSELECTExpr("tblLinks");
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<LinksPanelInfo> lili = new List<LinksPanelInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // The whole row is mapped before the event is checked, so filtered-out rows
                    // still go through FillLinksPanelWithDataReader and can throw there.
                    LinksPanelInfo lln = FillLinksPanelWithDataReader(dr);
                    //only return non eRise Links
                    if (lstEriseLinkEvents.IndexOf((byte)lln.eEvent) < 0)
                        lili.Add(lln);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lili.ToArray();
        }

        /// <summary>
        /// Returns the reader/time-zone pairs of one access group, keeping only time zones above 1.
        /// </summary>
        private AccReaderTZInfo[] GetAccReaderTZ(int idAG)
        {
            IDbConnection oldConnection = CreateOldConnection();
            string strFilter = BaseDB.FilterBuilder("IdAccessGrp", idAG, OperatorsEnum.Equal);
            // IdTimeZone must be greater than 1, so rows with time zone 0 or 1 are dropped.
            strFilter = BaseDB.FilterBuilderConcat(strFilter, "IdTimeZone", 1, OperatorsEnum.GreaterThan, false, null, RelationsEnum.And);
            string sqlCmd = BaseDB.CreateSELECTExpr("tblAccessTimeReader", strFilter);
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<AccReaderTZInfo> lstAcctz = new List<AccReaderTZInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    AccReaderTZInfo tmp = FillAccReaderTZWithDataReader(dr);
                    // The group ID comes from the argument because the mapper does not read it.
                    tmp.IdAccessGroup = idAG;
                    lstAcctz.Add(tmp);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstAcctz.ToArray();
        }

        /// <summary>
        /// Reads access groups with iAGNum strictly between 1 and 32001, and attaches each group's
        /// reader time zones.
        /// </summary>
        internal IEnumerable<AccGrpInfo> GetAccessGrp()
        {
            IDbConnection oldConnection = CreateOldConnection();
            string strFilter = BaseDB.FilterBuilder("iAGNum", 1, OperatorsEnum.GreaterThan);
            strFilter = BaseDB.FilterBuilderConcat(strFilter, "iAGNum", 32001, OperatorsEnum.LessThan, false, null, RelationsEnum.And);
            string sqlCmd = BaseDB.CreateSELECTExpr("tblAccessGroup", strFilter);
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<AccGrpInfo> lstAccessGroup = new List<AccGrpInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    AccGrpInfo accGroup = FillAccGrpWithDataReader(dr);
                    { //fill in the timezones
                        // GetAccReaderTZ opens a second connection while this reader is still
                        // open, once per group, so two connections are held at a time during the
                        // loop.
                        accGroup.TimezoneReaders = GetAccReaderTZ(accGroup.ID);
                    }
                    lstAccessGroup.Add(accGroup);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstAccessGroup.ToArray();
        }
        /// <summary>
        /// Returns holidays with bEnabled equal to 1; the filter value is the integer 1 rather than
        /// true.
        /// </summary>
        internal IEnumerable<HolidayInfo> GetHolidays()
        {
            IDbConnection oldConnection = CreateOldConnection();
            string strFilter = BaseDB.FilterBuilder("bEnabled", 1, OperatorsEnum.Equal);
            string sqlCmd = BaseDB.CreateSELECTExpr("tblHolidays", strFilter);
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<HolidayInfo> lstHolidays = new List<HolidayInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lstHolidays.Add(FillHolidayWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstHolidays.ToArray();
        }
        /// <summary>
        /// Reads the bUserPictureIn flag from the first tblRun row, and gives false when the table
        /// is empty.
        /// </summary>
        internal bool GetUserPictureIn()
        {
            IDbConnection oldConnection = CreateOldConnection();
            string sqlCmd = BaseDB.CreateSELECTExpr("tblRun");
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                // A return inside try still runs the finally block, so the reader and connection
                // are released on this path too.
                if (dr.Read())
                {
                    return (bool)BaseDB.GetDataReaderItem(dr, "bUserPictureIn", false);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return false;
        }
        /// <summary>
        /// Looks up the photo folder stored for the computer named pc. It returns the path only
        /// when that directory exists, and an empty string otherwise.
        /// </summary>
        internal string GetUserPictureFolder(string pc)
        {
            IDbConnection oldConnection = CreateOldConnection();
            string strFilter = BaseDB.FilterBuilder("tCompName", pc, OperatorsEnum.Equal);
            string sqlCmd = BaseDB.CreateSELECTExpr("tblUpdateStatus", strFilter);
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            IDataReader dr = null;
            string folder = "";
            try
            {
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // ToString on a DBNull value gives an empty string, and Directory.Exists of
                    // that is false, so a null path also ends as "".
                    folder = dr[@"tUserPhotoPath"].ToString();
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return Directory.Exists(folder) ? folder : "";
        }
        /// <summary>
        /// Returns an employee's photo bytes. The image stored in PictureImg is used first; when it
        /// has at most one byte, the method falls back to the file named in tPhotoName inside
        /// tPhotoFolder. The result is an empty array when neither gives an image.
        /// </summary>
        internal byte[] GetEmployeePictureByID(int UserId, string tPhotoFolder)
        {
            IDbConnection oldConnection = CreateOldConnection();
            byte[] b = new byte[0];
            string tPhotoName = string.Empty;
            // TOP 1 keeps one row even if the employee number repeats.
            string sqlCmd = "SELECT TOP 1 iEmployeeNum, tPhotoName, PictureImg FROM tblEmployees WHERE iEmployeeNum=" + UserId.ToString();
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Either column may be DBNull; each is read only when it holds a value, so b
                    // and tPhotoName keep their empty starting values otherwise.
                    if (!(dr["PictureImg"] is DBNull))
                    {
                        b = (byte[])dr["PictureImg"];
                    }
                    if (!(dr["tPhotoName"] is DBNull))
                    {
                        tPhotoName = (string)dr["tPhotoName"];
                    }
                }
                //if some reason the picture img was empty try to get it from the folder.
                if (b.Length <= 1)
                {
                    // The fallback also runs when no employee row was found, but with tPhotoName
                    // still empty it does nothing.
                    if (tPhotoName != string.Empty)
                    {
                        if (File.Exists(tPhotoFolder + @"\" + tPhotoName))
                        {
                            // Image.FromFile keeps the file locked while the image is open, and
                            // the using block releases it once ImageConverter has encoded the
                            // image into a byte array.
                            using (var img = System.Drawing.Image.FromFile(tPhotoFolder + @"\" + tPhotoName))
                                b = (byte[])conv.ConvertTo(img, b.GetType());
                        }
                    }
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return b;
        }

        /// <summary>
        /// One ImageConverter instance shared by both photo methods to turn a loaded Image into
        /// bytes.
        /// </summary>
        private readonly System.Drawing.ImageConverter conv = new System.Drawing.ImageConverter();

        /// <summary>
        /// Returns the bytes of the first file in tPhotoFolder whose name matches reg, or an empty
        /// array when the folder is missing or nothing matches.
        /// </summary>
        internal byte[] GetEmployeePictureFromExternalFolder(string tPhotoFolder, Regex reg)
        {
            var img1 = new byte[0];
            DirectoryInfo di = new DirectoryInfo(tPhotoFolder);
            if (di.Exists)
            {
                // The order of Directory GetFiles results is not guaranteed, so when several names
                // match, which one is picked is not defined; only top-level files are searched.
                var fi = di.GetFiles().FirstOrDefault(f => reg.IsMatch(f.Name));
                if (fi != null)
                {
                    using (var img = System.Drawing.Image.FromFile(fi.FullName))
                        img1 = (byte[]) conv.ConvertTo(img, img1.GetType());
                }
            }
            return img1;
        }

        /// <summary>
        /// Reads access areas with lArea greater than 1, so areas 0 and 1 are left out.
        /// </summary>
        internal IEnumerable<AccAreaInfo> GetAccessArea()
        {
            IDbConnection oldConnection = CreateOldConnection();
            string strFilter = BaseDB.FilterBuilder("lArea", 1, OperatorsEnum.GreaterThan);
            string sqlCmd = BaseDB.CreateSELECTExpr("tblAccessAreas", strFilter);
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<AccAreaInfo> lstAccessArea = new List<AccAreaInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lstAccessArea.Add(FillAccAreaWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstAccessArea.ToArray();
        }
        /// <summary>
        /// Reads every tblVallaFenServer row as a VallaFenServerInfo.
        /// </summary>
        internal IEnumerable<VallaFenServerInfo> GetTraxServers()
        {
            IDbConnection oldConnection = CreateOldConnection();
            string sqlCmd = BaseDB.CreateSELECTExpr("tblVallaFenServer");
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<VallaFenServerInfo> lstVallaFenServers = new List<VallaFenServerInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lstVallaFenServers.Add(FillVallaFenServerWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstVallaFenServers.ToArray();
        }
        /// <summary>
        /// Reads every reader row and flattens its area slots into one list; readers with no areas
        /// add nothing.
        /// </summary>
        internal AccAreaReaderInfo[] GetAccessAreasReaders()
        {
            IDbConnection oldConnection = CreateOldConnection();
            string sqlCmd = BaseDB.CreateSELECTExpr("tblReader");
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<AccAreaReaderInfo> lstReaders = new List<AccAreaReaderInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // AddRange is used because each row can yield zero or many links.
                    lstReaders.AddRange(FillAccAreaReaderWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstReaders.ToArray();
        }
        /// <summary>
        /// Reads every global antipassback group.
        /// </summary>
        internal IEnumerable<GlobalApInfo> GetGlobalAp()
        {
            IDbConnection oldConnection = CreateOldConnection();
            string sqlCmd = BaseDB.CreateSELECTExpr("tblGlobalAntipGroup");
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<GlobalApInfo> lstGlobalAp = new List<GlobalApInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lstGlobalAp.Add(FillGlobalApWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstGlobalAp.ToArray();
        }
        /// <summary>
        /// Delete the operators
        /// </summary>
        internal void DeleteOperators()
        {
            // Uses CreateConnection instead of CreateOldConnection, so it acts on whichever
            // database that factory opens, unlike the getters in this class.
            IDbConnection con = CreateConnection("DeleteOperators");
            // Builds a DELETE with no filter, so every row of tblOperators is removed.
            string deleteString = BaseDB.CreateDELETEAllExpr("tblOperators");
            try
            {
                CreateCommand(deleteString, con).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(con);
            }
        }
        /// <summary>
        /// Reads every operator with its permission levels; FillOperatorWithDataReader maps the
        /// shared permission columns.
        /// </summary>
        internal IEnumerable<OperatorInfo> GetOperators()
        {
            IDbConnection oldConnection = CreateOldConnection();
            string sqlCmd = BaseDB.CreateSELECTExpr("tblOperators");
            IDbCommand cmd = CreateCommand(sqlCmd, oldConnection);
            List<OperatorInfo> lstOperators = new List<OperatorInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    OperatorInfo oper = FillOperatorWithDataReader(dr);
                    lstOperators.Add(oper);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(oldConnection);
            }
            return lstOperators.ToArray();
        }

    }
}
