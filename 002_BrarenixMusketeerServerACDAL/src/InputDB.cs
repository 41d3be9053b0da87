/*
 * Reads, writes and deletes input-point rows of access-control panels in tblInput and several
 * views, turning each row into an InOutInfo through one shared mapping helper and turning an
 * InOutInfo back into a hashtable of column values for inserts and updates. Most methods follow
 * the same path: get a connection from the base class, build SQL text with the filter-builder
 * helpers, run it, and free the connection in a finally block. Successful writes raise an
 * entity-changed notification, and UpdateInput also queues a SetInputParams download and a log
 * message. Door lookups branch on the panel model: some models use a fixed input-to-door number
 * table, some use the stored DoorId column, and all others query a view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Inputs Database Access Layer. Singleton.
    /// </summary>
    public sealed class InputDB : BaseDB<InputDB>, IInput, IACComm, IHasAlarm
    {
        #region Constructors

        #region Static Methods

        /// <summary>
        /// Fill Input information from the reader as InputEntity
        /// </summary>
        /// <param name="dr">Data Record of Sql Query</param>
        /// <returns>Input Entity object</returns>
        private static InOutInfo FillInputWithDataReader(IDataReader dr)
        {
            // Each column is read with a typed fallback passed as the third argument, and the
            // result is unboxed to the exact type shown, so the database column types must match:
            // ID must come back as a long before it is narrowed to int, and eType and
            // eTypeFunction as a byte before the enum cast. eInfType is not read from the row and
            // is always set to Input.
            InOutInfo inout = new InOutInfo
            {
                dtDelay = (DateTime)GetDataReaderItem(dr, "dtDelay", InOutInfo.DEFAULT_DATE),
                IdPanel = (int)GetDataReaderItem(dr, "IdPanel", 0),
                IdInOut = (int)GetDataReaderItem(dr, "IdInput", 0),
                tDesc = (string)GetDataReaderItem(dr, "tDescInput", string.Empty),
                ID = (int) (long)GetDataReaderItem(dr, "ID", 0L),
                eType = (eInputFunction) (byte)GetDataReaderItem(dr, "eType", (byte)0),
                wStatus = (byte)GetDataReaderItem(dr, "wInStatus", (byte)0),
                wStatusManual = (byte)GetDataReaderItem(dr, "wInStatusManual", (byte)0),
                eTypeFunction = (eInOutType)(byte)GetDataReaderItem(dr, "eTypeFunction", (byte)0),
                wInputArmed = (byte)GetDataReaderItem(dr, "wInputArmed", (byte)0),
                DoorId = (int)GetDataReaderItem(dr, "DoorId", 0),
                eInfType = eInfoType.Input
            };
            return inout;
        }

        
        /// <summary>
        /// Fill Input IdInput information from the reader as InputEntity
        /// </summary>
        /// <param name="dr">Data Record of Sql Query</param>
        /// <returns>Input IdInput From Input Entity object</returns>
        private static int FillInputIdInOutWithDataReader(IDataReader dr)
        {
            // Only the IdInput column is read, which is the input's number on its panel and not
            // the row key ID.
            return (int) GetDataReaderItem(dr, "IdInput", 0);
        }

        /// <summary>
        /// Fill Hashtable object with Input object information
        /// </summary>
        /// <param name="input">Input object to insert or Update</param>
        /// <returns>Hashtable with input object information</returns>
        private static Hashtable FillInputToHashTable(InOutInfo input)
        {
            // The keys are the same column names FillInputWithDataReader reads back. ID is not
            // added, so it is never written; UpdateInput uses it only in its WHERE filter.
            Hashtable htInput = new Hashtable();
            AddObj2Hash(htInput, "IdInput", input.IdInOut);
            AddObj2Hash(htInput, "tDescInput", input.tDesc);
            AddObj2Hash(htInput, "dtDelay", input.dtDelay);
            AddObj2Hash(htInput, "IdPanel", input.IdPanel);
            AddObj2Hash(htInput, "eType", input.eType);
            AddObj2Hash(htInput, "wInStatus", input.wStatus);
            AddObj2Hash(htInput, "wInStatusManual", input.wStatusManual);
            AddObj2Hash(htInput, "wInputArmed", input.wInputArmed);
            AddObj2Hash(htInput, "eTypeFunction", input.eTypeFunction);
            AddObj2Hash(htInput, "DoorId", input.DoorId);
            return htInput;
        }

        #endregion

        #endregion

        #region General Methods

        /// <summary>
        /// Get array of Inputs by query filter
        /// </summary>
        /// <param name="flt">Query filter</param>
        /// <param name="tblName">View Name</param>
        /// <returns>Array of Inputs</returns>
        private InOutInfo[] GetInputsFilter(string flt, string tblName = "tblInput")
        {
            IDbConnection dbConnection = CreateConnection();
            string strQuery = CreateSELECTExpr(tblName, "", flt, "IdInput");
            IDbCommand avCmd = CreateCommand(strQuery, dbConnection);
            // Rows are keyed by ID and only the first row for each ID is kept, so a table or view
            // that returns the same input more than once yields it once in the result.
            Dictionary<long, InOutInfo> dictInputs = new Dictionary<long, InOutInfo>();
            IDataReader dr = null;
            try
            {
                dr = avCmd.ExecuteReader();
                while (dr.Read())
                {
                    // The ID column is unboxed directly as a long, so a source whose ID column has
                    // another numeric type throws here.
                    var id = (long) dr["ID"];
                    if (!dictInputs.ContainsKey(id))
                        dictInputs.Add(id, FillInputWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbConnection);
            }

            // The values come out in the dictionary's enumeration order, not from an ordered
            // collection, even though the query sorted rows by IdInput.
            return dictInputs.Values.ToArray();
        }

        /// <summary>
        /// Get array of all Inputs
        /// </summary>
        /// <returns>Array of all Inputs</returns>
        public InOutInfo[] GetInputs()
        {
            // An empty filter selects every row of tblInput.
            return GetInputsFilter("");
        }

        /// <summary>
        /// Get array of Inputs by panel number
        /// </summary>
        /// <param name="idPanel">Panel ID</param>
        /// <returns>Array of Inputs</returns>
        public InOutInfo[] GetInputsByPanel(int idPanel)
        {
            string flt = FilterBuilder("IdPanel", idPanel);
            return GetInputsFilter(flt);
        }

        /// <summary>
        /// Get array of Inputs by panel number
        /// </summary>
        /// <param name="idPanel">Panel ID</param>
        /// <returns>Array of Inputs</returns>
        public InOutInfo[] GetInputsByGroup(int idPanel)
        {
            string flt = FilterBuilder("IdPanel", idPanel);
            // Same panel filter as GetInputsByPanel, but the rows come from the ViewInputPanel
            // view instead of tblInput.
            return GetInputsFilter(flt, "ViewInputPanel");
        }


        /// <summary>
        /// Get Input by id
        /// </summary>
        /// <param name="id">Input id</param>
        /// <returns>Input object</returns>
        public InOutInfo GetInputById(long id)
        {
            // ID is the row key, unlike IdInput, which only identifies the input within one panel.
            string flt = FilterBuilder("ID", id);
            return GetInputFilter(flt);
        }

        /// <summary>
        /// Get Input by id in Input Board and Panel
        /// </summary>
        /// <param name="idInput">Input id</param>
        /// <param name="idPanel">Panel Id</param>
        /// <returns>Input id in Panel</returns>
        public InOutInfo GetInput(int idInput, int idPanel)
        {
            // IdPanel and IdInput together pick one input on one panel. When nothing matches,
            // GetInputFilter returns a new, empty InOutInfo rather than null.
            string flt = FilterBuilder("IdPanel", idPanel);
            flt = FilterBuilderConcat(flt, "IdInput", idInput);
            return GetInputFilter(flt);
        }

        /// <summary>
        /// Get Input by id in Input Board and Panel
        /// </summary>
        /// <param name="idInput">Input id</param>
        /// <param name="idPanel">Panel Id</param>
        /// <returns>Input id in Panel</returns>
        internal InOutInfo GetInputById(int idInput, int idPanel)
        {
            // Same filter as GetInput with the two conditions in the opposite order, so it selects
            // the same row.
            string flt = FilterBuilder("IdInput", idInput);
            flt = FilterBuilderConcat(flt, "IdPanel", idPanel);
            return GetInputFilter(flt);
        }


        /// <summary>
        /// Get boolean value for if Input id a part of 425 Monitor
        /// </summary>
        /// <param name="idInput">Input id</param>
        /// <param name="idPanel">Panel Id</param>
        /// <returns>Boolean value for if Input id a part of 425 Monitor</returns>
        public bool GetIfInput425Monitor(int idInput, int idPanel)
        {
            string flt = FilterBuilder("IdInput", idInput);
            flt = FilterBuilderConcat(flt, "IdPanel", idPanel);
            string strQuery = CreateSELECTExpr("ViewInputs425Monitor", flt);
            IDbConnection dbConnection = CreateConnection();
            IDbCommand avCmd = CreateCommand(strQuery, dbConnection);
            try
            {
                // ExecuteScalar gives the first column of the first row. When no row matches it
                // returns null, which becomes 0 and so false.
                int cnt = (int)(avCmd.ExecuteScalar() ?? 0);
                return cnt > 0;
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// Get all Inputs of 425 Monitor viewe by Panel
        /// </summary>
        /// <param name="idPanel">Panel Id</param>
        /// <returns>Boolean value for if Input id a part of 425 Monitor</returns>
        public int[] GetInput425MonitorByPanel(int idPanel)
        {
            string flt = FilterBuilder("IdPanel", idPanel);
            // Rows are ordered by IdInput, so the returned numbers come back in ascending order.
            string strQuery = CreateSELECTExpr("ViewInputs425Monitor", "", flt, "IdInput");
            List<int> lstPanels = new List<int>();

            IDbConnection dbConnection = CreateConnection();
            IDbCommand dbCommand = CreateCommand(strQuery, dbConnection);

            IDataReader dataReader = null;
            try
            {
                dataReader = dbCommand.ExecuteReader();

                while (dataReader.Read())
                {
                    // lstPanels collects IdInput values of the monitored inputs, not panel ids.
                    lstPanels.Add(FillInputIdInOutWithDataReader(dataReader));
                }
            }
            finally
            {
                if (dataReader != null) 
                    dataReader.Close();
                FreeConnection(dbConnection);
            }
            return lstPanels.ToArray();
        }


        /// <summary>
        /// Get array of Inputs by their type
        /// </summary>
        /// <param name="eType">Input type</param>
        /// <param name="idPanel">Panel id. 0 for any panel</param>
        /// <returns>Array of InputEntity</returns>
        public InOutInfo[] GetInputsByType(eInOutType[] eType, int idPanel)
        {
            // Each requested type is appended with an OR relation. For example, [Door, REX] builds
            // eTypeFunction = Door OR eTypeFunction = REX. An empty array leaves the filter empty,
            // so every type is returned.
            string flt = eType.Aggregate(string.Empty, (current, ety) =>
                    FilterBuilderConcat(current, "eTypeFunction", (byte)ety, OperatorsEnum.Equal, false, null, RelationsEnum.Or));
            // An idPanel of 0 or less adds no panel condition, so inputs from all panels match.
            if (idPanel > 0)
            {
                flt = FilterBuilderConcat(flt, "IdPanel", idPanel);
            }
            return GetInputsFilter(flt);
        }

        /// <summary>
        /// Get Input name by id
        /// </summary>
        /// <param name="idInput">Input id</param>
        /// <param name="idPanel">Panel id</param>
        /// <returns>Input name</returns>
        public string GetInputDescById(int idInput, int idPanel)
        {
            string flt = FilterBuilder("IdInput", idInput);
            flt = FilterBuilderConcat(flt, "IdPanel", idPanel);
            // A missing input yields a new, empty InOutInfo, so this returns that object's default
            // description instead of throwing.
            return GetInputFilter(flt).tDesc;
        }

        /// <summary>
        /// Get Input by filter
        /// </summary>
        /// <param name="flt">Input filter</param>
        /// <returns>InputEntity object</returns>
        private InOutInfo GetInputFilter(string flt)
        {
            IDbConnection dbConnection = CreateConnection();
            // TOP 1 with ORDER BY IdInput returns the matching row with the lowest input number
            // when the filter matches several rows.
            string strQuery = CreateSELECTExpr("tblInput", "TOP 1 *", flt, "IdInput");
            IDbCommand avCmd = CreateCommand(strQuery, dbConnection);
            // This empty instance is what callers get when no row matches, so "not found" is an
            // InOutInfo with default fields, not null.
            InOutInfo input = new InOutInfo();
            IDataReader dr = null;
            try
            {
                dr = avCmd.ExecuteReader();
                if (dr.Read())
                {
                    input = FillInputWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbConnection);
            }
            return input;
        }

        /// <summary>
        /// Check if Input has alarms to handle by its Id
        /// </summary>
        /// <param name="id">Id of Input</param>
        /// <param name="lastInterfaceENum">Interface By Type</param>
        /// <returns>Boolean value for Has Alarm</returns>
        public bool HasAlarms(long id, LastInterfaces lastInterfaceENum)
        {
            // The interface argument is not used. Every interface gets the same answer from the
            // link count.
            return HasAlarms(id);
        }

        /// <summary>
        /// Check if Input has alarms to handle by its Id
        /// </summary>
        /// <param name="id">Id of Input</param>
        /// <returns>Boolean value for Has Alarm</returns>
        public bool HasAlarms(long id)
        {
            IDbConnection dbConnection = CreateConnection();
            string flt = FilterBuilder("Id", id);
            // The view's first column is read as the link count for this input ID. Any count above
            // zero means the input has alarms to handle.
            string strQuery = CreateSELECTExpr("ViewInputLinksCount", flt);
            try
            {
                object oCnt = CreateCommand(strQuery, dbConnection).ExecuteScalar();
                // A missing row gives null and so a count of 0.
                int intCnt = oCnt != null ? (int) oCnt : 0;
                return intCnt > 0;
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }



        /// <summary>
        /// Get Door ID by Input ID
        /// </summary>
        /// <param name="id">Input id</param>
        /// <returns>Door id</returns>
        public int GetDoorID(int id)
        {
            // The int id is widened to the long overload. A missing input comes back as an empty
            // InOutInfo, so its IdPanel is the default value and the panel lookup below decides
            // the outcome.
            InOutInfo input = GetInputById(id);
            var panel = PanelsDB.Instance.GetPanelsById(input.IdPanel);
            if (panel == null)
                return 0;
            switch (panel.wACType)
            {
                case eACType.AC825_D805:
                case eACType.AC825_R805:
                case eACType.AC825_S805:
                case eACType.AC825_P805:
                case eACType.Ext825_D805:
                case eACType.Ext825_R805:
                    // On these boards, inputs 3, 4, 7 and 8 monitor doors 1, 2, 5 and 6. For
                    // example, input 7 gives door 5, and any other input gives 0. GetInputByDoorId
                    // applies the reverse of this table.
                    switch (input.IdInOut)
                    {
                        case 3: return 1;
                        case 4: return 2;
                        case 7: return 5;
                        case 8: return 6;
                        default:
                            return 0;
                    }

                case eACType.AC825:
                case eACType.AC825_ETH:
                case eACType.AC425:
                case eACType.AC225IP:
                case eACType.AC215IP:
                    // On these models the door number is stored on the input row itself.
                    return input.DoorId;
                default:
                    {
                        // All other models resolve the door through ViewDoorByInputMonitor. The
                        // IdDoor of the first row is returned, or 0 when there is no row.
                        IDbConnection dbConnection = CreateConnection();
                        string flt = FilterBuilder("ID", id);
                        string strQuery = CreateSELECTExpr("ViewDoorByInputMonitor", flt);
                        IDbCommand avCmd = CreateCommand(strQuery, dbConnection);
                        IDataReader dr = null;
                        try
                        {
                            dr = avCmd.ExecuteReader();
                            return dr.Read() ? (int) dr["IdDoor"] : 0;
                        }
                        finally
                        {
                            if (dr != null) dr.Close();
                            FreeConnection(dbConnection);
                        }
                    }
            }


        }

        /// <summary>
        /// This method return monitor of door by door ID
        /// </summary>
        /// <param name="doorId">door id</param>
        /// <returns>return monitor for the specific door</returns>
        public InOutInfo GetInputByDoorId(int doorId)
        {
            // The panel is loaded and attached to the door because the branch below depends on the
            // panel model and its double-panel flag.
            DoorInfo door = DoorsDB.Instance.GetDoorById(doorId);
            door.Panel = PanelsDB.Instance.GetPanelsById(door.IdPanel);
            int inputId = 0;
            string flt;
            string strQuery;
            IDataReader dr = null;

            switch (door.Panel.wACType)
            {
                case eACType.AC825_R805:
                case eACType.Ext825_D805:
                case eACType.AC825_D805:
                case eACType.AC825_P805:
                case eACType.AC825_S805:
                case eACType.Ext825_R805:
                    if (door.Panel.bDoublePanel)
                    {
                        // On a double panel the monitor input is the Door-type input whose number
                        // equals the door's output number on the same panel.
                        flt = FilterBuilder("IdInput", door.IdOutput);
                        flt = FilterBuilderConcat(flt, "eTypeFunction", (int)eInOutType.Door);
                        flt = FilterBuilderConcat(flt, "IdPanel", door.IdPanel);
                        strQuery = CreateSELECTExpr("tblInput", flt);
                    }
                    else
                    {
                        // Reverse of the table in GetDoorID: output 1 maps to input 3, 2 to 4, 5
                        // to 7 and 6 to 8. Any other output leaves inputId at 0.
                        switch (door.IdOutput)//8 input points for 2 door board
                        {
                            case 1: inputId = 3; break;
                            case 2: inputId = 4; break;
                            case 5: inputId = 7; break;
                            case 6: inputId = 8; break;
                        }
                        // This path returns through GetInput and skips the shared query below, so
                        // a miss here yields an empty InOutInfo rather than null.
                        return GetInput(inputId, door.Panel.ID);
                    }
                    break;
                case eACType.AC825:
                case eACType.AC825_ETH:
                case eACType.AC225IP:
                case eACType.AC215IP:
                case eACType.AC425:
                    // Here the match is on the door's number stored in the DoorId column, not on
                    // the door's record id.
                    flt = FilterBuilder("DoorId", door.wDoorNumber);
                    flt = FilterBuilderConcat(flt, "eTypeFunction", (int)eInOutType.Door);
                    flt = FilterBuilderConcat(flt, "IdPanel", door.IdPanel);
                    strQuery = CreateSELECTExpr("tblInput", flt);
                    break;
                default:
                    // Other models look the input up in the view by the door's record id.
                    flt = FilterBuilder("IdDoor", doorId);
                    strQuery = CreateSELECTExpr("ViewDoorByInputMonitor", flt);
                    break;
            }
            IDbConnection dbConnection = null;
            try
            {
                dbConnection = CreateConnection();
                IDbCommand avCmd = CreateCommand(strQuery, dbConnection);
                dr = avCmd.ExecuteReader();

                // Unlike GetInputFilter, this path returns null when no row matches.
                return dr.Read() ? FillInputWithDataReader(dr) : null;

            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// Get the REX Inputs that blong to the panel.
        /// </summary>
        /// <param name="idPanel"></param>
        internal InOutInfo[] GetInputREXByPanel(int idPanel)
        {
            string flt = FilterBuilder("IdPanel", idPanel);
            // Selects only inputs whose function is REX on the given panel.
            flt = FilterBuilderConcat(flt, "eTypeFunction", (eInOutType.REX));
            return GetInputsFilter(flt);
        }

        /// <summary>
        /// Add Input into DB
        /// </summary>
        /// <param name="input">Input to Add</param>
        public void InsertInput(InOutInfo input)
        {
            IDbConnection dbConnection = CreateConnection();
            string strQuery = CreateINSERTExpr("tblInput", FillInputToHashTable(input));
            try
            {
                IDbCommand avCmd = CreateCommand(strQuery, dbConnection);
                // A single insert gets the longer default timeout. The batch insert in
                // InsertInputs does not set it.
                avCmd.CommandTimeout = BaseDB.MaxDefaultCommandTimeout;
                avCmd.ExecuteNonQuery();
                // The notification is raised only after the insert succeeded. If ExecuteNonQuery
                // throws, no event is raised.
                RaiseEntityChanged(input, EntityAction.Insert, false);
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }


        /// <summary>
        /// Add Input from list of InputEntity objects into DB
        /// </summary>
        /// <param name="inputs">List of Input Entities to Add</param>
        internal void InsertInputs(IEnumerable<InOutInfo> inputs)
        {
            IDbConnection dbConnection = CreateConnection();
            try
            {
                // The LINQ query is deferred, so each INSERT text is built as the loop reaches it,
                // all on one open connection.
                IEnumerable<string> queries = from input in inputs select CreateINSERTExpr("tblInput", FillInputToHashTable(input));
                foreach (var strQuery in queries)
                {
                    IDbCommand avCmd = CreateCommand(strQuery, dbConnection);
                    avCmd.ExecuteNonQuery();
                }
                // One event covers the whole batch. This enumerates inputs a second time; an empty
                // input still raises an event with an empty array.
                RaiseEntityChanged(inputs.ToArray(), EntityAction.Insert, false);
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// Add Input borard panels from list of panel Entities into DB
        /// </summary>
        /// <param name="panel">Panel Entity </param>
        internal void InsertInputsDefaults(BasePanelInfo panel)
        {
            // Existing rows for the panel are deleted first so the defaults replace them rather
            // than duplicate them. DeleteInputByPanel also removes the panel's readers when it
            // deleted any row.
            DeleteInputByPanel(panel.ID);
            IEnumerable<InOutInfo> inputs = panel.GetInputsDefaults();
            InsertInputs(inputs);
        }


        internal IEnumerable<InOutInfo> InsertInputsBoardAC215To825Defaults(BasePanelInfo panel)
        {
            // Only inputs numbered above the base board's count are inserted: the AC825 count for
            // Ac825PanelInfo panels, otherwise 4. For example, with a threshold of 4, inputs 5 and
            // up are added. The returned sequence is deferred, so enumerating it again calls
            // GetInputsDefaults again.
            int DefaultInput =panel is Ac825PanelInfo? InOutInfo.InputLenAC825_805(eACType.AC825):4;
            IEnumerable<InOutInfo> inputs = panel.GetInputsDefaults().Where(info => info.IdInOut > DefaultInput);
            InputDB.Instance.InsertInputs(inputs);
            return inputs;
        }

        /// <summary>
        /// Update Input in DB
        /// </summary>
        /// <param name="input">Input to Update</param>
        public void UpdateInput(InOutInfo input)
        {
            IDbConnection dbConnection = CreateConnection();

            // The stored row is read before it is overwritten so a change of input function can be
            // detected. Door records are touched only when the function changed.
            if (input.eTypeFunction != GetInputById(input.ID).eTypeFunction)
            {
                BasePanelInfo panel = PanelsDB.Instance.GetPanelsById(input.IdPanel);
                if (panel.bDoublePanel)
                {
                    switch (panel.wACType)
                    {
                        case eACType.AC825_D805:
                        case eACType.AC825_R805:
                        case eACType.AC825_S805:
                        case eACType.AC825_P805:
                        case eACType.Ext825_D805:
                        case eACType.Ext825_R805:
                            DoorInfo DoorOut;
                            // The door is found by the output whose number equals this input
                            // number, cast to a byte, on the same panel.
                            DoorOut = DoorsDB.Instance.GetDoorByOutputId((byte) input.IdInOut, input.IdPanel, true);
                            if (input.eTypeFunction != eInOutType.Door)
                            {
                                // When the input stops being a door monitor, the door's interlock
                                // is cleared. If that call reports false, the door record is
                                // updated directly instead.
                                if (!DoorsDB.Instance.UpdateDoorInterlock(DoorOut.wDoorNumber, input.IdPanel, false, null))
                                    DoorsDB.Instance.UpdateDoor(DoorOut);
                            }
                            else
                                DoorsDB.Instance.UpdateDoor(DoorOut);
                            break;
                    }
                }
            }
            string flt = FilterBuilder("ID", input.ID);
            string strQuery = CreateUPDATEExpr("tblInput", flt, FillInputToHashTable(input));
            IDbCommand inputCmd;
            try
            {
                inputCmd = CreateCommand(strQuery, dbConnection);
                inputCmd.ExecuteNonQuery();
                // After the row is saved, a SetInputParams download for this input number is
                // queued on the panel's network, so the panel itself receives the new settings.
                DownloadDB.Instance.InsertDownload(
                   new DownloadInfo(PanelsDB.Instance.GetPanelsById(input.IdPanel).IdNetwork, input.IdPanel,
                        AC215Commands.SetInputParams, input.IdInOut, 0, 0));

                // A log message is written with both the localized and the English names of the
                // action and entity.
                MessagesDB.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"),
                    Strings.strInput, Strings.GetEngByName("strInput"),
                    input.tDesc,
                    input.tDesc, input.IdPanel);
                RaiseEntityChanged(input, EntityAction.Update, false);
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// Update Input status in DB
        /// </summary>
        /// <param name="input">Input to Update</param>
        public void UpdateInputStatus(InOutInfo input)
        {
            IDbConnection dbConnection = CreateConnection();
            string flt = FilterBuilder("ID", input.ID);
            // Only the three status columns are written, so the description, type and door fields
            // of the stored row are left unchanged.
            Hashtable htInputStatus = new Hashtable();
            AddObj2Hash(htInputStatus, "wInStatus", input.wStatus);
            AddObj2Hash(htInputStatus, "wInStatusManual", input.wStatusManual);
            AddObj2Hash(htInputStatus, "wInputArmed", input.wInputArmed);
            string strQuery = CreateUPDATEExpr("tblInput", flt, htInputStatus);

            try
            {
                CreateCommand(strQuery, dbConnection).ExecuteNonQuery();
                // Status updates pass true as the last flag, while the other writes in this file
                // pass false.
                RaiseEntityChanged(input, EntityAction.Update, true);
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// Delete Input from DB by its id and panel id
        /// </summary>
        /// <param name="idInput">Input Id to Delete</param>
        /// <param name="idPanel">Input panel Id to Delete</param>
        public void DeleteInput(int idInput, int idPanel)
        {
            IDbConnection dbConnection = CreateConnection();
            // The input is read before deleting so its row ID is still known for the status-map
            // cleanup and the event.
            InOutInfo inaddel = GetInput(idInput, idPanel);
            string flt = FilterBuilder("IdInput", idInput);
            flt = FilterBuilderConcat(flt, "IdPanel", idPanel);
            string strQuery = CreateDELETEExpr("tblInput", flt);
            
            try
            {
                // Cleanup and the event happen only when a row was actually deleted.
                if (CreateCommand(strQuery, dbConnection).ExecuteNonQuery() > 0)
                {
                    StatusMapsDB.Instance.DeleteStatusMapItem(inaddel.ID, eEntityType.SmItemInput);
                    RaiseEntityChanged(inaddel, EntityAction.Delete, false);
                }
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// Delete Input by panel id
        /// </summary>
        /// <param name="panelNum">Input panel id to delete</param>
        public void DeleteInputByPanel(int panelNum)
        {
            // The inputs are read before the delete so the event and the status-map cleanup can
            // still name them.
            InOutInfo[] allInputs = GetInputsByPanel(panelNum);
            IDbConnection dbConnection = CreateConnection();
            string flt = FilterBuilder("IdPanel", panelNum);
            string strQuery = CreateDELETEExpr("tblInput", flt);
            try
            {
                if (CreateCommand(strQuery, dbConnection).ExecuteNonQuery() > 0)
                {
                    // The panel's readers are deleted only when at least one input row was
                    // removed.
                    ReaderDB.Instance.DeleteReaderByPanel(panelNum);
                    RaiseEntityChanged(allInputs, EntityAction.Delete, false);
                }
                // Status-map items are removed for every input read above, even when the delete
                // affected no rows.
                foreach (var input in allInputs)
                {
                    StatusMapsDB.Instance.DeleteStatusMapItem(input.ID, eEntityType.SmItemInput);

                }
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }


        /// <summary>
        /// Delete inputs that belong to a specific Panel (Input, Input Link, InputMap etc..)
        /// </summary>
        /// <param name="panelInfo"></param>
        public void DeleteInputsBoard(PanelInfo panelInfo)
        {
            try
            {
                string flt = "";
                int intFirstDIOUT = 0;
                var dfperns = InOutInfo.GetInputsDefaults(panelInfo).ToList();
                // The last default input's number marks where the base board ends. For example, if
                // the last default is 8, inputs 9 and above are treated as board inputs and
                // removed. An empty defaults list throws here and ends in the catch below.
                intFirstDIOUT = dfperns[dfperns.Count - 1].IdInOut;

                flt = FilterBuilder("IdPanel", panelInfo.ID);
                flt = FilterBuilderConcat(flt, "IdInput", intFirstDIOUT,
                    OperatorsEnum.GreaterThan);
                // The inputs are read before they are deleted so their row IDs can be used for the
                // status-map cleanup.
                InOutInfo[] allInputs = GetInputsFilter(flt);
                DeleteInputsByFilter(flt);


                foreach (var input in allInputs)
                {
                    StatusMapsDB.Instance.DeleteStatusMapItem(input.ID, eEntityType.SmItemInput);

                }


                // The same filter is built again for the input-panel rows, which use the same
                // column names.
                flt = FilterBuilder("IdPanel", panelInfo.ID);
                flt = FilterBuilderConcat(flt, "IdInput", intFirstDIOUT,
                    OperatorsEnum.GreaterThan);
                InputPanelDB.Instance.DeleteInputPanelByFilter(flt);

                // Links and filters of the panel's inputs above the same boundary number are
                // removed too.
                LinksPanelDB.Instance.DeleteLegacyLinkByComponentType(panelInfo.ID, intFirstDIOUT, eDeviceType.Inputs);

                PanelFilterDB.Instance.DeleteInputBoordFilter(panelInfo.ID, intFirstDIOUT);

                RILCommonDebug.DBG(
                    string.Format("Delete Inputs Board from {0} #{1} complete", panelInfo.tDesc, panelInfo.ID));
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed. Steps that already ran are not undone, so
                // a failure can leave only part of the board deleted.
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Delete Input By Filter
        /// </summary>
        /// <param name="flt">Input filter</param>
        public void DeleteInputsByFilter(string flt)
        {
            string strQuery = CreateDELETEExpr("tblInput", flt);
            // Here the connection and command are disposed by using blocks instead of
            // FreeConnection. No entity event is raised and no status-map cleanup is done, so
            // callers handle both, as DeleteInputsBoard does.
            using (IDbConnection dbConnection = CreateConnection())
            using (IDbCommand avCmd = CreateCommand(strQuery, dbConnection))
            {
                avCmd.ExecuteNonQuery();
            }
        }



        #endregion
    }
}
