/*
 * Reads and writes the link rows of tblLinksPanel, each tying a source and event on a panel to a
 * destination device and operation. FillLinksPanelWithDataReader and FillLinksPanelToHashTable
 * convert between a LinksPanelInfo and the table's columns, and the camera and alarm columns are
 * mapped only when bAlarm is set. Inserting, updating or deleting a single link follows the SQL
 * statement with a DownloadInfo queued through DownloadDB, a MessagesDB log entry and a
 * RaiseEntityChanged event. Source and destination names are resolved through the PanelsDB,
 * OutputDB, InputDB, ReaderDB, DoorsDB and group singletons. Each method that executes a command
 * opens its own connection with CreateConnection and releases it through FreeConnection or a using
 * block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Collections;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Server.ACDAL;
using System.Drawing;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Reached as LinksPanelDB.Instance, as UpdateDestinationPanelInOldDB shows; the type argument
    /// to BaseDB is the class itself.
    /// </summary>
    public sealed class LinksPanelDB : BaseDB<LinksPanelDB>, ILinksPanel
    {
        /// <summary>
        /// Passed by GetFreeID to GetID as the limit argument when a new IdLink is chosen.
        /// </summary>
        private const int MAX_LINKS_PANEL = 100000000;

        #region Fill Links Panel

        private static LinksPanelInfo FillLinksPanelWithDataReader(IDataReader dr)
        {
            // Maps the reader's current row, so the caller must already have called Read. Each
            // GetDataReaderItem call carries a fallback of exactly the type its cast unboxes to;
            // changing a literal's type, such as dropping the (short) on IdPanel, would make the
            // unbox throw when the fallback is used. iPriority and iReport are read as short and
            // narrowed to byte, so a value above 255 keeps only its low 8 bits in the default
            // unchecked context. cColor is rebuilt from four byte columns; if all are absent the
            // fallbacks give A 255, R 0, G 0, B 0, an opaque black.
            var linksPanel = new LinksPanelInfo
                                 {
                                     IdPanel = (short) GetDataReaderItem(dr, "IdPanel", (short) 0),
                                     ID = (short) GetDataReaderItem(dr, "IdLink", (short) 0),
                                     bEnabled = (bool) GetDataReaderItem(dr, "bEnabled", true),
                                     dtTime = (DateTime) GetDataReaderItem(dr, "dtTime", default(DateTime)),
                                     eDestinationType = (eDeviceType) (byte) GetDataReaderItem(dr, "eDestinationType", (byte) 0),
                                     wDestination = (byte) GetDataReaderItem(dr, "wDestination", (byte) 0),
                                     eEvent = (eEventType) (byte) GetDataReaderItem(dr, "eEvent", (byte) eEventType.None),
                                     eOperation = (eOperationLink) (byte) GetDataReaderItem(dr, "eOperation", (byte) 0),
                                     iPriority = (byte) (short) GetDataReaderItem(dr, "iPriority", (short) 0),
                                     iReport = (byte) (short) GetDataReaderItem(dr, "iReport", (short) 0),
                                     wSource = (byte) GetDataReaderItem(dr, "wSource", (byte) 33),
                                     eSourceType = (eLinkSorce) (byte) GetDataReaderItem(dr, "eSourceType", (byte) eLinkSorce.None),
                                     IdTimeZone = (short) GetDataReaderItem(dr, "IdTimeZone", (short) 2),		// ALWAYS 24x7 (2) for backwards compatibility
                                     tEventDesc = (string) GetDataReaderItem(dr, "tEventDesc", string.Empty),
                                     cColor = Color.FromArgb((byte) GetDataReaderItem(dr, "bColorA", (byte) 255), (byte) GetDataReaderItem(dr, "bColorR", (byte) 0), (byte) GetDataReaderItem(dr, "bColorG", (byte) 0), (byte) GetDataReaderItem(dr, "bColorB", (byte) 0)),
				bAlarm = (bool) GetDataReaderItem(dr, "bAlarm", true),
				wPTZPresetPozition = (byte) GetDataReaderItem(dr, "wPTZPresetPozition", (byte) 0),
                bGlobalOutput = (bool) GetDataReaderItem(dr, "bGlobalOutput", false),
                DestinationPanelId = (int) GetDataReaderItem(dr, "DestinationPanelId", 0),
                iDelayTarget = (int)GetDataReaderItem(dr, "iDelayTarget", 0),
            };

		    // Alarm and camera fields are read only for alarm rows; for other rows they keep
		    // whatever LinksPanelInfo's constructor sets, matching the write side where the
		    // non-alarm branch blanks the camera columns.
		    if(linksPanel.bAlarm)
		    {
				linksPanel.tHandleMsg = (string) GetDataReaderItem(dr, "tHandleMsg", string.Empty);
				linksPanel.dtCameraTimeClose = (DateTime) GetDataReaderItem(dr, "dtCameraTimeClose", default(DateTime));
				linksPanel.bSound = (bool) GetDataReaderItem(dr, "bSound", false);
				linksPanel.eCameraCloseWindow = (eCameraCloseWindow) (byte) GetDataReaderItem(dr, "eCameraCloseWindow", (byte) 0);
				linksPanel.eCameraPopupOption = (eCameraPopupOption) (byte) GetDataReaderItem(dr, "eCameraPopupOption", (byte) 0);
				linksPanel.iCamera = (short) GetDataReaderItem(dr, "iCamera", (short) 0);
				linksPanel.tPath = (string)GetDataReaderItem(dr, "tPath", string.Empty);
                // The fallback here is ten seconds after BaseEntityInfo.DEFAULT_DATE, not
                // DEFAULT_DATE itself.
                linksPanel.dtVallafenRecording = (DateTime)GetDataReaderItem(dr, "dtVallafenRecording", BaseEntityInfo.DEFAULT_DATE.AddSeconds(10));
                linksPanel.eCameraType = (eCameraType)(byte)GetDataReaderItem(dr, "eCameraType", (byte)0);
                linksPanel.bGlobalOutputManual = (bool)GetDataReaderItem(dr, "bGlobalOutputManual", false);
                linksPanel.bGlobalOutputManualClosed = (bool)GetDataReaderItem(dr, "bGlobalOutputManualClosed", false);
            }

            return linksPanel;
        }

        /// <summary>
        /// Builds the column-to-value map that CreateINSERTExpr and CreateUPDATEExpr turn into SQL;
        /// its keys must match the column names FillLinksPanelWithDataReader reads, or a saved link
        /// will not read back the same. IdLink is always included, so an UPDATE also writes the key
        /// column with the value its filter matches.
        /// </summary>
        private static Hashtable FillLinksPanelToHashTable(LinksPanelInfo linksPanel)
        {
            var hashTable = new Hashtable();

            AddObj2Hash(hashTable, "IdLink", linksPanel.ID);
            AddObj2Hash(hashTable, "bEnabled", linksPanel.bEnabled);
            AddObj2Hash(hashTable, "dtTime", linksPanel.dtTime);
            AddObj2Hash(hashTable, "eDestinationType", linksPanel.eDestinationType);
            AddObj2Hash(hashTable, "wDestination", linksPanel.wDestination);
            AddObj2Hash(hashTable, "IdPanel", linksPanel.IdPanel);
            AddObj2Hash(hashTable, "eEvent", linksPanel.eEvent);
            AddObj2Hash(hashTable, "eOperation", linksPanel.eOperation);
            AddObj2Hash(hashTable, "iPriority", linksPanel.iPriority);
            AddObj2Hash(hashTable, "iReport", linksPanel.iReport);
            AddObj2Hash(hashTable, "wSource", linksPanel.wSource);
            AddObj2Hash(hashTable, "eSourceType", linksPanel.eSourceType);
            AddObj2Hash(hashTable, "IdTimeZone", linksPanel.IdTimeZone);
            AddObj2Hash(hashTable, "tEventDesc", linksPanel.tEventDesc);
            // Color is stored as four separate byte columns, one per ARGB channel, and recombined
            // when read.
            AddObj2Hash(hashTable, "bColorA", linksPanel.cColor.A);
            AddObj2Hash(hashTable, "bColorR", linksPanel.cColor.R);
            AddObj2Hash(hashTable, "bColorG", linksPanel.cColor.G);
            AddObj2Hash(hashTable, "bColorB", linksPanel.cColor.B);
            AddObj2Hash(hashTable, "bAlarm", linksPanel.bAlarm);
            AddObj2Hash(hashTable, "bSound", linksPanel.bSound);
            AddObj2Hash(hashTable, "wPTZPresetPozition", linksPanel.wPTZPresetPozition);
            AddObj2Hash(hashTable, "bGlobalOutput", linksPanel.bGlobalOutput);
            AddObj2Hash(hashTable, "iDelayTarget", linksPanel.iDelayTarget);
            AddObj2Hash(hashTable, "DestinationPanelId", linksPanel.DestinationPanelId);

	        // Only alarm links write dtVallafenRecording, eCameraType, bGlobalOutputManual and
	        // bGlobalOutputManualClosed; a non-alarm INSERT leaves those four columns out of the
	        // statement.
	        if(linksPanel.bAlarm)
	        {
				AddObj2Hash(hashTable, "tHandleMsg", linksPanel.tHandleMsg);
				AddObj2Hash(hashTable, "eCameraCloseWindow", linksPanel.eCameraCloseWindow);
				AddObj2Hash(hashTable, "eCameraPopupOption", linksPanel.eCameraPopupOption);
				AddObj2Hash(hashTable, "tPath", linksPanel.tPath);
				AddObj2Hash(hashTable, "dtCameraTimeClose", linksPanel.dtCameraTimeClose);
				AddObj2Hash(hashTable, "iCamera", linksPanel.iCamera);
                AddObj2Hash(hashTable, "dtVallafenRecording", linksPanel.dtVallafenRecording);
                AddObj2Hash(hashTable, "eCameraType", linksPanel.eCameraType);
                AddObj2Hash(hashTable, "bGlobalOutputManual", linksPanel.bGlobalOutputManual);
                AddObj2Hash(hashTable, "bGlobalOutputManualClosed", linksPanel.bGlobalOutputManualClosed);
            }
            else
            {
				// For a non-alarm link the camera columns are reset to empty or zero values, and
				// dtCameraTimeClose to null. An update that turns alarm off therefore clears the
				// stale camera settings. dtVallafenRecording, eCameraType and the two
				// bGlobalOutputManual flags are not in this branch, so an UPDATE leaves those
				// columns as they were.
				AddObj2Hash(hashTable, "tHandleMsg", "");
				AddObj2Hash(hashTable, "eCameraCloseWindow", 0);
				AddObj2Hash(hashTable, "eCameraPopupOption", 0);
				AddObj2Hash(hashTable, "iCamera", 0);
				AddObj2Hash(hashTable, "tPath", "");
				AddObj2Hash(hashTable, "dtCameraTimeClose", null);
			}

            return hashTable;
        }

	    #endregion

        #region Functions

        /// <summary>
        /// Checks if a source name is associated to an alarm in the current link
        /// </summary>
        /// <param name="iSource">Id of the source</param>
        /// <param name="iPanel">Panel number</param>
        /// <param name="iEvent">Id of the event</param>
        /// <param name="iIdLink">Id of the current link</param>
        /// <returns>True if source name is already linked to an alarm, false otherwise</returns>
        public bool IsAlarmDefineInCurrentLink(int iIdLink, int iSource, int iEvent, int iPanel)
        {
            bool bAlarmAlreadyDefine = false;
            // The connection is created inside the try so a failure there is also logged and
            // reported as false; that is why the finally block checks for null.
            IDbConnection connection = null;
            try
            {
                connection = CreateConnection("IsAlarmDefineInCurrentLink");

                StringBuilder buildString = new StringBuilder();
                // The extra idLink condition limits the count to the one link, so the answer is
                // whether that link itself is an alarm link for this panel, source and event. The
                // integer arguments are written straight into the SQL text.
                buildString.Append("SELECT COUNT(*) as Rec_Count FROM tblLinksPanel WHERE ");
                buildString.AppendFormat(" IdPanel = {0} ", iPanel);
                buildString.AppendFormat(" AND wSource = {0} ", iSource);
                buildString.AppendFormat(" AND eEvent = {0} ", iEvent);
                buildString.Append(" AND bAlarm = 1 ");
                buildString.AppendFormat(" AND idLink = {0} ", iIdLink);

                string commStr = buildString.ToString();
                IDbCommand command = CreateCommand(commStr, connection);

                object res = command.ExecuteScalar();
                if (res != null)
                {
                    int iCount = Convert.ToInt32(res);
                    bAlarmAlreadyDefine = iCount > 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into false, the same answer as no match, so a
                // caller cannot tell a failed query from an absent alarm.
                RILCommonDebug.ErrorLog(ex);
                return false;
            }
            finally
            {
                if (connection != null)
                    FreeConnection(connection);
            }
            return bAlarmAlreadyDefine;
        }

        /// <summary>
        /// Checks if a source name is associated to an alarm
        /// </summary>
        /// <param name="iSource">Id of the source</param>
        /// <param name="iEvent">Id of the event</param>
        /// <param name="iPanel">Panel number</param>
        /// <returns>True if source name is already linked to an alarm, false otherwise</returns>
        public bool IsAlarmAlreadyDefine(int iSource, int iEvent, int iPanel)
        {
            bool bAlarmAlreadyDefine = false;
            // CreateConnection is called before the try here, so an exception from it reaches the
            // caller instead of being logged and turned into false.
            IDbConnection connection = CreateConnection("IsAlarmAlreadyDefine");
            try
            {
                // Counts alarm rows for the panel, source and event across all links; a count of 1
                // or more gives true.
                string commStr = "SELECT COUNT(*) as Rec_Count FROM tblLinksPanel WHERE " +
                                 "IdPanel = " + iPanel + " AND " +
                                 "wSource = " + iSource + " AND " +
                                 "eEvent = " + iEvent + " AND " +
                                 "bAlarm = 1";

                IDbCommand command = CreateCommand(commStr, connection);

                object res = command.ExecuteScalar();
                if (res != null)
                {
                    int iCount = Convert.ToInt32(res);
                    bAlarmAlreadyDefine = iCount > 0;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                return false;
            }
            finally
            {
                FreeConnection(connection);
            }
            return bAlarmAlreadyDefine;
        }

        // get all LinksPanels...
        public LinksPanelInfo[] GetLinksPanel()
        {
            // Returns every row mapped through FillLinksPanelWithDataReader, with tDesc and
            // DestinationDesc left unset. There is no catch, so a failing query propagates after
            // the reader and connection are released.
            IDbConnection connection = CreateConnection("GetLinksPanel");
            string commStr = CreateSELECTExpr("tblLinksPanel", string.Empty, string.Empty, "IdLink");
            IDbCommand command = CreateCommand(commStr, connection);

            List<LinksPanelInfo> linksPanel = new List<LinksPanelInfo>();

            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();

                while (dr.Read())
                {
                    linksPanel.Add(FillLinksPanelWithDataReader(dr));
                }
            }
            finally
            {
                // The reader is closed before the connection is freed.
                if (dr != null)
                    dr.Close();
                FreeConnection(connection);
            }

            return linksPanel.ToArray();
        }

        // get all LinksPanels BY Count...
        public LinksPanelInfo[] GetLinksPanelCountBySource(int panelNum, byte wSource, byte wSourceType)
        {
            // Returns the matching rows themselves, not a count. The eSourceType condition is
            // added only for a nonzero wSourceType, so 0 means any source type;
            // GetLinksPanelBySource and GetPriority rely on that.
            var connection = CreateConnection("GetLinksPanelCountBySource");
            var filter = FilterBuilder("IdPanel", panelNum, OperatorsEnum.Equal);
            filter = FilterBuilderConcat(filter, "wSource", wSource, OperatorsEnum.Equal);
            if (wSourceType != 0)
            {
                filter = FilterBuilderConcat(filter, "eSourceType", wSourceType, OperatorsEnum.Equal);
            }
            var commStr = CreateSELECTExpr("tblLinksPanel", string.Empty, filter, "iPriority");

            var command = CreateCommand(commStr, connection);
            var linksPanel = new List<LinksPanelInfo>();

            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    linksPanel.Add(FillLinksPanelWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(connection);
            }

            return linksPanel.ToArray();
        }

        // get all LinksPanels BY Source...
        public LinksPanelInfo[] GetLinksPanelBySource(int panelNum, byte wSource)
        {
            // Passing 0 as the source type drops the eSourceType condition, so links of every
            // source type are returned.
            return GetLinksPanelCountBySource(panelNum, wSource, 0);
        }

        // get all LinksPanels By Event...
        public LinksPanelInfo GetLinkPanelByAlarmEvent(EventPanelInfo alarm)
        {
            {
                // Finds the link that handles an incoming panel event and fills in display names
                // for its destination and its source.
                IDbConnection connection = CreateConnection("GetLinkPanelByAlarmEvent");
                // The event's source and subtype are converted to the link's wSource encoding; the
                // subtype is then compared directly with eEvent.
                byte bSource = EventPanelInfo.EventSourceToLinkSource(alarm.iEventSource, alarm.iEventSubType);
                // TOP 1 takes a single row when several links share panel, source and event; with
                // no ORDER BY, which row is chosen is up to the database.
                string commStr = "SELECT TOP 1 * FROM tblLinksPanel WHERE " + ("tblLinksPanel.IdPanel = " + alarm.IdPanel + " AND " + "tblLinksPanel.wSource = " + bSource + " AND " + "tblLinksPanel.eEvent = " + alarm.iEventSubType);
                IDbCommand command = CreateCommand(commStr, connection);

                IDataReader dr = null;
                try
                {
                    dr = command.ExecuteReader();
                    if (dr.Read())
                    {
                        LinksPanelInfo linkPanel = FillLinksPanelWithDataReader(dr);
                        switch (linkPanel.eDestinationType)
                        {
                            // For outputs the output description is tried first and an empty
                            // result falls back to the door in that slot. Sounder, None and any
                            // other type leave DestinationDesc unset.
                            case eDeviceType.Outputs:
                                linkPanel.DestinationDesc = OutputDB.Instance.GetOutputDescById(linkPanel.wDestination, alarm.IdPanel);
                                if (string.IsNullOrEmpty(linkPanel.DestinationDesc))
                                {
                                    linkPanel.DestinationDesc = DoorsDB.Instance.GetDoorBySlot(linkPanel.wDestination, alarm.IdPanel).tDesc;
                                }
                                break;
                            case eDeviceType.Inputs:
                                linkPanel.DestinationDesc = InputDB.Instance.GetInputDescById(linkPanel.wDestination, alarm.IdPanel);
                                break;
                            case eDeviceType.Readers:
                                linkPanel.DestinationDesc = ReaderDB.Instance.GetReaderBySlot(linkPanel.wDestination, alarm.IdPanel).tDesc;
                                break;
                            // Group lookups pass only wDestination, with no panel id, unlike the
                            // device lookups above.
                            case eDeviceType.OutputGroup:
                                linkPanel.DestinationDesc = OutputGroupDB.Instance.GetOutputGroupsByID(linkPanel.wDestination).tDesc;
                                break;
                            case eDeviceType.InputGroup:
                                linkPanel.DestinationDesc = InputGroupDB.Instance.GetInputGroupsByID(linkPanel.wDestination).tDesc;
                                break;
                        }
                        linkPanel.tDesc = GetLinkSourceName(linkPanel.IdPanel, linkPanel.wSource, linkPanel.eSourceType);
                        // Returning inside the try still runs the finally block, so the reader and
                        // connection are released on this path too.
                        return linkPanel;
                    }
                }
                finally
                {
                    if (dr != null)
                        dr.Close();
                    FreeConnection(connection);
                }

                // No matching row yields an empty LinksPanelInfo, not null as GetLinksPanelById
                // gives, so callers must tell the two apart by its fields.
                return new LinksPanelInfo();
            }
        }

        public string GetLinkSourceName(int idPanel, byte wSource, eLinkSorce eLinkType)
        {
            // Costs one panel lookup per call; the name depends on the panel's AC type as well as
            // the source number and type.
            var acType = PanelsDB.Instance.GetPanelsById(idPanel).wACType;
            return LinksPanelInfo.GetLinkSourceName(acType, wSource, eLinkType);
        }

        internal string GetLinkDestinationName(int idPanel, byte wDestination, eDeviceType eDeviceType)
        {
            // Any device type without a case below returns this empty string.
            var name = "";
            switch (eDeviceType)
            {
                case eDeviceType.None:
                    name = Strings.strNone;
                    break;
                case eDeviceType.Outputs:
                    name = OutputDB.Instance.GetOutputDescById(wDestination, idPanel);
                    // When the output has no description the door is looked up by output id,
                    // whereas GetLinkPanelByAlarmEvent looks it up by slot.
                    if (string.IsNullOrEmpty(name))
                    {
                        name = DoorsDB.Instance.GetDoorByOutputId(wDestination, idPanel).tDesc;
                    }
                    break;
                case eDeviceType.Inputs:
                    name = InputDB.Instance.GetInputDescById(wDestination, idPanel);
                    break;
                case eDeviceType.Readers:
                    name = ReaderDB.Instance.GetReaderBySlot(wDestination, idPanel).tDesc;
                    break;
                case eDeviceType.Sounder:
                    // Only sounder numbers 2, 3 and 4 have names; any other value returns the
                    // empty string.
                    switch (wDestination)
                    {
                        case 2:
                            name = Strings.strSiren;
                            break;
                        case 3:
                            name = Strings.strBell;
                            break;
                        case 4:
                            name = Strings.strChime;
                            break;
                    }
                    break;
                case eDeviceType.OutputGroup:
                    name = OutputGroupDB.Instance.GetOutputGroupsByID(wDestination).tDesc;
                    break;
                case eDeviceType.InputGroup:
                    name = InputGroupDB.Instance.GetInputGroupsByID(wDestination).tDesc;
                    break;
            }
            return name;
        }

        // get all LinksPanels By IdPanel...
        public LinksPanelInfo[] GetLinksPanelByPanel(int idPanel)
        {
            {
                // Unlike GetLinksPanel, each row also gets tDesc from GetLinkSourceName, which
                // repeats the panel lookup once per row.
                IDbConnection connection = CreateConnection("GetLinksPanelByPanel");
                string filter = FilterBuilder("IdPanel", idPanel, OperatorsEnum.Equal);
                string commStr = CreateSELECTExpr("tblLinksPanel", string.Empty, filter, "IdLink");
                IDbCommand command = CreateCommand(commStr, connection);

                List<LinksPanelInfo> linksPanel = new List<LinksPanelInfo>();

                IDataReader dr = null;
                try
                {
                    dr = command.ExecuteReader();

                    while (dr.Read())
                    {
                        LinksPanelInfo curLinkPanel = FillLinksPanelWithDataReader(dr);
                        // The idPanel argument can stand in for the row's IdPanel because the
                        // filter matches only that panel.
                        curLinkPanel.tDesc = GetLinkSourceName(idPanel, curLinkPanel.wSource, curLinkPanel.eSourceType);
                        linksPanel.Add(curLinkPanel);
                    }
                }
                finally
                {
                    if (dr != null)
                        dr.Close();
                    FreeConnection(connection);
                }

                return linksPanel.ToArray();
            }
        }

        // get all LinksPanels global output opened manual...
        public LinksPanelInfo[] GetLinksManualOutputOpened()
        {
            // Always returns an empty array; no query is run.
            List<LinksPanelInfo> linksPanel = new List<LinksPanelInfo>();
            return linksPanel.ToArray();
        }

        // get all LinksPanels BY Id...
        public LinksPanelInfo GetLinksPanelById(int idLink)
        {
            {
                IDbConnection connection = CreateConnection("GetLinksPanelById");
                string filter = FilterBuilder("IdLink", idLink, OperatorsEnum.Equal);
                // A missing id leaves linksPanel null, which is what the caller receives.
                string commStr = CreateSELECTExpr("tblLinksPanel", filter);
                IDbCommand command = CreateCommand(commStr, connection);

                LinksPanelInfo linksPanel = null;

                IDataReader dr = null;
                try
                {
                    dr = command.ExecuteReader();

                    if (dr.Read())
                    {
                        linksPanel = FillLinksPanelWithDataReader(dr);
                    }
                }
                finally
                {
                    if (dr != null)
                        dr.Close();
                    FreeConnection(connection);
                }

                return linksPanel;
            }
        }

        // get sources numbers...
        public short GetSourceNumberById(int idLink, int iSource)
        {
            // Counts the rows matching both IdLink and wSource.
            IDbConnection connection = CreateConnection("GetSourceNumberById");
            string filter = FilterBuilder("IdLink", idLink, OperatorsEnum.Equal);
            filter = FilterBuilderConcat(filter, "wSource", iSource, OperatorsEnum.Equal);

            string commStr = CreateSELECTCOUNTExpr("tblLinksPanel", filter);
            IDbCommand command = CreateCommand(commStr, connection);

            try
            {
                // The ?? 0 turns a null scalar into 0; Convert.ToInt16 throws OverflowException if
                // the count exceeds 32767.
                return Convert.ToInt16(command.ExecuteScalar() ?? 0);
            }
            finally
            {
                FreeConnection(connection);
            }
        }

        // get max id...
        public int GetFreeID(LastInterfaces lastInterface)
        {
            // The lastInterface argument is ignored; both overloads allocate from the same range.
            return GetFreeID();
        }

        public int GetFreeID()
        {
            // Delegates to GetID with the table, key column and MAX_LINKS_PANEL; both insert
            // methods call this for every new row.
            return GetID("tblLinksPanel", "IdLink", MAX_LINKS_PANEL, "", false);
        }

        /// <summary>
        /// Returns the priority to use for a link on a panel source. If the link already exists on
        /// that source, its current priority is kept. Otherwise the lowest free priority is
        /// returned: 1-2 by default, or 1-8 for AC425 and AC425B. It returns 0 when every
        /// priority is taken. For example, if links on the source hold 1 and 3 on an AC425
        /// panel, a new link gets 2.
        /// </summary>
        public byte GetPriority(int id, int panelNum, byte wSource, eACType actype)
        {
            // All links on the source are loaded whatever their source type, since 0 disables that
            // filter.
            var linksPanel = GetLinksPanelCountBySource(panelNum, wSource, 0);
            var priorities = new List<byte> { 1, 2 };
            switch (actype)
            {
                case eACType.AC425:
                case eACType.AC425B:
                    priorities.AddRange(new byte[] { 3, 4, 5, 6, 7, 8 });
                    break;
            }
            // The id check runs before any removal, so a link already on the source returns its
            // stored priority even if that value is outside the candidate list. Priorities not in
            // the list, such as 5 on a panel limited to 1-2, are ignored. For a new link on a
            // non-AC425 panel whose links hold 1 and 2, the list empties and 0 is returned.
            foreach (var link in linksPanel)
            {
                if (link.ID == id)
                {
                    return link.iPriority;
                }
                if (priorities.Contains(link.iPriority))
                {
                    priorities.Remove(link.iPriority);
                }
            }
            return (byte)(priorities.Count > 0 ? priorities[0] : 0);
        }

        // insert LinksPanels...
        public int InsertLinksPanel(LinksPanelInfo linksPanel)
        {
            IDbConnection connection = CreateConnection("InsertLinksPanel");

            {
                // Any ID the caller set is overwritten, and the caller's object keeps the new ID.
                linksPanel.ID = GetFreeID();
            }

            string commStr = CreateINSERTExpr("tblLinksPanel", FillLinksPanelToHashTable(linksPanel), true);

            try
            {
                IDbCommand command = CreateCommand(commStr, connection);

                // The download, log entry and Insert event follow only when a row was written;
                // otherwise 0 is returned and nothing is queued.
                if (command.ExecuteNonQuery() > 0)
                {
                    // The entry carries the link ID and its wSource, with 0 in the first argument
                    // where DownloadPanelLink passes the panel's IdNetwork.
                    DownloadDB.Instance.InsertDownload(new DownloadInfo(0, linksPanel.IdPanel, AC215Commands.LINKS_PANEL, linksPanel.ID, linksPanel.wSource, 0));

                    // save log
                    MessagesDB.Instance.InsertMessageForm(Strings.strInsert, Strings.GetEngByName("strInsert"), Strings.strReader, Strings.GetEngByName("strReader"),
                                                          linksPanel.tEventDesc, linksPanel.tEventDesc, linksPanel.ID);

                    RaiseEntityChanged(linksPanel, EntityAction.Insert);

                    return linksPanel.ID;
                }
                return 0;
            }
            finally
            {
                FreeConnection(connection);
            }
        }

        /// <summary>
        /// Inserts and logs each link as the single-row method does, but collects the downloads and
        /// hands them to DownloadDB.RaiseDownloads once, after the loop.
        /// </summary>
        internal void InsertLinksPanel(IEnumerable<LinksPanelInfo> linksPanel)
        {
            IDbConnection connection = CreateConnection("InsertLinksPanel");
            try
            {
                var lstDwnldInfo = new List<DownloadInfo>();

                foreach (var link in linksPanel)
                {
                    {
                        // Each link gets a fresh ID from GetFreeID, replacing whatever it carried.
                        link.ID = GetFreeID();
                    }

                    string commStr = CreateINSERTExpr("tblLinksPanel", FillLinksPanelToHashTable(link), true);

                    IDbCommand command = CreateCommand(commStr, connection);

                    if (command.ExecuteNonQuery() > 0)
                    {
                        lstDwnldInfo.Add(new DownloadInfo(0, link.IdPanel, AC215Commands.LINKS_PANEL, link.ID, link.wSource, 0));

                        // save log
                        MessagesDB.Instance.InsertMessageForm(Strings.strInsert, Strings.GetEngByName("strInsert"), Strings.strReader, Strings.GetEngByName("strReader"),
                                                              link.tEventDesc, link.tEventDesc, link.ID);
                    }
                }


                DownloadDB.Instance.RaiseDownloads(lstDwnldInfo, "InsertLinksPanel");

                // The sequence is enumerated a second time here and every link is included, even
                // one whose INSERT affected no rows; the IDs set above reach the event only if
                // this second pass yields the same objects.
                RaiseEntityChanged(linksPanel.ToArray(), EntityAction.Insert, false);
            }
            finally
            {
                FreeConnection(connection);
            }
        }

        public void UpdateLinksPanel(LinksPanelInfo linksPanel)
        {
            IDbConnection connection = CreateConnection("UpdateLinksPanel");

            string filter = FilterBuilder("IdLink", linksPanel.ID, OperatorsEnum.Equal);
            string commStr = CreateUPDATEExpr("tblLinksPanel", filter, FillLinksPanelToHashTable(linksPanel));
            try
            {
                // The hashtable was built above, before the two manual flags are cleared, so
                // clearing them changes only the object passed to RaiseEntityChanged; for a
                // non-alarm link those columns are not in the UPDATE.
                if (!linksPanel.bAlarm)
                {
                    linksPanel.bGlobalOutputManual = false;
                    linksPanel.bGlobalOutputManualClosed = false;
                }

                IDbCommand command = CreateCommand(commStr, connection);

                // Alarm-PC links are deleted only when a row was updated and the link is no longer
                // an alarm.
                if (command.ExecuteNonQuery() > 0 && !linksPanel.bAlarm)
                {
                    LinkAlarmPCDB.Instance.DeleteLinkAlarmPCByLinkId(linksPanel.ID);
                }

                // The download, log entry and Update event happen even if no row matched the id.
                DownloadDB.Instance.InsertDownload(new DownloadInfo(0, linksPanel.IdPanel, AC215Commands.LINKS_PANEL, linksPanel.ID, linksPanel.wSource, 0));

                // save log
                MessagesDB.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"), Strings.strReader, Strings.GetEngByName("strReader"),
                                                      linksPanel.tEventDesc, linksPanel.tEventDesc, linksPanel.IdPanel);

                RaiseEntityChanged(linksPanel, EntityAction.Update);
            }
            finally
            {
                FreeConnection(connection);
            }
        }

        /// <summary>
        /// Writes only bGlobalOutputManualClosed, plus IdLink with its unchanged value; only a log
        /// entry follows, with no download or entity event.
        /// </summary>
        public void UpdateLinkGlobalOutputManualClosed(int id, bool bGlobalOutputManualClosed)
        {
            var connection = CreateConnection("UpdateLinkGlobalOutputManualClosed");
            var filter = FilterBuilder("IdLink", id, OperatorsEnum.Equal);
            var data = new Hashtable();
            AddObj2Hash(data, "IdLink", id);
            AddObj2Hash(data, "bGlobalOutputManualClosed", bGlobalOutputManualClosed);

            var commStr = CreateUPDATEExpr("tblLinksPanel", filter, data);
            try
            {
                var command = CreateCommand(commStr, connection);
                // The affected-row count is not used; the link is then re-read by id to supply
                // tEventDesc and IdPanel for the log entry.
                command.ExecuteNonQuery();

                // save log
                var link = GetLinksPanelById(id);
                MessagesDB.Instance.InsertMessageForm(Strings.strOutputGroup, Strings.GetEngByName("strOutputGroup"), Strings.strClosed, Strings.GetEngByName("strClosed"),
                                                      link.tEventDesc, link.tEventDesc, link.IdPanel);
            }
            finally
            {
                FreeConnection(connection);
            }
        }

        /// <summary>
        /// Downloads links panel.
        /// when needed to delete link from panel eSource is spesial. 128 for Camera and other for readers.
        /// otherwise eSource = iID.
        /// </summary>
        /// <param name="panelInfo">The panel info.</param>
        /// <param name="lstdwns">The LSTDWNS.</param>
        internal void DownloadPanelLink(BasePanelInfo panelInfo, List<DownloadInfo> lstdwns)
        {
            // Queues one download per distinct wSource on the panel, each for the first link
            // GetLinksPanelByPanel returns with that source.
            var linksPanel = GetLinksPanelByPanel(panelInfo.ID);
            var ents = new List<byte>();
            var dowlinfo = new List<DownloadInfo>();

            // Where is lazy, so the filter sees ents as updated in the loop body: for links with
            // wSource 5, 5 and 7 only the first 5 and the 7 produce entries.
            foreach (var link in linksPanel.Where(link => !ents.Contains(link.wSource)))
            {
                dowlinfo.Add(new DownloadInfo(panelInfo.IdNetwork, panelInfo.ID, AC215Commands.LINKS_PANEL, link.ID, link.wSource, 0));
                ents.Add(link.wSource);
            }
            // Unlike single-link writes, the entries carry the panel's IdNetwork and go to
            // DownloadDB in one call together with lstdwns and the panel.
            DownloadDB.Instance.InsertDownload(dowlinfo.ToArray(), lstdwns, new[] { panelInfo });
        }

        internal void UpdateDestinationPanelInOldDB()
        {
            // Sets every link's DestinationPanelId to the IdHardware of the link's own panel,
            // going through UpdateLinksPanel so each link also gets a download, a log entry and an
            // Update event.
            var links = LinksPanelDB.Instance.GetLinksPanel();
            if (links != null && links.Length > 0)
            {
                var panels = PanelsDB.Instance.GetPanels().ToDictionary(k => k.ID, v => v);
                foreach (var link in links)
                {
                    // The indexer throws KeyNotFoundException if a link's IdPanel is not among the
                    // panels, and ToDictionary throws ArgumentException on duplicate panel IDs.
                    var panel = panels[link.IdPanel];
                    link.DestinationPanelId = panel.IdHardware;
                    LinksPanelDB.Instance.UpdateLinksPanel(link);
                }
            }
        }

        public void DeleteLinksPanel(LinksPanelInfo link)
        {
            IDbConnection connection = CreateConnection("DeleteLinksPanel");

            string filter = FilterBuilder("IdLink", link.ID, OperatorsEnum.Equal);
            string commStr = CreateDELETEExpr("tblLinksPanel", filter);
            try
            {
                IDbCommand command = CreateCommand(commStr, connection);
                // Alarm-PC links for the id are deleted only when a row was actually removed.
                if (command.ExecuteNonQuery() > 0)
                {
                    LinkAlarmPCDB.Instance.DeleteLinkAlarmPC(link.ID);
                }

                // Camera links are sent with the negated wSource as the id and the source type in
                // the next field, so wSource 3 gives -3 and (int)eLinkSorce.Camera; other links
                // send their own ID and wSource.
                DownloadDB.Instance.InsertDownload(
                    link.eSourceType == eLinkSorce.Camera ? new DownloadInfo(0, link.IdPanel, AC215Commands.LINKS_PANEL, -link.wSource, (int)link.eSourceType, 0) : new DownloadInfo(0, link.IdPanel, AC215Commands.LINKS_PANEL, link.ID, link.wSource, 0));

                // save log
                MessagesDB.Instance.InsertMessageForm(
                    Strings.strDelete, Strings.GetEngByName("strDelete"), Strings.strReader, Strings.GetEngByName("strReader"), link.tEventDesc, link.tEventDesc, link.ID);
                // The download, log entry and Delete event follow even when no row matched.
                RaiseEntityChanged(link, EntityAction.Delete);
            }
            finally
            {
                FreeConnection(connection);
            }
        }

        private void DeleteLinksPanelByPanelSource(int panelNum)
        {
            // Removes every link whose IdPanel is this panel in one statement, with no downloads,
            // log entries, events or alarm-PC cleanup.
            IDbConnection connection = CreateConnection("DeleteLinksPanelByPanelSource");

            string filter = FilterBuilder("IdPanel", panelNum, OperatorsEnum.Equal);

            string commStr = CreateDELETEExpr("tblLinksPanel", filter);
            try
            {
                IDbCommand command = CreateCommand(commStr, connection);
                command.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(connection);
            }
        }

        private void DeleteLinksPanelByPanelDestination(int panelNum)
        {
            var panel = PanelsDB.Instance.GetPanelsById(panelNum);
            // Only Ac825PanelInfo and PanelExt825Info panels go on; any other type, or a null
            // result, returns at once since is yields false for null.
            if (!(panel is Ac825PanelInfo) && !(panel is PanelExt825Info))
            {
                return;
            }

            var linksToRemove = new List<LinksPanelInfo>();

            // Get list of links to remove according to destination by lowest details level
            using (var connection = CreateConnection("DeleteLinksPanelByPanelDestination"))
            {
                // Matches links on the panel's network whose DestinationPanelId equals its
                // IdHardware, the value UpdateDestinationPanelInOldDB writes into that column.
                var filter = FilterBuilder("IdNetwork", panel.IdNetwork, OperatorsEnum.Equal);
                filter = FilterBuilderConcat(filter, "DestinationPanelId", panel.IdHardware, OperatorsEnum.Equal);

                var commStr = CreateSELECTExpr("ViewPanelLinksByNetwork", string.Empty, filter, "IdLink");

                using (var command = CreateCommand(commStr, connection))
                {
                    using (var dr = command.ExecuteReader())
                    {
                        // Each row read is collected into linksToRemove for the loop below.
                        while (dr.Read())
                        {
                            var linkPanel = FillLinksPanelWithDataReader(dr);
                            linksToRemove.Add(linkPanel);
                        }
                    }
                }
            }

            // The reader and connection are disposed before this loop, so each DeleteLinksPanel
            // call opens its own connection and queues its own download and Delete event.
            foreach (var link in linksToRemove)
            {
                // will call to RaiseEntityChanged as links remove involved in more then one location (CCs and CCU)
                DeleteLinksPanel(link);
            }
        }

        public void DeleteLinksPanelByPanel(int panelNum)
        {
            // Source links are removed first without notifications; the destination step then
            // needs GetPanelsById to still find the panel.
            DeleteLinksPanelByPanelSource(panelNum);
            DeleteLinksPanelByPanelDestination(panelNum);
        }

        internal void DeleteLinkByFilter(string flt)
        {
            // The filter string is used as given, and the only caller here builds it with
            // FilterBuilder; no download, log entry or event follows.
            var commStr = CreateDELETEExpr("tblLinksPanel", flt);

            using (var connection = CreateConnection("DeleteLinkByFilter"))
            {
                using (var command = CreateCommand(commStr, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

        }

        internal void DeleteLegacyLinkByComponentType(int panelId, int maxSlot, eDeviceType deviceType)
        {
            // Each listed device type adds its own offset to maxSlot for the source test; any
            // other type adds 0.
            var wDestinationEncoding = 0;
            switch (deviceType)
            {
                case eDeviceType.Outputs:
                    wDestinationEncoding = 16;
                    break;
                case eDeviceType.Inputs:
                    wDestinationEncoding = 32;
                    break;
                case eDeviceType.Readers:
                    wDestinationEncoding = 64;
                    break;
                case eDeviceType.DVRRecording:
                    wDestinationEncoding = 96;
                    break;
            }


            // First delete: rows on the panel whose eSourceType equals the device type and whose
            // wSource exceeds maxSlot plus the offset; for Inputs with maxSlot 8 that removes
            // sources above 40.
            var flt = FilterBuilder("IdPanel", panelId, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "eSourceType", (int)deviceType, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "wSource", maxSlot + wDestinationEncoding, OperatorsEnum.GreaterThan);

            DeleteLinkByFilter(flt);

            // Second delete: rows whose destination is this device type and whose wDestination
            // exceeds maxSlot with no offset, so the same call removes destinations above 8.
            flt = FilterBuilder("IdPanel", panelId, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "eDestinationType", (int)deviceType, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "wDestination", maxSlot, OperatorsEnum.GreaterThan);

            DeleteLinkByFilter(flt);
        }

        #endregion
    }
}
