/*
 * Stores and loads access-control panels in tblPanel and keeps their dependent rows in step. Each
 * row read becomes a PanelInfo, Ac825PanelInfo or PanelExt825Info, chosen by its wACType column.
 * Each write turns the panel back into a column-name Hashtable that the base class's INSERT and
 * UPDATE builders consume, so the Fill readers and the hash builders must keep using the same
 * column names. Insert, update, board and delete operations create or remove doors, readers,
 * inputs and outputs through other BaseDB singletons. They collect controller commands in a
 * per-call DownloadInfo list and pass that list to DownloadDB.RaiseDownloads at the end, mostly in
 * a finally block. The bProtectEventNum column gates several writes of iEventNum, and the
 * Intellilock reader count rises on insert and falls on delete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Brarenix.Musketeer.Server.Licensing;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

#region Dude
namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Data-access class for panels behind the IPanels, IGeneralCComm, IACComm and IHasAlarm
    /// contracts. Each method opens its own connection through CreateConnection. Its three events
    /// hand panel requests to whatever subscribes; everything else here is synchronous database
    /// work.
    /// </summary>
    public sealed class PanelsDB : BaseDB<PanelsDB>, IPanels, IGeneralCComm, IACComm, IHasAlarm
    {
        #region data

        /// <summary>
        /// Upper bound passed to GetID when searching for a free IdPanel or IdHardware value.
        /// </summary>
        private const int MAX_PANELS = 10000000;

        #endregion

        #region Log

        /// <summary>
        /// Raised by TestPanel with the panel and its ID; no database work happens on that path.
        /// </summary>
        public event EventHandler<EntityEventArgs> PanelTested;
        /// <summary>
        /// Raised by ManualOperaionPanel; its args carry a two-element array holding the stored
        /// panel and the ManualOperaionInfo.
        /// </summary>
        public event EventHandler<EntityEventArgs> PanelManualOperate;
        /// <summary>
        /// Raised by ManualExtensionSearch with the panel and its ID.
        /// </summary>
        public event EventHandler<EntityEventArgs> _evManualExtensionSearch;

        #endregion

        #region Get

        /// <summary>
        /// Builds a PanelInfo from the reader's current row. The caller must already have called
        /// Read and must not advance the reader until this returns.
        /// </summary>
        private static PanelInfo FillPanelWithDataReader(IDataReader dr)
        {
            // Each cast unboxes the returned object, so the column's stored type must match
            // exactly: a boxed Int32 cannot be unboxed as byte or Int16, and such a mismatch
            // throws InvalidCastException.
            PanelInfo pnl = new PanelInfo();
            // When these columns give no value they fall back to the time of the read, not to a
            // fixed date.
            pnl.dtPanelClock = (DateTime)GetDataReaderItem(dr, "dtPanelClock", DateTime.Now);
            pnl.dtLastDate = (DateTime)GetDataReaderItem(dr, "dtLastDate", DateTime.Now);
            pnl.wACType = (eACType)(byte)GetDataReaderItem(dr, "wACType", (byte)0);
            pnl.bAnswerClock = (bool)GetDataReaderItem(dr, "bAnswerClock", false);
            pnl.wSounder = (byte)GetDataReaderItem(dr, "wSounder", (byte)0);
            pnl.wStatus = (byte)GetDataReaderItem(dr, "wStatus", (byte)0);
            pnl.bVersionOK = (bool)GetDataReaderItem(dr, "bVersionOK", false);
            pnl.IdNetwork = (int)GetDataReaderItem(dr, "IdNetwork", 0);
            pnl.IdHardware = (int)GetDataReaderItem(dr, "IdHardware", 0);
            pnl.ID = (int)GetDataReaderItem(dr, "IdPanel", 0);
            pnl.iEventNum = (int)GetDataReaderItem(dr, "iEventNum", 0);
            pnl.bDoublePanel = (bool)GetDataReaderItem(dr, "bDoublePanel", false);
            pnl.tDesc = (string)GetDataReaderItem(dr, "tDescPanel", string.Empty);
            pnl.bEnabled = (bool)GetDataReaderItem(dr, "bEnabled", false);
            pnl.wIODOBoardExist = (eACIODOBoardExist)(byte)GetDataReaderItem(dr, "wIODOBoardExist", (byte)eACIODOBoardExist.None);
            pnl.bAntipassSoft = (bool)GetDataReaderItem(dr, "bAntipassSoft", false);
            // The antipass timezone falls back to 1, not 0 as the other ID columns do.
            pnl.IdTimezoneAntipass = (int)GetDataReaderItem(dr, "IdTimezoneAntipass", 1);
            pnl.wEventFilter = (byte)GetDataReaderItem(dr, "wEventFilter", (byte)0);
            pnl.wSounderManual = (byte)GetDataReaderItem(dr, "wSounderManual", (byte)0);

            // bAnalog falls back to true, as bDayLight does below.
            pnl.bAnalog = (bool)GetDataReaderItem(dr, "bAnalog", true);
            pnl.tBootloader = (string)GetDataReaderItem(dr, "tBootloader", string.Empty);
            pnl.wUSBAlarmRange = (byte)GetDataReaderItem(dr, "wUSBAlarmRange", (byte)75); ;

            pnl.iTimeZoneLocation = (Int16)GetDataReaderItem(dr, "iTimeZoneLocation", (Int16)12);
            pnl.bDayLight = (bool)GetDataReaderItem(dr, "bDayLight", true); ;

            // The fallback is the shared BasePanelInfo.DEFAULT_COMMUNICATION_TIMEOUT, the same one
            // the 825 and extension readers use.
            pnl.dtCommunicationTimeout = (DateTime)GetDataReaderItem(dr, "dtCommunicationTimeout", BasePanelInfo.DEFAULT_COMMUNICATION_TIMEOUT);
            pnl.bTimeZoneManual = (bool)GetDataReaderItem(dr, "bTimeZoneManual", false);
            pnl.bPTZpresetCamera1 = (byte)GetDataReaderItem(dr, "bPTZpresetCamera1", (byte)1);
            pnl.bPTZpresetCamera2 = (byte)GetDataReaderItem(dr, "bPTZpresetCamera2", (byte)1);
            pnl.dtNotConnectRecord = (DateTime)GetDataReaderItem(dr, "dtNotConnectRecord", DateTime.Now);
            pnl.lTimespanTicks = (Int64)GetDataReaderItem(dr, "lTimespanTicks", (Int64)0);
            pnl.iFullUploadNum = (int)GetDataReaderItem(dr, "iFullUploadNum", 0);
            pnl.bCurrentUserCount = (bool)GetDataReaderItem(dr, "bCurrentUserCount", false);
            // Panels in Replaced or New status skip the firmware column and keep the object's own
            // tFirmware value; every other status reads it.
            switch ((ePanelStatus)pnl.wStatus)
            {
                case ePanelStatus.Replaced:
                case ePanelStatus.New:
                    break;
                default:
                    pnl.tFirmware = (string)GetDataReaderItem(dr, "tFirmware", string.Empty);
                    break;
            }

            return pnl;
        }

        /// <summary>
        /// Maps a PanelInfo to tblPanel column names for CreateINSERTExpr and CreateUPDATEExpr. The
        /// keys mirror what FillPanelWithDataReader reads, with ID stored as IdPanel and tDesc as
        /// tDescPanel. Renaming a key here without doing the same in the reader breaks the round
        /// trip from object to row and back.
        /// </summary>
        private static Hashtable FillPanelToHashTable(PanelInfo pnl)
        {
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "wACType", pnl.wACType);
            AddObj2Hash(ht, "bAnswerClock", pnl.bAnswerClock);
            AddObj2Hash(ht, "wStatus", pnl.wStatus);
            AddObj2Hash(ht, "bVersionOK", pnl.bVersionOK);
            AddObj2Hash(ht, "dtLastDate", pnl.dtLastDate);
            AddObj2Hash(ht, "dtPanelClock", pnl.dtPanelClock);
            AddObj2Hash(ht, "IdNetwork", pnl.IdNetwork);
            AddObj2Hash(ht, "IdHardware", pnl.IdHardware);
            AddObj2Hash(ht, "IdPanel", pnl.ID);
            AddObj2Hash(ht, "iEventNum", pnl.iEventNum);
            AddObj2Hash(ht, "tFirmware", pnl.tFirmware);
            AddObj2Hash(ht, "bDoublePanel", pnl.bDoublePanel);
            AddObj2Hash(ht, "tDescPanel", pnl.tDesc);
            AddObj2Hash(ht, "wSounder", pnl.wSounder);
            AddObj2Hash(ht, "wIODOBoardExist", pnl.wIODOBoardExist);
            AddObj2Hash(ht, "bEnabled", pnl.bEnabled);

            AddObj2Hash(ht, "bAntipassSoft", pnl.bAntipassSoft);
            AddObj2Hash(ht, "IdTimezoneAntipass", pnl.IdTimezoneAntipass);
            AddObj2Hash(ht, "wEventFilter", pnl.wEventFilter);
            AddObj2Hash(ht, "wSounderManual", pnl.wSounderManual);

            AddObj2Hash(ht, "bAnalog", pnl.bAnalog);
            AddObj2Hash(ht, "tBootloader", pnl.tBootloader);
            AddObj2Hash(ht, "wUSBAlarmRange", pnl.wUSBAlarmRange);

            AddObj2Hash(ht, "iTimeZoneLocation", pnl.iTimeZoneLocation);
            AddObj2Hash(ht, "bDayLight", pnl.bDayLight);
            AddObj2Hash(ht, "dtCommunicationTimeout", pnl.dtCommunicationTimeout);
            AddObj2Hash(ht, "bTimeZoneManual", pnl.bTimeZoneManual);
            AddObj2Hash(ht, "bPTZpresetCamera1", pnl.bPTZpresetCamera1);
            AddObj2Hash(ht, "bPTZpresetCamera2", pnl.bPTZpresetCamera2);
            AddObj2Hash(ht, "dtNotConnectRecord", pnl.dtNotConnectRecord);
            AddObj2Hash(ht, "lTimespanTicks", pnl.lTimespanTicks);
            AddObj2Hash(ht, "iFullUploadNum", pnl.iFullUploadNum);
            AddObj2Hash(ht, "bCurrentUserCount", pnl.bCurrentUserCount);
            // eAcType is written as the AC network type for every legacy panel; none of the Fill
            // readers in this class read this key back.
            AddObj2Hash(ht, "eAcType", eAcNetType.AC);
            return ht;
        }

        /// <summary>
        /// Builds an Ac825PanelInfo from the current row. It reads the power, tamper and voltage
        /// status flags and MCU_Type, but not bAnalog, the PTZ presets, bTimeZoneManual or
        /// dtNotConnectRecord, which the legacy reader fills.
        /// </summary>
        private static Ac825PanelInfo FillAc825PanelWithDataReader(IDataReader dr)
        {
            Ac825PanelInfo pnl = new Ac825PanelInfo();
            pnl.dtPanelClock = (DateTime)GetDataReaderItem(dr, "dtPanelClock", DateTime.Now);
            pnl.dtLastDate = (DateTime)GetDataReaderItem(dr, "dtLastDate", DateTime.Now);
            pnl.wSounder = (byte)GetDataReaderItem(dr, "wSounder", (byte)0);
            pnl.wStatus = (byte)GetDataReaderItem(dr, "wStatus", (byte)0);
            pnl.bVersionOK = (bool)GetDataReaderItem(dr, "bVersionOK", false);
            pnl.IdNetwork = (int)GetDataReaderItem(dr, "IdNetwork", 0);
            pnl.IdHardware = (int)GetDataReaderItem(dr, "IdHardware", 0);
            pnl.ID = (int)GetDataReaderItem(dr, "IdPanel", 0);
            pnl.iEventNum = (int)GetDataReaderItem(dr, "iEventNum", 0);
            pnl.bDoublePanel = (bool)GetDataReaderItem(dr, "bDoublePanel", false);
            pnl.tDesc = (string)GetDataReaderItem(dr, "tDescPanel", string.Empty);
            pnl.bEnabled = (bool)GetDataReaderItem(dr, "bEnabled", false);
            pnl.bAntipassSoft = (bool)GetDataReaderItem(dr, "bAntipassSoft", false);
            pnl.IdTimezoneAntipass = (int)GetDataReaderItem(dr, "IdTimezoneAntipass", 1);
            pnl.wEventFilter = (byte)GetDataReaderItem(dr, "wEventFilter", (byte)0);
            pnl.wSounderManual = (byte)GetDataReaderItem(dr, "wSounderManual", (byte)0);
            pnl.tBootloader = (string)GetDataReaderItem(dr, "tBootloader", string.Empty);
            pnl.wUSBAlarmRange = (byte)GetDataReaderItem(dr, "wUSBAlarmRange", (byte)75);
            pnl.iTimeZoneLocation = (Int16)GetDataReaderItem(dr, "iTimeZoneLocation", (Int16)12);
            pnl.bDayLight = (bool)GetDataReaderItem(dr, "bDayLight", true);
            pnl.dtCommunicationTimeout = (DateTime)GetDataReaderItem(dr, "dtCommunicationTimeout", BasePanelInfo.DEFAULT_COMMUNICATION_TIMEOUT);
            pnl.lTimespanTicks = (Int64)GetDataReaderItem(dr, "lTimespanTicks", (Int64)0);
            pnl.iFullUploadNum = (int)GetDataReaderItem(dr, "iFullUploadNum", 0);
            pnl.bCurrentUserCount = (bool)GetDataReaderItem(dr, "bCurrentUserCount", false);
            pnl.bCaseTamper = (bool)GetDataReaderItem(dr, "bCaseTamper", false);
            pnl.bVOutStatus = (bool)GetDataReaderItem(dr, "bVOutStatus", false);
            pnl.bVInStatus = (bool)GetDataReaderItem(dr, "bVInStatus", false);
            pnl.bBatteryStatus = (bool)GetDataReaderItem(dr, "bBatteryStatus", false);
            pnl.bAuxStatus = (bool)GetDataReaderItem(dr, "bAuxStatus", false);
            pnl.bReadersVoltage = (bool)GetDataReaderItem(dr, "bReadersVoltage", false);
            pnl.wIODOBoardExist = (eACIODOBoardExist)(byte)GetDataReaderItem(dr, "wIODOBoardExist", (byte)eACIODOBoardExist.None);
            // With no stored wACType the panel is typed AC825 rather than 0.
            pnl.wACType = (eACType)(byte)GetDataReaderItem(dr, "wACType", (byte)eACType.AC825);
            // MCU_Type falls back to Unknown; GetPanelsCounterOfAC825VC counts panels by this
            // value.
            pnl.MCU_Type = (MCU_Type_AC825)(Byte)GetDataReaderItem(dr, "MCU_Type", (Byte)MCU_Type_AC825.Unknown);
            switch ((ePanelStatus)pnl.wStatus)
            {
                case ePanelStatus.Replaced:
                case ePanelStatus.New:
                    break;
                default:
                    pnl.tFirmware = (string)GetDataReaderItem(dr, "tFirmware", string.Empty);
                    break;
            }
            return pnl;
        }
        /// <summary>
        /// Builds a PanelExt825Info from a smaller column set that leaves out tFirmware,
        /// wEventFilter, wUSBAlarmRange, iTimeZoneLocation, bDayLight, iFullUploadNum and
        /// wIODOBoardExist. tFirmware is filled only when this runs through
        /// FillBasePanelWithDataReader. GetExtensionsPanelsByAC825 calls it directly, so the
        /// extensions it returns carry no firmware text.
        /// </summary>
        private static PanelExt825Info FillAExt825PanelWithDataReader(IDataReader dr)
        {
            PanelExt825Info pnl = new PanelExt825Info();
            pnl.dtPanelClock = (DateTime)GetDataReaderItem(dr, "dtPanelClock", DateTime.Now);
            pnl.dtLastDate = (DateTime)GetDataReaderItem(dr, "dtLastDate", DateTime.Now);
            pnl.wSounder = (byte)GetDataReaderItem(dr, "wSounder", (byte)0);
            pnl.wStatus = (byte)GetDataReaderItem(dr, "wStatus", (byte)0);
            pnl.bVersionOK = (bool)GetDataReaderItem(dr, "bVersionOK", false);
            pnl.IdNetwork = (int)GetDataReaderItem(dr, "IdNetwork", 0);
            pnl.IdHardware = (int)GetDataReaderItem(dr, "IdHardware", 0);
            pnl.ID = (int)GetDataReaderItem(dr, "IdPanel", 0);
            pnl.iEventNum = (int)GetDataReaderItem(dr, "iEventNum", 0);
            pnl.bDoublePanel = (bool)GetDataReaderItem(dr, "bDoublePanel", false);
            pnl.tDesc = (string)GetDataReaderItem(dr, "tDescPanel", string.Empty);
            pnl.bEnabled = (bool)GetDataReaderItem(dr, "bEnabled", false);
            pnl.bAntipassSoft = (bool)GetDataReaderItem(dr, "bAntipassSoft", false);
            pnl.IdTimezoneAntipass = (int)GetDataReaderItem(dr, "IdTimezoneAntipass", 1);
            pnl.wSounderManual = (byte)GetDataReaderItem(dr, "wSounderManual", (byte)0);
            pnl.tBootloader = (string)GetDataReaderItem(dr, "tBootloader", string.Empty);
            pnl.dtCommunicationTimeout = (DateTime)GetDataReaderItem(dr, "dtCommunicationTimeout", BasePanelInfo.DEFAULT_COMMUNICATION_TIMEOUT);
            pnl.lTimespanTicks = (Int64)GetDataReaderItem(dr, "lTimespanTicks", (Int64)0);
            pnl.bCurrentUserCount = (bool)GetDataReaderItem(dr, "bCurrentUserCount", false);
            // With no stored wACType the row is typed AC825_ETH.
            pnl.wACType = (eACType)(byte)GetDataReaderItem(dr, "wACType", (byte)eACType.AC825_ETH);
            return pnl;
        }

        /// <summary>
        /// Column map for an Ac825PanelInfo. Unlike the legacy map it adds the six status flags and
        /// omits bAnalog, the PTZ presets, bTimeZoneManual and dtNotConnectRecord. MCU_Type is not
        /// written here; in this class only UpdatePanelAC825MCUOnly writes that column.
        /// </summary>
        private static Hashtable FillPanelToHashTable(Ac825PanelInfo pnl)
        {
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "wACType", pnl.wACType);
            AddObj2Hash(ht, "wStatus", pnl.wStatus);
            AddObj2Hash(ht, "bVersionOK", pnl.bVersionOK);
            AddObj2Hash(ht, "dtLastDate", pnl.dtLastDate);
            AddObj2Hash(ht, "dtPanelClock", pnl.dtPanelClock);
            AddObj2Hash(ht, "IdNetwork", pnl.IdNetwork);
            AddObj2Hash(ht, "IdHardware", pnl.IdHardware);
            AddObj2Hash(ht, "IdPanel", pnl.ID);
            AddObj2Hash(ht, "iEventNum", pnl.iEventNum);
            AddObj2Hash(ht, "tFirmware", pnl.tFirmware);
            AddObj2Hash(ht, "bDoublePanel", pnl.bDoublePanel);
            AddObj2Hash(ht, "tDescPanel", pnl.tDesc);
            AddObj2Hash(ht, "wSounder", pnl.wSounder);
            AddObj2Hash(ht, "bEnabled", pnl.bEnabled);

            AddObj2Hash(ht, "bAntipassSoft", pnl.bAntipassSoft);
            AddObj2Hash(ht, "IdTimezoneAntipass", pnl.IdTimezoneAntipass);
            AddObj2Hash(ht, "wEventFilter", pnl.wEventFilter);
            AddObj2Hash(ht, "wSounderManual", pnl.wSounderManual);

            AddObj2Hash(ht, "tBootloader", pnl.tBootloader);
            AddObj2Hash(ht, "wUSBAlarmRange", pnl.wUSBAlarmRange);
            AddObj2Hash(ht, "iTimeZoneLocation", pnl.iTimeZoneLocation);
            AddObj2Hash(ht, "bDayLight", pnl.bDayLight);
            AddObj2Hash(ht, "dtCommunicationTimeout", pnl.dtCommunicationTimeout);
            AddObj2Hash(ht, "lTimespanTicks", pnl.lTimespanTicks);
            AddObj2Hash(ht, "iFullUploadNum", pnl.iFullUploadNum);
            AddObj2Hash(ht, "bCurrentUserCount", pnl.bCurrentUserCount);
            AddObj2Hash(ht, "bCaseTamper", pnl.bCaseTamper);
            AddObj2Hash(ht, "bVOutStatus", pnl.bVOutStatus);
            AddObj2Hash(ht, "bVInStatus", pnl.bVInStatus);
            AddObj2Hash(ht, "bBatteryStatus", pnl.bBatteryStatus);
            AddObj2Hash(ht, "bAuxStatus", pnl.bAuxStatus);
            AddObj2Hash(ht, "bReadersVoltage", pnl.bReadersVoltage);
            AddObj2Hash(ht, "wIODOBoardExist", pnl.wIODOBoardExist);
            // Written as the AC825 network type; the extension map below writes the same value.
            AddObj2Hash(ht, "eAcType", eAcNetType.AC825);
            return ht;
        }
        /// <summary>
        /// Column map for an extension panel. It writes iTimeZoneLocation and bDayLight, which
        /// FillAExt825PanelWithDataReader does not read, so after a read-then-update those columns
        /// receive whatever the object holds rather than the stored values.
        /// </summary>
        private static System.Collections.Hashtable FillPanelToHashTable(PanelExt825Info pnl)
        {

            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            AddObj2Hash(ht, "wACType", pnl.wACType);
            AddObj2Hash(ht, "wStatus", pnl.wStatus);
            AddObj2Hash(ht, "bVersionOK", pnl.bVersionOK);
            AddObj2Hash(ht, "dtLastDate", pnl.dtLastDate);
            AddObj2Hash(ht, "dtPanelClock", pnl.dtPanelClock);
            AddObj2Hash(ht, "IdNetwork", pnl.IdNetwork);
            AddObj2Hash(ht, "IdHardware", pnl.IdHardware);
            AddObj2Hash(ht, "IdPanel", pnl.ID);
            AddObj2Hash(ht, "iEventNum", pnl.iEventNum);
            AddObj2Hash(ht, "tFirmware", pnl.tFirmware);
            AddObj2Hash(ht, "bDoublePanel", pnl.bDoublePanel);
            AddObj2Hash(ht, "tDescPanel", pnl.tDesc);
            AddObj2Hash(ht, "wSounder", pnl.wSounder);
            AddObj2Hash(ht, "bEnabled", pnl.bEnabled);

            AddObj2Hash(ht, "bAntipassSoft", pnl.bAntipassSoft);
            AddObj2Hash(ht, "IdTimezoneAntipass", pnl.IdTimezoneAntipass);

            AddObj2Hash(ht, "wSounderManual", pnl.wSounderManual);
            AddObj2Hash(ht, "tBootloader", pnl.tBootloader);

            AddObj2Hash(ht, "iTimeZoneLocation", pnl.iTimeZoneLocation);
            AddObj2Hash(ht, "bDayLight", pnl.bDayLight);
            AddObj2Hash(ht, "dtCommunicationTimeout", pnl.dtCommunicationTimeout);

            AddObj2Hash(ht, "lTimespanTicks", pnl.lTimespanTicks);
            AddObj2Hash(ht, "bCurrentUserCount", pnl.bCurrentUserCount);

            AddObj2Hash(ht, "eAcType", eAcNetType.AC825);
            return ht;
        }

        /// <summary>
        /// Picks the panel class from wACType before reading any other column. Is825byType selects
        /// Ac825PanelInfo, IsExt825byType selects PanelExt825Info, and every other type becomes
        /// PanelInfo, including 0 when the column gives no value. Each branch creates an object, so
        /// the result is never null.
        /// </summary>
        private static BasePanelInfo FillBasePanelWithDataReader(IDataReader dr)
        {
            eACType acType = (eACType)(byte)GetDataReaderItem(dr, "wACType", (byte)0);
            BasePanelInfo pnl = null;
            if (BasePanelInfo.Is825byType(acType))
            {
                pnl = FillAc825PanelWithDataReader(dr);
            }
            else if (BasePanelInfo.IsExt825byType(acType))
            {
                pnl = FillAExt825PanelWithDataReader(dr);
            }
            else
            {
                pnl = FillPanelWithDataReader(dr);
            }
            // Repeats the firmware rule after the typed fill; for extension rows this is the only
            // place tFirmware gets read.
            switch ((ePanelStatus)pnl.wStatus)
            {
                case ePanelStatus.Replaced:
                case ePanelStatus.New:
                    break;
                default:
                    pnl.tFirmware = (string)GetDataReaderItem(dr, "tFirmware", string.Empty);
                    break;
            }
            return pnl;
        }

        /// <summary>
        /// Routes a panel to the typed column map by its runtime class. The casts select the typed
        /// overloads; without them each call would bind back to this BasePanelInfo overload and
        /// recurse. A panel of any other class yields an empty Hashtable.
        /// </summary>
        private static Hashtable FillPanelToHashTable(BasePanelInfo pnl)
        {
            if (pnl is PanelInfo)
            {
                return FillPanelToHashTable((PanelInfo)pnl);
            }
            else if (pnl is Ac825PanelInfo)
            {
                return FillPanelToHashTable((Ac825PanelInfo)pnl);
            }
            else if (pnl is PanelExt825Info)
            {
                return FillPanelToHashTable((PanelExt825Info)pnl);
            }
            return new Hashtable();
        }

        /// <summary>
        /// The interface argument is ignored; this is the same as the parameterless overload.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        /// <summary>
        /// Asks GetID for an unused IdPanel in tblPanel, capped at MAX_PANELS, with no filter. The
        /// trailing false is the flag that GetFreeHardwareSecond sets to true.
        /// </summary>
        public int GetFreeID()
        {
            return GetID("tblPanel", "IdPanel", MAX_PANELS, "", false);
        }

        /// <summary>
        /// Shared loader for all multi-row panel queries. It runs SELECT * on tblPanel with the
        /// given filter text, empty for all rows, and converts each row through
        /// FillBasePanelWithDataReader, so one result may mix the three panel classes. The
        /// connection, command and reader are disposed when the loop ends.
        /// </summary>
        private BasePanelInfo[] GetPanels(string tflt)
        {
            List<BasePanelInfo> pnls = new List<BasePanelInfo>();
            using (IDbConnection cn = CreateConnection("GetPanels"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = CreateSELECTExpr("tblPanel", "*", tflt, "IdHardware");
                    using (IDataReader dr = cm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            BasePanelInfo panelInfo = FillBasePanelWithDataReader(dr);
                            if (panelInfo != null)
                            {
                                pnls.Add(panelInfo);
                            }
                        }
                    }
                }
            }
            return pnls.ToArray();
        }

        /// <summary>
        /// Returns four counts. Slot 0 holds the Ac825 panels whose MCU_Type is 0, slot 1 those
        /// with MCU_Type Unknown, slot 2 those with MCU_Type 1, and slot 3 the reader total from
        /// ReaderDB.GetReadersNum. The panel counts come from loading every panel and filtering in
        /// memory; a slot stays 0 when nothing matches.
        /// </summary>
        public int[] GetPanelsCounterOfAC825VC()
        {
            int[] cnt = new int[4];
            var f = FilterBuilder("MCU_Type", 0, OperatorsEnum.Equal);
            f = FilterBuilderConcat(f, "eAcType", 1/*AC-825*/, OperatorsEnum.Equal);

            // p825 is a deferred query over the loaded array, so each Where below re-scans that
            // array but runs no new SQL.
            var p825 = GetPanels().Where((p) => p is Ac825PanelInfo);
            var cp825t1 = p825.Where((p) => ((Ac825PanelInfo)p).MCU_Type == 0);
            if (cp825t1.Any())
            {
                cnt[0] = cp825t1.Count();
            }
            cp825t1 = p825.Where((p) => ((Ac825PanelInfo)p).MCU_Type == MCU_Type_AC825.Unknown);
            if (cp825t1.Any())
            {
                cnt[1] = cp825t1.Count();
            }
            cp825t1 = p825.Where((p) => ((Ac825PanelInfo)p).MCU_Type == (MCU_Type_AC825)(1));
            if (cp825t1.Any())
            {
                cnt[2] = cp825t1.Count();
            }
            cnt[3] = BaseDB<ReaderDB>.Instance.GetReadersNum();
            return cnt;
        }

        /// <summary>
        /// Returns each enabled panel that has at least one reader with bCounter = 1. The IN
        /// subquery collapses panels with several counter readers into one row each, and the outer
        /// query sorts by IdPanel.
        /// </summary>
        public BasePanelInfo[] GetPanelsWithUserCounter()
        {
            List<BasePanelInfo> pnls = new List<BasePanelInfo>();
            using (IDbConnection cn = CreateConnection("GetPanelsWithUserCounter"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = "SELECT * FROM tblPanel WHERE IdPanel IN (SELECT DISTINCT tblPanel.IdPanel FROM tblPanel INNER JOIN tblReader ON tblPanel.IdPanel = dbo.tblReader.IdPanel WHERE tblReader.bCounter = 1 and tblPanel.bEnabled = 1) ORDER BY tblPanel.IdPanel";
                    using (IDataReader dr = cm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            BasePanelInfo panelInfo = FillBasePanelWithDataReader(dr);
                            if (panelInfo != null)
                            {
                                pnls.Add(panelInfo);
                            }
                        }
                    }
                }
            }
            return pnls.ToArray();
        }
        /// <summary>
        /// Narrows GetPanelsWithUserCounter to panels that have a reader listed in
        /// tblAccessTimeReader for access group id. For example, if counter panels 4, 7 and 9 exist
        /// and the group's readers sit on panels 7 and 12, only panel 7 is returned. The two
        /// queries use separate connections.
        /// </summary>
        public BasePanelInfo[] GetPanelsWithUserCounterByAccessID(int id)
        {
            var pnls = GetPanelsWithUserCounter();
            var ents = new List<int>();
            using (var cn = CreateConnection("GetPanelsWithUserCounterByAccessID"))
            {
                using (var cm = cn.CreateCommand())
                {
                    // The group ID is formatted into the SQL text as an int, so it renders as a
                    // plain number.
                    cm.CommandText = string.Format(@"SELECT DISTINCT dbo.tblReader.IdPanel
                                    FROM dbo.tblAccessTimeReader INNER JOIN
                                    dbo.tblReader ON dbo.tblAccessTimeReader.IdReader = dbo.tblReader.IdReader
                                    WHERE(dbo.tblAccessTimeReader.IdAccessGroup = {0})", id);
                    using (var dr = cm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            ents.Add(dr.GetInt32(0));
                        }
                    }
                }
            }
            // ents.Any runs once per panel, comparing it against every collected panel ID.
            var ar = pnls.Where(x => ents.Any(c => c == x.ID)).ToArray();
            return ar;
        }

        /// <summary>
        /// Delegates the per-panel counter check to ReaderDB.
        /// </summary>
        public bool GetIfPanelsWithUserCounter(int id)
        {
            return BaseDB<ReaderDB>.Instance.GetReadersWithCountByPanel(id);
        }

        public BasePanelInfo[] GetPanels()
        {
            return GetPanels("");
        }
        /// <summary>
        /// True when tblPanel has at least one row; the scalar is cast straight to int.
        /// </summary>
        public bool IfPanelsExist()
        {
            using (IDbConnection cn = CreateConnection("IfPanelsExist"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = CreateSELECTCOUNTExpr("tblPanel", "");
                    return ((int)cm.ExecuteScalar()) > 0;
                }
            }
        }
        /// <summary>
        /// True when the panel has at least one reader with bCounter = 1. Only the existence of a
        /// first row matters; the selected IdPanel is never read. Unlike GetPanelsWithUserCounter,
        /// bEnabled is not checked.
        /// </summary>
        public bool GetPanelWithUserCounterByPalelID(int panelId)
        {
            bool rslt;
            using (IDbConnection cn = CreateConnection("GetPanelWithUserCounterByPalelID"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = string.Format(@"SELECT dbo.tblPanel.IdPanel FROM dbo.tblPanel INNER JOIN dbo.tblReader ON dbo.tblPanel.IdPanel = dbo.tblReader.IdPanel WHERE(dbo.tblPanel.IdPanel = {0}) AND(dbo.tblReader.bCounter = 1)", panelId);
                    using (IDataReader dr = cm.ExecuteReader())
                    {
                        rslt = dr.Read();
                    }
                }
            }
            return rslt;
        }
        /// <summary>
        /// All panels on one network, of any class.
        /// </summary>
        public BasePanelInfo[] GetPanelsByNet(int idNet)
        {
            string tflt = FilterBuilder("IdNetwork", idNet, OperatorsEnum.Equal);

            return GetPanels(tflt);
        }

        /// <summary>
        /// Returns the panels on the network whose IdHardware is greater than 1. Every row is read as an extension, whatever its type.
        /// </summary>
        public PanelExt825Info[] GetExtensionsPanelsByAC825(int idNet)
        {
            List<PanelExt825Info> pnls = new List<PanelExt825Info>();
            using (IDbConnection cn = CreateConnection("GetExtensionsPanelsByAC825"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    string tflt = FilterBuilder("IdNetwork", idNet, OperatorsEnum.Equal);
                    // Both conditions are joined with FilterBuilderConcat, so a row must be on the
                    // network and have a hardware address above 1.
                    tflt = FilterBuilderConcat(tflt, "IdHardware", 1, OperatorsEnum.GreaterThan);
                    cm.CommandText = CreateSELECTExpr("tblPanel", "*", tflt, "IdHardware");
                    using (IDataReader dr = cm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            PanelExt825Info panelInfo = FillAExt825PanelWithDataReader(dr);
                            if (panelInfo != null)
                            {
                                pnls.Add(panelInfo);
                            }
                        }
                    }
                }
            }
            return pnls.ToArray();
        }

        /// <summary>
        /// Loads every panel of a network and attaches its doors, inputs, outputs and readers, each
        /// reader with its camera and door. It also attaches links, output and input groups, HLX
        /// links and, for legacy panels, cameras. Each panel costs several queries plus two per
        /// reader, so the run time grows with both panel and reader count.
        /// </summary>
        public BasePanelInfo[] GetFullPanelsByNet(int idNet)
        {
            string tflt = FilterBuilder("IdNetwork", idNet, OperatorsEnum.Equal);
            // The same General type is passed twice to GetOutputsByType; GetFullPanel and
            // InsertPanel build the identical array.
            eInOutType[] eInOutTypes = new eInOutType[] { eInOutType.General, eInOutType.General };
            BasePanelInfo[] pnls = GetPanels(tflt);

            foreach (BasePanelInfo pnl in pnls)
            {
                pnl.Doors = BaseDB<DoorsDB>.Instance.GetDoorsByPanel(pnl.ID);
                pnl.Inputs = BaseDB<InputDB>.Instance.GetInputsByPanel(pnl.ID);
                pnl.Outputs = BaseDB<OutputDB>.Instance.GetOutputsByType(eInOutTypes, pnl.ID);
                pnl.Readers = BaseDB<ReaderDB>.Instance.GetReadersByPanel(pnl.ID);
                foreach (var rd in pnl.Readers)
                {
                    rd.Camera = BaseDB<CameraVallaFenDB>.Instance.GetCameraVallaFenByReaderId(rd.ID);
                    rd.Door = BaseDB<DoorsDB>.Instance.GetDoorById(rd.IdDoor);
                }
                pnl.Links = BaseDB<LinksPanelDB>.Instance.GetLinksPanelByPanel(pnl.ID);
                pnl.OutputGroups = BaseDB<OutputGroupDB>.Instance.GetOutputGroupsByPanel(pnl.ID);
                pnl.InputGroups = BaseDB<InputGroupDB>.Instance.GetInputGroupsByPanel(pnl.ID);
                if (pnl is PanelInfo)
                {
                    ((PanelInfo)pnl).Cameras = BaseDB<CameraVallaFenDB>.Instance.GetCameraVallaFenByPanelId(pnl.ID);
                }
                pnl.ACHLXLinks = GetACHLXLinksArrays(pnl.ID);

                // An 825 panel also receives every extension on the same network; that network
                // query runs once per 825 panel in the loop.
                if (pnl.Is825)
                {
                    ((Ac825PanelInfo)pnl).ExtensionanelExt825 = GetExtensionsPanelsByAC825(idNet);
                }
            }
            return pnls;
        }

        /// <summary>
        /// Combines one AC panel's reader and door remote-activation records into one array. Union
        /// drops items that compare equal by Equals, then each kept item's ID is overwritten with
        /// its position. The IDs are therefore 0-based indexes, not database keys: two reader
        /// records and one door record become IDs 0, 1 and 2. Any exception is logged and an empty
        /// array is returned.
        /// </summary>
        public ACHLXLinkInfo[] GetACHLXLinksArrays(int panelId)
        {

            try
            {
                List<ACHLXLinkInfo> achlxLinks = new List<ACHLXLinkInfo>();
                int id = 0;
                foreach (var licenks in BaseDB<HLXReaderRemoteActivationDB>.Instance.GetHLXReaderRemoteActivationInfosByACPanel(panelId).Union(
                    BaseDB<HLXDoorRemoteActivationDB>.Instance.GetHLXDoorRemoteActivationInfosByACPanel(panelId)))
                {
                    licenks.ID = id++;
                    achlxLinks.Add(licenks);
                }
                return achlxLinks.ToArray();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true, "GetACHLXLinksArrays");
                return new ACHLXLinkInfo[0];
            }
        }

        /// <summary>
        /// Loads one panel with the same attached collections as GetFullPanelsByNet. ID 0 returns
        /// null without a query; an ID with no row returns null after the panel query and before
        /// any child query.
        /// </summary>
        public BasePanelInfo GetFullPanel(int id)
        {
            if (id == 0) return null;
            eInOutType[] eInOutTypes = new eInOutType[] { eInOutType.General, eInOutType.General };
            var pnl = GetPanelsById(id);
            if (pnl == null) return null;
            pnl.Doors = BaseDB<DoorsDB>.Instance.GetDoorsByPanel(pnl.ID);
            pnl.Inputs = BaseDB<InputDB>.Instance.GetInputsByPanel(pnl.ID);
            pnl.Outputs = BaseDB<OutputDB>.Instance.GetOutputsByType(eInOutTypes, pnl.ID);
            pnl.Readers = BaseDB<ReaderDB>.Instance.GetReadersByPanel(pnl.ID);
            foreach (var rd in pnl.Readers)
            {
                rd.Camera = BaseDB<CameraVallaFenDB>.Instance.GetCameraVallaFenByReaderId(rd.ID);
                rd.Door = BaseDB<DoorsDB>.Instance.GetDoorById(rd.IdDoor);
            }
            pnl.Links = BaseDB<LinksPanelDB>.Instance.GetLinksPanelByPanel(pnl.ID);
            pnl.ACHLXLinks = GetACHLXLinksArrays(pnl.ID);
            pnl.OutputGroups = BaseDB<OutputGroupDB>.Instance.GetOutputGroupsByPanel(pnl.ID);
            pnl.InputGroups = BaseDB<InputGroupDB>.Instance.GetInputGroupsByPanel(pnl.ID);
            if (pnl is PanelInfo)
            {
                ((PanelInfo)pnl).Cameras = BaseDB<CameraVallaFenDB>.Instance.GetCameraVallaFenByPanelId(pnl.ID);
            }
            // Extensions are looked up by the panel's own network ID.
            if (pnl.Is825)
            {
                ((Ac825PanelInfo)pnl).ExtensionanelExt825 = GetExtensionsPanelsByAC825(pnl.IdNetwork);
            }
            return pnl;
        }

        /// <summary>
        /// Counts panels on a network; a null scalar becomes 0 before the cast.
        /// </summary>
        public int GetPanelsNumByNet(int idNet)
        {
            using (IDbConnection cn = CreateConnection("GetPanelsNumByNet"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    string tflt = FilterBuilder("IdNetwork", idNet, OperatorsEnum.Equal);
                    cm.CommandText = CreateSELECTCOUNTExpr("tblPanel", tflt);
                    return (int)(cm.ExecuteScalar() ?? 0);
                }
            }
        }

        /// <summary>
        /// Counts only the enabled panels on the network.
        /// </summary>
        public int GetEnabledPanelCountByNet(int idNet)
        {
            using (IDbConnection cn = CreateConnection("GetEnabledPanelCountByNet"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    string tflt = FilterBuilder("IdNetwork", idNet, OperatorsEnum.Equal);
                    tflt = FilterBuilderConcat(tflt, "bEnabled", true, OperatorsEnum.Equal);
                    cm.CommandText = CreateSELECTCOUNTExpr("tblPanel", tflt);
                    return (int)(cm.ExecuteScalar() ?? 0);
                }
            }
        }

        /// <summary>
        /// Filters by network and by enabled flag; passing false returns the disabled panels.
        /// </summary>
        public BasePanelInfo[] GetPanelsEnabledByNet(int idNet, bool bEnabled)
        {
            string tflt = FilterBuilder("IdNetwork", idNet, OperatorsEnum.Equal);
            tflt = FilterBuilderConcat(tflt, "bEnabled", bEnabled, OperatorsEnum.Equal);

            return GetPanels(tflt);
        }

        /// <summary>
        /// The same enabled filter applied across all networks.
        /// </summary>
        internal IEnumerable<BasePanelInfo> GetPanelsEnabled(bool bEnabled)
        {
            string tflt = FilterBuilder("bEnabled", bEnabled, OperatorsEnum.Equal);

            return GetPanels(tflt);
        }

        /// <summary>
        /// Returns the panel with this IdPanel, or null when GetPanel finds no row.
        /// </summary>
        public BasePanelInfo GetPanelsById(int idPanel)
        {
            string tflt = FilterBuilder("IdPanel", idPanel, OperatorsEnum.Equal);

            return GetPanel(tflt);
        }

        /// <summary>
        /// Loads many panels by ID in batches. Null or empty input gives an empty array, and
        /// duplicates are removed first. Each group produced by Partition(500) is comma-joined into
        /// one IN filter on IDPanel, so IDs 3, 7 and 9 become the value 3,7,9, and one query runs
        /// per group. Results are appended group by group.
        /// </summary>
        public BasePanelInfo[] GetPanelsByIds(IEnumerable<int> idPanel)
        {
            var res = new List<BasePanelInfo>();
            if (idPanel != null && idPanel.Any())
            {
                foreach (var seq in idPanel.Distinct().Partition(500))
                {
                    var tflt = FilterBuilder("IDPanel", string.Join(
                        ",", seq), OperatorsEnum.In);
                    var r = GetPanels(tflt);
                    if (r != null && r.Length > 0)
                    {
                        res.AddRange(r);
                    }
                }
            }
            return res.ToArray();
        }

        /// <summary>
        /// Free IdHardware on one network, capped at MAX_PANELS; this differs from GetFreeHardware
        /// only in the final true passed to GetID.
        /// </summary>
        public int GetFreeHardwareSecond(int idNet)
        {
            return GetID("tblPanel", "IdHardware", MAX_PANELS, FilterBuilder("IdNetwork", idNet, OperatorsEnum.Equal), true);
        }

        /// <summary>
        /// The same search with the final flag set to false.
        /// </summary>
        public int GetFreeHardware(int idNet)
        {
            return GetID("tblPanel", "IdHardware", MAX_PANELS, FilterBuilder("IdNetwork", idNet, OperatorsEnum.Equal), false);
        }

        /// <summary>
        /// Reads SiteId from ViewSiteIdByPanel for the panel. With no row, or when the generic
        /// reader falls back to its default, the result is 1.
        /// </summary>
        internal int GetSiteIdByPanel(int pnlid)
        {
            using (IDbConnection cn = CreateConnection("GetSiteIdByPanel"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    var tflt = FilterBuilder("IDPanel", pnlid, OperatorsEnum.Equal);
                    cm.CommandText = CreateSELECTExpr("ViewSiteIdByPanel", tflt);
                    using (IDataReader dr = cm.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            return GetDataReaderItemGeneric(dr, "SiteId", 1);
                        }
                    }
                }
            }
            return 1;

        }

        /// <summary>
        /// Finds the panel at a hardware address on a network; InsertPanel uses it to detect an
        /// existing panel at the same address.
        /// </summary>
        public BasePanelInfo GetPanelByHardware(int idNet, int idPanelHard)
        {
            string tflt = FilterBuilder("IdNetwork", idNet, OperatorsEnum.Equal);
            tflt = FilterBuilderConcat(tflt, "IdHardware", idPanelHard, OperatorsEnum.Equal);

            return GetPanel(tflt);
        }

        /// <summary>
        /// Single-row loader: only the first row returned is converted, and null comes back when
        /// there is none.
        /// </summary>
        private BasePanelInfo GetPanel(string tflt)
        {
            BasePanelInfo pnl = null;
            using (IDbConnection cn = CreateConnection("GetPanel"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = CreateSELECTExpr("tblPanel", tflt, "IdHardware", 1);
                    using (IDataReader dr = cm.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            pnl = FillBasePanelWithDataReader(dr);
                        }
                    }
                }
            }
            return pnl;
        }

        /// <summary>
        /// Returns panels on the network from ViewFreePanel where IdAccessGroup matches either the
        /// null-valued filter or idAccGrp. The Or pair is built first and then joined to the
        /// network filter with And.
        /// </summary>
        public BasePanelInfo[] GetFreeAccGrpPanels(int idNet, int idAccGrp)
        {
            string tflt = FilterBuilder("IdNetwork", idNet, OperatorsEnum.Equal);
            tflt = FilterConcat(tflt, FilterConcat(FilterBuilder("IdAccessGroup", null), FilterBuilder("IdAccessGroup", idAccGrp), RelationsEnum.Or, true), RelationsEnum.And, true);

            return GetPanelsByView("ViewFreePanel", tflt);
        }

        /// <summary>
        /// Panels tied to one access group, read from the same view with no network filter.
        /// </summary>
        internal IEnumerable<BasePanelInfo> GetPanelsByAccGrp(int idAccGrp)
        {
            string tflt = FilterBuilder("IdAccessGroup", idAccGrp, OperatorsEnum.Equal);

            return GetPanelsByView("ViewFreePanel", tflt);
        }

        /// <summary>
        /// Reads panels from a view that may return one panel on several rows. The dictionary keeps
        /// the first row per IdPanel and ignores later ones, so each panel appears once.
        /// </summary>
        private BasePanelInfo[] GetPanelsByView(string view, string tflt)
        {
            Dictionary<int, BasePanelInfo> pnls = new Dictionary<int, BasePanelInfo>();
            using (IDbConnection cn = CreateConnection("GetPanelsByView"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = CreateSELECTExpr(view, tflt);
                    using (IDataReader dr = cm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // IdPanel is unboxed directly as int, so the view must expose a column
                            // of that name and type.
                            int i = (int)dr["IdPanel"];
                            if (!pnls.ContainsKey(i))
                            {
                                pnls.Add(i, FillBasePanelWithDataReader(dr));
                            }
                        }
                    }
                }
            }
            return pnls.Values.ToArray();
        }

        /// <summary>
        /// Panels reached from a card number through ViewPanelByCardOnly.
        /// </summary>
        internal IEnumerable<BasePanelInfo> GetPanelsByCardID(int idCardNum)
        {
            string tflt = FilterBuilder("IdCardNum", idCardNum, OperatorsEnum.Equal);

            return GetPanelsByView("ViewPanelByCardOnly", tflt);
        }

        /// <summary>
        /// Panels reached from a user number through ViewPanelByUserOnly.
        /// </summary>
        internal IEnumerable<BasePanelInfo> GetPanelsByUserSlot(int idEmpNum)
        {
            string tflt = FilterBuilder("IdUserNum", idEmpNum, OperatorsEnum.Equal);

            return GetPanelsByView("ViewPanelByUserOnly", tflt);
        }

        /// <summary>
        /// Returns the stored iEventNum only when bProtectEventNum is set, otherwise 0; a panel
        /// with no row also gives 0. Callers test the result with &gt; 0, so a protected panel
        /// whose stored iEventNum is 0 is treated as unprotected.
        /// </summary>
        public int GetIfPreserveEventNumberByPanel(int panelid)
        {
            int iEventNum = 0;
            using (IDbConnection cn = CreateConnection("GetIfPreserveEventNumberByPanel"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    string tflt = FilterBuilder("IdPanel", panelid, OperatorsEnum.Equal);
                    cm.CommandText = CreateSELECTExpr("tblPanel", tflt);
                    using (IDataReader dr = cm.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            bool bProtectEventNum = (bool)GetDataReaderItem(dr, "bProtectEventNum", false);
                            if (bProtectEventNum)
                                iEventNum = (int)GetDataReaderItem(dr, "iEventNum", 0);
                        }
                    }
                }
            }
            return iEventNum;
        }




        /// <summary>
        /// The interface argument is ignored.
        /// </summary>
        public bool HasAlarms(long id, LastInterfaces lastInterfaceENum)
        {
            return HasAlarms(id);
        }

        /// <summary>
        /// True when tblLinksPanel holds at least one row for the panel whose wSource equals
        /// INPUT_ALARM_MASKED; a null scalar counts as 0.
        /// </summary>
        public bool HasAlarms(long id)
        {
            using (IDbConnection cn = CreateConnection("HasAlarms"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    string tflt = FilterBuilder("IdPanel", id, OperatorsEnum.Equal);
                    tflt = FilterBuilderConcat(tflt, "wSource",
                        (int)eLinkSession.INPUT_ALARM_MASKED, OperatorsEnum.Equal);
                    cm.CommandText = CreateSELECTCOUNTExpr("tblLinksPanel", tflt);
                    return ((int?)cm.ExecuteScalar() ?? 0) > 0;
                }
            }
        }

        /// <summary>
        /// True when tblPanel has any row; a null scalar counts as 0.
        /// </summary>
        public bool HasPanels()
        {
            using (IDbConnection cn = CreateConnection("HasPanels"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = CreateSELECTCOUNTExpr("tblPanel", "");
                    return ((int?)cm.ExecuteScalar() ?? 0) > 0;
                }
            }
        }

        #endregion

        #region Insert Update Delete

        /// <summary>
        /// Adds a panel with its default hardware layout. Any panel already at the same network and
        /// hardware address is deleted in full first, an ID of 0 gets a free ID, and leftover
        /// components under the ID are removed. The row is then inserted, followed by doors and
        /// readers, inputs and outputs, event filters, interlocks and antipass settings, and the
        /// child collections are reloaded. Returns null if component cleanup fails or the insert
        /// affects no row.
        /// </summary>
        public BasePanelInfo InsertPanel(BasePanelInfo panel, bool[] interlocks, bool[] antip, PanelFilterInfo[] filters)
        {
            // This connection is used only for the INSERT and is released in the finally block.
            IDbConnection cn = CreateConnection("InsertPanel");
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            try
            {
                BasePanelInfo Prev_panel = GetPanelByHardware(panel.IdNetwork, panel.IdHardware);
                if (Prev_panel != null)
                {
                    // Deleting the previous panel also raises its Delete event and lowers the
                    // Intellilock reader count before the new panel is counted.
                    DeletePanel(Prev_panel);
                }
                if (panel.ID == 0)
                {
                    panel.ID = GetFreeID();
                }
                // Clears readers, doors, inputs, outputs and cameras under this ID before the new
                // rows are created; a false result stops the insert with null.
                if (!DeletePanelHardComponents(panel.ID))
                    return null;
                // Only an exactly empty description is replaced; a null one is kept. For network 3
                // and hardware 2 the text becomes 3, a backslash, strPanel, a space and 2.
                if (panel.tDesc == string.Empty)
                {
                    panel.tDesc = panel.IdNetwork + "\\" + Strings.strPanel + " " + panel.IdHardware;
                }
                string sqlCmd = CreateINSERTExpr("tblPanel", FillPanelToHashTable(panel));
                IDbCommand cm = CreateCommand(sqlCmd, cn);
                // The insert runs with MaxDefaultCommandTimeout instead of the command's default
                // timeout.
                cm.CommandTimeout = MaxDefaultCommandTimeout;
                if (cm.ExecuteNonQuery() <= 0)
                    return null;
                // Ac825PanelInfo objects get no doors or readers in this method; InsertPanel825
                // creates those for the 825 case.
                if (panel is PanelInfo)
                {
                    AddDoorsReadersAC215to525(panel, false);
                }
                else if (panel is PanelExt825Info)
                {
                    AddDoorsReadersAC825_805(panel, lstdwns, false);
                }
                AddInputOutput(panel, lstdwns, false);
                BaseDB<PanelFilterDB>.Instance.InsertNewPanelEventFilter(panel, filters, lstdwns);

                if (interlocks != null)
                {
                    // Interlock flag i is applied to door number i + 1, so interlocks[0] sets door
                    // 1.
                    for (int i = 0; i < interlocks.Length; i++)
                    {
                        BaseDB<DoorsDB>.Instance.UpdateDoorInterlock(i + 1, panel.ID, interlocks[i], lstdwns);
                    }
                }
                if (antip != null)
                {
                    BaseDB<ReaderDB>.Instance.UpdateDoorsAntipassEnabled(panel.ID, antip, lstdwns);
                }
                eInOutType[] eInOutTypes = new eInOutType[] { eInOutType.General, eInOutType.General };
                panel.Doors = BaseDB<DoorsDB>.Instance.GetDoorsByPanel(panel.ID);
                panel.Inputs = BaseDB<InputDB>.Instance.GetInputsByPanel(panel.ID);
                panel.Outputs = BaseDB<OutputDB>.Instance.GetOutputsByType(eInOutTypes, panel.ID);
                panel.Readers = BaseDB<ReaderDB>.Instance.GetReadersByPanel(panel.ID);
                panel.Links = BaseDB<LinksPanelDB>.Instance.GetLinksPanelByPanel(panel.ID);
                if (panel is PanelInfo)
                {
                    ((PanelInfo)panel).Cameras = BaseDB<CameraVallaFenDB>.Instance.GetCameraVallaFenByPanelId(panel.ID);
                }
                panel.OutputGroups = BaseDB<OutputGroupDB>.Instance.GetOutputGroupsByPanel(panel.ID);
                panel.InputGroups = BaseDB<InputGroupDB>.Instance.GetInputGroupsByPanel(panel.ID);

                RaiseEntityChanged(panel, EntityAction.Insert, false);
                BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strInsert, Strings.GetEngByName("strInsert"), Strings.strPanel, Strings.GetEngByName("strPanel"), panel.tDesc, panel.tDesc, panel.ID);

                // The licence reader count rises by ReadersPerPanel for the panel type;
                // DeletePanel removes the same amount.
                Intellilock.AddReaders(ReaderInfo.ReadersPerPanel(panel.wACType));
                return panel;
            }
            finally
            {
                FreeConnection(cn);
                // Runs even after an early null return, so commands queued before the failure are
                // still raised.
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "InsertPanel");
            }
        }

        /// <summary>
        /// Creates the single 825 panel of a network. Every panel on the network whose type passes
        /// Is825byType is deleted first. A new panel is then built from net.Panels[0], which must
        /// exist, and receives a fresh ID, default doors, readers, inputs and outputs, and event
        /// filters.
        /// </summary>
        internal Ac825PanelInfo InsertPanel825(Ac825NetworkInfo net)
        {
            IDbConnection cn = CreateConnection("InsertPanel825");
            try
            {
                Ac825PanelInfo pnl = new Ac825PanelInfo();
                BasePanelInfo[] pnlsPrev = GetPanelsByNet(net.ID);
                if (pnlsPrev != null)
                {
                    if (pnlsPrev.Length > 0)
                    {
                        foreach (var p in pnlsPrev)
                        {
                            if (BasePanelInfo.Is825byType(p.wACType))
                            {
                                DeletePanel(p);
                            }
                        }
                    }
                }
                pnl.IdNetwork = net.ID;
                pnl.ID = GetFreeID();
                if (!DeletePanelHardComponents(pnl.ID))
                    return null;
                // The description is the network ID, a backslash, strPanel and a fixed model text.
                pnl.tDesc = pnl.IdNetwork + "\\" + Strings.strPanel + "  AC-825IP";
                pnl.bDoublePanel = net.Panels[0].bDoublePanel;
                pnl.wACType = net.Panels[0].wACType;
                pnl.wIODOBoardExist = net.Panels[0].wIODOBoardExist;
                pnl.bEnabled = net.bEnabled;

                // An enabled network gives UnAssigned status, a disabled one gives Disabled.
                pnl.wStatus = (byte)(net.bEnabled ? ePanelStatus.UnAssigned : ePanelStatus.Disabled);

                string sqlCmd = CreateINSERTExpr("tblPanel", FillPanelToHashTable(pnl));
                if (CreateCommand(sqlCmd, cn).ExecuteNonQuery() <= 0)
                    return null;
                List<DownloadInfo> lstdwns = new List<DownloadInfo>(); ;
                AddDoorsReadersAC825_805(pnl, lstdwns, false);
                AddInputOutput(pnl, lstdwns, false);

                pnl.Doors = BaseDB<DoorsDB>.Instance.GetDoorsByPanel(pnl.ID);
                pnl.Inputs = BaseDB<InputDB>.Instance.GetInputsByPanel(pnl.ID);
                eInOutType[] eInOutTypes = new eInOutType[] { eInOutType.General, eInOutType.General };
                pnl.Outputs = BaseDB<OutputDB>.Instance.GetOutputsByType(eInOutTypes, pnl.ID);
                pnl.Readers = BaseDB<ReaderDB>.Instance.GetReadersByPanel(pnl.ID);
                pnl.Links = BaseDB<LinksPanelDB>.Instance.GetLinksPanelByPanel(pnl.ID);
                BaseDB<PanelFilterDB>.Instance.InsertNewPanelEventFilter(pnl, null, lstdwns);
                if (pnl != null)
                    RaiseEntityChanged(pnl, EntityAction.Insert, false);

                Intellilock.AddReaders(ReaderInfo.ReadersPerPanel(pnl.wACType));
                // Downloads are raised only on the success path here; an early null return drops
                // the queued list.
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "InsertPanel825");
                return pnl;
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        /// <summary>
        /// Writes only the tblPanel row, with no components, downloads or licence change, and
        /// raises Insert when at least one row was affected.
        /// </summary>
        internal bool InsertPanelOnly(BasePanelInfo panel)
        {
            using (IDbConnection cn = CreateConnection("InsertPanelOnly"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = CreateINSERTExpr("tblPanel", FillPanelToHashTable(panel));
                    var ret = cm.ExecuteNonQuery() != 0;
                    if (ret)
                    {
                        RaiseEntityChanged(panel, EntityAction.Insert, false);
                    }
                    return ret;
                }
            }
        }

        /// <summary>
        /// Adds an I/O board to a panel whose stored record has no board. The incoming panel is
        /// written with its new board fields and a board download is queued. Doors and readers for
        /// the board follow: the 825 layout for MDIO84, the legacy layout for MDD02 or MDD04. Board
        /// inputs, outputs and licence readers come next, then door, reader and init commands are
        /// queued, and the reloaded full panel is returned. If a board already exists, nothing
        /// changes and the stored panel is returned.
        /// </summary>
        public BasePanelInfo InsertBoardToPanel(BasePanelInfo panel)
        {
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            try
            {
                BasePanelInfo prevpanel = GetPanelsById(panel.ID);
                if (prevpanel.wIODOBoardExist == eACIODOBoardExist.None)
                {
                    prevpanel.wACType = panel.wACType;
                    prevpanel.wIODOBoardExist = panel.wIODOBoardExist;
                    prevpanel.tBootloader = panel.tBootloader;
                    prevpanel.tFirmware = panel.tFirmware;
                    // UpdatePanelOnly writes the incoming panel, not prevpanel, and raises Update
                    // because its flag is true.
                    UpdatePanelOnly(panel, true);
                    BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(0, panel.ID, AC215Commands.ac215BoardDownload, panel.ID, 0, 0), lstdwns, panel);
                    if (panel.wIODOBoardExist == eACIODOBoardExist.MDIO84)
                    {
                        AddDoorsReadersAC825_805(panel, lstdwns, true);
                    }
                    else if (panel.wIODOBoardExist == eACIODOBoardExist.MDD02 ||
                        panel.wIODOBoardExist == eACIODOBoardExist.MDD04)
                    {
                        AddDoorsReadersAC215to525(panel, true);
                    }
                    AddInputOutput(panel, lstdwns, true);
                    Intellilock.AddReaders(ReaderInfo.ReadersPerPanel(panel.wACType, true));
                    BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strInsert_the_board,
                        Strings.GetEngByName("strInsert_the_board"),
                        BasePanelInfo.PanelBoardName(panel.wIODOBoardExist, panel.wACType), "", prevpanel.tDesc,
                        prevpanel.tDesc, panel.ID);
                    // The boot checksum is queued for Ac825PanelInfo objects and for the
                    // AC825_ETH, AC225IP and AC225IP_LITE types.
                    if (panel is Ac825PanelInfo || panel.wACType == eACType.AC825_ETH || (panel.wACType == eACType.AC225IP) || panel.wACType == eACType.AC225IP_LITE)
                    {
                        BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(panel.IdNetwork, panel.ID, AC215Commands.ac215ChacksumCalculateBOOT, 0, 0, 0), lstdwns, panel);
                    }
                    BaseDB<DoorsDB>.Instance.DownloadPanelDoor(panel, lstdwns);
                    BaseDB<ReaderDB>.Instance.DownloadPanelReader(panel, lstdwns);
                    BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(panel.IdNetwork, panel.ID, AC215Commands.ac215PopidomInit, 1, 0, 0), lstdwns, panel);
                    // Reloaded after all writes so the returned panel and the Update event carry
                    // the new doors, readers, inputs and outputs.
                    prevpanel = GetFullPanel(panel.ID);
                    prevpanel.bUpdateComponents = true;
                    RaiseEntityChanged(prevpanel, EntityAction.Update, true);
                }
                return prevpanel;
            }
            finally
            {
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "InsertBoardToPanel");
            }
        }

        /// <summary>
        /// Handler exceptions are logged and not rethrown, so the caller cannot tell whether the
        /// request was handled.
        /// </summary>
        public void TestPanel(BasePanelInfo panel)
        {
            // Sent to controller command to test panel always
            try
            {
                if (PanelTested != null)
                    PanelTested(this, new EntityEventArgs(panel, panel.ID));
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true, "TestPanel");
            }
        }
        /// <summary>
        /// Raises _evManualExtensionSearch; as with TestPanel, handler exceptions are only logged.
        /// </summary>
        public void ManualExtensionSearch(BasePanelInfo panel)
        {
            try
            {
                if (_evManualExtensionSearch != null)
                    _evManualExtensionSearch(this, new EntityEventArgs(panel, panel.ID));
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true, "ManualExtensionSearch");
            }
        }

        /// <summary>
        /// Returns true whether or not a handler is attached, and false only when building the args
        /// or a handler throws. The panel is loaded by ID at raise time, so the args hold the
        /// stored panel, or null for an unknown ID.
        /// </summary>
        public bool ManualOperaionPanel(int pnlid, ManualOperaionInfo manop)
        {
            // Sent to controller command to manual operation
            try
            {
                if (PanelManualOperate != null)
                    PanelManualOperate(this, new EntityEventArgs(new BaseEntityInfo[] { GetPanelsById(pnlid), manop }, pnlid));
                return true;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true, "ManualOperaionPanel");
                return false;
            }
        }

        /// <summary>
        /// Creates doors, readers and access-timezone rows for legacy panel types. One DoorInfo,
        /// ReaderInfo and AccReaderTZInfo are reused for every insert, so each field that differs
        /// between rows is set again before each call. door.ID and rdr.ID are read right after
        /// their inserts to link the next row. boardOnly limits creation to the doors a newly added
        /// board brings.
        /// </summary>
        private static void AddDoorsReadersAC215to525(BasePanelInfo panel, bool boardOnly)
        {
            DoorInfo door = new DoorInfo();
            AccReaderTZInfo accReader = new AccReaderTZInfo();
            ReaderInfo rdr = new ReaderInfo();
            // Takes the first reader format flagged bDefault; at least one must exist or
            // ToArray()[0] throws.
            rdr.eReader = (byte)(BaseDB<ReaderFormatDB>.Instance.GetReaderFormats().Where(f => f.bDefault).ToArray()[0]).ID;

            switch (panel.wACType)
            {
                case eACType.AC215IP:
                case eACType.AC225IP:
                case eACType.AC225IP_LITE:
                    // For the IP types an MDD04 board gives 8 positions, otherwise 4; boardOnly
                    // starts at 5 so that only positions above the base ones are created.
                    int len = panel.wIODOBoardExist == eACIODOBoardExist.MDD04 ? 8 : 4;
                    int start = boardOnly ? 5 : 1;
                    // Single panels get one door per pair of positions, with an entry and an exit
                    // reader. Without boardOnly and with MDD04, i = 1, 3, 5, 7 gives doors 1 to 4
                    // on outputs 1, 2, 5, 6, entry readers 1, 2, 5, 6 and exit readers 3, 4, 7, 8.
                    // With boardOnly and no MDD04 the loop does not run, since start 5 exceeds len
                    // 4.
                    if (!panel.bDoublePanel)
                    {
                        for (int i = start; i <= len; i += 2)
                        {
                            door.IdPanel = panel.ID;
                            door.wDoorNumber = (byte)((i + 1) / 2);
                            door.tDesc = panel.tDesc + "\\" + Strings.strDoor + " " + door.wDoorNumber;
                            switch (i)
                            {
                                case 1:
                                    door.IdOutput = 1;
                                    break;
                                case 3:
                                    door.IdOutput = 2;
                                    break;
                                case 5:
                                    door.IdOutput = 5;
                                    break;
                                case 7:
                                    door.IdOutput = 6;
                                    break;
                            }
                            BaseDB<DoorsDB>.Instance.InsertDoor(door);

                            rdr.IdDoor = door.ID;
                            rdr.IdPanel = panel.ID;
                            switch (i)
                            {
                                case 1:
                                case 5:
                                    rdr.wReader = (byte)i;
                                    break;
                                case 3:
                                case 7:
                                    rdr.wReader = (byte)(i - 1);
                                    break;
                            }
                            rdr.tDesc = panel.tDesc + "\\" + Strings.strReader + " " + rdr.wReader;
                            rdr.bReaderOut = false;
                            BaseDB<ReaderDB>.Instance.InsertReader(rdr);

                            accReader.IdReader = rdr.ID;
                            BaseDB<AccReaderTZDB>.Instance.InsertAccReaderTZ(accReader);//In


                            rdr.IdDoor = door.ID;
                            rdr.IdPanel = panel.ID;
                            switch (i)
                            {
                                case 1:
                                case 5:
                                    rdr.wReader = (byte)(i + 2);
                                    break;
                                case 3:
                                case 7:
                                    rdr.wReader = (byte)(i + 1);
                                    break;
                            }
                            rdr.tDesc = panel.tDesc + "\\" + Strings.strReader + " " + rdr.wReader;
                            rdr.bReaderOut = true;
                            BaseDB<ReaderDB>.Instance.InsertReader(rdr);
                            accReader.IdReader = rdr.ID;
                            BaseDB<AccReaderTZDB>.Instance.InsertAccReaderTZ(accReader);//Out
                        }
                    }
                    else
                    {
                        // Double panels get one door per position with a single entry reader, and
                        // door, output and reader numbers all equal i. Auto relock is set to None
                        // and stays None on the shared DoorInfo.
                        for (int i = start; i <= len; ++i)
                        {
                            door.tDesc = panel.tDesc + "\\" + Strings.strDoor + " " + i;
                            door.IdPanel = panel.ID;
                            door.wDoorNumber = (byte)i;
                            door.IdOutput = i;
                            door.wAutoRelock = eAutoRelock.None;
                            BaseDB<DoorsDB>.Instance.InsertDoor(door);
                            rdr.tDesc = panel.tDesc + "\\" + Strings.strReader + " " + i;
                            rdr.IdDoor = door.ID; ;
                            rdr.IdPanel = panel.ID;
                            rdr.wReader = (byte)i;
                            rdr.bReaderOut = false;
                            BaseDB<ReaderDB>.Instance.InsertReader(rdr);

                            accReader.IdReader = rdr.ID;
                            BaseDB<AccReaderTZDB>.Instance.InsertAccReaderTZ(accReader);
                        }
                    }
                    // The IP types return here, so the MDD02 doors below are never added for them.
                    return;
            }
            // For the other legacy types the base doors exist only without boardOnly. Double
            // panels get doors 1 and 2 on outputs 1 and 3, each with one entry reader. Single
            // panels get door 1 on output 1 with reader 1 in and reader 2 out.
            if (!boardOnly)
            {
                if (panel.bDoublePanel)
                {
                    door.tDesc = panel.tDesc + "\\" + Strings.strDoor1;
                    door.IdPanel = panel.ID;
                    door.wDoorNumber = 1;
                    door.IdOutput = 1;
                    BaseDB<DoorsDB>.Instance.InsertDoor(door);
                    rdr.tDesc = panel.tDesc + "\\" + Strings.strReader + " 1";
                    rdr.IdDoor = door.ID;
                    rdr.IdPanel = panel.ID;
                    rdr.wReader = 1;
                    rdr.bReaderOut = false;
                    BaseDB<ReaderDB>.Instance.InsertReader(rdr);
                    accReader.IdReader = rdr.ID;
                    BaseDB<AccReaderTZDB>.Instance.InsertAccReaderTZ(accReader);
                    door.tDesc = panel.tDesc + "\\" + Strings.strDoor2;
                    door.IdPanel = panel.ID;
                    door.wDoorNumber = 2;
                    door.IdOutput = 3;
                    BaseDB<DoorsDB>.Instance.InsertDoor(door);
                    rdr.tDesc = panel.tDesc + "\\" + Strings.strReader + " 2";
                    rdr.IdDoor = door.ID;
                    rdr.IdPanel = panel.ID;
                    rdr.wReader = 2;
                    rdr.bReaderOut = false;
                    BaseDB<ReaderDB>.Instance.InsertReader(rdr);
                    accReader.IdReader = rdr.ID;
                    BaseDB<AccReaderTZDB>.Instance.InsertAccReaderTZ(accReader);
                }
                else
                {
                    door.tDesc = panel.tDesc + "\\" + ((panel.wIODOBoardExist == eACIODOBoardExist.MDD02) ? Strings.strDoor1 : Strings.strDoor);
                    door.IdPanel = panel.ID;
                    door.wDoorNumber = 1;
                    door.IdOutput = 1;
                    BaseDB<DoorsDB>.Instance.InsertDoor(door);

                    rdr.tDesc = panel.tDesc + "\\" + Strings.strReader + " 1";
                    rdr.IdDoor = door.ID;
                    rdr.IdPanel = panel.ID;
                    rdr.wReader = 1;
                    rdr.bReaderOut = false;
                    BaseDB<ReaderDB>.Instance.InsertReader(rdr);
                    accReader.IdReader = rdr.ID;
                    BaseDB<AccReaderTZDB>.Instance.InsertAccReaderTZ(accReader);

                    rdr.tDesc = panel.tDesc + "\\" + Strings.strReader + " 2";
                    rdr.IdDoor = door.ID; ;
                    rdr.IdPanel = panel.ID;
                    rdr.bReaderOut = true;
                    rdr.wReader = 2;
                    BaseDB<ReaderDB>.Instance.InsertReader(rdr);
                    accReader.IdReader = rdr.ID;
                    BaseDB<AccReaderTZDB>.Instance.InsertAccReaderTZ(accReader);
                }
            }
            // MDD02 doors are added whether or not boardOnly is set, so InsertBoardToPanel adds
            // only these for a non-IP type.
            if (panel.wIODOBoardExist == eACIODOBoardExist.MDD02)
            {
                AddMDD02DoorReader(panel);
            }
        }

        /// <summary>
        /// Adds the doors an MDD02 board brings to a legacy panel. Double panels get doors 3 and 4
        /// on outputs 5 and 7 with entry readers 3 and 4. Single panels get door 2 on output 5 with
        /// reader 3 in and reader 4 out.
        /// </summary>
        private static void AddMDD02DoorReader(BasePanelInfo panel)
        {
            DoorInfo door = new DoorInfo();
            AccReaderTZInfo accReader = new AccReaderTZInfo();
            ReaderInfo rdr = new ReaderInfo();
            // The same first-default reader format rule as in the caller.
            rdr.eReader = (byte)(BaseDB<ReaderFormatDB>.Instance.GetReaderFormats().Where(f => f.bDefault).ToArray()[0]).ID;
            if (panel.bDoublePanel)
            {
                door.tDesc = panel.tDesc + "\\" + Strings.strDoor3;
                door.IdPanel = panel.ID;
                door.wDoorNumber = 3;
                door.IdOutput = 5;
                BaseDB<DoorsDB>.Instance.InsertDoor(door);
                rdr.tDesc = panel.tDesc + "\\" + Strings.strReader + " 3";
                rdr.IdDoor = door.ID;
                rdr.IdPanel = panel.ID;
                rdr.wReader = 3;
                rdr.bReaderOut = false;
                BaseDB<ReaderDB>.Instance.InsertReader(rdr);
                accReader.IdReader = rdr.ID;
                BaseDB<AccReaderTZDB>.Instance.InsertAccReaderTZ(accReader);

                door.tDesc = panel.tDesc + "\\" + Strings.strDoor4;
                door.IdPanel = panel.ID;
                door.wDoorNumber = 4;
                door.IdOutput = 7;
                BaseDB<DoorsDB>.Instance.InsertDoor(door);
                rdr.tDesc = panel.tDesc + "\\" + Strings.strReader + " 4";
                rdr.IdDoor = door.ID;
                rdr.IdPanel = panel.ID;
                rdr.wReader = 4;
                rdr.bReaderOut = false;
                BaseDB<ReaderDB>.Instance.InsertReader(rdr);
                accReader.IdReader = rdr.ID;
                BaseDB<AccReaderTZDB>.Instance.InsertAccReaderTZ(accReader);
            }
            else
            {
                door.tDesc = panel.tDesc + "\\" + Strings.strDoor + " 2";
                door.IdPanel = panel.ID;
                door.wDoorNumber = 2;
                door.IdOutput = 5;
                BaseDB<DoorsDB>.Instance.InsertDoor(door);

                rdr.tDesc = panel.tDesc + "\\" + Strings.strReader + " 3";
                rdr.IdDoor = door.ID;
                rdr.IdPanel = panel.ID;
                rdr.wReader = 3;
                rdr.bReaderOut = false;
                BaseDB<ReaderDB>.Instance.InsertReader(rdr);
                accReader.IdReader = rdr.ID;
                BaseDB<AccReaderTZDB>.Instance.InsertAccReaderTZ(accReader);

                rdr.tDesc = panel.tDesc + "\\" + Strings.strReader + " 4";
                rdr.IdDoor = door.ID;
                rdr.IdPanel = panel.ID;
                rdr.bReaderOut = true;
                rdr.wReader = 4;
                BaseDB<ReaderDB>.Instance.InsertReader(rdr);
                accReader.IdReader = rdr.ID;
                BaseDB<AccReaderTZDB>.Instance.InsertAccReaderTZ(accReader);
            }
        }

        /// <summary>
        /// Creates doors, readers and access-timezone rows in the 825 layout used by extensions,
        /// 825 panels and MDIO84 boards, then queues reader and door downloads for the whole panel.
        /// maxdoors depends on the panel type. With boardonly, numbering starts just past the door
        /// count of a plain AC825, so the base doors are left alone.
        /// </summary>
        private static void AddDoorsReadersAC825_805(BasePanelInfo panel, List<DownloadInfo> lstdwns, bool boardonly)
        {
            DoorInfo door = new DoorInfo();
            AccReaderTZInfo accReader = new AccReaderTZInfo();
            ReaderInfo rdr = new ReaderInfo();
            rdr.eReader = (byte)(BaseDB<ReaderFormatDB>.Instance.GetReaderFormats().Where(f => f.bDefault).ToArray()[0]).ID;
            int maxdoors = DoorInfo.DoorLenAC825_805(panel.wACType);
            int minDoor = boardonly ? DoorInfo.DoorLenAC825_805(eACType.AC825) + 1 : 1;
            // Double panels: each door number from minDoor to maxdoors gets an output and an entry
            // reader of the same number.
            if (panel.bDoublePanel)
            {
                for (int i = minDoor; i <= maxdoors; i++)
                {
                    door.IdPanel = panel.ID;
                    door.wDoorNumber = (byte)i;
                    door.IdOutput = i;
                    door.tDesc = panel.tDesc + "\\" + Strings.strDoor + " " + i;
                    BaseDB<DoorsDB>.Instance.InsertDoor(door);

                    rdr.tDesc = panel.tDesc + "\\" + ReaderInfo.ReaderLocationAC825_805(panel.wACType, i);
                    rdr.IdDoor = door.ID;
                    rdr.IdPanel = panel.ID;
                    rdr.wReader = (byte)i;
                    rdr.bReaderOut = false;
                    BaseDB<ReaderDB>.Instance.InsertReader(rdr);
                    accReader.IdReader = rdr.ID;
                    BaseDB<AccReaderTZDB>.Instance.InsertAccReaderTZ(accReader);
                }
            }
            else
            {
                if (boardonly)
                {
                    // Board doors on a single panel: door numbers start past half the plain AC825
                    // count and run up to half the count for type value 21. Each door takes output
                    // minDoor, which steps by 2, while ireader steps by 1 per reader. If the AC825
                    // count were 4, the first board door would be door 3 with output 5, reader 5
                    // in and reader 6 out.
                    for (int ireader = minDoor, i = (DoorInfo.DoorLenAC825_805(eACType.AC825) / 2) + 1;
                        i <= DoorInfo.DoorLenAC825_805((eACType)21) / 2; ++i)
                    {
                        door.IdPanel = panel.ID;
                        door.wDoorNumber = (byte)(i);
                        door.IdOutput = minDoor;
                        door.tDesc = panel.tDesc + "\\" + Strings.strDoor + " " + i;
                        BaseDB<DoorsDB>.Instance.InsertDoor(door);
                        minDoor += 2;

                        rdr.tDesc = panel.tDesc + "\\" + ReaderInfo.ReaderLocationAC825_805(panel.wACType, ireader);
                        rdr.IdDoor = door.ID;
                        rdr.IdPanel = panel.ID;
                        rdr.wReader = (byte)(ireader++);//In
                        rdr.bReaderOut = false;
                        BaseDB<ReaderDB>.Instance.InsertReader(rdr);
                        accReader.IdReader = rdr.ID;
                        BaseDB<AccReaderTZDB>.Instance.InsertAccReaderTZ(accReader);

                        rdr.tDesc = panel.tDesc + "\\" + ReaderInfo.ReaderLocationAC825_805(panel.wACType, ireader);
                        rdr.bReaderOut = true;
                        rdr.wReader = (byte)(ireader++);//Out
                        BaseDB<ReaderDB>.Instance.InsertReader(rdr);
                        accReader.IdReader = rdr.ID;
                        BaseDB<AccReaderTZDB>.Instance.InsertAccReaderTZ(accReader);
                    }
                }
                else
                {
                    // Base doors on a single panel: door i uses output 2i - 1, reader 2i - 1 in
                    // and reader 2i out, so door 3 gets output 5 and readers 5 and 6.
                    for (int i = minDoor; i <= maxdoors / 2; ++i)
                    {
                        door.IdPanel = panel.ID;
                        door.wDoorNumber = (byte)i;
                        door.IdOutput = ((i - 1) * 2) + 1;
                        door.tDesc = panel.tDesc + "\\" + Strings.strDoor + " " + i;
                        BaseDB<DoorsDB>.Instance.InsertDoor(door);
                        int ireader = (i - 1) << 1;
                        rdr.tDesc = panel.tDesc + "\\" + ReaderInfo.ReaderLocationAC825_805(panel.wACType, ireader + 1);
                        rdr.IdDoor = door.ID;
                        rdr.IdPanel = panel.ID;
                        rdr.wReader = (byte)(ireader + 1);//In
                        rdr.bReaderOut = false;
                        BaseDB<ReaderDB>.Instance.InsertReader(rdr);
                        accReader.IdReader = rdr.ID;
                        BaseDB<AccReaderTZDB>.Instance.InsertAccReaderTZ(accReader);

                        rdr.tDesc = panel.tDesc + "\\" + ReaderInfo.ReaderLocationAC825_805(panel.wACType, ireader + 2);
                        rdr.bReaderOut = true;
                        rdr.wReader = (byte)(ireader + 2);//Out
                        BaseDB<ReaderDB>.Instance.InsertReader(rdr);
                        accReader.IdReader = rdr.ID;
                        BaseDB<AccReaderTZDB>.Instance.InsertAccReaderTZ(accReader);
                    }
                }
            }
            // Readers are queued before doors here; DownloadPanelConfiguration and
            // InsertBoardToPanel queue doors first.
            BaseDB<ReaderDB>.Instance.DownloadPanelReader(panel, lstdwns);
            BaseDB<DoorsDB>.Instance.DownloadPanelDoor(panel, lstdwns);
        }

        /// <summary>
        /// Saves edits to a panel and its settings. The licence check and the disabled-status rule
        /// run first, then the row is written by the helper for the panel's class. A false result
        /// from that helper returns before filters, interlocks, antipass and events are touched.
        /// Going from enabled to disabled drops queued downloads and, for an 825, disables its
        /// extensions. Queued commands are raised in finally even after an early return.
        /// </summary>
        public void UpdatePanel(BasePanelInfo panel, bool[] interlocks, bool[] antip, PanelFilterInfo[] filters, bool noEvent, bool critical)
        {
            IDbConnection cn = CreateConnection("UpdatePanel");
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            try
            {
                // A negative free-reader count from the licence forces the panel off, whatever the
                // caller set.
                if (Intellilock.ReadersCanBeAdded(eACType.AC825, false) < 0)
                {
                    panel.bEnabled = false;
                    panel.wStatus = (int)ePanelStatus.Disabled;
                }

                // A disabled panel keeps UnDownloaded or Replaced status; any other status becomes
                // Disabled.
                if (!panel.bEnabled
                    && panel.wStatus != (int) ePanelStatus.UnDownloaded
                    && panel.wStatus != (int) ePanelStatus.Replaced)
                {
                    panel.wStatus = (int) ePanelStatus.Disabled;
                }

                // The stored record is read before any write, so the helpers and the enable checks
                // compare against the old values.
                BasePanelInfo oldPanel = GetPanelsById(panel.ID);

                if (panel is PanelInfo)
                {
                    if (!UpdateLegacyPanelInDatabase(panel, oldPanel, lstdwns, critical)) return;
                }
                else if (panel is Ac825PanelInfo || panel is PanelExt825Info)
                {
                    if (!UpdateAC825x805InDatabase(panel, oldPanel, lstdwns, critical)) return;
                }

                // Filters are written only when an array is passed; null skips that step.
                if (filters != null)
                {
                    BaseDB<PanelFilterDB>.Instance.InsertFilterArray(filters, panel.ID, lstdwns);
                }
                if (interlocks != null)
                {
                    for (int i = 0; i < interlocks.Length; i++)
                    {
                        BaseDB<DoorsDB>.Instance.UpdateDoorInterlock(i + 1, panel.ID, interlocks[i], lstdwns);
                    }
                }
                if (antip != null)
                {
                       BaseDB<ReaderDB>.Instance.UpdateDoorsAntipassEnabled(panel.ID, antip, lstdwns);
                }

                if (!noEvent)
                {
                    BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"), Strings.strPanel, Strings.GetEngByName("strPanel"), panel.tDesc, panel.tDesc, 0);
                    // The board download is queued only when the panel was enabled before and
                    // stays enabled.
                    if (panel.bEnabled && oldPanel.bEnabled)
                        BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(0, panel.ID, AC215Commands.ac215BoardDownload, panel.ID, 0, 0),
                            lstdwns, panel);
                }
                // Checked against the stored record, so only a real enabled-to-disabled change
                // drops downloads and disables extensions.
                if (oldPanel.bEnabled && !panel.bEnabled)
                {
                    BaseDB<DownloadDB>.Instance.DeleteDownloadByPanel(panel.ID);
                    if (panel.Is825)
                    {
                        DisablePanelsExtensionsBy825(panel);
                    }
                }
                // Set true on every update that reaches this point, before the Update event is
                // raised.
                panel.bUpdateComponents = true;
                if (panel.wStatus != oldPanel.wStatus)
                {
                    RILCommonDebug.DBG("Panel Status updated " + ((ePanelStatus)(panel.wStatus)).ToString() + ", Old status " + ((ePanelStatus)(oldPanel.wStatus)).ToString());
                }
                if (panel.bEnabled != oldPanel.bEnabled)
                {
                    RILCommonDebug.DBG("Panel StabEnabledtus updated " + panel.bEnabled.ToString() + ", Old " + oldPanel.bEnabled.ToString());
                }
                RaiseEntityChanged(panel, EntityAction.Update, noEvent, critical);
            }
            finally
            {
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "UpdatePanel");
            }
        }

        /// <summary>
        /// Returns true only when the layout matches and the UPDATE affects at least one row; false
        /// makes UpdatePanel stop before its filter and event steps.
        /// </summary>
        private bool UpdateAC825x805InDatabase(BasePanelInfo panel, BasePanelInfo oldPanel, List<DownloadInfo> lstdwns, bool critical)
        {
            // A change to the double flag, board or type does not match the stored layout. The
            // stored panel is disabled and the new values are not saved. For an 825 its
            // extensions are disabled and downloads for the whole network are dropped; for an
            // extension only its own downloads are dropped.
            if (oldPanel.bDoublePanel != panel.bDoublePanel ||
                   oldPanel.wIODOBoardExist != panel.wIODOBoardExist || oldPanel.wACType != panel.wACType)
            {
                oldPanel.bEnabled = false;
                oldPanel.wStatus = (int)ePanelStatus.Disabled;
                // UpdatePanelStatus writes through the status stored procedure, re-runs the
                // licence check and raises its own Update event for the stored panel.
                UpdatePanelStatus(oldPanel);
                if (oldPanel.Is825)
                {
                    DisablePanelsExtensionsBy825(oldPanel);
                    BaseDB<DownloadDB>.Instance.DeleteDownloadByNetwork(oldPanel.IdNetwork);
                }
                else
                    BaseDB<DownloadDB>.Instance.DeleteDownloadByPanel(oldPanel.ID);
                BaseDB<MessagesDB>.Instance.InsertMessageForm(ErrorMessagesStrings.strPanel_configuration_does_not_match_the_database_configuration,
                     ErrorMessagesStrings.GetEngByName("strPanel_configuration_does_not_match_the_database_configuration"),
                     Strings.strPanel, Strings.GetEngByName("strPanel"),
                     panel.tDesc, panel.tDesc, panel.ID, "", 0, "", Strings.strPanelDisabled, Strings.GetEngByName("strPanelDisabled"));
                critical = true;

                return false;
            }
            else
            {
                using (IDbConnection cn = CreateConnection("UpdateAC825x805InDatabase"))
                {
                    using (IDbCommand cm = cn.CreateCommand())
                    {
                        string tflt = FilterBuilder("IdPanel", panel.ID, OperatorsEnum.Equal);
                        // The whole column map is rewritten, so every mapped column takes the
                        // object's current value.
                        cm.CommandText = CreateUPDATEExpr("tblPanel", tflt, FillPanelToHashTable(panel));
                        if (cm.ExecuteNonQuery() <= 0)
                        {
                            RILCommonDebug.DBG(string.Format("Update Panel#{0} {1} in database failed", panel.ID, panel.tDesc));
                            return false;
                        }
                        return true;
                    }
                }

            }
        }

        /// <summary>
        /// Legacy counterpart of the 825 helper. A change to the double flag or type, but not to
        /// the board, disables the stored panel through a full row write, drops its downloads, logs
        /// the mismatch and returns false. Otherwise the stored event number is carried over when
        /// protection is active and the row is rewritten; false means no row was affected.
        /// </summary>
        private bool UpdateLegacyPanelInDatabase(BasePanelInfo panel, BasePanelInfo oldPanel, List<DownloadInfo> lstdwns, bool critical)
        {
            if (oldPanel.bDoublePanel != panel.bDoublePanel || oldPanel.wACType != panel.wACType)
            {
                critical = true;
                oldPanel.bEnabled = false;
                oldPanel.wStatus = (int)ePanelStatus.Disabled;
                BaseDB<DownloadDB>.Instance.DeleteDownloadByPanel(panel.ID);
                // Written through UpdatePanelOnly without raising an event, unlike the 825 path,
                // which goes through UpdatePanelStatus.
                UpdatePanelOnly(oldPanel);
                BaseDB<MessagesDB>.Instance.InsertMessageForm(ErrorMessagesStrings.strPanel_configuration_does_not_match_the_database_configuration,
                    ErrorMessagesStrings.GetEngByName("strPanel_configuration_does_not_match_the_database_configuration"),
                    Strings.strPanel, Strings.GetEngByName("strPanel"),
                    oldPanel.tDesc, oldPanel.tDesc, oldPanel.ID, "", 0, "", Strings.strPanelDisabled, Strings.GetEngByName("strPanelDisabled"));

                return false;
            }
            else
            {

                // When GetIfPreserveEventNumberByPanel is positive, the incoming iEventNum is
                // replaced by the stored one so the update cannot overwrite a protected counter.
                if (GetIfPreserveEventNumberByPanel(panel.ID) > 0)
                {
                    panel.iEventNum = oldPanel.iEventNum;
                }


                using (IDbConnection cn = CreateConnection("UpdateLegacyPanelInDatabase"))
                {
                    using (IDbCommand cm = cn.CreateCommand())
                    {
                        string tflt = FilterBuilder("IdPanel", panel.ID, OperatorsEnum.Equal);
                        cm.CommandText = CreateUPDATEExpr("tblPanel", tflt, FillPanelToHashTable(panel));
                        if (cm.ExecuteNonQuery() <= 0)
                        {
                            RILCommonDebug.DBG(string.Format("Update Panel#{0} {1} in database failed", panel.ID, panel.tDesc));
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Disables every other panel on the 825's network one by one. For each, the flags are
        /// cleared, the row is rewritten, a Disabled message is logged, queued downloads are
        /// dropped and a critical Update is raised.
        /// </summary>
        public void DisablePanelsExtensionsBy825(BasePanelInfo p825)
        {
            BasePanelInfo[] pnl = GetPanelsByNet(p825.IdNetwork).Where((p) => p.ID != p825.ID).ToArray();
            foreach (BasePanelInfo ieach in pnl)
            {
                ieach.bEnabled = false;
                ieach.wStatus = (int)ePanelStatus.Disabled;
                UpdatePanelOnly(ieach);
                BaseDB<MessagesDB>.Instance.InsertMessageForm(
                       Strings.strDisabled, Strings.GetEngByName("strDisabled"),
                       Strings.strPanel, Strings.GetEngByName("strPanel"),
                       ieach.tDesc, ieach.tDesc, ieach.ID);
                BaseDB<DownloadDB>.Instance.DeleteDownloadByPanel(ieach.ID);
                RaiseEntityChanged(ieach, EntityAction.Update, false, true);
            }
        }

        /// <summary>
        /// Rewrites the full tblPanel row from the object without checking the affected count, and
        /// raises Update only when bEntityChanged is true. For a protected legacy panel the stored
        /// event number is reloaded into the object first.
        /// </summary>
        public void UpdatePanelOnly(BasePanelInfo panel, bool bEntityChanged = false)
        {
            if (panel is PanelInfo && GetIfPreserveEventNumberByPanel(panel.ID) > 0)
            {
                // A positive result from GetIfPreserveEventNumberByPanel means the row exists, so
                // GetPanelsById finds it here.
                panel.iEventNum = GetPanelsById(panel.ID).iEventNum;
            }
            RILCommonDebug.DBG("Panel Status updated " + ((ePanelStatus)(panel.wStatus)).ToString());
            using (IDbConnection cn = CreateConnection("UpdatePanelOnly"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    string tflt = FilterBuilder("IdPanel", panel.ID, OperatorsEnum.Equal);
                    cm.CommandText = CreateUPDATEExpr("tblPanel", tflt, FillPanelToHashTable(panel));
                    cm.ExecuteNonQuery();
                    if (bEntityChanged)
                    {
                        RaiseEntityChanged(panel, 
			    EntityAction.Update, true);
                    }
                }
            }
        }



        /// <summary>
        /// Sends everything to a panel. It clears event-number protection first, then queues the
        /// configuration, resets the user counter and queues users and cards. Clearing protection
        /// first lets UpdateEventNum write the counter again later.
        /// </summary>
        public void DownloadPanel(BasePanelInfo panelInfo)
        {
            UpdatePreserveEventNumberByPanel(panelInfo.ID, false);
            DownloadPanelConfiguration(panelInfo);
            BaseDB<EmployeesDB>.Instance.UserCouterSetNew(panelInfo.ID, true);
            BaseDB<EmployeesDB>.Instance.DownloadPanelUsers(panelInfo.ID);
            BaseDB<CardsDB>.Instance.DownloadPanelCards(panelInfo.ID);
        }
        /// <summary>
        /// Replaces the panel's queued commands with a full configuration sequence: board, doors,
        /// readers, init, input and output groups, links, door relock, timezones and MIFARE store,
        /// then checksum commands by panel class. Interlock groups for an 825 go through
        /// InterlockGroupDB's own call, not through lstdwns.
        /// </summary>
        private void DownloadPanelConfiguration(BasePanelInfo panelInfo)
        {
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            try
            {
                // Existing queued commands are removed first so the new sequence is not mixed with
                // older ones.
                BaseDB<DownloadDB>.Instance.DeleteDownloadByPanel(panelInfo.ID);
                BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(panelInfo.IdNetwork, panelInfo.ID,
                        AC215Commands.ac215BoardDownload, panelInfo.ID, 0, 0), lstdwns, panelInfo);
                BaseDB<DoorsDB>.Instance.DownloadPanelDoor(panelInfo, lstdwns);
                BaseDB<ReaderDB>.Instance.DownloadPanelReader(panelInfo, lstdwns);

                BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(panelInfo.IdNetwork, panelInfo.ID, AC215Commands.ac215PopidomInit, 1, 0, 0), lstdwns, panelInfo);
                BaseDB<InputGroupDB>.Instance.DownloadPanelInputGroup(panelInfo, lstdwns);
                BaseDB<OutputGroupDB>.Instance.DownloadPanelOutputGroup(panelInfo, lstdwns);
                BaseDB<LinksPanelDB>.Instance.DownloadPanelLink(panelInfo, lstdwns);
                BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(panelInfo.IdNetwork, panelInfo.ID,
                        AC215Commands.ac215EnableDoorRelockByIb, 0, 0, 0), lstdwns, panelInfo);
                BaseDB<TimezonesDB>.Instance.DownloadPanelTimezone(panelInfo, lstdwns);
                BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(panelInfo.IdNetwork, panelInfo.ID,
                        AC215Commands.ac215Store2MIFARE, 0, 0, 0), lstdwns, panelInfo);
                // Flash checksum for legacy and 825 panels, boot checksum for 825 and extensions;
                // an 825 gets both.
                if (panelInfo is PanelInfo || panelInfo is Ac825PanelInfo)
                {
                    BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(panelInfo.IdNetwork, panelInfo.ID,
                           AC215Commands.ac215ChacksumCalculateFLASH, 1, 0, 0), lstdwns, panelInfo);
                }
                if (panelInfo is Ac825PanelInfo || panelInfo is PanelExt825Info)
                {
                    BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(panelInfo.IdNetwork, panelInfo.ID,
                           AC215Commands.ac215ChacksumCalculateBOOT, 0, 0, 0), lstdwns, panelInfo);

                }
                if (panelInfo is Ac825PanelInfo)
                {
                    BaseDB<InterlockGroupDB>.Instance.InsertInterlockGroupToDownload(panelInfo.IdNetwork, panelInfo.ID);
                }
            }
            finally
            {
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "DownloadPanelConfiguration");
            }
        }



        /// <summary>
        /// Update with noEvent and critical both false, so the edit message is logged and the
        /// Update event is raised as non-critical.
        /// </summary>
        public void UpdatePanel(BasePanelInfo panel, bool[] interlocks, bool[] antip, PanelFilterInfo[] filters)
        {
            UpdatePanel(panel, interlocks, antip, filters, false, false);
        }

        /// <summary>
        /// Disables one panel by ID and drops its queued commands; an unknown ID does nothing.
        /// Unlike UpdatePanel, no licence check runs and no message is logged.
        /// </summary>
        public void PanelDisabledByID(int id)
        {
            BasePanelInfo pnl = GetPanelsById(id);
            if (pnl != null)
            {
                pnl.bEnabled = false;
                pnl.wStatus = (int)ePanelStatus.Disabled;
                UpdatePanelOnly(pnl);
                BaseDB<DownloadDB>.Instance.DeleteDownloadByPanel(id);
                RaiseEntityChanged(pnl, EntityAction.Update, true, true);
            }
        }


        /// <summary>
        /// With bHandling true, each enabled panel is disabled through UpdatePanelStatus, which
        /// raises one Update per panel. With false, a single UPDATE with an empty filter clears
        /// bEnabled on the table, leaves wStatus unchanged and raises no events.
        /// </summary>
        public void PanelsDisabled(bool bHandling)
        {
            if (bHandling)
            {
                var pnls = GetPanels().Where((pnl) => pnl.bEnabled);
                if (pnls != null && pnls.Count() > 0)
                {
                    foreach (BasePanelInfo pnl in pnls)
                    {
                        pnl.bEnabled = false;
                        pnl.wStatus = (int)ePanelStatus.Disabled;
                        UpdatePanelStatus(pnl);
                    }
                    RILCommonDebug.DBG("Some or All panels were disabled successfully after exceeding reader license limit");

                }
                else
                {
                    RILCommonDebug.DBG("None of the panel was disabled after exceeding reader license limit");
                }
            }
            else
            {
                using (IDbConnection cn = CreateConnection("PanelsDisabled"))
                {
                    using (IDbCommand cm = cn.CreateCommand())
                    {
                        cm.CommandText = CreateUPDATEExpr("tblPanel", "", "bEnabled=0");
                        cm.ExecuteNonQuery();
                    }
                }
            }

        }

        /// <summary>
        /// Without boardOnly, this deletes the panel's alarm-to-PC links, links, HLX links and
        /// input and output panel mappings, then inserts default inputs and outputs and queues an
        /// init command. With boardOnly, only the board defaults are inserted and nothing is
        /// deleted.
        /// </summary>
        private static void AddInputOutput(BasePanelInfo panel, List<DownloadInfo> lstdwns, bool boardOnly)
        {
            if (!boardOnly)
            {
                BaseDB<LinkAlarmPCDB>.Instance.DeleteLinkAlarmPCByPanel(panel.ID);
                BaseDB<LinksPanelDB>.Instance.DeleteLinksPanelByPanel(panel.ID);
                BaseDB<HLXACLinkDB>.Instance.DeleteHLXACLinkInfosByPanel(panel.ID);
                BaseDB<InputPanelDB>.Instance.DeleteInputPanelByPanel(panel.ID, true, lstdwns);
                BaseDB<OutputPanelDB>.Instance.DeleteOutputPanelByPanel(panel.ID, true, lstdwns);
                BaseDB<InputDB>.Instance.InsertInputsDefaults(panel);
                BaseDB<OutputDB>.Instance.InsertOutputsDefaults(panel);
                // Added to lstdwns directly rather than through InsertDownload, so it is raised
                // only together with the rest of the list.
                lstdwns.Add(new DownloadInfo(panel.IdNetwork, panel.ID,
                    AC215Commands.ac215PopidomInit, 1, 0, 0));
            }
            else
            {
                BaseDB<InputDB>.Instance.InsertInputsBoardAC215To825Defaults(panel);
                BaseDB<OutputDB>.Instance.InsertOutputsBoardAc215To825Defaults(panel);
            }
        }

        /// <summary>
        /// Deletes the panel's inputs and outputs themselves as well as their links and mappings;
        /// downToPanel and the list are passed on to the mapping deletes.
        /// </summary>
        private static void RemoveInputOutput(int panelNum, bool downToPanel, List<DownloadInfo> lstdwns)
        {
            BaseDB<LinkAlarmPCDB>.Instance.DeleteLinkAlarmPCByPanel(panelNum);
            BaseDB<InputDB>.Instance.DeleteInputByPanel(panelNum);
            BaseDB<OutputDB>.Instance.DeleteOutputByPanel(panelNum);
            BaseDB<LinksPanelDB>.Instance.DeleteLinksPanelByPanel(panelNum);
            BaseDB<InputPanelDB>.Instance.DeleteInputPanelByPanel(panelNum, downToPanel, lstdwns);
            BaseDB<OutputPanelDB>.Instance.DeleteOutputPanelByPanel(panelNum, downToPanel, lstdwns);
        }

        /// <summary>
        /// Writes status, sounders, the enabled flag and, for 825 panels, six status flags through
        /// spUpdatePanelStatus; other classes send false for all six. The licence check runs first
        /// and can force the panel disabled, and an Update event follows the write.
        /// </summary>
        public void UpdatePanelStatus(BasePanelInfo panel)
        {
            if (Intellilock.ReadersCanBeAdded(eACType.AC825, false) < 0)
            {
                panel.bEnabled = false;
                panel.wStatus = (int)ePanelStatus.Disabled;
            }
            RILCommonDebug.DBG("Panel Status updated " + ((ePanelStatus)(panel.wStatus)).ToString());
            using (IDbConnection cn = CreateConnection("UpdatePanelStatus"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = "spUpdatePanelStatus";
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Parameters.Add(CreateParameter("@IdPanel", panel.ID));
                    cm.Parameters.Add(CreateParameter("@wStatus", panel.wStatus));
                    cm.Parameters.Add(CreateParameter("@wSounder", panel.wSounder));
                    cm.Parameters.Add(CreateParameter("@wSounderManual", panel.wSounderManual));
                    cm.Parameters.Add(CreateParameter("@bEnabled", panel.bEnabled));
                    if (panel is Ac825PanelInfo)
                    {
                        cm.Parameters.Add(CreateParameter("@bAuxStatus", ((Ac825PanelInfo)panel).bAuxStatus));
                        cm.Parameters.Add(CreateParameter("@bBatteryStatus", ((Ac825PanelInfo)panel).bBatteryStatus));
                        cm.Parameters.Add(CreateParameter("@bCaseTamper", ((Ac825PanelInfo)panel).bCaseTamper));
                        cm.Parameters.Add(CreateParameter("@bVInStatus", ((Ac825PanelInfo)panel).bVInStatus));
                        cm.Parameters.Add(CreateParameter("@bVOutStatus", ((Ac825PanelInfo)panel).bVOutStatus));
                        cm.Parameters.Add(CreateParameter("@bReadersVoltage", ((Ac825PanelInfo)panel).bReadersVoltage));
                    }
                    else
                    {
                        cm.Parameters.Add(CreateParameter("@bAuxStatus", false));
                        cm.Parameters.Add(CreateParameter("@bBatteryStatus", false));
                        cm.Parameters.Add(CreateParameter("@bCaseTamper", false));
                        cm.Parameters.Add(CreateParameter("@bVInStatus", false));
                        cm.Parameters.Add(CreateParameter("@bVOutStatus", false));
                        cm.Parameters.Add(CreateParameter("@bReadersVoltage", false));
                    }
                    cm.ExecuteNonQuery();
                }
            }
            RaiseEntityChanged(panel, EntityAction.Update, true);
        }
        /// <summary>
        /// Sets bProtectEventNum to pres, but only while GetIfPreserveEventNumberByPanel is
        /// positive, that is, while protection is on and the stored number is above 0. In practice
        /// only pres = false changes the stored flag, which is how DownloadPanel uses it.
        /// </summary>
        internal void UpdatePreserveEventNumberByPanel(int pnlid, bool pres)
        {
            int useris = GetIfPreserveEventNumberByPanel(pnlid);
            if (useris <= 0)
                return;
            int value = pres ? 1 : 0;
            using (IDbConnection cn = CreateConnection("UpdatePreserveEventNumberByPanel"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = string.Format("UPDATE tblPanel SET bProtectEventNum={0} WHERE IdPanel={1};", value, pnlid);
                    cm.ExecuteNonQuery();
                }
            }
            BasePanelInfo pnl = GetPanelsById(pnlid);
            base.RaiseEntityChanged(pnl, EntityType.EventNum, EntityAction.Update, true);
        }

        /// <summary>
        /// Turns on protection, in one statement and without events, for every panel on a network
        /// whose eAcType column is 0 and whose bVersionOK is 1.
        /// </summary>
        internal void UpdatePreserveEventNumberTrue()
        {
            using (IDbConnection cn = CreateConnection("UpdatePreserveEventNumberTrue"))
            {
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandText = string.Format(@"UPDATE tblPanel SET bProtectEventNum=1 WHERE IdPanel IN(SELECT tblPanel.IdPanel FROM tblNetworks INNER JOIN tblPanel ON tblNetworks.IdNetwork = tblPanel.IdNetwork WHERE (tblNetworks.eAcType = 0 AND bVersionOK=1))");

                    cm.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Writes only MCU_Type as its byte value; no event is raised.
        /// </summary>
        public void UpdatePanelAC825MCUOnly(int panelId, MCU_Type_AC825 mCU_Type_AC825)
        {
            using (IDbConnection cn = CreateConnection("UpdatePanelAC825MCUOnly"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = string.Format("UPDATE tblPanel SET MCU_Type={0} WHERE IdPanel={1}", (Byte)mCU_Type_AC825, panelId);
                    cm.ExecuteNonQuery();
                }
            }

        }

        /// <summary>
        /// Writes bCurrentUserCount through its stored procedure, then reloads the panel and raises
        /// Update.
        /// </summary>
        internal void UpdatePanelCurrentUserCount(int IdPanel, bool count)
        {
            using (IDbConnection cn = CreateConnection("UpdatePanelCurrentUserCount"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = "spUpdatePanelCurrentUserCount";
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Parameters.Add(CreateParameter("@IdPanel", IdPanel));
                    cm.Parameters.Add(CreateParameter("@bCurrentUserCount", count));
                    cm.ExecuteNonQuery();
                }
            }
            BasePanelInfo pnl = GetPanelsById(IdPanel);
            RaiseEntityChanged(pnl, EntityAction.Update, true);
        }

        /// <summary>
        /// Stores the event number and full-upload count through spUpdatePanelEventNum. When
        /// protection is active nothing is written and no event is raised; otherwise an
        /// EventNum-typed Update follows.
        /// </summary>
        public void UpdateEventNum(int pnlid, int evntnum, int fullupload)
        {
            if (GetIfPreserveEventNumberByPanel(pnlid) > 0)
                return;

            using (IDbConnection cn = CreateConnection("UpdateEventNum"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = "spUpdatePanelEventNum";
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Parameters.Add(CreateParameter("@IdPanel", pnlid));
                    cm.Parameters.Add(CreateParameter("@iEventNum", evntnum));
                    cm.Parameters.Add(CreateParameter("@iFullUpload", fullupload));
                    cm.ExecuteNonQuery();
                }
            }

            BasePanelInfo pnl = GetPanelsById(pnlid);
            base.RaiseEntityChanged(pnl, EntityType.EventNum, EntityAction.Update, true);
        }

        /// <summary>
        /// Writes many event numbers, keyed by panel ID, in one transaction with a single prepared
        /// command whose parameter values change per entry. The full-upload value is 0 for every
        /// entry, and the protection flag is not consulted. The connection is cast to
        /// SqlConnection, so it must be a SQL Server connection. An exception before Commit leaves
        /// the transaction uncommitted, and disposing it rolls the writes back.
        /// </summary>
        public void MassUpdateEventNum(Dictionary<int, int> dct)
        {
            using (SqlConnection cn = (SqlConnection)CreateConnection("MassUpdateEventNum"))
            {
                using (SqlTransaction trans = cn.BeginTransaction())
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.Transaction = trans;
                        cm.CommandText = "spUpdatePanelEventNum";
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.Parameters.Add(new SqlParameter("@IdPanel", SqlDbType.Int));
                        cm.Parameters.Add(new SqlParameter("@iEventNum", SqlDbType.Int));
                        cm.Parameters.Add(CreateParameter("@iFullUpload", 0));
                        cm.Prepare();
                        foreach (var kvp in dct)
                        {
                            // Parameters are addressed by position, so they must stay in the order
                            // added above: @IdPanel, @iEventNum, @iFullUpload.
                            cm.Parameters[0].Value = kvp.Key;
                            cm.Parameters[1].Value = kvp.Value;
                            cm.ExecuteNonQuery();
                        }
                        trans.Commit();
                    }
                }
            }
            // Events are raised only after the commit, and only for the panels GetPanelsByIds can
            // still load.
            var pnls = GetPanelsByIds(dct.Keys);
            if (pnls != null)
            {
                foreach (var pnl in pnls)
                {
                    base.RaiseEntityChanged(pnl, EntityType.EventNum, EntityAction.Update, true);
                }
            }
        }

        /// <summary>
        /// Writes only iFullUploadNum, with the Equal filter built for that column passed as the
        /// SET part, and ignores protection. An EventNum-typed Update follows.
        /// </summary>
        public void UpdateEventNum(int pnlid, int fullupload)
        {
            using (IDbConnection cn = CreateConnection("UpdateEventNum"))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = CreateUPDATEExpr("tblPanel", FilterBuilder("IdPanel", pnlid, OperatorsEnum.Equal),
                        FilterBuilder("iFullUploadNum", fullupload, OperatorsEnum.Equal));
                    cm.ExecuteNonQuery();
                }
            }
            BasePanelInfo pnl = GetPanelsById(pnlid);
            base.RaiseEntityChanged(pnl, EntityType.EventNum, EntityAction.Update, true);
        }

        /// <summary>
        /// Writes only dtPanelClock through a one-entry column map; no event is raised.
        /// </summary>
        public void UpdatePanelClock(int pnlid, DateTime dtPanelClock)
        {
            using (IDbConnection cn = CreateConnection("UpdatePanelClock"))
            {
                using (cn.CreateCommand())
                {
                    string tflt = FilterBuilder("IdPanel", pnlid, OperatorsEnum.Equal);
                    System.Collections.Hashtable ht = new System.Collections.Hashtable();
                    AddObj2Hash(ht, "dtPanelClock", dtPanelClock);
                    string sqlCmd = CreateUPDATEExpr("tblPanel", tflt, ht);
                    CreateCommand(sqlCmd, cn).ExecuteNonQuery();
                }
            }
        }

        public void FirmwareUpdatePanel(BasePanelInfo panel, string firmware, int[] extIds, string frmVer)
        {
        }

        public void StartFullUpload(BasePanelInfo pnl) { }
        public void StartFullUploadFromDate(BasePanelInfo pnl, DateTime from) { }
        public void StartFullUploadFromIndex(BasePanelInfo pnl, int from) { }

        /// <summary>
        /// Replaces each extension in the dictionary with the 825 panel of its network, found at
        /// hardware address Ac825PanelInfo.IdHardware825. Looping over a ToArray snapshot allows
        /// the dictionary to change inside the loop. Two extensions on one network add the 825
        /// once. For example, {5: extension on network 2} becomes {ID of network 2's 825: that
        /// panel}.
        /// </summary>
        internal void ReplaceExtentionToAc825(Dictionary<int, BasePanelInfo> pnls)
        {
            var ext = pnls.Values
                .Where((p) => p is PanelExt825Info)
                .ToArray();
            foreach (var itEach in ext)
            {
                BasePanelInfo pnlac = BaseDB<PanelsDB>.Instance.GetPanelByHardware(itEach.IdNetwork, Ac825PanelInfo.IdHardware825);
                if (!pnls.Keys.Contains(pnlac.ID))
                {
                    pnls.Add(pnlac.ID, pnlac);
                }
                pnls.Remove(itEach.ID);
            }
        }

        /// <summary>
        /// Queues an extension search request for every enabled panel, with 825 panels first, then
        /// legacy panels, then extensions, passing each panel's hardware address. GetPanels runs
        /// once, and the three Where calls filter that one array.
        /// </summary>
        internal void InitPanelsAfterImportDatabase()
        {
            var pnls = GetPanels().Where((pnl) => pnl.bEnabled == true);
            foreach (var p in pnls.Where((p) => p is Ac825PanelInfo))
            {
                BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(p.IdNetwork, p.ID, AC215Commands.s900_Req_ExtensionSearch, p.IdHardware, 0, 0));
            }
            foreach (var p in pnls.Where((p) => p is PanelInfo))
            {
                BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(p.IdNetwork, p.ID, AC215Commands.s900_Req_ExtensionSearch, p.IdHardware, 0, 0));
            }
            foreach (var p in pnls.Where((p) => p is PanelExt825Info))
            {
                BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(p.IdNetwork, p.ID, AC215Commands.s900_Req_ExtensionSearch, p.IdHardware, 0, 0));
            }

        }

        #endregion

        #region Delete
        /// <summary>
        /// Removes a panel and everything tied to it. Dependent rows in other tables go first, then
        /// the tblPanel row, then its events under a 300-second timeout whose failure is only
        /// logged, then the licence readers and hard components. A success message is logged only
        /// when the row was deleted and component cleanup succeeded; every other outcome logs a
        /// failure. Delete is raised only when the panel row was removed. Null input does nothing.
        /// </summary>
        public void DeletePanel(BasePanelInfo panel)
        {
            if (panel == null)
                return;
            int count = 0;
            try
            {
                if (panel is PanelExt825Info)
                {
                    // Interlock groups are removed only for extension panels.
                    BaseDB<InterlockGroupDB>.Instance.DeleteInterlockGroupsByPanel(panel);
                }
                BaseDB<AccReaderTZDB>.Instance.DeleteAccReaderTZByPanel(panel.ID);
                BaseDB<PanelFilterDB>.Instance.DeleteFilterByPanel(panel.ID, false, new List<DownloadInfo>());
                BaseDB<DownloadDB>.Instance.DeleteDownloadByPanel(panel.ID);
                BaseDB<CameraVallaFenDB>.Instance.DeleteCameraVallaFenByPanel(panel.ID);
                BaseDB<EventFilterDB>.Instance.DeleteEventFilterByPanel(panel.ID);
                BaseDB<StatusMapsDB>.Instance.DeleteStatusMapItem(panel.ID, eEntityType.SmItemPanel);
                BaseDB<GlobalAntipReaderDB>.Instance.DeleteReadersByPanel(panel.ID);
                BaseDB<SlotDB>.Instance.DeleteSlotCardByPanel(panel.ID);
                BaseDB<SlotDB>.Instance.DeleteSlotUserByPanel(panel.ID);
                BaseDB<UserStatusDB>.Instance.DeleteUserStatusByPanel(panel.ID);

                BaseDB<HLXACLinkDB>.Instance.DeleteHLXACLinkInfosByPanel(panel.ID);
                BaseDB<LinksPanelDB>.Instance.DeleteLinksPanelByPanel(panel.ID);

                using (IDbConnection cn = CreateConnection("DeletePanel"))
                {
                    using (IDbCommand cm = cn.CreateCommand())
                    {
                        // Parameterised delete; the same command object is reused for the events
                        // delete below, with only its text and timeout changed.
                        cm.CommandText = "DELETE FROM tblPanel WHERE IdPanel=@IdPanel;";
                        cm.Parameters.Add(CreateParameter("@IdPanel", panel.ID));
                        count = cm.ExecuteNonQuery();

                        try
                        {
                            cm.CommandText = "DELETE FROM tblEvents WHERE IdPanel=@IdPanel;";
                            cm.CommandTimeout = 300;
                            cm.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            RILCommonDebug.ErrorLog(ex, true, "DeletePanel");
                        }

                    }
                }
                // The licence count is lowered whenever execution reaches here, even when no panel
                // row was deleted.
                Intellilock.RemoveReaders(ReaderInfo.ReadersPerPanel(panel.wACType));
                if ((count > 0) && DeletePanelHardComponents(panel.ID))
                    BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strDelete, Strings.GetEngByName("strDelete"), Strings.strPanel, Strings.GetEngByName("strPanel"), panel.tDesc, panel.tDesc, 0, "AxTraxNG", 0, Strings.strServer, Strings.strSucceed, Strings.GetEngByName("strSucceed"));
                else
                    BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strDelete, Strings.GetEngByName("strDelete"), Strings.strPanel, Strings.GetEngByName("strPanel"), panel.tDesc, panel.tDesc, panel.ID, "AxTraxNG", 0, Strings.strServer, Strings.strFailed, Strings.GetEngByName("strFailed"));
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true, "DeletePanel");
                BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strDelete, Strings.GetEngByName("strDelete"), Strings.strPanel, Strings.GetEngByName("strPanel"), panel.tDesc, panel.tDesc, panel.ID, "AxTraxNG", 0, Strings.strServer, Strings.strFailed, Strings.GetEngByName("strFailed"));
            }
            if (count > 0)
                RaiseEntityChanged(panel, EntityAction.Delete, false);
        }

        /// <summary>
        /// Deletes readers, access-timezone rows cleared by ClearInvalidAccReaderTZ, doors, inputs
        /// and outputs with their mappings (sending nothing to the panel) and cameras. On any
        /// exception it logs and returns false; deletions made before the failure remain.
        /// </summary>
        private bool DeletePanelHardComponents(int panelID)
        {
            try
            {
                BaseDB<ReaderDB>.Instance.DeleteReaderByPanel(panelID);
                BaseDB<AccReaderTZDB>.Instance.ClearInvalidAccReaderTZ();
                DoorInfo[] doors = BaseDB<DoorsDB>.Instance.GetDoorsByPanel(panelID);
                BaseDB<DoorsDB>.Instance.DeleteDoorByPanel(doors, panelID);
                RemoveInputOutput(panelID, false, new List<DownloadInfo>());
                BaseDB<CameraVallaFenDB>.Instance.DeleteCameraVallaFenByPanel(panelID);
                return true;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true, "DeletePanelHardComponents");
                return false;
            }
        }

        /// <summary>
        /// Compares the stored panel with the incoming one and removes the extra board components.
        /// Board outputs and inputs go when the stored board has any, readers when the incoming
        /// default reader list is shorter, and doors when the incoming door count is smaller. The
        /// panel is then disabled and written, and the reloaded record is returned, or null if it
        /// is not a PanelInfo. On an exception the input object is returned after logging.
        /// </summary>
        public PanelInfo DeletePanelBoard(PanelInfo panelInfo)
        {
            try
            {
                BasePanelInfo prevpanel = GetPanelsById(panelInfo.ID);
                RILCommonDebug.DBG(string.Format("Delete Board {0}  from {1} #{2} started", prevpanel.wIODOBoardExist.ToString(), panelInfo.tDesc, panelInfo.ID));
                if ((InOutInfo.OutputsNumber(prevpanel.wIODOBoardExist) > 0)) { BaseDB<OutputDB>.Instance.DeleteOutputsBoard(panelInfo); }
                if ((InOutInfo.InputsNumber(prevpanel.wIODOBoardExist) > 0)) { BaseDB<InputDB>.Instance.DeleteInputsBoard(panelInfo); }
                if (ReaderInfo.GetReadersDefault(panelInfo).Length < ReaderInfo.GetReadersDefault(prevpanel).Length) { BaseDB<ReaderDB>.Instance.DeleteReadersBoard(panelInfo); }
                if (DoorInfo.DoorLenAC215_425(panelInfo) < DoorInfo.DoorLenAC215_425(prevpanel as PanelInfo)) { BaseDB<DoorsDB>.Instance.DeleteDoorsBoard(panelInfo); }

                panelInfo.bEnabled = false;
                panelInfo.wStatus = (int)ePanelStatus.Disabled;
                UpdatePanelOnly(panelInfo);
                RILCommonDebug.DBG(string.Format("Delete Board {0}  from {1} #{2} completed", prevpanel.wIODOBoardExist.ToString(), panelInfo.tDesc, panelInfo.ID));
                return GetPanelsById(panelInfo.ID) as PanelInfo;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true, "DeletePanelBoard");
                return panelInfo;
            }
        }

        #endregion

        /// <summary>
        /// Empty constructor; instances are reached through BaseDB&lt;PanelsDB&gt;.Instance, as
        /// ReplaceExtentionToAc825 shows.
        /// </summary>
        public PanelsDB() { }
     }
}
#endregion
