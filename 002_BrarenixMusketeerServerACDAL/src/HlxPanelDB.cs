/*
 * Loads, saves and deletes alarm-panel records in tblHlxPanel, turning rows of ViewHlxPanel into
 * HLX20PanelInfo or HLX40PanelInfo objects and turning those objects back into column/value
 * hashtables for INSERT and UPDATE. A read first fills the panel's own columns, then attaches each
 * sub-part (automation, messages, zones, enrollment, security, communication) through the sibling
 * Hlx*DB classes, either from the same reader row or by extra lookups keyed on the panel ID.
 * Insert, full update and delete write the main row and then walk the same sub-parts in a fixed
 * order before raising an entity-changed notification. Each public method opens its own connection
 * and frees it in a finally block. Narrow update methods rewrite only a few columns and raise a
 * hidden update.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    #region HlxPanelDB

    public sealed class HlxPanelDB : BaseDB<HlxPanelDB>, IHlxPanel, IGeneralCComm, IACComm
    {
        /// <summary>
        /// Upper bound handed to GetID when GetFreeID looks for an unused PanelId in tblHlxPanel.
        /// </summary>
        private const int cMaxId = 10000000;

        /// <summary>
        /// Builds the bare panel object from the current reader row without any sub-parts. The
        /// panel type column picks the concrete class, with HLX20 passed as the default; any other
        /// type value makes the method return null before any other column is read.
        /// </summary>
        private static AbstractHlxPanelInfo FillHlxPanelWithDataReader(IDataReader dr)
        {
            AbstractHlxPanelInfo info;
            // The (byte) cast unboxes, so the reader item must be boxed as a byte; an int in that
            // slot would throw InvalidCastException rather than convert.
            switch ((eHLXPanelType)(byte)GetDataReaderItem(dr, "eHlxPanelType", (byte)eHLXPanelType.HLX20, true))
            {
                case eHLXPanelType.HLX20:
                    info = new HLX20PanelInfo();
                    break;
                case eHLXPanelType.HLX40:
                    // bWithCP01 exists only on the HLX40 model, so it is read only in this branch
                    // and written back only for HLX40 in FillHlxPanelToHashTable.
                    info = new HLX40PanelInfo() { bWithCP01 = (bool)GetDataReaderItem(dr, "bWithCP01", false, true) };
                    break;
                default:
                    return null;
            }
            info.ID = (int)GetDataReaderItem(dr, "PanelId", 0, true);
            // The type column is read a second time here so the stored value sits on the object as
            // well as deciding its class.
            info.eHLXPanelType = (eHLXPanelType)(byte)GetDataReaderItem(dr, "eHlxPanelType", (byte)eHLXPanelType.HLX20, true);
            info.tDesc = (string)GetDataReaderItem(dr, "tDesc", string.Empty, true);
            info.tOwnerName = (string)GetDataReaderItem(dr, "tOwnerName", string.Empty, true);
            info.tOwnerPhone = (string)GetDataReaderItem(dr, "tOwnerPhone", string.Empty, true);
            info.tOwnerMobile = (string)GetDataReaderItem(dr, "tOwnerMobile", string.Empty, true);
            info.tOwnerAddress = (string)GetDataReaderItem(dr, "tOwnerAddress", string.Empty, true);
            info.tFWVersion = (string)GetDataReaderItem(dr, "tFWVersion", string.Empty, true);
            info.fDBVersion = (double)GetDataReaderItem(dr, "fDBVersion", 0.0, true);
            // Only the two classes above can reach this point, so the else branch is always HLX40.
            // FillHlxPanel later replaces securityInfo with a freshly read object and repeats this
            // Localization copy onto it.
            if (info is HLX20PanelInfo)
            {
                (info as HLX20PanelInfo).securityInfo.Localization = info.Localization;
            }
            else
            {
                (info as HLX40PanelInfo).securityInfo.Localization = info.Localization;
            }
            info.eDateFormat = (eDateFormat)(byte)GetDataReaderItem(dr, "eDateFormat", (byte)eDateFormat.DD_MM_YY, true);
            info.eTimeFormat = (eTimeFormat)(byte)GetDataReaderItem(dr, "eTimeFormat", (byte)eTimeFormat.AM_PM, true);
            info.tInstallerCode = (string)GetDataReaderItem(dr, "tInstallerCode", string.Empty, true);
            info.tInstallerCodeOld = (string)GetDataReaderItem(dr, "tInstallerCodeOld", string.Empty, true);
            // A missing network type reads as Serial, which is the branch IsAddressUnique then
            // uses to match on iPort alone.
            info.wType = (eHlxNetworkType)(byte)GetDataReaderItem(dr, "wType", (byte)eHlxNetworkType.Serial, true);
            // The four octets of the address, wIp1 through wIp4.
            info.wIp = Enumerable.Range(1, 4).Select(i => (byte)GetDataReaderItem(dr, "wIp" + i.ToString(), (byte)0, true)).ToList();

            // A missing SiteId reads as 1, not 0.
            info.SiteId = (int)GetDataReaderItem(dr, "SiteId", 1, true);

            info.iPort = (int)GetDataReaderItem(dr, "iPort", 0, true);
            info.iSpeed = (int)GetDataReaderItem(dr, "iSpeed", 0, true);
            // AuthCode is stored as an int and kept on the object as uppercase hex text; for
            // example the default 1234 becomes "4D2", and FillHlxPanelToHashTable parses "4D2"
            // back to 1234.
            info.strAuthCode = ((int)GetDataReaderItem(dr, "AuthCode", 1234, true)).ToString("X"); //hex to string 
            info.bEnabled = (bool)GetDataReaderItem(dr, "bEnabled", false, true);
            info.bPooling = (bool)GetDataReaderItem(dr, "bPooling", false, true);
            // A missing status reads as Disconnected.
            info.wStatus = (byte)GetDataReaderItem(dr, "wStatus", (byte)eHlxStatus.Disconnected, true);
            return info;
        }
        /// <summary>
        /// Reverse of FillHlxPanelWithDataReader: maps the panel's own fields onto column-name keys
        /// for CreateINSERTExpr and CreateUPDATEExpr. Sub-parts such as zones or security are not
        /// included; the callers write those through the sibling DB classes.
        /// </summary>
        private static Hashtable FillHlxPanelToHashTable(AbstractHlxPanelInfo hlxpnl)
        {
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "PanelId", hlxpnl.ID);
            AddObj2Hash(ht, "tDesc", hlxpnl.tDesc);
            AddObj2Hash(ht, "tOwnerName", hlxpnl.tOwnerName);
            AddObj2Hash(ht, "tOwnerPhone", hlxpnl.tOwnerPhone);
            AddObj2Hash(ht, "tOwnerMobile", hlxpnl.tOwnerMobile);
            AddObj2Hash(ht, "tOwnerAddress", hlxpnl.tOwnerAddress);
            AddObj2Hash(ht, "tFWVersion", hlxpnl.tFWVersion);
            AddObj2Hash(ht, "fDBVersion", hlxpnl.fDBVersion);
            AddObj2Hash(ht, "eDateFormat", hlxpnl.eDateFormat);
            AddObj2Hash(ht, "eTimeFormat", hlxpnl.eTimeFormat);
            AddObj2Hash(ht, "tInstallerCode", hlxpnl.tInstallerCode);
            AddObj2Hash(ht, "tInstallerCodeOld", hlxpnl.tInstallerCodeOld);
            AddObj2Hash(ht, "wType", hlxpnl.wType);
            AddObj2Hash(ht, "wStatus", hlxpnl.wStatus);
            AddObj2Hash(ht, "bEnabled", hlxpnl.bEnabled);
            AddObj2Hash(ht, "bPooling", hlxpnl.bPooling);

            // The octet columns wIp1 to wIp4 are added only when the list holds exactly four
            // bytes; with any other count all four are left out of the table.
            if (hlxpnl.wIp.Count == 4)
            {
                for (int i = 0; i < 4; i++)
                {
                    AddObj2Hash(ht, "wIp" + (i + 1).ToString(), hlxpnl.wIp[i]);
                }
            }
            AddObj2Hash(ht, "iPort", hlxpnl.iPort);
            AddObj2Hash(ht, "SiteId", hlxpnl.SiteId);
            AddObj2Hash(ht, "eHLXPanelType", hlxpnl.eHLXPanelType);
            AddObj2Hash(ht, "iSpeed", hlxpnl.iSpeed);
            // Undoes the hex formatting from the read side; text that is not valid hex, including
            // an empty string, makes int.Parse throw FormatException before any SQL is built.
            AddObj2Hash(ht, "AuthCode", int.Parse(hlxpnl.strAuthCode, System.Globalization.NumberStyles.HexNumber));
            if (hlxpnl is HLX40PanelInfo)
            {
                AddObj2Hash(ht, "bWithCP01", (hlxpnl as HLX40PanelInfo).bWithCP01);
            }
            return ht;
        }

        /// <summary>
        /// Full read of one panel: the base columns first, then every sub-part. The order matters,
        /// because the lookups by info.ID and the FillPGM call with info.ZoneNumber need the base
        /// fields already set. Parts named Fill...WithDataReader come from the same row dr, while
        /// GetHlxZoneInfosByPanelId, GetHlxAutoArmingInfos and GetHlxPrivateReportingInfo run their
        /// own queries by panel ID.
        /// </summary>
        private static AbstractHlxPanelInfo FillHlxPanel(IDataReader dr)
        {
            AbstractHlxPanelInfo info = FillHlxPanelWithDataReader(dr);

            info.autoSettingsInfo = HlxAutomationSettingsDB.FillHlxAutomationSettingsWithDataReader(dr);
            // Called for its effect on autoSettingsInfo; it uses the zone count taken from the
            // panel just read.
            HlxAutomationSettingsDB.Instance.FillPGM(info.autoSettingsInfo, info.ZoneNumber);
            info.messageInfo = HlxMessageDB.FillHlxMessageWithDataReader(dr);
            // HLX20 branch: zones are fetched as HlxZone20Info and widened to HlxZoneInfo, and
            // enrollment, security and delays are cast to their 20-specific types, so an object of
            // another type from those fillers throws InvalidCastException.
            if (info is HLX20PanelInfo)
            {
                (info as HLX20PanelInfo).ZoneInfo = HlxZoneDB.Instance.GetHlxZoneInfosByPanelId<HlxZone20Info>(info.ID, info.ZoneNumber).ToList<HlxZoneInfo>();
                (info as HLX20PanelInfo).enrollmentInfo = (Enrollment20Info)HlxEnrollmentDB.FillHlxEnrollmentWithDataReader(dr);
                // GetRfIDs fills the enrollment object in place; its return value, if any, is not
                // used.
                HlxEnrollmentDB.Instance.GetRfIDs((info as HLX20PanelInfo).enrollmentInfo);
                (info as HLX20PanelInfo).securityInfo = (HlxGeneralSecurity20Info)HlxGeneralSecurityDB.FillHlxGeneralSecurityWithDataReader(dr);
                (info as HLX20PanelInfo).securityInfo.delaysInfo = (HlxDelays20Info)HlxDelaysDB.FillHlxDelaysWithDataReader(dr);
                (info as HLX20PanelInfo).securityInfo.autoArming = HlxAutoArmingDB.Instance.GetHlxAutoArmingInfos(info.ID).ToList();
                (info as HLX20PanelInfo).securityInfo.sirens = HlxSirensDB.FillHlxSirensWithDataReader(dr);
                (info as HLX20PanelInfo).securityInfo.Localization = info.Localization;
                (info as HLX20PanelInfo).securityInfo.ExtendedOption = HlxExtendedOptionDB.FillHlxExtendedOptionWithDataReader(dr);
                (info as HLX20PanelInfo).commInfo = (HlxCommunicationInfo)HlxCommunicationDB.FillHlxCommunicationWithDataReader(dr);
                (info as HLX20PanelInfo).commInfo.GPRSSettings = HlxGprsDB.FillHlxGprsWithDataReader(dr);
                (info as HLX20PanelInfo).commInfo.PrivateReporting = HlxPrivateReportingDB.Instance.GetHlxPrivateReportingInfo(info.ID, eHlxReportingType.Private);
                (info as HLX20PanelInfo).commInfo.PagerReporting = HlxPrivateReportingDB.Instance.GetHlxPrivateReportingInfo(info.ID, eHlxReportingType.Pager);
                (info as HLX20PanelInfo).commInfo.CentralStation = HlxCentralStationDB.FillHlxCentralStationWithDataReader(dr);
                // GetCSDetails completes the CentralStation object in place, after it has been
                // read from the row.
                HlxCentralStationDB.Instance.GetCSDetails((info as HLX20PanelInfo).commInfo.CentralStation);
                (info as HLX20PanelInfo).commInfo.Miscellaneous = HlxMiscellaneousDB.FillHlxMiscellaneousWithDataReader(dr);
            }
            else if (info is HLX40PanelInfo)
            {
                (info as HLX40PanelInfo).ZoneInfo = HlxZoneDB.Instance.GetHlxZoneInfosByPanelId<HlxZoneInfo>(info.ID, info.ZoneNumber).ToList();
                (info as HLX40PanelInfo).enrollmentInfo = (Enrollment40Info)HlxEnrollmentDB.FillHlxEnrollmentWithDataReader(dr);
                HlxEnrollmentDB.Instance.GetRfIDs((info as HLX40PanelInfo).enrollmentInfo);
                (info as HLX40PanelInfo).securityInfo = HlxGeneralSecurityDB.FillHlxGeneralSecurityWithDataReader(dr);
                (info as HLX40PanelInfo).securityInfo.delaysInfo = (HlxDelays40Info)HlxDelaysDB.FillHlxDelaysWithDataReader(dr);
                (info as HLX40PanelInfo).securityInfo.autoArming = HlxAutoArmingDB.Instance.GetHlxAutoArmingInfos(info.ID).ToList();
                (info as HLX40PanelInfo).securityInfo.sirens = HlxSirensDB.FillHlxSirensWithDataReader(dr);
                (info as HLX40PanelInfo).securityInfo.Localization = info.Localization;
                (info as HLX40PanelInfo).securityInfo.ExtendedOption = HlxExtendedOptionDB.FillHlxExtendedOptionWithDataReader(dr);
                (info as HLX40PanelInfo).commInfo = (HlxCommunicationInfo)HlxCommunicationDB.FillHlxCommunicationWithDataReader(dr);
                (info as HLX40PanelInfo).commInfo.GPRSSettings = HlxGprsDB.FillHlxGprsWithDataReader(dr);
                (info as HLX40PanelInfo).commInfo.PrivateReporting = HlxPrivateReportingDB.Instance.GetHlxPrivateReportingInfo(info.ID, eHlxReportingType.Private);
                (info as HLX40PanelInfo).commInfo.PagerReporting = HlxPrivateReportingDB.Instance.GetHlxPrivateReportingInfo(info.ID, eHlxReportingType.Pager);
                (info as HLX40PanelInfo).commInfo.CentralStation = HlxCentralStationDB.FillHlxCentralStationWithDataReader(dr);
                HlxCentralStationDB.Instance.GetCSDetails((info as HLX40PanelInfo).commInfo.CentralStation);
                (info as HLX40PanelInfo).commInfo.Miscellaneous = (HlxMiscellaneous40Info)HlxMiscellaneousDB.FillHlxMiscellaneousWithDataReader(dr);
            }
            return info;
        }

        #region ILocalCMsg Members

        /// <summary>
        /// The lastInterface argument is ignored; the result is the same as GetFreeID().
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        #endregion

        #region IHlxPanel Members

        /// <summary>
        /// Asks GetID for an unused PanelId in tblHlxPanel, bounded by cMaxId.
        /// </summary>
        public int GetFreeID()
        {
            return GetID("tblHlxPanel", "PanelId", cMaxId, "", false);
        }

        /// <summary>
        /// Returns every panel in ViewHlxPanel, each fully loaded through FillHlxPanel, or an empty
        /// array when there are no rows. The reader is closed and the connection freed even when a
        /// fill throws part way through.
        /// </summary>
        public AbstractHlxPanelInfo[] GetHlxPanelInfos()
        {
            IDbConnection oConn = CreateConnection("GetHlxPanelInfos");
            string sqlstr = CreateSELECTExpr("ViewHlxPanel");
            IDbCommand command = CreateCommand(sqlstr, oConn);
            List<AbstractHlxPanelInfo> deviceList = new List<AbstractHlxPanelInfo>();
            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    deviceList.Add(FillHlxPanel(dr));
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(oConn);
            }
            return deviceList.ToArray();
        }

        /// <summary>
        /// True when tblHlxPanel holds at least one row, counted through BackupDB rather than this
        /// class's own connection.
        /// </summary>
        public bool GetIfHLXPanels()
        {
            return BackupDB.Instance.GetTableRowNum("tblHlxPanel") > 0;
        }

        /// <summary>
        /// Returns the fully loaded panel whose PanelId equals id, or null when no row matches;
        /// only the first matching row is read.
        /// </summary>
        public AbstractHlxPanelInfo GetHlxPanelInfo(int id)
        {
            IDbConnection oConn = CreateConnection("GetHlxPanelInfo");
            string sqlfilter = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string sqlstr = CreateSELECTExpr("ViewHlxPanel", sqlfilter);
            IDbCommand command = CreateCommand(sqlstr, oConn);
            AbstractHlxPanelInfo dev = null;
            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    dev = FillHlxPanel(dr);
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(oConn);
            }
            return dev;
        }

        /// <summary>
        /// Passes iPort both as the serial port and as the TCP port, so the same column is compared
        /// whichever network type the panel has. Cross-table checks against other devices are
        /// switched on.
        /// </summary>
        public bool IsHLXAddressUnique(AbstractHlxPanelInfo info)
        {
            return IsAddressUnique(info.ID, info.wType, info.iPort, info.iPort, info.wIp.ToArray(), true);
        }

        /// <summary>
        /// Counts the other panels in tblHlxPanel that already use the same address. PanelId
        /// &lt;&gt; id keeps a panel from clashing with its own stored row when it is edited.
        /// Serial compares iPort and type; TCPIP compares type, each octet and iPort, e.g. ip
        /// {10,0,0,5}, port 5000 gives PanelId&lt;&gt;id AND wType=TCPIP AND wIp1=10 AND wIp2=0 AND
        /// wIp3=0 AND wIp4=5 AND iPort=5000. For any other type only the PanelId filter applies.
        /// </summary>
        internal bool IsAddressUnique(int id, eHlxNetworkType nettype, int comport, int port, byte[] ip, bool checknet = false)
        {
            IDbConnection oConn = CreateConnection("IsAddressUnique");
            string sqlfilter = FilterBuilder("PanelId", id, OperatorsEnum.NotEqual);
            switch (nettype)
            {
                case eHlxNetworkType.Serial:
                    sqlfilter = FilterBuilderConcat(sqlfilter, "iPort", comport, OperatorsEnum.Equal);
                    sqlfilter = FilterBuilderConcat(sqlfilter, "wType", eHlxNetworkType.Serial, OperatorsEnum.Equal);
                    break;
                case eHlxNetworkType.TCPIP:
                    sqlfilter = FilterBuilderConcat(sqlfilter, "wType", eHlxNetworkType.TCPIP, OperatorsEnum.Equal);
                    for (int i = 0; i < ip.Length; i++)
                    {
                        sqlfilter = FilterBuilderConcat(sqlfilter, "wIp" + (i + 1).ToString(), ip[i], OperatorsEnum.Equal);
                    }
                    sqlfilter = FilterBuilderConcat(sqlfilter, "iPort", port, OperatorsEnum.Equal);
                    break;
            }
            string sqlstr = CreateSELECTCOUNTExpr("tblHlxPanel", sqlfilter);
            try
            {
                // A null count is read as 0. The result is true only with no matching panel row;
                // when checknet is set, NetworksDB and HikVisionServerDB must also report the
                // address unused. Those two are queried only when the local count is zero, because
                // && short-circuits. The enum cast to eNetworkType converts by numeric value.
                return (((int?)CreateCommand(sqlstr, oConn).ExecuteScalar()) ?? 0) == 0 &&
                    (!checknet || NetworksDB.Instance.IsAddressUnique(0, (eNetworkType)nettype, comport, port, ip, false) && HikVisionServerDB.Instance.IsAddressUnique(0, ip, port));
            }
            finally
            {
                FreeConnection(oConn);
            }
        }
        /// <summary>
        /// Takes a fresh PanelId before the hashtable is built, so the INSERT carries the new ID
        /// and the caller's object is updated with it. Sub-parts are written only when the main
        /// INSERT reports an affected row. When it reports none, the method returns null without
        /// writing sub-parts or raising a notification.
        /// </summary>
        public AbstractHlxPanelInfo InsertHlxPanelInfo(AbstractHlxPanelInfo pnl)
        {
            IDbConnection oConn = CreateConnection("InsertHlxPanelInfo");
            pnl.ID = GetFreeID();
            string sqlstr = CreateINSERTExpr("tblHlxPanel", FillHlxPanelToHashTable(pnl), false);
            try
            {
                if (CreateCommand(sqlstr, oConn).ExecuteNonQuery() > 0)
                {
                    HlxAutomationSettingsDB.Instance.InsertHlxAutomationSettingsInfo(pnl.autoSettingsInfo);
                    HlxMessageDB.Instance.InsertHlxMessageInfo(pnl.messageInfo);
                    if (pnl is HLX20PanelInfo)
                    {
                        // ZoneInfo is recast element by element to HlxZoneInfo for the shared zone
                        // insert, so every element must be an HlxZoneInfo or Cast throws.
                        HlxZoneDB.Instance.InsertHlxZoneInfos((pnl as HLX20PanelInfo).ZoneInfo.Cast<HlxZoneInfo>().ToArray());
                        HlxEnrollmentDB.Instance.InsertHlxEnrollmentInfo((pnl as HLX20PanelInfo).enrollmentInfo);
                        HlxDelaysDB.Instance.InsertHlxDelaysInfo((pnl as HLX20PanelInfo).securityInfo.delaysInfo);
                        HlxAutoArmingDB.Instance.InsertHlxAutoArmingInfos((pnl as HLX20PanelInfo).securityInfo.autoArming.ToArray());
                        HlxSirensDB.Instance.InsertHlxSirensInfo((pnl as HLX20PanelInfo).securityInfo.sirens);
                        HlxGeneralSecurityDB.Instance.InsertHlxGeneralSecurityInfo((pnl as HLX20PanelInfo).securityInfo);
                        HlxExtendedOptionDB.Instance.InsertHlxExtendedOptionInfo((pnl as HLX20PanelInfo).securityInfo.ExtendedOption);
                        HlxCommunicationDB.Instance.InsertHlxCommunicationInfo((pnl as HLX20PanelInfo).commInfo);
                        HlxGprsDB.Instance.InsertHlxGprsInfo((pnl as HLX20PanelInfo).commInfo.GPRSSettings);
                        HlxPrivateReportingDB.Instance.InsertHlxPrivateReportingInfo((pnl as HLX20PanelInfo).commInfo.PrivateReporting, eHlxReportingType.Private);
                        HlxPrivateReportingDB.Instance.InsertHlxPrivateReportingInfo((pnl as HLX20PanelInfo).commInfo.PagerReporting, eHlxReportingType.Pager);
                        HlxCentralStationDB.Instance.InsertHlxCentralStationInfo((pnl as HLX20PanelInfo).commInfo.CentralStation);
                        HlxMiscellaneousDB.Instance.InsertHlxMiscellaneousInfo((pnl as HLX20PanelInfo).commInfo.Miscellaneous);
                    }
                    else if (pnl is HLX40PanelInfo)
                    {
                        HlxZoneDB.Instance.InsertHlxZoneInfos((pnl as HLX40PanelInfo).ZoneInfo.Cast<HlxZoneInfo>().ToArray());
                        HlxEnrollmentDB.Instance.InsertHlxEnrollmentInfo((pnl as HLX40PanelInfo).enrollmentInfo);
                        HlxDelaysDB.Instance.InsertHlxDelaysInfo((pnl as HLX40PanelInfo).securityInfo.delaysInfo);
                        HlxAutoArmingDB.Instance.InsertHlxAutoArmingInfos((pnl as HLX40PanelInfo).securityInfo.autoArming.ToArray());
                        HlxSirensDB.Instance.InsertHlxSirensInfo((pnl as HLX40PanelInfo).securityInfo.sirens);
                        HlxGeneralSecurityDB.Instance.InsertHlxGeneralSecurityInfo((pnl as HLX40PanelInfo).securityInfo);
                        HlxExtendedOptionDB.Instance.InsertHlxExtendedOptionInfo((pnl as HLX40PanelInfo).securityInfo.ExtendedOption);
                        HlxCommunicationDB.Instance.InsertHlxCommunicationInfo((pnl as HLX40PanelInfo).commInfo);
                        HlxGprsDB.Instance.InsertHlxGprsInfo((pnl as HLX40PanelInfo).commInfo.GPRSSettings);
                        HlxPrivateReportingDB.Instance.InsertHlxPrivateReportingInfo((pnl as HLX40PanelInfo).commInfo.PrivateReporting, eHlxReportingType.Private);
                        HlxPrivateReportingDB.Instance.InsertHlxPrivateReportingInfo((pnl as HLX40PanelInfo).commInfo.PagerReporting, eHlxReportingType.Pager);
                        HlxCentralStationDB.Instance.InsertHlxCentralStationInfo((pnl as HLX40PanelInfo).commInfo.CentralStation);
                        HlxMiscellaneousDB.Instance.InsertHlxMiscellaneousInfo((pnl as HLX40PanelInfo).commInfo.Miscellaneous);
                    }

                    // Raised only after all sub-parts are written, and not hidden (false), so
                    // listeners see the finished panel.
                    RaiseEntityChanged(pnl, EntityAction.Insert, false);
                    return pnl;
                }
                return null;
            }
            finally
            {
                FreeConnection(oConn);
            }
        }

        /// <summary>
        /// Full update that raises a visible notification.
        /// </summary>
        public AbstractHlxPanelInfo UpdateHlxPanelInfo(AbstractHlxPanelInfo pnl)
        {
            return UpdateHlxPanelInfo(pnl,false);
        }

        /// <summary>
        /// Rewrites the main row and then every sub-part in the same order as the insert. The
        /// affected-row count of the main UPDATE is not checked, so sub-parts are updated and the
        /// notification raised even when no panel row matched. The same object is returned. hidden
        /// is passed straight to RaiseEntityChanged.
        /// </summary>
        public AbstractHlxPanelInfo UpdateHlxPanelInfo(AbstractHlxPanelInfo pnl,bool hidden)
        {
            IDbConnection oConn = CreateConnection("UpdateHlxPanelInfo");
            string sqlfilter = FilterBuilder("PanelId", pnl.ID, OperatorsEnum.Equal);
            string sqlstr = CreateUPDATEExpr("tblHlxPanel", sqlfilter, FillHlxPanelToHashTable(pnl));
            try
            {
                CreateCommand(sqlstr, oConn).ExecuteNonQuery();
                HlxAutomationSettingsDB.Instance.UpdateHlxAutomationSettingsInfo(pnl.autoSettingsInfo);
                HlxMessageDB.Instance.UpdateHlxMessageInfo(pnl.messageInfo);
                if (pnl is HLX20PanelInfo)
                {
                    HlxZoneDB.Instance.UpdateHlxZoneInfos((pnl as HLX20PanelInfo).ZoneInfo.Cast<HlxZoneInfo>().ToArray());
                    HlxEnrollmentDB.Instance.UpdateHlxEnrollmentInfo((pnl as HLX20PanelInfo).enrollmentInfo);
                    HlxDelaysDB.Instance.UpdateHlxDelaysInfo((pnl as HLX20PanelInfo).securityInfo.delaysInfo);
                    HlxAutoArmingDB.Instance.UpdateHlxAutoArmingInfos((pnl as HLX20PanelInfo).securityInfo.autoArming.ToArray());
                    HlxSirensDB.Instance.UpdateHlxSirensInfo((pnl as HLX20PanelInfo).securityInfo.sirens);
                    HlxGeneralSecurityDB.Instance.UpdateHlxGeneralSecurityInfo((pnl as HLX20PanelInfo).securityInfo);
                    HlxExtendedOptionDB.Instance.UpdateHlxExtendedOptionInfo((pnl as HLX20PanelInfo).securityInfo.ExtendedOption);
                    HlxCommunicationDB.Instance.UpdateHlxCommunicationInfo((pnl as HLX20PanelInfo).commInfo);
                    HlxGprsDB.Instance.UpdateHlxGprsInfo((pnl as HLX20PanelInfo).commInfo.GPRSSettings);
                    HlxPrivateReportingDB.Instance.UpdateHlxPrivateReportingInfo((pnl as HLX20PanelInfo).commInfo.PrivateReporting, eHlxReportingType.Private);
                    HlxPrivateReportingDB.Instance.UpdateHlxPrivateReportingInfo((pnl as HLX20PanelInfo).commInfo.PagerReporting, eHlxReportingType.Pager);
                    HlxCentralStationDB.Instance.UpdateHlxCentralStationInfo((pnl as HLX20PanelInfo).commInfo.CentralStation);
                    HlxMiscellaneousDB.Instance.UpdateHlxMiscellaneousInfo((pnl as HLX20PanelInfo).commInfo.Miscellaneous);
                }
                else if (pnl is HLX40PanelInfo)
                {
                    HlxZoneDB.Instance.UpdateHlxZoneInfos((pnl as HLX40PanelInfo).ZoneInfo.Cast<HlxZoneInfo>().ToArray());
                    HlxEnrollmentDB.Instance.UpdateHlxEnrollmentInfo((pnl as HLX40PanelInfo).enrollmentInfo);
                    HlxDelaysDB.Instance.UpdateHlxDelaysInfo((pnl as HLX40PanelInfo).securityInfo.delaysInfo);
                    HlxAutoArmingDB.Instance.UpdateHlxAutoArmingInfos((pnl as HLX40PanelInfo).securityInfo.autoArming.ToArray());
                    HlxSirensDB.Instance.UpdateHlxSirensInfo((pnl as HLX40PanelInfo).securityInfo.sirens);
                    HlxGeneralSecurityDB.Instance.UpdateHlxGeneralSecurityInfo((pnl as HLX40PanelInfo).securityInfo);
                    HlxExtendedOptionDB.Instance.UpdateHlxExtendedOptionInfo((pnl as HLX40PanelInfo).securityInfo.ExtendedOption);
                    HlxCommunicationDB.Instance.UpdateHlxCommunicationInfo((pnl as HLX40PanelInfo).commInfo);
                    HlxGprsDB.Instance.UpdateHlxGprsInfo((pnl as HLX40PanelInfo).commInfo.GPRSSettings);
                    HlxPrivateReportingDB.Instance.UpdateHlxPrivateReportingInfo((pnl as HLX40PanelInfo).commInfo.PrivateReporting, eHlxReportingType.Private);
                    HlxPrivateReportingDB.Instance.UpdateHlxPrivateReportingInfo((pnl as HLX40PanelInfo).commInfo.PagerReporting, eHlxReportingType.Pager);
                    HlxCentralStationDB.Instance.UpdateHlxCentralStationInfo((pnl as HLX40PanelInfo).commInfo.CentralStation);
                    HlxMiscellaneousDB.Instance.UpdateHlxMiscellaneousInfo((pnl as HLX40PanelInfo).commInfo.Miscellaneous);
                }
                RaiseEntityChanged(pnl, EntityAction.Update,hidden);
            }
            finally
            {
                FreeConnection(oConn);
            }
            return pnl;
        }

        /// <summary>
        /// Writes only wStatus and bEnabled and always raises a hidden update, leaving every other
        /// column and all sub-parts untouched.
        /// </summary>
        public void UpdateHlxPanelInfoStatus(AbstractHlxPanelInfo pnl)
        {
            IDbConnection oConn = CreateConnection("UpdateHlxPanelInfoStatus");
            string sqlfilter = FilterBuilder("PanelId", pnl.ID, OperatorsEnum.Equal);
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "wStatus", pnl.wStatus);
            AddObj2Hash(ht, "bEnabled", pnl.bEnabled);
            string sqlstr = CreateUPDATEExpr("tblHlxPanel", sqlfilter, ht);
            try
            {
                CreateCommand(sqlstr, oConn).ExecuteNonQuery();
                RaiseEntityChanged(pnl, EntityAction.Update,true);
            }
            finally
            {
                FreeConnection(oConn);
            }
        }
        /// <summary>
        /// Writes only fDBVersion and tFWVersion and raises a hidden update.
        /// </summary>
        public void UpdateHlxPanelInfoVersion(AbstractHlxPanelInfo pnl)
        {
            IDbConnection oConn = CreateConnection("UpdateHlxPanelInfoVersion");
            string sqlfilter = FilterBuilder("PanelId", pnl.ID, OperatorsEnum.Equal);
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "fDBVersion", pnl.fDBVersion);
            AddObj2Hash(ht, "tFWVersion", pnl.tFWVersion);
            string sqlstr = CreateUPDATEExpr("tblHlxPanel", sqlfilter, ht);
            try
            {
                CreateCommand(sqlstr, oConn).ExecuteNonQuery();
                RaiseEntityChanged(pnl, EntityAction.Update, true);
            }
            finally
            {
                FreeConnection(oConn);
            }
        }

        public void UpdateHlxPanelInfoInstallerCodeOld(AbstractHlxPanelInfo pnl)
        {
            IDbConnection oConn = CreateConnection("UpdateHlxPanelInfoInstallerCodeOld");
            string sqlfilter = FilterBuilder("PanelId", pnl.ID, OperatorsEnum.Equal);
            Hashtable ht = new Hashtable();
            // The current tInstallerCode is stored into the tInstallerCodeOld column; the object's
            // own tInstallerCodeOld value is not used.
            AddObj2Hash(ht, "tInstallerCodeOld", pnl.tInstallerCode);
            string sqlstr = CreateUPDATEExpr("tblHlxPanel", sqlfilter, ht);
            try
            {
                CreateCommand(sqlstr, oConn).ExecuteNonQuery();
                RaiseEntityChanged(pnl, EntityAction.Update, true);
            }
            finally
            {
                FreeConnection(oConn);
            }
        }

        /// <summary>
        /// The panel is loaded before anything is deleted so the notification can carry the full
        /// object; when no row matches, dev is null and is passed on as is. After the main row,
        /// rows keyed on the panel ID are removed from each sub-part table, then its events, AC
        /// links and door and reader remote activations.
        /// </summary>
        public void DeleteHlxPanelInfo(int id)
        {
            IDbConnection oConn = CreateConnection("DeleteHlxPanelInfo");
            // GetHlxPanelInfo opens and frees its own connection, separate from oConn.
            AbstractHlxPanelInfo dev = GetHlxPanelInfo(id);
            string sqlfilter = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string sqlstr = CreateDELETEExpr("tblHlxPanel", sqlfilter);
            try
            {
                CreateCommand(sqlstr, oConn).ExecuteNonQuery();
                HlxAutomationSettingsDB.Instance.DeleteHlxAutomationSettingsInfo(id);
                HlxMessageDB.Instance.DeleteHlxMessageInfo(id);
                HlxZoneDB.Instance.DeleteHlxZoneInfoByPanelId(id);
                HlxEnrollmentDB.Instance.DeleteHlxEnrollmentInfo(id);
                HlxDelaysDB.Instance.DeleteHlxDelaysInfo(id);
                HlxAutoArmingDB.Instance.DeleteHlxAutoArmingInfos(id);
                HlxSirensDB.Instance.DeleteHlxSirensInfo(id);
                HlxGeneralSecurityDB.Instance.DeleteHlxGeneralSecurityInfo(id);
                HlxExtendedOptionDB.Instance.DeleteHlxExtendedOptionInfo(id);
                HlxCommunicationDB.Instance.DeleteHlxCommunicationInfo(id);
                HlxGprsDB.Instance.DeleteHlxGprsInfo(id);
                HlxPrivateReportingDB.Instance.DeleteHlxPrivateReportingInfo(id);
                HlxCentralStationDB.Instance.DeleteHlxCentralStationInfo(id);
                HlxMiscellaneousDB.Instance.DeleteHlxMiscellaneousInfo(id);
                HlxEventDB.Instance.DeleteHlxEventsByPanel(id);
                HLXACLinkDB.Instance.DeleteHLXACLinkInfosByHlxPanel(id);
                HLXDoorRemoteActivationDB.Instance.DeleteHLXDoorRemoteActivationInfoHLXId(id);
                HLXReaderRemoteActivationDB.Instance.DeleteHLXReaderRemoteActivationInfoHLXId(id);
                // Raised after all dependent deletes, with hidden set to false.
                RaiseEntityChanged(dev, EntityAction.Delete, false);
            }
            finally
            {
                FreeConnection(oConn);
            }
        }

        #endregion
    }

    #endregion
}
