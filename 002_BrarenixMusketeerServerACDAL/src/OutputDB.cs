/*
 * Reads, writes and deletes output records in tblOutput and in views built on it, turning each row
 * into an InOutInfo. Every read goes through GetOutputsFilter (all matches, one per 64-bit ID) or
 * GetOutputFilter (first match), fed a filter string built with FilterBuilder and
 * FilterBuilderConcat. Each method that runs SQL creates its own connection and releases it in a
 * finally or using block. Writes raise RaiseEntityChanged only after the statement completes
 * without throwing. Deletes also remove status map items and interlock group entries keyed by the
 * output's database ID, so that ID is read before the row goes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.SharedResources.Resources.ResourcesLib;

namespace Brarenix.Musketeer.Server.ACDAL
{
	/// <summary>
	/// Other data classes are reached through BaseDB&lt;T&gt;.Instance, as this class does with
	/// PanelsDB, DoorsDB and StatusMapsDB.
	/// </summary>
	public sealed class OutputDB
		: BaseDB<OutputDB>
        , IOutput
	{
        #region	static Functions	
		/// <summary>
		/// Each column is cast to the type of the default passed with it, so the stored column
		/// types must match these casts exactly or the unboxing throws.
		/// </summary>
		private static InOutInfo FillOutputWithDataReader(IDataReader dr)
        {
            InOutInfo objTemp = new InOutInfo();
            
            // The value is unboxed as long first and only then narrowed; unboxing a boxed long
            // straight to int throws InvalidCastException.
            objTemp.ID				        = (int)((long)GetDataReaderItem(dr, "ID"					    , 0L				    ));
			objTemp.IdPanel		            = (int)GetDataReaderItem(dr, "IdPanel"				    , 0				    );
			objTemp.IdInOut	                = (int)GetDataReaderItem(dr, "IdOutput"				,	0				    );
            objTemp.tDesc			        = (string)GetDataReaderItem(dr, "tDescOutput"				, string.Empty		);
            // The byte column is converted to eInputFunction here, and FillOutputToHashTable
            // writes the same property back under the same column name.
            objTemp.eType    		        = (eInputFunction)((byte)GetDataReaderItem(dr, "eType"				    , (byte)0	));
            objTemp.wStatus			        = (byte)GetDataReaderItem(dr, "wOutStatus"				, (byte)0			);
            objTemp.wStatusManual		    = (byte)GetDataReaderItem(dr, "wOutStatusManual"		, (byte)0			);
            objTemp.bIsNormallyClosed       = (bool)GetDataReaderItem(dr, "bIsNormallyClosed"		, false				);
            
            // eInfType has no column, so it is set here to tag every row read by this class as an
            // output.
            objTemp.eInfType                = eInfoType.Output;
            
            // bTimeBasedDirty is not stored either, so a freshly read output always starts with it
            // false.
            objTemp.bTimeBasedDirty         = false;

            return objTemp;
        }
        /// <summary>
        /// Maps column names to values for CreateINSERTExpr and CreateUPDATEExpr. ID is left out,
        /// so an update never rewrites the key; the row is found through a separate ID filter
        /// instead. eInfType and bTimeBasedDirty are not persisted.
        /// </summary>
        private static Hashtable FillOutputToHashTable(InOutInfo output)
        {
            Hashtable value = new Hashtable();

		    AddObj2Hash(value, "IdOutput"		    , output.IdInOut		);
		    AddObj2Hash(value, "tDescOutput"		, output.tDesc		);
		    AddObj2Hash(value, "IdPanel"			, output.IdPanel		);
		    AddObj2Hash(value, "eType"		        , output.eType		);
		    AddObj2Hash(value, "wOutStatus"		    , output.wStatus		);
		    AddObj2Hash(value, "wOutStatusManual"		, output.wStatusManual	);
            AddObj2Hash(value, "bIsNormallyClosed"	    , output.bIsNormallyClosed);

            return value;
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Runs one SELECT on tblName with the filter and reads every row. Rows are keyed by their
		/// 64-bit ID and only the first row for each ID is kept, so a view that repeats an output
		/// yields it once.
		/// </summary>
		internal InOutInfo[] GetOutputsFilter(string flt, string tblName ="tblOutput")
        {
            IDbConnection idb = CreateConnection("GetOutputsFilter");
            string strSQL = CreateSELECTExpr(tblName, flt);
            IDbCommand idc = CreateCommand(strSQL, idb);
            Dictionary<long, InOutInfo> places = new Dictionary<long, InOutInfo>();
            IDataReader dr = null;

            try
            {
                dr = idc.ExecuteReader();
                while (dr.Read())
                {
                    // ID must come back as a 64-bit value from every table or view passed in, or
                    // this cast throws.
                    long ID = (long)dr["ID"];
                    if (!places.ContainsKey(ID))
                    {
                        places.Add(ID, FillOutputWithDataReader(dr));
                    }
                }
            }
            finally
            {
                // The reader is closed before the connection is freed, including when
                // ExecuteReader or Read throws.
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(idb);
            }
           
            return places.Values.ToArray();
            
        }

        public InOutInfo[] GetOutputsByGroup(int idOutputGroup)
        {
            // IdOutputGroup is filtered against ViewOutputPanel rather than tblOutput.
            string flt = FilterBuilder("IdOutputGroup", idOutputGroup);
            return GetOutputsFilter(flt, "ViewOutputPanel");
        }

		public InOutInfo[] GetOutputs()
		{
			return GetOutputsFilter("", "tblOutput");
		}
        public InOutInfo[] GetOutputsByType(eInOutType[] eType, int idPanel)
        {
            // Builds one OR-joined eType condition per array element; for example, two types give
            // eType = first OR eType = second. Each value is cast to byte to match the stored
            // column.
            string stFilter = eType.Aggregate(string.Empty, (current, ety) => FilterBuilderConcat(current, "eType", (byte)ety, RelationsEnum.Or));

            // With idPanel 0 or below, no panel condition is added, so outputs from all panels are
            // returned.
            if (idPanel > 0)
            {
                stFilter = FilterBuilderConcat(stFilter, "IdPanel", idPanel, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
            }

            return GetOutputsFilter(stFilter, "tblOutput");
        }


        public InOutInfo[] GetOutputsByPanel(int idPanel)
        {
            string flt = FilterBuilder("IdPanel", idPanel);
            return GetOutputsFilter(flt, "tblOutput");
		}

        /// <summary>
        /// Matches on the database ID, not on the output number within a panel.
        /// </summary>
        public InOutInfo GetOutputById(long id)
        {
            string flt = FilterBuilder("ID", id);
            return GetOutputFilter(flt);
        }

        /// <summary>
        /// Builds the same IdPanel and IdOutput condition as GetOutputById(int, int), with the
        /// terms in the opposite order; DeleteOutput uses it.
        /// </summary>
        private InOutInfo GetOutput(int idOutput, int idPanel)
        {
            string flt = FilterBuilder("IdPanel", idPanel);
            
            flt = FilterBuilderConcat(flt, "IdOutput", idOutput, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
            return GetOutputFilter(flt);
        }

        internal InOutInfo GetOutputById(int idOutput, int idPanel)
        {
            string flt = FilterBuilder("IdOutput", idOutput);
            flt = FilterBuilderConcat(flt, "IdPanel", idPanel, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
            return GetOutputFilter(flt);
        }

        public string GetOutputDescById(int idOutput, int idPanel)
        {
            string flt = FilterBuilder("IdOutput", idOutput);
            flt = FilterBuilderConcat(flt, "IdPanel", idPanel, OperatorsEnum.Equal, false, null, RelationsEnum.And, true); 
            // GetOutputFilter never returns null, so when nothing matches this reads tDesc from a
            // freshly constructed InOutInfo.
            return GetOutputFilter(flt).tDesc;
        }

        /// <summary>
        /// Always queries tblOutput with TOP 1 and an empty ordering argument. When no row matches,
        /// the new InOutInfo created below is returned, never null.
        /// </summary>
        private InOutInfo GetOutputFilter(string flt)
        {
            IDbConnection idb = CreateConnection("GetOutputFilter");
            string strSQL = CreateSELECTExpr("tblOutput", "TOP 1 *", flt, "");
            IDbCommand idc = CreateCommand(strSQL, idb);
            InOutInfo output = new InOutInfo();
            IDataReader dr = null;

            try
            {
                dr = idc.ExecuteReader();
                if (dr.Read())
                {
                    output = FillOutputWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(idb);
            }
           
            return output;
		}

        /// <summary>
        /// The LastInterfaces argument is ignored; this only forwards to HasAlarms(long).
        /// </summary>
        public bool HasAlarms(long id, LastInterfaces lastInterfaceENum)
        {
            return HasAlarms(id);
        }

        /// <summary>
        /// Reads the first column of the first row of ViewOutputLinksCount for this Id.
        /// ExecuteScalar gives null when no row matches, which the ?? turns into 0; any other value
        /// must be a boxed int for the cast to work. Returns true only for counts above 0.
        /// </summary>
        public bool HasAlarms(long id)
        {
            IDbConnection idb = CreateConnection("HasAlarms");
            string flt = FilterBuilder("Id", id);
            string strSQL = CreateSELECTExpr("ViewOutputLinksCount", flt);
            
            try
            {
                Object result = CreateCommand(strSQL, idb).ExecuteScalar();
                return ((int)(result ?? 0)) > 0;
            }
            finally
            {
                FreeConnection(idb);
            }
        }

        public InOutInfo[] GetOutputsByNetwork(int idNet)
        {
            string flt = FilterBuilder("IdNetwork", idNet);
            // IdNetwork is filtered against ViewOutputByNetwork.
            return GetOutputsFilter(flt, "ViewOutputByNetwork");
        }

		/// <summary>
		/// Inserts one output using the longer MaxDefaultCommandTimeout. The Insert event is raised
		/// only if ExecuteNonQuery returns without throwing.
		/// </summary>
		public void InsertOutput(InOutInfo output)
		{
            IDbConnection idb = CreateConnection("InsertOutput");
            string strSQL = CreateINSERTExpr("tblOutput", FillOutputToHashTable(output), true);
            try
            {
                IDbCommand cmdInsertoMessageForm = CreateCommand(strSQL, idb);
                cmdInsertoMessageForm.CommandTimeout = MaxDefaultCommandTimeout; 
                cmdInsertoMessageForm.ExecuteNonQuery();
                RaiseEntityChanged(output, EntityAction.Insert);
            }
            finally
		        {
                FreeConnection(idb);
            }
        }

        /// <summary>
        /// Runs one INSERT per output on a shared connection, one after another. A failure partway
        /// leaves the earlier rows inserted and raises no event. outputs is enumerated twice, once
        /// for the statements and once for ToArray, so a lazy sequence is evaluated twice.
        /// </summary>
        internal void InsertOutputs(IEnumerable<InOutInfo> outputs)
        {
            IDbConnection idb = CreateConnection("InsertOutputs");
            try
            {
                IEnumerable<string> strSQL = from output in outputs 
                                          select CreateINSERTExpr("tblOutput", FillOutputToHashTable(output), true);
                foreach (string query in strSQL)
                {
                    IDbCommand cmdInsertoMessageForm = CreateCommand(query, idb);
                    cmdInsertoMessageForm.ExecuteNonQuery();
                }

                RaiseEntityChanged(outputs.ToArray(), EntityAction.Insert);
            }
            finally
            {
                FreeConnection(idb);
            }
        }

		/// <summary>
		/// Resets a panel to its default outputs. DeleteOutputByPanel runs first, with its
		/// interlock and status map cleanup, even when the panel has no defaults, in which case the
		/// panel is left with none.
		/// </summary>
		internal void InsertOutputsDefaults(BasePanelInfo panel)
		{
		    DeleteOutputByPanel(panel.ID);
		    
            IEnumerable<InOutInfo> outputs = panel.GetOutputsDefaults();
            if (outputs != null && outputs.Count() != 0)
            {
                InsertOutputs(outputs);
                // The message form entry is written only when defaults were actually inserted,
                // with localized and English strings for the action and the entity.
                BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strInsert, Strings.GetEngByName("strInsert"), Strings.strOutputs, Strings.GetEngByName("strOutputs"), "", "", 0);
            }
        }

		/// <summary>
		/// Adds only the outputs above the panel's built-in range, without deleting first. For
		/// example, a non-Ac825 panel with defaults 1 to 8 has startStore 4 and gets outputs 5 to 8
		/// inserted.
		/// </summary>
		internal void InsertOutputsBoardAc215To825Defaults(BasePanelInfo panel)
		{
            if (panel.GetOutputsDefaults() != null)
            {
                int startStore = panel is Ac825PanelInfo ? InOutInfo.OutputLenAC825_805(eACType.AC825) : 4;
                IEnumerable<InOutInfo> outputs = panel.GetOutputsDefaults().Where(info => info.IdInOut > startStore);
                InsertOutputs(outputs);
            }
        }

        /// <summary>
        /// Updates every persisted column of the row with this ID. On Ac825 and PanelExt825 panels,
        /// a change to bIsNormallyClosed also queues a panel download.
        /// </summary>
        public void UpdateOutput(InOutInfo output)
        {
            BasePanelInfo panelInfo = BaseDB<PanelsDB>.Instance.GetPanelsById(output.IdPanel);
            bool oldNormalyOpenValue = false;
            // The is checks are false for a null panelInfo, so an unknown panel skips reading the
            // old normally-closed value.
            if (panelInfo is Ac825PanelInfo || panelInfo is PanelExt825Info)
            {
                // The stored value is read before the UPDATE so that it can be compared with the
                // new one afterwards.
                oldNormalyOpenValue = GetOutputById(output.ID).bIsNormallyClosed;
            }
            IDbConnection idb = CreateConnection("UpdateOutput");
            InOutInfo oldOutput = new InOutInfo();
            string flt = FilterBuilder("ID", output.ID);
            string strSQL = CreateUPDATEExpr("tblOutput", flt, FillOutputToHashTable(output));
            try
            {
                // Door renaming, the event and the download happen only when the UPDATE touched at
                // least one row.
                if (CreateCommand(strSQL, idb).ExecuteNonQuery() > 0 )
                {
                    if (oldOutput.tDesc != output.tDesc)
                    {
                        DoorInfo[] doors = BaseDB<DoorsDB>.Instance.GetDoorsByPanel(output.IdPanel);
                        // For output numbers 1 and 3, each door on the same panel with wDoorNumber
                        // 0 takes the output's description; other output numbers leave doors
                        // unchanged.
                        switch (output.IdInOut)
                        {
                            case 1:
                            case 3:
                                foreach (DoorInfo info in doors.Where(inf=>inf.wDoorNumber == 0))
                                {
                                    info.tDesc = output.tDesc;
                                    BaseDB<DoorsDB>.Instance.UpdateDoor(info);
                                }
                                break;
                        }
                    }

                    RaiseEntityChanged(output, EntityAction.Update);
                    if ((panelInfo is Ac825PanelInfo || panelInfo is PanelExt825Info) &&
                        oldNormalyOpenValue != output.bIsNormallyClosed)
                    {
                        // Queues DOWNLOAD_FLAG for the panel's network and ID, with the remaining
                        // arguments set to 0.
                        BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(panelInfo.IdNetwork,panelInfo.ID,AC215Commands.DOWNLOAD_FLAG,0,0,0 ));
                    }
                }
            }
            finally
            {
                FreeConnection(idb);
            }
        }

        /// <summary>
        /// Writes only the two status columns and leaves description, type and flags as they are.
        /// The event is raised even when no row has this ID.
        /// </summary>
        public void UpdateOutputStatus(InOutInfo output)
        {
            IDbConnection idb = CreateConnection("UpdateOutputStatus");
            string flt = FilterBuilder("ID", output.ID);
            Hashtable hashOutput = new Hashtable();
            AddObj2Hash(hashOutput, "wOutStatus", output.wStatus);
            AddObj2Hash(hashOutput, "wOutStatusManual", output.wStatusManual);
            string strSQL = CreateUPDATEExpr("tblOutput", flt, hashOutput);
            try
            {
                CreateCommand(strSQL, idb).ExecuteNonQuery();
                RaiseEntityChanged(output, EntityAction.Update, true);
            }
            finally
            {
                FreeConnection(idb);
            }
        }

        public void DeleteOutput(int idOutput, int idPanel)
        {
            // The row is loaded before the DELETE because its database ID is needed for the
            // cleanup afterwards.
            InOutInfo output = GetOutput(idOutput, idPanel);
            IDbConnection idb = CreateConnection("DeleteOutput");
            string flt = FilterBuilder("IdOutput", idOutput);
            flt = FilterBuilderConcat(flt, "IdPanel", idPanel, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
            string strSQL = CreateDELETEExpr("tblOutput", flt);
            
            try
            {
                // Cleanup and the Delete event run only when a row was actually removed.
                if (CreateCommand(strSQL, idb).ExecuteNonQuery() > 0)
                {
                    BaseDB<StatusMapsDB>.Instance.DeleteStatusMapItem(output.ID, eEntityType.SmItemOutput);
                    BaseDB<InterlockGroupDoorDB>.Instance.DeleteOutput(output.ID);

                    RaiseEntityChanged(output, EntityAction.Delete);
                }
            }
            finally
            {
                FreeConnection(idb);
            }
        }

        /// <summary>
        /// Reads the panel's outputs before deleting so their IDs are still known. Interlock
        /// entries are removed before the DELETE and status map items after it. The Delete event
        /// gets the whole array, even when it is empty.
        /// </summary>
        public void DeleteOutputByPanel(int panelNum)
        {
            InOutInfo[] output = GetOutputsByPanel(panelNum);

            foreach (InOutInfo info in output)
            {
                BaseDB<InterlockGroupDoorDB>.Instance.DeleteOutput(info.ID);
            }
            IDbConnection idb = CreateConnection("DeleteOutputByPanel");
            string flt = FilterBuilder("IdPanel", panelNum);
            string strSQL = CreateDELETEExpr("tblOutput", flt);
            try
            {
                CreateCommand(strSQL, idb).ExecuteNonQuery();
                foreach (InOutInfo info in output)
                {
                    BaseDB<StatusMapsDB>.Instance.DeleteStatusMapItem(info.ID, eEntityType.SmItemOutput);
                }
                RaiseEntityChanged(output, EntityAction.Delete);
            }
            finally
            {
                FreeConnection(idb);
            }
		}

        /// <summary>
        /// Removes outputs numbered above the panel's default set, together with their dependent
        /// rows in other tables. Any exception is logged and swallowed, so steps after a failure
        /// are skipped while earlier ones stay done.
        /// </summary>
        public void DeleteOutputsBoard(PanelInfo panelInfo)
        {
            try
            {
                string flt = "";
                int startID = 0;
                List<InOutInfo> outputs = InOutInfo.GetOutputsDefaults(panelInfo).ToList();
                // Assumes the last default has the highest number; for example, defaults ending at
                // 4 remove IdOutput 5 and up. An empty default list throws here and is caught
                // below.
                startID = outputs[outputs.Count - 1].IdInOut;
                flt = FilterBuilder("IdPanel", panelInfo.ID);
                flt = FilterBuilderConcat(flt, "IdOutput", startID, OperatorsEnum.GreaterThan, false, null, RelationsEnum.And, true);
                // The rows are read before DeleteOutputsByFilter so their IDs are still available
                // for the status map and interlock cleanup.
                InOutInfo[] inoutInfos = GetOutputsFilter(flt, "tblOutput");
                DeleteOutputsByFilter(flt);

                foreach (InOutInfo info in inoutInfos)
                {
                    BaseDB<StatusMapsDB>.Instance.DeleteStatusMapItem(info.ID, eEntityType.SmItemOutput);
                    BaseDB<InterlockGroupDoorDB>.Instance.DeleteOutput(info.ID);
                }

                flt = FilterBuilder("IdPanel", panelInfo.ID);
                flt = FilterBuilderConcat(flt, "IdOutput", startID, OperatorsEnum.GreaterThan, false, null, RelationsEnum.And, true);
                BaseDB<OutputPanelDB>.Instance.DeleteOutputPanelByFilter(flt);
                BaseDB<LinksPanelDB>.Instance.DeleteLegacyLinkByComponentType(panelInfo.ID, startID, eDeviceType.Outputs);

                // The LPR output table uses PanelId and wOtputSlot for the panel and output
                // number, so the filter is rebuilt with those names.
                flt = FilterBuilder("PanelId", panelInfo.ID);
                flt = FilterBuilderConcat(flt, "wOtputSlot", startID, OperatorsEnum.GreaterThan, false, null, RelationsEnum.And, true);
                BaseDB<LPROutputDB>.Instance.DeleteLPROutput(flt);

                BaseDB<PanelFilterDB>.Instance.DeleteOutputBoordFilter(panelInfo.ID, startID);
                RILCommonDebug.DBG(string.Format("Delete Outputs Board from {0} #{1} complete", panelInfo.tDesc, panelInfo.ID));
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e);
            }
        }

        /// <summary>
        /// Deletes every tblOutput row matching the filter, with no dependent cleanup or event;
        /// callers handle both. The using blocks dispose the command and connection instead of
        /// calling FreeConnection.
        /// </summary>
        internal void DeleteOutputsByFilter(string flt)
		{
            string strSQL = CreateDELETEExpr("tblOutput", flt);
            using (IDbConnection idb = CreateConnection("DeleteOutputsByFilter"))
                using (IDbCommand cmdDelete = CreateCommand(strSQL, idb))
            {
                cmdDelete.ExecuteNonQuery();
		}
        }
    }
    #endregion
}
