/*
 * Reads and writes door records in the tblDoor table and several door views, mapping each row to a
 * DoorInfo and back through one column list shared by reads and writes. Every query method opens a
 * connection, runs a SELECT, INSERT, UPDATE or DELETE built by BaseDB, and releases the connection
 * in a finally block or a using scope. Writes also touch other singletons: panels, outputs,
 * downloads, messages, status maps, door warnings, interlock groups and remote activation. Door
 * deletion reads the affected doors first, because the dependent cleanup and the change event need
 * their IDs after the rows are gone.
 */
namespace Brarenix.Musketeer.Server.ACDAL
{
	using Brarenix.Musketeer.Shared.ACEntities;
	using Brarenix.Musketeer.Shared.ACCSInterface;
	using Brarenix.Musketeer.Shared.RILShared;
	using System;
	using System.Collections;
	using System.Linq;
	using System.Data;
	using System.Collections.Generic;
	using Brarenix.Musketeer.Shared.SharedResources.Resources;

	public sealed class DoorsDB : BaseDB<DoorsDB>, IDoors, IGeneralCComm, IACComm, IHasAlarm
	{
		#region private global members
		/// <summary>
		/// Upper bound passed to GetID when a free IdDoor is requested.
		/// </summary>
		const int MAX_DOORS = 10000000;
		#endregion private global members

		#region static constructor
		#endregion static constructor

		#region class methods

		/// <summary>
		/// Builds a DoorInfo from the current reader row, passing a typed default for each column
		/// alongside its name. Each default is cast to the exact type of the unboxing cast around
		/// it, such as (byte)1 for a byte field. An untyped 1 would box as an int, and unboxing
		/// that to byte throws InvalidCastException. The reader must already be positioned on a row
		/// by Read().
		/// </summary>
		static DoorInfo FillDoorWithDataReader(IDataReader dr)
		{
			DoorInfo door = new DoorInfo
			(
				ID: (int)GetDataReaderItem(dr, "IdDoor", 0),
				wDoorNumber: (byte)GetDataReaderItem(dr, "wDoorNumber",(byte)1),
				IdPanel: (int)GetDataReaderItem(dr, "IdPanel", 0),
				tDesc: (string)GetDataReaderItem(dr, "tDescDoor", string.Empty),
				bAnswerStatus: (bool)GetDataReaderItem(dr, "bAnswerStatus", false),
				bFirstDelay: (bool)GetDataReaderItem(dr, "bFirstDelay", false),
				DoorStatus: (byte)GetDataReaderItem(dr, "DoorStatus", (byte)0)				                        
				)
				{
					// Column names here must match the keys written by FillDoorToHashTable, so
					// that a door written and then read back keeps its values. Some status fields
					// are stored under different names: wStatus is stored as wDoorStatus.
					dtForced = (DateTime)GetDataReaderItem(dr, "dtForced", default(DateTime)),					
					bOnline = (bool)GetDataReaderItem(dr, "bOnline", false),
					dtHeldAlert = (DateTime)GetDataReaderItem(dr, "dtHeldAlert", BaseEntityInfo.DEFAULT_DATE.AddSeconds(30)),
					dtStrike = (DateTime)GetDataReaderItem(dr, "dtStrike", BaseEntityInfo.DEFAULT_DATE.AddSeconds(4)),
					dtStrikeExtended = (DateTime)GetDataReaderItem(dr, "dtStrikeExtended", default(DateTime)),
					wAutoRelock = (eAutoRelock)((byte)GetDataReaderItem(dr, "wAutoRelock",(byte)1)),
					bForced = (bool)GetDataReaderItem(dr, "bForced", false),
					bRex = (bool)GetDataReaderItem(dr, "bRex", true),
					bHeldAlert = (bool)GetDataReaderItem(dr, "bHeldAlert", true),
					wStatus = (byte)GetDataReaderItem(dr, "wDoorStatus",(byte)0),
					wStatusManual = (byte)GetDataReaderItem(dr, "wDoorStatusManual",(byte)0),
					bPolarity = (bool)GetDataReaderItem(dr, "bPolarity",false),
					wStatusCamera = (byte)GetDataReaderItem(dr, "wDoorStatusCamera",(byte)0),
					bSetRecordCameraA = (bool)GetDataReaderItem(dr, "bSetRecordCameraA",false),
					bSetRecordCameraB = (bool)GetDataReaderItem(dr, "bSetRecordCameraB",false),
					IdOutput = (int)GetDataReaderItem(dr, "IdOutput",1),
					bInterlock = (bool)GetDataReaderItem(dr, "bInterlock",false),
					iCamera = (int)GetDataReaderItem(dr, "iCamera",0),
					iCameraOption = (int)GetDataReaderItem(dr, "iCameraOption",0),
					dtVallafenRecording = (DateTime)GetDataReaderItem(dr, "dtVallafenRecording", BaseEntityInfo.DEFAULT_DATE.AddSeconds(10)),
					eCameraType = (eCameraType)(byte)GetDataReaderItem(dr, "eCameraType",(byte)0),
					bMonitor = (bool)GetDataReaderItem(dr, "bMonitor",true)
				};
			return door;
		}

		/// <summary>
		/// Turns a door into a column-to-value map for CreateINSERTExpr and CreateUPDATEExpr.
		/// bInterlock is not in this map, so within this class only UpdateDoorInterlock writes that
		/// column.
		/// </summary>
		static Hashtable FillDoorToHashTable(DoorInfo door)
		{
			Hashtable hstable = new Hashtable();
			AddObj2Hash(hstable, "IdDoor", door.ID);
			AddObj2Hash(hstable, "tDescDoor", door.tDesc);
			AddObj2Hash(hstable, "wDoorNumber", door.wDoorNumber);
			AddObj2Hash(hstable, "IdPanel", door.IdPanel);
			AddObj2Hash(hstable, "bAnswerStatus", door.bAnswerStatus);
			AddObj2Hash(hstable, "bFirstDelay", door.bFirstDelay);
			AddObj2Hash(hstable, "DoorStatus", door.DoorStatus);
			AddObj2Hash(hstable, "dtForced", door.dtForced);
			AddObj2Hash(hstable, "bRex", door.bRex);
			AddObj2Hash(hstable, "dtHeldAlert", door.dtHeldAlert);
			AddObj2Hash(hstable, "dtStrike", door.dtStrike);
			AddObj2Hash(hstable, "dtStrikeExtended", door.dtStrikeExtended);
			// The enum is converted to int and then to byte so that the value stored has the byte
			// type that FillDoorWithDataReader unboxes.
			AddObj2Hash(hstable, "wAutoRelock", (byte)(int)door.wAutoRelock);
			AddObj2Hash(hstable, "bForced", door.bForced);
			AddObj2Hash(hstable, "bOnline", door.bOnline);
			AddObj2Hash(hstable, "bHeldAlert", door.bHeldAlert);
			AddObj2Hash(hstable, "wDoorStatus", door.wStatus);
			AddObj2Hash(hstable, "wDoorStatusManual", door.wStatusManual);
			AddObj2Hash(hstable,"bPolarity", door.bPolarity);
			AddObj2Hash(hstable,"wDoorStatusCamera", door.wStatusCamera);
			AddObj2Hash(hstable,"bSetRecordCameraA", door.bSetRecordCameraA);
			AddObj2Hash(hstable,"bSetRecordCameraB", door.bSetRecordCameraB);
			AddObj2Hash(hstable,"IdOutput", door.IdOutput);			
			AddObj2Hash(hstable, "iCamera", door.iCamera);
			AddObj2Hash(hstable, "iCameraOption", door.iCameraOption);
			AddObj2Hash(hstable, "dtVallafenRecording", door.dtVallafenRecording);
			AddObj2Hash(hstable, "eCameraType", door.eCameraType);
			AddObj2Hash(hstable, "bMonitor", door.bMonitor);
			return hstable;
		}

		#endregion class methods

		#region singleton method implementation
		#endregion singleton method implementations

		#region IDoor Members

		#region IReader Members

		/// <summary>
		/// Returns every door in tblDoor, ordered by IdDoor, with Panel left unset.
		/// </summary>
		public DoorInfo[] GetDoors()
		{
			IDbConnection con = CreateConnection("GetDoors");
			string selectcmd = BaseDB.CreateSELECTExpr("tblDoor", "", "", "IdDoor");
			IDbCommand cmd = CreateCommand(selectcmd, con);
			List<DoorInfo> doors = new List<DoorInfo>();
			IDataReader dr = null;
			try
			{
				dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					doors.Add(FillDoorWithDataReader(dr));
				}
			}
			finally
			{
				// Closing the reader before releasing the connection runs even when a row fails to
				// convert, so a bad row does not leave the connection open.
				if (dr != null)
					dr.Close();
				FreeConnection(con);
			}
			return doors.ToArray();
		}

		/// <summary>
		/// Same as GetDoors but reads ViewDoorAvailable and attaches each door's panel, which costs
		/// one PanelsDB lookup per row.
		/// </summary>
		public DoorInfo[] GetDoorAvailable()
		{
			IDbConnection con = CreateConnection("GetDoorAvailable");
			string selectcmd = BaseDB.CreateSELECTExpr("ViewDoorAvailable", "", "", "IdDoor");
			IDbCommand cmd = CreateCommand(selectcmd, con);
			List<DoorInfo> doors = new List<DoorInfo>();
			IDataReader dr = null;
			try
			{
				dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					DoorInfo door = FillDoorWithDataReader(dr);
					door.Panel = PanelsDB.Instance.GetPanelsById(door.IdPanel);
					doors.Add(door);
				}
			}
			finally
			{
				if (dr != null)
					dr.Close();
				FreeConnection(con);
			}
			return doors.ToArray();
		}

		//TraxOnline GetDoorAvailableByOperator
		public DoorInfo[] GetDoorAvailableByOperator(int operID)
		{
			// The view can return the same IdDoor on several rows for an operator, so rows are
			// collapsed by IdDoor. Only the first row seen for each door is converted and gets a
			// panel lookup. Later duplicates are skipped.
			IDbConnection con = CreateConnection("GetDoorAvailableByOperator");
			string flt = BaseDB.FilterBuilder("OperatorID", operID, OperatorsEnum.Equal);
			string selectcmd = BaseDB.CreateSELECTExpr("ViewDoorAvailableByOperator", "", flt, "IdDoor");
			IDbCommand cmd = CreateCommand(selectcmd, con);
			Dictionary<int, DoorInfo> allDors = new Dictionary<int, DoorInfo>();
			IDataReader dr = null;
			try
			{
				dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					var idDoor = (int)dr["IdDoor"];
					if (!allDors.ContainsKey(idDoor))
					{
						DoorInfo door = FillDoorWithDataReader(dr);
						door.Panel = PanelsDB.Instance.GetPanelsById(door.IdPanel);
						allDors.Add(idDoor, door);
					}
					
				}
			}
			finally
			{
				if (dr != null)
					dr.Close();
				FreeConnection(con);
			}
			return allDors.Values.ToArray();
		}

        /// <summary>
        /// GetDoorAvailableByOperatorRenewed
        /// Performs GetDoorAvailableByOperator but calls view ViewDoorAvailableByOperatorRenewed to exclude non-assigned reader access rights
        /// </summary>
        /// <param name="operID"></param>
        /// <returns></returns>
        public DoorInfo[] GetDoorAvailableByOperatorRenewed(int operID)
		{
			// Follows the same steps as GetDoorAvailableByOperator, including collapsing rows by
			// IdDoor, but reads the Renewed view.
			IDbConnection con = CreateConnection("GetDoorAvailableByOperatorRenewed");
			string flt = BaseDB.FilterBuilder("OperatorID", operID, OperatorsEnum.Equal);
			string selectcmd = BaseDB.CreateSELECTExpr("ViewDoorAvailableByOperatorRenewed", "", flt, "IdDoor");
			IDbCommand cmd = CreateCommand(selectcmd, con);
			Dictionary<int, DoorInfo> allDors = new Dictionary<int, DoorInfo>();
			IDataReader dr = null;
			try
			{
				dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					var idDoor = (int)dr["IdDoor"];
					if (!allDors.ContainsKey(idDoor))
					{
						DoorInfo door = FillDoorWithDataReader(dr);
						door.Panel = PanelsDB.Instance.GetPanelsById(door.IdPanel);
						allDors.Add(idDoor, door);
					}

				}
			}
			finally
			{
				if (dr != null)
					dr.Close();
				FreeConnection(con);
			}
			return allDors.Values.ToArray();
		}

		/// <summary>
		/// Shared query for the public filter-based lookups. Results are ordered by wDoorNumber,
		/// not IdDoor, and have no Panel attached.
		/// </summary>
		private DoorInfo[] GetDoorsByFilter(string flt)
		{
			IDbConnection con = CreateConnection("GetDoorsByFilter");
			string selectcmd = BaseDB.CreateSELECTExpr("tblDoor", "", flt, "wDoorNumber");
			IDbCommand cmd = CreateCommand(selectcmd, con);
			List<DoorInfo> doors = new List<DoorInfo>();
			IDataReader dr = null;
			try
			{
				dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					doors.Add(FillDoorWithDataReader(dr));
				}
			}
			finally
			{
				if (dr != null)
					dr.Close();
				FreeConnection(con);
			}
			return doors.ToArray();
		}

		public DoorInfo[] GetDoorsByPanel(int idPanel)
		{
			string flt = BaseDB.FilterBuilder("IdPanel", idPanel, OperatorsEnum.Equal);
			return GetDoorsByFilter(flt);
		}

		/// <summary>
		/// Adds a bFirstDelay = true condition to the panel filter, so only doors on the panel with
		/// that flag are returned.
		/// </summary>
		public DoorInfo[] GetDoorsFirstPersonByPanel(int idPanel)
		{
			string flt = BaseDB.FilterBuilder("IdPanel", idPanel, OperatorsEnum.Equal);
			flt = BaseDB.FilterBuilderConcat(flt, "bFirstDelay", true, OperatorsEnum.Equal);
			return GetDoorsByFilter(flt);
		}

		/// <summary>
		/// GetDoorsByPanel (with connection)
		/// </summary>
		/// <param name="idPanel"></param>
		/// <param name="con"></param>
		/// <returns></returns>
		internal DoorInfo[] GetDoorsByPanel(int idPanel, IDbConnection con)
		{
			// Runs on the connection the caller supplies and does not free it, so the caller keeps
			// ownership and must release it. Only the reader is closed here.
			string filter = BaseDB.FilterBuilder("IdPanel", idPanel, OperatorsEnum.Equal);
			string selectcmd = BaseDB.CreateSELECTExpr("tblDoor", "",
				filter, "wDoorNumber");
			IDbCommand cmd = CreateCommand(selectcmd, con);
			List<DoorInfo> doors = new List<DoorInfo>();
			IDataReader dr = null;
			try
			{
				dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					doors.Add(FillDoorWithDataReader(dr));
				}
			}
			finally
			{
				if (dr != null)
					dr.Close();
			}
			return doors.ToArray();
		}

		public DoorInfo GetDoorById(int idDoor)
		{
			// Filters on IDDoor. GetDoor then also looks up the Input425Monitor value, because the
			// optional flag defaults to true.
			string flt = BaseDB.FilterBuilder("IDDoor", idDoor, OperatorsEnum.Equal);
			return GetDoor(flt);
		}

		public DoorInfo GetDoorById(int idDoor, bool bInput425Monitor)
		{
			string flt = BaseDB.FilterBuilder("IDDoor", idDoor, OperatorsEnum.Equal);
			return GetDoor(flt, bInput425Monitor);
		}

		/// <summary>
		/// GetDoor
		/// </summary>
		/// <param name="flt"></param>
		/// <returns></returns>
		DoorInfo GetDoor(string flt, bool bInput425Monitor = true)
		{
			// TOP 1 with ORDER BY IDDoor means that when a filter matches several rows, the row
			// with the lowest ID is used. When no row matches, the freshly constructed DoorInfo is
			// returned, so callers check its ID rather than testing for null.
			IDbConnection con = CreateConnection("GetDoor");
			string selectcmd = BaseDB.CreateSELECTExpr("tblDoor", "TOP 1 *", flt, "IDDoor");
			IDbCommand cmd = CreateCommand(selectcmd, con);
			DoorInfo door = new DoorInfo();
			IDataReader dr = null;
			try
			{
				dr = cmd.ExecuteReader();
				if (dr.Read())
				{
					door = FillDoorWithDataReader(dr);
					// The extra InputDB query runs only for a positive ID and when the caller
					// asked for it. Passing false skips that query.
					if ((door.ID > 0) && (bInput425Monitor))
					{
						door.Input425Monitor = InputDB.Instance.GetIfInput425Monitor(door.IdOutput, door.IdPanel);
					}
				}
			}
			finally
			{
				if (dr != null)
					dr.Close();
				FreeConnection(con);
			}
			return door;
		}

		#endregion IReader Members

		#region IGeneralCComm Members

		/// <summary>
		/// The interface argument is ignored. Both overloads allocate from tblDoor the same way.
		/// </summary>
		public int GetFreeID( LastInterfaces lastInterface )
		{
			return GetFreeID();
		}

		/// <summary>
		/// GetFreeID - Return an ID for a free Door
		/// </summary>
		/// <returns></returns>
		public int GetFreeID()
		{
			// Gets an unused IdDoor from tblDoor, bounded by MAX_DOORS.
			return GetID("tblDoor", "IdDoor", MAX_DOORS, "", false);
		}

		#endregion IGeneralCComm Members

		#region IHasAlarm Members
		public bool HasAlarms(long id, LastInterfaces lastInterfaceENum)
		{
			return HasAlarms(id);
		}

		/// <summary>
		/// Counts the door's links in ViewDoorLinksCount. A null scalar, which means no row came
		/// back, is replaced by a boxed int 0, so the cast succeeds and the result is false.
		/// </summary>
		public bool HasAlarms(long id)
		{
			IDbConnection con = CreateConnection("HasAlarms");
			string flt = BaseDB.FilterBuilder("IdDoor", id, OperatorsEnum.Equal);
			string cmdSelect = BaseDB.CreateSELECTExpr("ViewDoorLinksCount", flt);
			try
			{
				return ((int)(CreateCommand(cmdSelect, con).ExecuteScalar() ?? 0)) > 0;
			}
			finally
			{
				FreeConnection(con);
			}
		}
		#endregion

		#endregion IDoor Members				

		#region IACComm
		/// <summary>
		/// InsertDoor
		/// </summary>
		/// <param name="door"></param>
		/// <returns>ID in the DB (0 if error)</returns>
		public int InsertDoor(DoorInfo door)
		{
			// Sets the ID on the caller's object before inserting, so the caller's instance
			// carries the new ID afterwards.
			door.ID = GetFreeID();
			return InsertDoorWithID(door);
		}

		/// <summary>
		/// InsertDoorWithID
		/// </summary>
		/// <param name="door"></param>
		/// <returns></returns>
		internal int InsertDoorWithID(DoorInfo door)
		{
			// Inserts with the ID already set on the door. Returns that ID when a row was written,
			// or 0 otherwise. The change event is raised after ExecuteNonQuery whatever count it
			// returns. The command gets the maximum default timeout.
			IDbConnection con = CreateConnection("InsertDoorWithID");
            string inscom = BaseDB.CreateINSERTExpr("tblDoor", FillDoorToHashTable(door),false);
			try
			{
                IDbCommand cmd = CreateCommand(inscom, con);
                cmd.CommandTimeout = BaseDB.MaxDefaultCommandTimeout;
                int retval = (cmd.ExecuteNonQuery() > 0 ? door.ID : 0);
				RaiseEntityChanged(door, EntityAction.Insert);
				return retval;
			}
			finally
			{
				FreeConnection(con);
			}
		}

		/// <summary>
		/// UpdateDoor
		/// </summary>
		/// <param name="door"></param>
		public void UpdateDoor(DoorInfo door)
		{
			// Collects the downloads that the update queues and raises them in finally. Downloads
			// queued before an exception are therefore still raised.
			var lst = new List<DownloadInfo>();
			try
			{
				UpdateDoor(door, lst);				
			}
			finally
			{
				DownloadDB.Instance.RaiseDownloads(lst, "UpdateDoor");
			}
		}

		/// <summary>
		/// GetOutputByDoorID
		/// </summary>
		/// <param name="a_iDoorID"></param>
		/// <returns></returns>
		InOutInfo GetOutputByDoorID(int a_iDoorID)
		{			
            // Loads every output and returns the first whose ID equals the given door ID, or null
            // when none matches.
            var lstOutputs = (from x in OutputDB.Instance.GetOutputs() where x.ID == a_iDoorID select x);
            return lstOutputs.FirstOrDefault();			
		}

		/// <summary>
		/// UpdateDoor
		/// </summary>
		/// <param name="door"></param>
		/// <param name="lstdwns"></param>
		void UpdateDoor(DoorInfo door, List<DownloadInfo> lstdwns)
		{
			// For AC825-family panels, the stored polarity is read before the UPDATE runs. Read
			// afterwards, it would already equal door.bPolarity and a polarity change would go
			// unnoticed.
			bool bPolOld=false;
			BasePanelInfo panel = PanelsDB.Instance.GetPanelsById(door.IdPanel);
			if (panel is Ac825PanelInfo || panel is PanelExt825Info)
			{
				bPolOld = GetDoorById(door.ID).bPolarity;
			}
			IDbConnection con = CreateConnection("UpdateDoor");
			DoorInfo oldDoor = GetDoorById(door.ID);
			string flt = BaseDB.FilterBuilder("IDDoor", door.ID, OperatorsEnum.Equal);
			string inscom = BaseDB.CreateUPDATEExpr("tblDoor", flt, FillDoorToHashTable(door));
			try
			{
				// The follow-up steps run only when the UPDATE touched a row. They copy the
				// description to the matching output, queue a door definition download into
				// lstdwns, log an edit message and raise the change event.
				if (CreateCommand(inscom, con).ExecuteNonQuery() > 0)
				{
					InOutInfo output = GetOutputByDoorID(door.ID);
					if (output != null)
					{
						output.tDesc = door.tDesc;
						OutputDB.Instance.UpdateOutput(output);
					}					
					DownloadDB.Instance.InsertDownload(new DownloadInfo(0, door.IdPanel, AC215Commands.CARD_DEFINITION_DOOR, door.ID), lstdwns);
					MessagesDB.Instance.InsertMessageForm(Strings.strEdit,Strings.GetEngByName("strEdit"),Strings.strDoor,Strings.GetEngByName("strDoor"),door.tDesc,door.tDesc, Messages.UNDEFINED);
					RaiseEntityChanged(door, EntityAction.Update);
					//for 825 panels only! Update polarity if needed
					if ((panel is Ac825PanelInfo || panel is PanelExt825Info) && bPolOld!=door.bPolarity)
					{						
						// Unlike the door definition above, this panel policy download is inserted
						// directly and is not added to lstdwns. For example, changing bPolarity
						// from false to true on an 825 panel queues PANEL_MONITOR_POLICY for that
						// panel.
						DownloadDB.Instance.InsertDownload(new DownloadInfo(panel.IdNetwork, panel.ID, AC215Commands.PANEL_MONITOR_POLICY));
					}
				}
			}
			finally
			{
				FreeConnection(con);
			}
		}

		/// <summary>
		/// ViewNetworkReader can yield a door more than once, so rows are keyed by door ID and the
		/// first row for each door is kept. The using blocks dispose the reader, command and
		/// connection in reverse order.
		/// </summary>
		public DoorInfo[] GetDoorsByNetwork(int idnet)
		{
			string flt = BaseDB.FilterBuilder("IdNetwork", idnet, OperatorsEnum.Equal);
			Dictionary<long, DoorInfo> doors = new Dictionary<long, DoorInfo>();
			string selectcmd = BaseDB.CreateSELECTExpr("ViewNetworkReader", "", flt, "wDoorNumber");
            using (IDbConnection con = CreateConnection("GetDoorsByNetwork"))
            {
                using (IDbCommand cmd = CreateCommand(selectcmd, con))
                {
                    using (IDataReader dr = cmd.ExecuteReader()) 
                    {
                        while (dr.Read())
                        {
                            DoorInfo door = FillDoorWithDataReader(dr);
                            if (!doors.ContainsKey(door.ID))
                            {
                                doors.Add(door.ID, door);
                            }
                        }
                    }
                }
            }
			return doors.Values.ToArray();
		}

		/// <summary>
		/// Writes only the two status columns and leaves the rest of the row as it is. No download
		/// or message is produced.
		/// </summary>
		public void UpdateDoorStatus(DoorInfo door)
		{
			IDbConnection con = CreateConnection("UpdateDoorStatus");
			string flt = BaseDB.FilterBuilder("IDDoor", door.ID, OperatorsEnum.Equal);
			Hashtable hstable = new Hashtable();
			AddObj2Hash(hstable, "wDoorStatus", door.wStatus);
			AddObj2Hash(hstable, "wDoorStatusManual", door.wStatusManual);
			string inscom = BaseDB.CreateUPDATEExpr("tblDoor", flt, hstable);
			try
			{
				CreateCommand(inscom, con).ExecuteNonQuery();
				RaiseEntityChanged(door, EntityAction.Update, true);
			}
			finally
			{
				FreeConnection(con);
			}
		}

		//TraxOnline
		public void UpdateDoorInterlock(int wDoorNumber, int idPanel, bool bInterlock)
		{
			// Passes a null download list to the internal overload.
			UpdateDoorInterlock(wDoorNumber, idPanel, bInterlock, null);
		}

		/// <summary>
		/// Returns false without writing when the stored flag already equals bInterlock or the slot
		/// lookup returns ID 0. Otherwise the row is updated by door number and panel, the change
		/// event is raised, a door definition download is queued into lstdwns, and an edit message
		/// is logged.
		/// </summary>
		internal bool UpdateDoorInterlock(int wDoorNumber, int idPanel, bool bInterlock, List<DownloadInfo> lstdwns)
		{
			DoorInfo door = this.GetDoorBySlot((byte)wDoorNumber, idPanel);
			if (door.bInterlock != bInterlock && door.ID!=0)
			{
				IDbConnection con = CreateConnection("UpdateDoorInterlock");
				// Split the filter because Access was using an old query
				string flt = BaseDB.FilterBuilder("wDoorNumber", wDoorNumber, OperatorsEnum.Equal);
				// The row is matched by door number and panel instead of IdDoor, giving the same
				// slot that GetDoorBySlot used.
				flt = BaseDB.FilterBuilderConcat(flt, "IdPanel", idPanel, OperatorsEnum.Equal);
				Hashtable hstable = new Hashtable();
				AddObj2Hash(hstable, "bInterlock", bInterlock);
				string inscom = BaseDB.CreateUPDATEExpr("tblDoor", flt, hstable);
				try
				{
					CreateCommand(inscom, con).ExecuteNonQuery();
					RaiseEntityChanged(door, EntityAction.Update, true);
				}
				finally
				{
					FreeConnection(con);
				}
				//run a download
				DownloadDB.Instance.InsertDownload( new DownloadInfo( 0, door.IdPanel,AC215Commands.CARD_DEFINITION_DOOR, door.ID), lstdwns);
				//also mark it in the msg summary forms
				MessagesDB.Instance.InsertMessageForm(Strings.strEdit,Strings.GetEngByName("strEdit"),Strings.strDoor,Strings.GetEngByName("strDoor"),door.tDesc,door.tDesc, Messages.UNDEFINED);
				return true;
			}
			else
				return false;
		}
		//TraxOnline end

		#region Download
		/// <summary>
		/// DownloadPanelDoor 
		/// </summary>
		/// <param name="panelInfo"></param>
		/// <param name="lstdwns"></param>
		internal void DownloadPanelDoor(BasePanelInfo panelInfo, List<DownloadInfo> lstdwns)
		{
			// Builds one CARD_DEFINITION_DOOR entry per door on the panel and submits them
			// together with the panel in a single InsertDownload call. A panel with no doors
			// submits an empty array.
			var doors = GetDoorsByPanel(panelInfo.ID);
			var arr = new List<DownloadInfo>();
			foreach (var door in doors)
			{
				arr.Add(new DownloadInfo(0, door.IdPanel, AC215Commands.CARD_DEFINITION_DOOR, door.ID));				
			}
			DownloadDB.Instance.InsertDownload(arr.ToArray(), lstdwns, new BasePanelInfo[] { panelInfo });
		}

		
		#endregion

		#region Delete
		/// <summary>
		/// Loads the door before the DELETE so that the change event can carry its data after the
		/// row is gone.
		/// </summary>
		public void DeleteDoor(int doorNum)
		{
			IDbConnection con = CreateConnection("DeleteDoor");
			DoorInfo door = GetDoorById(doorNum);
			string flt = BaseDB.FilterBuilder("IDDoor", doorNum, OperatorsEnum.Equal);		
			string delcom = BaseDB.CreateDELETEExpr("tblDoor", flt);
			try
			{
				//TraxOnline				
				if (CreateCommand(delcom, con).ExecuteNonQuery() > 0)
				{
					//Update Status maps
					StatusMapsDB.Instance.DeleteStatusMapItem(doorNum, eEntityType.SmItemDoor);
					// remove doors from Door Warning
					DoorWarningDB.Instance.DeleteDoorWarningByDoor(doorNum);
					//remove it from all groups
					InterlockGroupDoorDB.Instance.DeleteDoor(doorNum);
					
					//raise a change event
					RaiseEntityChanged(door, EntityAction.Delete);
				}
				//TraxOnline end

			}
			finally
			{
				FreeConnection(con);
			}
			// Runs after the connection is released and whether or not the DELETE removed a row.
			// The other cleanup calls run only when a row was deleted.
			HLXDoorRemoteActivationDB.Instance.DeleteHLXDoorRemoteActivationInfoDoorId(doorNum);
		}

		/// <summary>
		/// Reads the panel's doors before they are deleted, because the cleanup loop in the
		/// internal overload needs their IDs.
		/// </summary>
		public void DeleteDoorByPanel(int panelNum)
		{
			DeleteDoorByPanel(GetDoorsByPanel(panelNum), panelNum);
		}

		/// <summary>
		/// Callers pass doors they have already read. Readers of the panel are deleted only when
		/// some door row was removed. The per-door cleanup and the change event then run for every
		/// door passed in, whatever the DELETE count.
		/// </summary>
		internal void DeleteDoorByPanel( IEnumerable<DoorInfo> doors, int panelNum)
		{
			IDbConnection con = CreateConnection("DeleteDoorByPanel");
			string flt = BaseDB.FilterBuilder("IdPanel", panelNum, OperatorsEnum.Equal);
			string delcom = BaseDB.CreateDELETEExpr("tblDoor", flt);
			try
			{
				if (CreateCommand(delcom, con).ExecuteNonQuery() > 0)
				{
					ReaderDB.Instance.DeleteReaderByPanel(panelNum);
				}
			}
			finally
			{
				FreeConnection(con);
			}


			//TraxOnline
			foreach (var door in doors)
			{				
				//Update Status maps
				StatusMapsDB.Instance.DeleteStatusMapItem(door.ID, eEntityType.SmItemDoor);
				// remove doors from Door Warning
				DoorWarningDB.Instance.DeleteDoorWarningByDoor(door.ID);
				//remove it from all groups
				InterlockGroupDoorDB.Instance.DeleteDoor(door.ID);
				
				HLXDoorRemoteActivationDB.Instance.DeleteHLXDoorRemoteActivationInfoDoorId(door.ID);
			}		
			//TraxOnline end

			//raise a change event
			RaiseEntityChanged(doors.ToArray(), EntityAction.Delete);

		}

		/// <summary>
		/// Removes the doors from the board-added range of a panel. Any exception is logged and
		/// swallowed, so callers are not told of a failure, and no change event is raised here.
		/// </summary>
		internal void DeleteDoorsBoard(PanelInfo panelInfo)
		{
			try
			{
				string flt = "";
				int lenAC215andLegacy = 0;
				// Door numbers below this value are kept. For example, if it returns 4, doors 0 to
				// 3 remain and doors numbered 4 and up are deleted, along with legacy links from
				// the same number up.
				lenAC215andLegacy = DoorInfo.DoorLenAC215_425(panelInfo);

				//delete all doors of the AC units on the new board
				flt = BaseDB.FilterBuilder("IdPanel", panelInfo.ID, OperatorsEnum.Equal);
				// This filter must be used for the read before it is used for the delete. Once the
				// rows are deleted, their IDs can no longer be found for the cleanup loop.
				flt = BaseDB.FilterBuilderConcat(flt, "wDoorNumber", lenAC215andLegacy, OperatorsEnum.GreaterThanOrEqual);

				// Update the DB and Screens			
				var doors = GetDoorsByFilter(flt);
				DeleteDoorsByFilter(flt);

				//TraxOnline
				foreach (var door in doors)
				{					
					//Update Status maps
					StatusMapsDB.Instance.DeleteStatusMapItem(door.ID, eEntityType.SmItemDoor);
					// remove doors from Door Warning
					DoorWarningDB.Instance.DeleteDoorWarningByDoor(door.ID);
					//remove it from all groups
					InterlockGroupDoorDB.Instance.DeleteDoor(door.ID);

					HLXDoorRemoteActivationDB.Instance.DeleteHLXDoorRemoteActivationInfoDoorId(door.ID);
				}

				// delete all the Legacy door links
				BaseDB<LinksPanelDB>.Instance.DeleteLegacyLinkByComponentType(panelInfo.ID, lenAC215andLegacy, eDeviceType.Doors);
				//TraxOnline end

				RILCommonDebug.DBG(string.Format("Delete Doors Board from {1} #{0} complete", panelInfo.ID, panelInfo.tDesc), false);
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex);
			}
		}

		/// <summary>
		/// Deletes by a raw filter string with no dependent cleanup and no change event.
		/// </summary>
		public void DeleteDoorsByFilter(String flt)
		{
			string delcom = BaseDB.CreateDELETEExpr("tblDoor", flt);
			using (IDbConnection con = CreateConnection("DeleteDoorsByFilter"))
			{
				using (IDbCommand cmd = CreateCommand(delcom, con))
				{
					cmd.ExecuteNonQuery();
				}
			}
		}
		#endregion

		#endregion IACComm						

		#region statics
		/// <summary>
		/// A slot is a door number on a panel. GetDoor also fills Input425Monitor here, through the
		/// default true flag.
		/// </summary>
		public DoorInfo GetDoorBySlot(byte wDoorNumber, int idPanel)
		{
			String flt = BaseDB.FilterBuilder("wDoorNumber", wDoorNumber, OperatorsEnum.Equal);
			flt = BaseDB.FilterBuilderConcat(flt, "IdPanel", idPanel, OperatorsEnum.Equal);
			return GetDoor(flt);
		}

		/// <summary>
		/// Returns the IdOutput of the first row for the reader, or 0 when there is none.
		/// </summary>
		public int GetDoorOutputByReader(int readid)
		{
			int retVal = 0;
			IDbConnection con = CreateConnection("GetDoorOutputByReader");
			string flt = BaseDB.FilterBuilder("IdReader", readid, OperatorsEnum.Equal);
			string selectcmd = BaseDB.CreateSELECTExpr("ViewDoorOutputByReader", "TOP 1 *", flt, "IdReader");
			IDbCommand cmd = CreateCommand(selectcmd, con);
			IDataReader dr = null;
			try
			{
				dr = cmd.ExecuteReader();
				if (dr.Read())
				{
					// The cast requires IdOutput to come back as an int. Any other boxed type
					// throws InvalidCastException.
					retVal = (int)dr["IdOutput"];
				}
			}
			finally
			{
				FreeConnection(con);
			}
			return retVal;
		}

		/// <summary>
		/// GetDoorByOutputId
		/// </summary>
		/// <param name="idOutput"></param>
		/// <param name="idPanel"></param>
		/// <param name="bInput425Monitor"></param>
		/// <returns></returns>
		public DoorInfo GetDoorByOutputId(byte idOutput, int idPanel, bool bInput425Monitor = true)
		{
			// The byte output number is combined with the panel in the filter. When several doors
			// match, GetDoor returns the one with the lowest IDDoor.
			String flt = BaseDB.FilterBuilder("IdOutput", idOutput, OperatorsEnum.Equal);
			flt = BaseDB.FilterBuilderConcat(flt, "IdPanel", idPanel, OperatorsEnum.Equal);			
			return GetDoor(flt, bInput425Monitor);
		}
		#endregion
	}
}
