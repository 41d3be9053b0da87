/*
 * Reads and writes panel event rows in tblEvents and several event views. Read methods build a
 * filter string with the BaseDB filter helpers, run a SELECT, and map each row into an
 * EventPanelInfo through FillEventWithDataReader. Write methods first complete each event with
 * FillFullName and FillCamera, which may set CameraId and rewrite tDesc for video sources. They
 * then insert it as a single statement, as a prepared parameterized command inside one
 * transaction, or as batched INSERT text per group of events. EventLocation resolves an event
 * source code to the door, reader, input or output on a panel and copies that entity's ID and
 * description into the event. Every method opens and disposes its own connection, except
 * InsertPanelEvents, which runs on the connection its caller passes and leaves it open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Implements IEvent and IACComm. The class declares no fields of its own, so each call works
    /// only on its arguments and on the connection it is given or creates.
    /// </summary>
    public sealed class EventDB : BaseDB<EventDB>, IEvent, IACComm
    {
        /// <summary>
        /// Maps the current reader row into a new EventPanelInfo, passing a default for every
        /// column. bNotId true leaves ID unset. bIdNetwork false leaves IdNetwork at 0. Readers
        /// over ViewEventNetworks pass true for bIdNetwork, while readers over tblEvents and the
        /// camera and bio terminal views pass false.
        /// </summary>
        private static EventPanelInfo FillEventWithDataReader(IDataReader dr, bool bNotId, bool bIdNetwork)
        {
            // iCardCode is read through ToString and ulong.Parse, so the parse works whether the
            // column comes back as a number or as text; the default "0" parses to 0. iSiteCode
            // first comes from iSiteCodeInt, with int.MinValue as its default.
            var retObj = new EventPanelInfo
            {
                IdPanel = (int)BaseDB.GetDataReaderItem(dr, "IdPanel", 0),
                IdNetwork = bIdNetwork ? (int)BaseDB.GetDataReaderItem(dr, "IdNetwork", 0) : 0,
                IdInput = (int)BaseDB.GetDataReaderItem(dr, "IdInput", 0),
                tDesc = (string)BaseDB.GetDataReaderItem(dr, "tDesc", string.Empty),
                tFullName = (string)BaseDB.GetDataReaderItem(dr, "tFullName", string.Empty),
                IdOutput = (int)BaseDB.GetDataReaderItem(dr, "IdOutput", 0),
                dtEventReal = (DateTime)BaseDB.GetDataReaderItem(dr, "dtEventReal", EventPanelInfo.UNKNOWN_DATE),
                iEventType = (byte)BaseDB.GetDataReaderItem(dr, "iEventType", (byte)0),
                iEventSubType = (byte)BaseDB.GetDataReaderItem(dr, "iEventSubType", (byte)0),
                iEventSource = (byte)BaseDB.GetDataReaderItem(dr, "iEventSource", (byte)0),
                iCardCode = ulong.Parse((BaseDB.GetDataReaderItem(dr, "iCardCode", "0").ToString())),
                iSiteCode = (int)(BaseDB.GetDataReaderItem(dr, "iSiteCodeInt", int.MinValue)),
                iEventNum = (int)BaseDB.GetDataReaderItem(dr, "iEventNum", 0),
                IdEmpNum = (int)BaseDB.GetDataReaderItem(dr, "IdEmpNum", 0),
                IdEmpSlot = (int)BaseDB.GetDataReaderItem(dr, "IdEmpSlot", 0),
                IdReader = (int)BaseDB.GetDataReaderItem(dr, "IdReader", 0),
                IdDoor = (int)BaseDB.GetDataReaderItem(dr, "IdDoor", 0),
                eAlarmHandler = (byte)BaseDB.GetDataReaderItem(dr, "eAlarmHandler", (byte)0),
                bCameraPopup = (bool)BaseDB.GetDataReaderItem(dr, "bCameraPopup", false),
                dtEventUpload = (DateTime)BaseDB.GetDataReaderItem(dr, "dtEventUpload", EventPanelInfo.UNKNOWN_DATE),
                IdCardSlot = (int)BaseDB.GetDataReaderItem(dr, "IdCardSlot", 0),
                CameraId = (int)BaseDB.GetDataReaderItem(dr, "CameraId", 0),
                wCarParkingSubGroup = (byte)BaseDB.GetDataReaderItem(dr, "wCarParkingSubGroup", (byte)0),
                IdTerminal = (int)BaseDB.GetDataReaderItem(dr, "TerminalId", 0, true, true),

            };

            if (dr.GetSchemaTable().Columns.Contains("iSiteCode"))
            {
                // The smallint iSiteCode is read only when this check passes, with Int16.MinValue
                // as its default.
                short siteCodeSmallInt = (short) BaseDB.GetDataReaderItem(dr, "iSiteCode", Int16.MinValue, true);
                // A nonzero smallint replaces the value taken from iSiteCodeInt, and zero leaves
                // it alone. For example, iSiteCodeInt 70000 with iSiteCode 0 stays 70000, while
                // iSiteCode 12 makes it 12.
                if (siteCodeSmallInt != 0)
                {
                    retObj.iSiteCode = siteCodeSmallInt;
                }
            }           
            // IdAutoEvents is unboxed as long, so the column must arrive as a 64-bit integer (or
            // be defaulted to 0L) before it is narrowed to int for ID.
            if (!bNotId)
            {
                retObj.ID = (int)((long)(BaseDB.GetDataReaderItem(dr, "IdAutoEvents", 0L)));
            }
            return retObj;
        }
        /// <summary>
        /// Builds the column-to-value map that CreateINSERTExpr turns into an INSERT for tblEvents.
        /// ID and IdNetwork are never added, so the database assigns the key. This method also
        /// changes the passed event, because it trims tFullName in place.
        /// </summary>
        private static Hashtable FillEventToHashTable(EventPanelInfo ent)
        {
            var table = new Hashtable();
            BaseDB.AddObj2Hash(table, "tDesc", ent.tDesc);
            // Names longer than 100 characters are cut to their first 99 and written back to ent.
            // A 150-character name becomes 99 characters, and a name of exactly 100 characters is
            // kept whole.
            ent.tFullName = ent.tFullName.Length > 100 ? ent.tFullName.Substring(0, 99) : ent.tFullName;
            BaseDB.AddObj2Hash(table, "tFullName", ent.tFullName);
            BaseDB.AddObj2Hash(table, "IdPanel", ent.IdPanel);
            BaseDB.AddObj2Hash(table, "IdInput", ent.IdInput);
            BaseDB.AddObj2Hash(table, "IdOutput", ent.IdOutput);
            // A DateTime with zero ticks (the default value) is left out of the map, so that
            // column is absent from the INSERT rather than written as year 1. The same rule
            // applies to dtEventUpload below and to the DBNull handling in MassInsertEvent.
            if(ent.dtEventReal.Ticks != 0)
                BaseDB.AddObj2Hash(table, "dtEventReal", ent.dtEventReal);
            BaseDB.AddObj2Hash(table, "iEventType", ent.iEventType);
            BaseDB.AddObj2Hash(table, "iEventSubType", ent.iEventSubType);
            BaseDB.AddObj2Hash(table, "iEventSource", ent.iEventSource);
            BaseDB.AddObj2Hash(table, "iEventNum", ent.iEventNum);
            BaseDB.AddObj2Hash(table, "IdEmpNum", ent.IdEmpNum);
            BaseDB.AddObj2Hash(table, "IdEmpSlot", ent.IdEmpSlot);
            BaseDB.AddObj2Hash(table, "IdReader", ent.IdReader);
            BaseDB.AddObj2Hash(table, "IdDoor", ent.IdDoor);
            BaseDB.AddObj2Hash(table, "eAlarmHandler", ent.eAlarmHandler);
            BaseDB.AddObj2Hash(table, "bCameraPopup", ent.bCameraPopup);
            if (ent.dtEventUpload.Ticks != 0)
                BaseDB.AddObj2Hash(table, "dtEventUpload", ent.dtEventUpload);
            BaseDB.AddObj2Hash(table, "IdCardSlot", ent.IdCardSlot);
            // The site code goes to iSiteCodeInt, the same column FillEventWithDataReader reads
            // first.
            BaseDB.AddObj2Hash(table, "iSiteCodeInt", ent.iSiteCode);
            BaseDB.AddObj2Hash(table, "iCardCode", ent.iCardCode);
            BaseDB.AddObj2Hash(table, "CameraId", ent.CameraId);
            BaseDB.AddObj2Hash(table, "wCarParkingSubGroup", ent.wCarParkingSubGroup);
            BaseDB.AddObj2Hash(table, "TerminalId", ent.IdTerminal);
            return table;
        }
        /// <summary>
        /// Shared query helper for the filtered public readers. It selects from ViewEventNetworks
        /// with the given filter, ordered newest first by dtEventReal, and passes limit to
        /// CreateSELECTExpr.
        /// </summary>
        private EventPanelInfo[] GetEvents(string flt, int limit = EventPanelInfo.EVENTS_LIMIT)
        {
            var retObj = new List<EventPanelInfo>();
            using (var con = CreateConnection("GetEvents"))
            {
                // The order and limit are handed to CreateSELECTExpr together, so the rows kept by
                // the limit are chosen after sorting by dtEventReal DESC.
                using (var cmd = CreateCommand(BaseDB.CreateSELECTExpr("ViewEventNetworks", flt, "dtEventReal DESC", limit), con))
                {
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // This call passes true for bIdNetwork because the rows come from
                            // ViewEventNetworks.
                            retObj.Add(FillEventWithDataReader(dr, false, true));
                        }                       
                    }
                }
            }
            return retObj.ToArray();
        }

        /// <summary>
        /// Reads ViewEventNetworks with no filter, no order and no limit passed, so the result
        /// holds whatever the view returns, in the database's order.
        /// </summary>
        public EventPanelInfo[] GetEvents()
        {
            var retObj = new List<EventPanelInfo>();
            using (var con = CreateConnection("GetEvents"))
            {
                using (var cmd = CreateCommand(BaseDB.CreateSELECTExpr("ViewEventNetworks"), con))
                {
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            retObj.Add(FillEventWithDataReader(dr, false, true));
                        }
                    }
                }
            }
            return retObj.ToArray();
        }

        /// <summary>
        /// Looks up one tblEvents row by IdAutoEvents. It returns null when no row matches, and the
        /// last row read if more than one matches. IdNetwork stays 0 because the call passes false
        /// for bIdNetwork.
        /// </summary>
        public EventPanelInfo GetEvent(int id)
        {
            EventPanelInfo retObj = null;
            using (var con = CreateConnection("GetEvent"))
            {
                using (var cmd = CreateCommand(String.Empty, con))
                {
                    string flt = FilterBuilder("IdAutoEvents", id, OperatorsEnum.Equal);
                    cmd.CommandText = BaseDB.CreateSELECTExpr("tblEvents", flt);
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            retObj = FillEventWithDataReader(dr, false, false);
                        }
                    }
                }
            }
            return retObj;
        }

        /// <summary>
        /// Resolves the event source code evnts on panel pnlId to the entity it refers to. It fills
        /// IdDoor, IdReader, IdInput or IdOutput and tDesc on evnt_pnl. It returns the door,
        /// reader, input or output found, or evnt_pnl itself for the tamper and leap-frog cases.
        /// For unmatched codes, or when any exception occurs, it returns a new empty
        /// BaseEntityInfo. Only members of evnt_pnl are changed; the ref variable is never
        /// reassigned.
        /// </summary>
        public BaseEntityInfo EventLocation(byte evnts, int pnlId, ref EventPanelInfo evnt_pnl, string tPanelDesc)
        {
            try
            {
                byte slot;
                switch ((eEventLocation)evnts)
                {
                    case eEventLocation.PanelTamper:
                        // A tamper event has no sub-entity, so it takes the panel description and
                        // returns evnt_pnl.
                        evnt_pnl.tDesc = tPanelDesc;
                        break;

                    case eEventLocation.Onoff_LockMomentary1:
                    case eEventLocation.Onoff_LockMomentary2:
                    case eEventLocation.Onoff_LockMomentary3:
                    case eEventLocation.Onoff_LockMomentary4:
                    case eEventLocation.Onoff_ShuntMode1:
                    case eEventLocation.Onoff_ShuntMode2:
                    case eEventLocation.Onoff_ShuntMode3:
                    case eEventLocation.Onoff_ShuntMode4:
                    case eEventLocation.Onoff_Off1:
                    case eEventLocation.Onoff_Off2:
                        // Door codes map to slot evnts - 16, so a value of 17 would give slot 1.
                        // The slot and pnlId select the door, and the slot is stored on the
                        // returned door object as wDoorNumber.
                        slot = (byte)(evnts - 16);
                        // If the lookup returns null, the next line throws and the catch below
                        // turns the result into an empty entity.
                        DoorInfo door = DoorsDB.Instance.GetDoorBySlot(slot, pnlId);
                        evnt_pnl.IdDoor = door.ID;
                        evnt_pnl.tDesc = door.tDesc;
                        door.wDoorNumber = slot;
                        return door;

                    case eEventLocation.Key1Pass:
                    case eEventLocation.Key2Pass:
                    case eEventLocation.Key3Pass:
                    case eEventLocation.Key4Pass:
                    case eEventLocation.Key1_FailedToCloseDoor:
                    case eEventLocation.Key2_FailedToCloseDoor:
                    case eEventLocation.Key3_FailedToCloseDoor:
                    case eEventLocation.Key4_FailedToCloseDoor:
                    case eEventLocation.Field1_FTCD:
                    case eEventLocation.Field2_FTCD:

                        // Reader codes map to slot evnts - 32, so a value of 33 would give slot 1.
                        // The reader object is also attached to evnt_pnl.ReaderInfo, and the same
                        // instance is returned.
                        slot = (byte)(evnts - 32);
                        evnt_pnl.ReaderInfo = ReaderDB.Instance.GetReaderBySlot(slot, pnlId);
                        evnt_pnl.IdReader = evnt_pnl.ReaderInfo.ID;
                        evnt_pnl.tDesc = evnt_pnl.ReaderInfo.tDesc;
                        evnt_pnl.ReaderInfo.wReader = slot;
                        return evnt_pnl.ReaderInfo;

                    case eEventLocation.Activity_AuxIn1_input_is_open:
                    case eEventLocation.Activity_AuxIn2_input_is_open:
                    case eEventLocation.Activity_AuxIn3_input_is_open:
                    case eEventLocation.Activity_AuxIn4_input_is_open:
                    case eEventLocation.Door_status_is_open:
                    case eEventLocation.Door_status_is_closed:
                    case eEventLocation.Key1_pressed:
                    case eEventLocation.Key2_pressed:
                    case eEventLocation.Key3_pressed:
                    case eEventLocation.Key4_pressed:
                    case eEventLocation.Field_1_pressed:
                    case eEventLocation.Field_2_pressed:
                    case eEventLocation.AC_power_restored:
                    case eEventLocation.AC_power_fail:
                    case eEventLocation.Battery_okay:
                    case eEventLocation.Battery_fail:
                    case eEventLocation.Battery_lower_than_threshold:
                    case eEventLocation.Battery_higher_than_threshold:
                    case eEventLocation.Battery_voltage_cannot_be_read:
                    case eEventLocation.Battery_init_charging:
                    case eEventLocation.Battery_fully_charged:
                    case eEventLocation.Battery_lost_charging:
                    case eEventLocation.Battery_not_connected:
                    case eEventLocation.Panel_power_fail:
                    case eEventLocation.Panel_power_restored:

                        // Input codes are not a fixed offset, so
                        // EventPanelInfo.InputSlotByEventSource computes the slot. The returned
                        // input is marked General and given the slot as IdInOut.
                        slot = EventPanelInfo.InputSlotByEventSource(evnts);
                        InOutInfo input = InputDB.Instance.GetInputById(slot, pnlId);
                        evnt_pnl.IdInput = input.ID;
                        evnt_pnl.tDesc = input.tDesc;
                        input.IdInOut = slot;
                        input.eTypeFunction = eInOutType.General;
                        return input;

                    case eEventLocation.Activity_AuxIn1_input_is_closed:
                    case eEventLocation.Activity_AuxIn2_input_is_closed:
                    case eEventLocation.Activity_AuxIn3_input_is_closed:
                    case eEventLocation.Activity_AuxIn4_input_is_closed:
                    case eEventLocation.Alarm_active_AuxIn1_Normaly_open_input_is_shorted:
                    case eEventLocation.Alarm_active_AuxIn2_Normaly_open_input_is_shorted:
                    case eEventLocation.Alarm_active_AuxIn3_Normaly_open_input_is_shorted:
                    case eEventLocation.Alarm_active_AuxIn4_Normaly_open_input_is_shorted:
                    case eEventLocation.Alarm_active_at_AuxIn1_Normaly_closed_input_becomes_open:
                    case eEventLocation.Alarm_active_at_AuxIn2_Normaly_closed_input_becomes_open:
                    case eEventLocation.Alarm_active_at_AuxIn3_Normaly_closed_input_becomes_open:
                    case eEventLocation.Alarm_active_at_AuxIn4_Normaly_closed_input_becomes_open:
                    case eEventLocation.Door_forced_open:
                    case eEventLocation.Door_open_too_long:
                    case eEventLocation.Alarm_relay_1_has_been_forced_open:
                    case eEventLocation.Alarm_relay_1_has_been_shorted:
                    case eEventLocation.Aux_relay_1_has_been_forced_open:
                    case eEventLocation.Aux_relay_1_has_been_shorted:
                    case eEventLocation.Aux_relay_2_has_been_forced_open:
                    case eEventLocation.Aux_relay_2_has_been_shorted:
                    case eEventLocation.Aux_relay_3_has_been_forced_open:
                    case eEventLocation.Aux_relay_3_has_been_shorted:
                    case eEventLocation.Aux_relay_4_has_been_forced_open:
                    case eEventLocation.Aux_relay_4_has_been_shorted:

                        // The output slot comes from OutputSlotByEventSource, and the slot and
                        // pnlId select the output. An ID above 0 means a real output row was
                        // found.
                        slot = EventPanelInfo.OutputSlotByEventSource(evnts);
                        InOutInfo output = OutputDB.Instance.GetOutputById(slot, pnlId);
                        if(output.ID > 0)
                        {
                            evnt_pnl.IdOutput = output.ID;
                            evnt_pnl.tDesc = output.tDesc;
                        }
                        else
                        {
                            // its probably o relay at a door panel, the output table isn't filled
                            // at the door controller panel type, so we try to find the door and take
                            // door name.  
                            // Attention!!!! This relies on fact that there are at most 2 doors at any
                            // controller. If so, this wont work.
                            DoorInfo outputDoor = DoorsDB.Instance.GetDoorByOutputId(slot, pnlId);
                            evnt_pnl.IdDoor = outputDoor.ID;
                            evnt_pnl.tDesc = outputDoor.tDesc;
                        }
                        // Both branches return the output object, even when the door supplied the
                        // ID and description. The output object always leaves with the slot as
                        // IdInOut and General as its function.
                        output.eTypeFunction = eInOutType.General;
                        output.IdInOut = slot;
                        return output;

                    // antipass events are added here for cases
                    // where new panel was added without reload event strings
                    case eEventLocation.Possible_leap_frog_without_reader:
                        // Each leap-frog case appends a resource string to the panel description,
                        // breaks out of the switch, and returns evnt_pnl.
                        evnt_pnl.tDesc = tPanelDesc + " " + EventStrings.strAuxliary_voltage;
                        break;
                    case eEventLocation.Possible_leap_frog_with_reader:
                        evnt_pnl.tDesc = tPanelDesc + " " + EventStrings.strVoltage_in;
                        break;
                    case eEventLocation.Possible_leap_frog_with_power_supply:
                        evnt_pnl.tDesc = tPanelDesc + " " + EventStrings.strVoltage_Expansion;
                        break;
                    case eEventLocation.Possible_leap_frog_with_door:
                        evnt_pnl.tDesc = tPanelDesc + " " + EventStrings.strReaders_Voltage;
                        break;
                    case eEventLocation.Possible_leap_frog_with_Aux_power:
                        evnt_pnl.tDesc = tPanelDesc + " " + EventStrings.strVoltage_Src_of_system;
                        break;
                    case eEventLocation.Possible_leap_frog_with_Aux_power_board:
                        evnt_pnl.tDesc = tPanelDesc + " " + EventStrings.strVoltage_Aux_Power_board;
                        break;
                    case eEventLocation.Possible_leap_frog_with_battery:
                        evnt_pnl.tDesc = tPanelDesc + " " + EventStrings.strBattery_voltage;
                        break;

                    // Codes not listed leave evnt_pnl untouched and return a fresh empty entity.
                    default:
                        return new BaseEntityInfo();
                }

                return evnt_pnl;
            }
            catch (Exception ex)
            {
                // The exception is only logged. Fields assigned on evnt_pnl before the failure
                // stay assigned, and the caller receives an empty BaseEntityInfo.
                RILCommonDebug.ErrorLog(ex);
                return new BaseEntityInfo();
            }
        }

        /// <summary>
        /// Returns events newer than minid whose type matches any selected group. Denied events are
        /// types 33–35, granted events are 17–19, and recorded events are type 25. The selected
        /// groups are joined with OR, and the IdAutoEvents bound is then added with AND. For
        /// example, denied plus recorded gives (33–35 OR 25) AND IdAutoEvents &gt; minid. With
        /// every flag false, only the minid bound filters. No order or limit is passed.
        /// </summary>
        internal IEnumerable<EventPanelInfo> GetEvents(int minid, bool denied, bool granted, bool recorded)
        {
            var retObj = new List<EventPanelInfo>();
            using (var con = CreateConnection("GetEvents"))
            {
                using (var cmd = CreateCommand(string.Empty, con))
                {
                    string flt = string.Empty;
                    if (denied)
                        flt = BaseDB.FilterConcat(flt, "iEventType BETWEEN 33 AND 35", RelationsEnum.Or, false);
                    if (granted)
                        flt = BaseDB.FilterConcat(flt, "iEventType BETWEEN 17 AND 19", RelationsEnum.Or, false);
                    if (recorded)
                        flt = BaseDB.FilterConcat(flt, "iEventType = 25", RelationsEnum.Or, false);
                    // Minid should be at end due to FilterConcat using UniqueFieldName
                    flt = BaseDB.FilterBuilderConcat(flt, "IdAutoEvents", minid, OperatorsEnum.GreaterThan, RelationsEnum.And);                    
                    // The query reads ViewEventNetworks, so the rows are mapped with bIdNetwork
                    // true.
                    cmd.CommandText = BaseDB.CreateSELECTExpr("ViewEventNetworks", flt);
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            retObj.Add(FillEventWithDataReader(dr, false, true));
                        }
                    }
                }
            }
            return retObj.ToArray();
        }

        /// <summary>
        /// Builds access-event filters for types 17–47, 6–7, 113–115 and 145–147, all bounded by
        /// dtFrom and dtTo inclusive, and runs them through the private GetEvents.
        /// </summary>
        public EventPanelInfo[] GetEventsAccess(DateTime dtFrom, DateTime dtTo, int limit = EventPanelInfo.EVENTS_LIMIT)
        {
            string flt = BaseDB.FilterBuilder("iEventType", 17, OperatorsEnum.GreaterThanOrEqual);
            // The pieces are joined as plain text, so their order matters. flt opens two
            // parentheses, and deniedIn and deniedSchedule each end with ") OR (". deniedOut
            // closes the group and already carries the dtFrom bound, which is why it is placed
            // last before dtTo is appended.
            flt = "((" + BaseDB.FilterBuilderConcat(flt, "iEventType", 47, OperatorsEnum.LessThanOrEqual, addParenthesis: false, relation: RelationsEnum.And) + ") OR (";

            var deniedIn = BaseDB.FilterBuilder("iEventType", 6, OperatorsEnum.GreaterThanOrEqual);
            deniedIn = BaseDB.FilterBuilderConcat(deniedIn, "iEventType", 7, OperatorsEnum.LessThanOrEqual, addParenthesis: false, relation: RelationsEnum.And) + ") OR (";

            var deniedOut = BaseDB.FilterBuilder("iEventType", 145, OperatorsEnum.GreaterThanOrEqual);
            deniedOut = BaseDB.FilterBuilderConcat(deniedOut, "iEventType", 147, OperatorsEnum.LessThanOrEqual, addParenthesis: false, relation: RelationsEnum.And) + "))";
            deniedOut = BaseDB.FilterBuilderConcat(deniedOut, "dtEventReal", dtFrom, OperatorsEnum.GreaterThanOrEqual, addParenthesis: false, relation: RelationsEnum.And);

            var deniedSchedule = BaseDB.FilterBuilder("iEventType", 113, OperatorsEnum.GreaterThanOrEqual);
            deniedSchedule = BaseDB.FilterBuilderConcat(deniedSchedule, "iEventType", 115, OperatorsEnum.LessThanOrEqual, addParenthesis: false, relation: RelationsEnum.And) + ") OR (";

            flt = BaseDB.FilterBuilderConcat(flt + deniedIn + deniedSchedule + deniedOut, "dtEventReal", dtTo, OperatorsEnum.LessThanOrEqual, addParenthesis: false, relation: RelationsEnum.And);

            return this.GetEvents(flt, limit);
     
        }

        /// <summary>
        /// Same type groups 17–47 and 145–147 as the access query, restricted to one IdEmpNum and
        /// with no date bound. The text is joined the same way, with deniedOut closing the
        /// parentheses before the employee condition.
        /// </summary>
        public EventPanelInfo[] GetEventsAccessByUserID(int idEmpNum, int limit = EventPanelInfo.EVENTS_LIMIT)
        {
            string flt = BaseDB.FilterBuilder("iEventType", 17, OperatorsEnum.GreaterThanOrEqual);
            flt =  "((" + BaseDB.FilterBuilderConcat(flt, "iEventType", 47, OperatorsEnum.LessThanOrEqual, addParenthesis: false, relation: RelationsEnum.And) + ") OR (";

            var deniedOut = BaseDB.FilterBuilder("iEventType", 145, OperatorsEnum.GreaterThanOrEqual);
            deniedOut = BaseDB.FilterBuilderConcat(deniedOut, "iEventType", 147, OperatorsEnum.LessThanOrEqual, addParenthesis: false, relation: RelationsEnum.And) + "))";
        
            flt = BaseDB.FilterBuilderConcat(flt + deniedOut, "IdEmpNum", idEmpNum, OperatorsEnum.Equal, addParenthesis: false, relation: RelationsEnum.And);

            return this.GetEvents(flt, limit);
        }

        /// <summary>
        /// Returns only type 99 events with dtEventReal between dtFrom and dtTo inclusive, newest
        /// first, up to limit.
        /// </summary>
        public EventPanelInfo[] GetEventsAlarms(DateTime dtFrom, DateTime dtTo, int limit = EventPanelInfo.EVENTS_LIMIT)
        {
            string flt = FilterBuilder("iEventType", 99, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "dtEventReal", dtFrom, OperatorsEnum.GreaterThanOrEqual, addParenthesis: false, relation: RelationsEnum.And);
            flt = FilterBuilderConcat(flt, "dtEventReal", dtTo, OperatorsEnum.LessThanOrEqual, addParenthesis: false, relation: RelationsEnum.And);

            return this.GetEvents(flt, limit);
        }

        /// <summary>
        /// Returns every event type with dtEventReal between the two bounds inclusive, newest
        /// first, up to limit.
        /// </summary>
        public EventPanelInfo[] GetEventsAll(DateTime dtFrom, DateTime dtTo, int limit = EventPanelInfo.EVENTS_LIMIT)
        {
            string flt = FilterBuilder("dtEventReal", dtFrom, OperatorsEnum.GreaterThanOrEqual);
            flt = FilterBuilderConcat(flt, "dtEventReal", dtTo, OperatorsEnum.LessThanOrEqual, addParenthesis: false, relation: RelationsEnum.And);
            return this.GetEvents(flt, limit);
        }


        /// <summary>
        /// Merges the camera-view archive with the bio terminal archive and sorts the combined rows
        /// ascending by dtEventReal, although each source is read newest first. limit is passed to
        /// each underlying query on its own, and the merged array is not cut again here.
        /// </summary>
        public EventPanelInfo[] GetEventsArchive(DateTime dtFrom, DateTime dtTo, int limit = EventPanelInfo.EVENTS_LIMIT)
        {
            var allEnts = GetEventsArchiveVallafenDahuaHikVision(dtFrom, dtTo, limit);
            var bioentEnts = GetEventsArchiveBioTerminal(dtFrom, dtTo, limit);

            var evntArchiveEnumerable = from x in allEnts.Concat(bioentEnts) orderby x.dtEventReal select x;
            return evntArchiveEnumerable.ToArray();
            
        }



        /// <summary>
        /// Runs the same filter against three camera views: the date range plus iEventType at most
        /// 3. Each view gets its own connection and its own limit. Rows are appended view by view,
        /// each view newest first, so the array is not sorted across views until GetEventsArchive
        /// sorts it.
        /// </summary>
        public EventPanelInfo[] GetEventsArchiveVallafenDahuaHikVision(DateTime dtFrom, DateTime dtTo, int limit = 2500)
        {
            string flt = FilterBuilder("dtEventReal", dtFrom, OperatorsEnum.GreaterThanOrEqual);
            flt = FilterBuilderConcat(flt, "dtEventReal", dtTo, OperatorsEnum.LessThanOrEqual, addParenthesis: false, relation: RelationsEnum.And);
            flt = FilterBuilderConcat(flt, "iEventType", 3, OperatorsEnum.LessThanOrEqual, addParenthesis: false, relation: RelationsEnum.And);
            var retObj = new List<EventPanelInfo>();
            // The view names are query targets; adding a view here adds its rows to the archive as
            // long as it exposes the columns FillEventWithDataReader reads.
            string[] views = { "ViewEventsCameras", "ViewEventsCamerasHikVision", "ViewEventsCamerasDahua" };
            foreach(var view in views)
            {
                using (var con = CreateConnection("GetEventsArchiveVallafenDahuaHikVision"))
                {
                    using (var cmd = CreateCommand(BaseDB.CreateSELECTExpr(view, flt, "dtEventReal DESC", limit), con))
                    {
                        using (var dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                retObj.Add(FillEventWithDataReader(dr, false, false));
                            }
                        }
                    }
                }
            }

            return retObj.ToArray();
            
        }

        /// <summary>
        /// Reads the bio terminal snapshot view within the inclusive date range, with no event type
        /// restriction, newest first, up to limit.
        /// </summary>
        public EventPanelInfo[] GetEventsArchiveBioTerminal(DateTime dtFrom, DateTime dtTo, int limit = 2500)
        {
            string flt = FilterBuilder("dtEventReal", dtFrom, OperatorsEnum.GreaterThanOrEqual);
            flt = FilterBuilderConcat(flt, "dtEventReal", dtTo, OperatorsEnum.LessThanOrEqual, addParenthesis: false, relation: RelationsEnum.And);

            var retObj = new List<EventPanelInfo>();
            using (var con = CreateConnection("GetEventsArchiveBioTerminal"))
            {
                using (var cmd = CreateCommand(BaseDB.CreateSELECTExpr("ViewEventsBioTerminalSnapshot", flt, "dtEventReal DESC", limit), con))
                {
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            retObj.Add(FillEventWithDataReader(dr, false, false));
                        }
                    }
                }
            }

            return retObj.ToArray();

        }

        /// <summary>
        /// Returns dtEventReal of the row with the highest IdAutoEvents for the panel, which is the
        /// most recently inserted row rather than the latest event time. It returns UNKNOWN_DATE
        /// when the panel has no rows or the date is NULL.
        /// </summary>
        public DateTime GetDateOfLastEvent(int pnlid)
        {
            using (var con = CreateConnection("GetDateOfLastEvent"))
            {
                using (var cmd = CreateCommand("SELECT TOP 1 dtEventReal FROM tblEvents WHERE IdPanel=" + pnlid + " ORDER BY IdAutoEvents DESC", con))
                {
                    using (var dr = cmd.ExecuteReader())
                    {
                        if(dr.Read())
                            return (DateTime)(dr["dtEventReal"] is DBNull ? EventPanelInfo.UNKNOWN_DATE : dr["dtEventReal"]);
                    }
                }
            }
            return EventPanelInfo.UNKNOWN_DATE;
        }

        /// <summary>
        /// Reads tblEvents rows of types 1–5 within the date range, newest first and up to limit.
        /// </summary>
        public EventPanelInfo[] GetEventsCameras(DateTime dtFrom, DateTime dtTo, int limit = EventPanelInfo.EVENTS_LIMIT)
        {
            var retObj = new List<EventPanelInfo>();
            using (var con = CreateConnection("GetEventsCameras"))
            {
                using (var cmd = CreateCommand(string.Empty, con))
                {
                    string flt = FilterBuilder("dtEventReal", dtFrom, OperatorsEnum.GreaterThanOrEqual);
                    flt = FilterBuilderConcat(flt, "dtEventReal", dtTo, OperatorsEnum.LessThanOrEqual, addParenthesis: false, relation: RelationsEnum.And);
                    flt = FilterBuilderConcat(flt, "iEventType", 1, OperatorsEnum.GreaterThanOrEqual, addParenthesis: false, relation: RelationsEnum.And);
                    flt = FilterBuilderConcat(flt, "iEventType", 5, OperatorsEnum.LessThanOrEqual, addParenthesis: false, relation: RelationsEnum.And);
                    cmd.CommandText = BaseDB.CreateSELECTExpr("tblEvents", flt, "dtEventReal DESC", limit);
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            retObj.Add(FillEventWithDataReader(dr, false, false));
                        }
                        // Reversing after the descending read returns the selected rows in
                        // ascending time order, oldest first.
                        retObj.Reverse();
                    }
                }
            }

            return retObj.ToArray();
        }

        /// <summary>
        /// Inserts one event and returns the same object with ID set to the new key. FillFullName
        /// and FillCamera run before the hash is built, so their changes to tFullName, tDesc and
        /// CameraId are what gets stored.
        /// </summary>
        public EventPanelInfo InsertEvent(EventPanelInfo wEvent)
        {
            using (var con = CreateConnection("InsertEvent"))
            {
                using (var cmd = CreateCommand(string.Empty, con))
                {
                    wEvent.FillFullName();
                    FillCamera(wEvent);
                    cmd.CommandText = BaseDB.CreateINSERTExpr("tblEvents", FillEventToHashTable(wEvent), false);
                    // SCOPE_IDENTITY returns a numeric value, so it is converted to int in SQL;
                    // the (int) unbox below would fail on a decimal.
                    cmd.CommandText += " SELECT Convert(int, SCOPE_IDENTITY()) AS IdAutoEvents";
                    wEvent.ID = (int)cmd.ExecuteScalar();
                }
            }

            return wEvent;
        }

        /// <summary>
        /// Looks up the event's panel by IdPanel on every call. InsertPanelEvents instead calls the
        /// two-argument overload with the panel it already has, so no lookup happens there.
        /// </summary>
        private void FillCamera(EventPanelInfo wEvent)
        {
            FillCamera(wEvent, PanelsDB.Instance.GetPanelsById(wEvent.IdPanel));
        }
        /// <summary>
        /// Only channel 1 and channel 2 stream sources count as video; for every other source the
        /// event is left unchanged.
        /// </summary>
        private void FillCamera(EventPanelInfo wEvent, BasePanelInfo pan)
        {
            bool isVideo = false;
            bool channel2 = false;
            switch ((eEventLocation)wEvent.iEventSource)
            {
                case eEventLocation.CameraStreamChanel1EventSource:
                case eEventLocation.Channel1_DVR_Stream_Error:
                case eEventLocation.DVR_Receiving_Stream5_Error_Quantity_Exceeded:
                    isVideo = true;
                    break;
                case eEventLocation.CameraStreamChanel2EventSource:
                case eEventLocation.Channel2_DVR_Stream_Error:
                case eEventLocation.DVR_Receiving_Stream6_Error_Quantity_Exceeded:
                    isVideo = true;
                    channel2 = true;
                    break;
                default:
                    break;
            }

            if (isVideo)
            {
                // The camera is chosen by the panel's network and the channel flag. When none is
                // found, CameraId and tDesc keep their values.
                var cam = CameraVallaFenDB.Instance.GetCameraVallaFenByNetworkIdAndChanel(pan.IdNetwork, channel2);

                // A match sets CameraId and rewrites tDesc as panel and camera descriptions joined
                // by " - ", so panel "Lobby" with camera "Cam A" gives "Lobby - Cam A".
                if (cam != null)
                {
                    //Update CameraID
                    wEvent.CameraId = cam.ID;

                    //Update tDesc
                    wEvent.tDesc = String.Format("{0} - {1}", pan.tDesc, cam.tDesc);
                }
            }
        }

        /// <summary>
        /// Inserts all events through one prepared, parameterized command inside a single
        /// transaction, setting each event's ID from SCOPE_IDENTITY as it goes. The connection is
        /// cast to SqlConnection, so a connection of any other type throws InvalidCastException.
        /// </summary>
        public void MassInsertEvent(IEnumerable<EventPanelInfo> evnts)
        {
            using (var con = (SqlConnection)CreateConnection("MassInsertEvent"))
            {
                using (var tran = con.BeginTransaction())
                {
                    const string SQLquery =
                        "INSERT INTO tblEvents(" +
                        "tDesc" +
                        ",tFullName" +
                        ",IdPanel" +
                        ",IdInput" +
                        ",IdOutput" +
                        ",dtEventReal" +
                        ",iEventType" +
                        ",iEventSubType" +
                        ",iEventSource" +
                        ",iEventNum" +
                        ",IdEmpNum" +
                        ",IdEmpSlot" +
                        ",IdReader" +
                        ",IdDoor" +
                        ",eAlarmHandler" +
                        ",bCameraPopup" +
                        ",dtEventUpload" +
                        ",IdCardSlot" +
                        ",iSiteCodeInt" +
                        ",iCardCode" +
                        ",CameraId" +
                        ",wCarParkingSubGroup" +
                        ") VALUES(" +
                        "@tDesc" +
                        ",@tFullName" +
                        ",@IdPanel" +
                        ",@IdInput" +
                        ",@IdOutput" +
                        ",@dtEventReal" +
                        ",@iEventType" +
                        ",@iEventSubType" +
                        ",@iEventSource" +
                        ",@iEventNum" +
                        ",@IdEmpNum" +
                        ",@IdEmpSlot" +
                        ",@IdReader" +
                        ",@IdDoor" +
                        ",@eAlarmHandler" +
                        ",@bCameraPopup" +
                        ",@dtEventUpload" +
                        ",@IdCardSlot" +
                        ",@iSiteCodeInt" +
                        ",@iCardCode" +
                        ",@CameraId" +
                        ",@wCarParkingSubGroup" +
                        ");" +
                        "  SELECT Convert(int, SCOPE_IDENTITY()) AS IdAutoEvents;";
                    using (SqlCommand cmd = (SqlCommand)CreateCommand(SQLquery, con))
                    {
                        // A SqlCommand on a connection with an open local transaction must be
                        // enlisted in it, or ExecuteScalar throws.
                        cmd.Transaction = tran;

                        // Types and sizes are declared before Prepare, since SqlCommand.Prepare
                        // requires an explicit size for variable-length parameters such as
                        // NVarChar.
                        cmd.Parameters.Add("@tDesc", SqlDbType.NVarChar, 100);
                        cmd.Parameters.Add("@tFullName", SqlDbType.NVarChar, 100);
                        cmd.Parameters.Add("@IdPanel", SqlDbType.Int);
                        cmd.Parameters.Add("@IdInput", SqlDbType.Int);
                        cmd.Parameters.Add("@IdOutput", SqlDbType.Int);
                        cmd.Parameters.Add("@dtEventReal", SqlDbType.DateTime);
                        cmd.Parameters.Add("@iEventType", SqlDbType.TinyInt);
                        cmd.Parameters.Add("@iEventSubType", SqlDbType.TinyInt);
                        cmd.Parameters.Add("@iEventSource", SqlDbType.TinyInt);
                        cmd.Parameters.Add("@iEventNum", SqlDbType.Int);
                        cmd.Parameters.Add("@IdEmpNum", SqlDbType.Int);
                        cmd.Parameters.Add("@IdEmpSlot", SqlDbType.Int);
                        cmd.Parameters.Add("@IdReader", SqlDbType.Int);
                        cmd.Parameters.Add("@IdDoor", SqlDbType.Int);
                        cmd.Parameters.Add("@eAlarmHandler", SqlDbType.TinyInt);
                        cmd.Parameters.Add("@bCameraPopup", SqlDbType.Bit);
                        cmd.Parameters.Add("@dtEventUpload", SqlDbType.DateTime);
                        cmd.Parameters.Add("@IdCardSlot", SqlDbType.Int);
                        cmd.Parameters.Add("@iSiteCodeInt", SqlDbType.Int);
                        cmd.Parameters.Add("@iCardCode", SqlDbType.NVarChar, 25);
                        cmd.Parameters.Add("@CameraId", SqlDbType.Int);
                        cmd.Parameters.Add("@wCarParkingSubGroup", SqlDbType.TinyInt);

                        // The command is prepared once and reused; inside the loop only parameter
                        // values change.
                        cmd.Prepare();

                        foreach (var evnt in evnts)
                        {
                            // Each event is completed exactly as in InsertEvent, including the
                            // per-event panel lookup inside FillCamera.
                            evnt.FillFullName();
                            FillCamera(evnt);
                            cmd.Parameters["@tDesc"].Value = evnt.tDesc;
                            cmd.Parameters["@tFullName"].Value = evnt.tFullName;
                            cmd.Parameters["@IdPanel"].Value = evnt.IdPanel;
                            cmd.Parameters["@IdInput"].Value = evnt.IdInput;
                            cmd.Parameters["@IdOutput"].Value = evnt.IdOutput;
                            // Zero-tick dates become DBNull, which matches the rule
                            // FillEventToHashTable follows by leaving the column out.
                            cmd.Parameters["@dtEventReal"].Value = (evnt.dtEventReal.Ticks != 0) ? evnt.dtEventReal : DBNull.Value;
                            cmd.Parameters["@iEventType"].Value = evnt.iEventType;
                            cmd.Parameters["@iEventSubType"].Value = evnt.iEventSubType;
                            cmd.Parameters["@iEventSource"].Value = evnt.iEventSource;
                            cmd.Parameters["@iEventNum"].Value = evnt.iEventNum;
                            cmd.Parameters["@IdEmpNum"].Value = evnt.IdEmpNum;
                            cmd.Parameters["@IdEmpSlot"].Value = evnt.IdEmpSlot;
                            cmd.Parameters["@IdReader"].Value = evnt.IdReader;
                            cmd.Parameters["@IdDoor"].Value = evnt.IdDoor;
                            cmd.Parameters["@eAlarmHandler"].Value = evnt.eAlarmHandler;
                            cmd.Parameters["@bCameraPopup"].Value = evnt.bCameraPopup;
                            cmd.Parameters["@dtEventUpload"].Value = (evnt.dtEventUpload.Ticks != 0) ? evnt.dtEventUpload : DBNull.Value;
                            cmd.Parameters["@IdCardSlot"].Value = evnt.IdCardSlot;
                            cmd.Parameters["@iSiteCodeInt"].Value = evnt.iSiteCode;
                            cmd.Parameters["@iCardCode"].Value = evnt.iCardCode;
                            cmd.Parameters["@CameraId"].Value = evnt.CameraId;
                            cmd.Parameters["@wCarParkingSubGroup"].Value = evnt.wCarParkingSubGroup;
                            // The scalar is the int produced by the trailing SELECT, and it is
                            // written into the event object immediately, before the commit.
                            evnt.ID = (int)cmd.ExecuteScalar();
                        }
                    }

                    // Commit runs only after every event has been inserted. If an exception leaves
                    // the using block earlier, disposing the transaction without a commit rolls it
                    // back.
                    tran.Commit();
                }
            }
        }

        /// <summary>
        /// Inserts the events that belong to pnl on the caller's connection, one batched command
        /// per group from Partition(250). It yields the affected row count per group, or 0 for a
        /// group with none for this panel. As an iterator, it does nothing until enumerated, and
        /// only the groups actually enumerated are inserted, so the caller must consume the whole
        /// sequence while the connection is still open.
        /// </summary>
        internal IEnumerable<int> InsertPanelEvents(IEnumerable<EventPanelInfo> wEvents, BasePanelInfo pnl, IDbConnection con)
        {
            if (wEvents != null && wEvents.Any())
            {
                using (IDbCommand cmd = CreateCommand(string.Empty, con))
                {
                    var sb = new System.Text.StringBuilder();
                    foreach (var partEv in wEvents.Partition(250))
                    {
                        // The builder is reused across groups, so it is emptied before each group
                        // is collected.
                        sb.Length = 0;
                        int cnt = 0;
                        foreach(var ev in partEv)
                        {
                            // Events for other panels are skipped, so cnt counts only this panel's
                            // rows. If a group holds 3 events for pnl and 2 for another panel, the
                            // batch contains three INSERT statements joined by semicolons, and cnt
                            // is 3.
                            if (ev.IdPanel != pnl.ID)
                                continue;
                            ev.FillFullName();
                            FillCamera(ev,pnl);
                            sb.AppendFormat("{0};", BaseDB.CreateINSERTExpr("tblEvents", FillEventToHashTable(ev), false));
                            cnt++;
                        }
                        if (cnt == 0)
                        {
                            yield return 0;
                            continue;
                        }
                        cmd.CommandText = sb.ToString();
                        // ExecuteNonQuery reports the rows affected across all statements in the
                        // batch.
                        int rows = cmd.ExecuteNonQuery();
                        // Only a shortfall throws; a count equal to or above cnt is yielded as is.
                        // Rows from groups yielded earlier are already written when this throws.
                        if(rows < cnt)
                            throw new InvalidOperationException(String.Format("InsertPanelEvents inserted rows mismatch, required:{0} inserted:{1}", cnt, rows));
                        yield return rows;
                    }
                }
            }
        }
        /// <summary>
        /// Rewrites eAlarmHandler for the row whose IdAutoEvents equals eventPanel.ID. The byte
        /// value is placed directly in the SET text, and no other column changes. If no row has
        /// that ID, nothing is updated.
        /// </summary>
        public void UpdateEventAlarm(EventPanelInfo eventPanel)
        {
            using (var con = CreateConnection("UpdateEventAlarm"))
            {
                using (var cmd = CreateCommand(string.Empty, con))
                {
                    string flt = FilterBuilder("IdAutoEvents", eventPanel.ID, OperatorsEnum.Equal);
                    cmd.CommandText = BaseDB.CreateUPDATEExpr("tblEvents", flt, "eAlarmHandler=" + eventPanel.eAlarmHandler);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public void UpdateEventAntipass(EventPanelInfo eventPanel)
        {

        }

        /// <summary>
        /// For each set of rows sharing type, subtype, source, dtEventReal, panel and event number,
        /// keeps the row with the lowest IdAutoEvents and deletes the rest. For example, IDs 10, 12
        /// and 15 with the same key keep 10 and delete 12 and 15. Rows whose dtEventReal is NULL
        /// never match the join's equality, so they are never removed.
        /// </summary>
        public void ClearDuplicateEvents()
        {
            using (var con = CreateConnection("ClearDuplicateEvents"))
            {
                using (var cmd = CreateCommand(string.Empty, con))
                {
                    cmd.CommandText = @"DELETE E FROM dbo.tblEvents E
                      INNER JOIN
                      (
                           SELECT MIN(IdAutoEvents) AS IdAutoEvents, iEventType, iEventSubType, iEventSource, dtEventReal, IdPanel, iEventNum
                           FROM dbo.tblEvents
                           GROUP BY iEventType, iEventSubType, iEventSource, dtEventReal, IdPanel, iEventNum
                           HAVING COUNT(*) > 1
                      ) DUP
                      ON E.iEventType = DUP.iEventType
                      AND E.iEventSubType = DUP.iEventSubType
                      AND E.iEventSource = DUP.iEventSource
                      AND E.dtEventReal = DUP.dtEventReal
                      AND E.IdPanel = DUP.IdPanel
                      AND E.iEventNum = DUP.iEventNum
                      AND E.IdAutoEvents != DUP.IdAutoEvents";
                    // The affected row count is the number of duplicates deleted, which is then
                    // written to the debug log.
                    var rowsDeleted = cmd.ExecuteNonQuery();
                    RILCommonDebug.DBG(string.Format("Deleted {0} duplicate rows", rowsDeleted));
                }
            }
        }

        /// <summary>
        /// When bDeleteDate is true, deletes rows with dtEventReal up to and including dtTo.
        /// Otherwise it empties tblEvents entirely and ignores dtTo.
        /// </summary>
        public void DeleteEvent(bool bDeleteDate, DateTime dtTo)
        {
            using (var con = CreateConnection("DeleteEvent"))
            {
                using (var cmd = CreateCommand(string.Empty, con))
                {
                    cmd.CommandText = bDeleteDate ? BaseDB.CreateDELETEExpr("tblEvents", BaseDB.FilterBuilder("dtEventReal", dtTo, OperatorsEnum.LessThanOrEqual)) : BaseDB.CreateDELETEAllExpr("tblEvents");
                    cmd.ExecuteNonQuery();
                }
            }
        }

    }
}
