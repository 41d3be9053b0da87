/*
 * Stores and reads the readers that belong to global antipassback groups, and queues panel
 * downloads when a group's readers change. Rows are built by FillDepToHashTable and written to
 * tblGlobalAntipReader, while reads go through ViewGlobalAntipReaders and
 * ViewGlobalAntipUserSlots. InsertReaders and DeleteReadersByGroup both collect the panels
 * affected, change the table, then add one SC_TS_REACT_LOGIC_INTRFACE download per panel through
 * DownloadDB. Methods that run SQL open their own connection and free it in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Data.SqlClient;

namespace Brarenix.Musketeer.Server.ACDAL
{
	public sealed class GlobalAntipReaderDB : BaseDB<GlobalAntipReaderDB>, IAntipReader, IACComm
	{
		/** @brief Preparing a Hashtable for Inserting new Global Antipassback Readers
		*	@param A Global Antipassbacl Info object
		*	@see GlobalAntipReaderInfo
		*	@date 08/11/2011
		*/
		private static Hashtable FillDepToHashTable(GlobalAntipReaderInfo dep)
		{
			// Column names are the keys, so each entry becomes one column of the insert into
			// tblGlobalAntipReader.
			Hashtable HashTableDeps = new Hashtable();
			AddObj2Hash(HashTableDeps, "IdAntipGroup", dep.IdAntipGroup);
			AddObj2Hash(HashTableDeps, "IdPanel", dep.IdPanel);
			AddObj2Hash(HashTableDeps, "IdReader", dep.IdReader);
			AddObj2Hash(HashTableDeps, "wBlock", dep.wBlock);
			AddObj2Hash(HashTableDeps, "IdAutoAntip", dep.IdAutoAntip);
            return HashTableDeps;
		}

        /** @brief check anti passback for user
		*	@see GlobalAntipReaderInfo
		*	@date 11/11/2012
		*/
        public IEnumerable<GlobalAntipUserSlotInfo> CheckGlobalAnitpassback(int IdReader, int IdUser)
        {
            // Two connections are needed because the outer reader on conn stays open while each
            // inner query runs, and a connection with an open data reader cannot start another
            // reader unless multiple active result sets are enabled.
            var conn = CreateConnection();
            var conn2 = CreateConnection();
            string filter = FilterBuilder("IdReader", IdReader, OperatorsEnum.Equal);
            // Rows of this reader whose IdTimeZone is 1 are left out, so those groups add no
            // slots.
            filter = FilterBuilderConcat(filter, "IdTimeZone", 1, OperatorsEnum.NotEqual);
            string sql = CreateSELECTExpr("ViewGlobalAntipReaders", "", filter, "IdReader");
            IDbCommand querry = CreateCommand(sql, conn);
            IDataReader re = null;
            IDataReader re2 = null;
            List<GlobalAntipUserSlotInfo> res = new List<GlobalAntipUserSlotInfo>();
            try
            {
                re = querry.ExecuteReader();

                while (re.Read())
                {
                    // The byte cast requires a tinyint column. A row with wBlock 1 tags its slots
                    // with 2, and any other wBlock value tags them with 1.
                    int userWhere = (((byte)re["wBlock"])) == 1 ? 2 : 1;

                    // For each group this reader is in, this selects the user's slots on that
                    // group's readers whose wBlock is 1.
                    filter = FilterBuilder("IdAntipGroup", re["IdAntipGroup"], OperatorsEnum.Equal);
                    filter = FilterBuilderConcat(filter, "wBlock", 1, OperatorsEnum.Equal);
                    filter = FilterBuilderConcat(filter, "IdUserNum", IdUser, OperatorsEnum.Equal);
                    sql = CreateSELECTExpr("ViewGlobalAntipUserSlots", "", filter, "IdReader");

                    var query2 = CreateCommand(sql, conn2);
                    re2 = query2.ExecuteReader();
                    while (re2.Read())
                    {
                        res.Add(new GlobalAntipUserSlotInfo(
                            (int)re2["IdHardware"],
                            (int)re2["IdNetwork"],
                            (((byte)re2["wReader"])), 
                            (int)re2["IdUserSlot"],userWhere ));
                    }
                    // Closed after each group so that the next pass can open a new reader on
                    // conn2.
                    re2.Close();
                }
            }
            finally
            {
                if (re != null)
                    re.Close();
                if (re2 != null)
                    re2.Close();
                FreeConnection(conn);
                FreeConnection(conn2);
            }
            // Returns an empty array when the reader is in no matching group or the user has no
            // slot.
            return res.ToArray();
        }
        public GlobalAntipReaderInfo[] GetReadersForCommand(int IdPanel)
        {
                var conn = CreateConnection();
            string filter = FilterBuilder("IdPanel", IdPanel, OperatorsEnum.Equal);
            string sql = CreateSELECTExpr("ViewGlobalAntipReaders", "", filter, "IdReader");
            IDbCommand querry = CreateCommand(sql, conn);
            IDataReader re = null;
            // There are ten fixed slots, indexed by wReader minus one: wReader 1 goes to index 0
            // and wReader 10 to index 9. Slots with no matching row keep their default values
            // apart from IdPanel.
            GlobalAntipReaderInfo[] res = new GlobalAntipReaderInfo[10];
            try
            {
                for (int i = 0; i <= res.Length - 1; ++i)
                    res[i] = new GlobalAntipReaderInfo() { IdPanel = IdPanel };
                re = querry.ExecuteReader();
                while (re.Read())
				{
					// Only wBlock 1 rows fill a slot. When several rows share a wReader, the last
					// one in IdReader order sets the values.
					if (((byte)re["wBlock"]) == 1)
					{
                        res[((byte)re["wReader"]) - 1].IdTimeZone = (Int16)re["IdTimeZone"];
                        res[((byte)re["wReader"]) - 1].bSoft = (bool)re["bSoft"];
                    }
                }
            }
            finally
            {
                if (re != null)
                    re.Close();
                FreeConnection(conn);
            }
            return res;
        }
		
		/// <summary>
		/// Adds one row per reader of the group's access area, then queues a logic-interface
		/// download for each panel owning one of those readers. The downloads go into lstdwns
		/// through DownloadDB and are not returned.
		/// </summary>
		internal void InsertReaders(GlobalApInfo Antip , List<DownloadInfo> lstdwns)
		{
            List<int> PanelIds = new List<int>();
           IEnumerable<AccAreaReaderInfo> aAccessAreasreaders = AccAreaReaderDB.Instance.GetReadersByIdArea(Antip.IdAccessArea);
            foreach (AccAreaReaderInfo aarea in aAccessAreasreaders)
            {
                ReaderInfo r = ReaderDB.Instance.GetReaderById(aarea.IdReader);

                // Keeps the panel list unique, so a panel with several readers in the area still
                // gets one download.
                if (!PanelIds.Contains(r.IdPanel))
                    PanelIds.Add(r.IdPanel);
				// An exit reader (bExit true) passes 2 and any other reader passes 1.
				InsertAntipReader(new GlobalAntipReaderInfo(Antip.ID, r.ID, r.IdPanel, (byte)(aarea.bExit ? 2 : 1), Antip.IdTimeZone, Antip.bSoft));
			}
			List<DownloadInfo> gdownloads = new List<DownloadInfo>();
            IEnumerable<BasePanelInfo> panelinfos= PanelsDB.Instance.GetPanelsByIds(PanelIds.Distinct());
            foreach (BasePanelInfo p in panelinfos)
            {
                gdownloads.Add(new DownloadInfo(p.IdNetwork, p.ID, AC215Commands.SC_TS_REACT_LOGIC_INTRFACE, 0, 0, 0));
            }

            DownloadDB.Instance.InsertDownload(gdownloads.ToArray(), lstdwns, panelinfos);
		}
		
		private void InsertAntipReader(GlobalAntipReaderInfo dep)
		{
			var conn = CreateConnection();
			string sql = CreateINSERTExpr("tblGlobalAntipReader", FillDepToHashTable(dep) , true);
			
			try
			{
				var query = CreateCommand(sql,conn);
				query.ExecuteNonQuery();
			}
			finally
			{
				FreeConnection(conn);
			}
        }
       
		/// <summary>
		/// Removes every row of the group and queues a download for each panel that had one. The
		/// panel list has to be read before the DELETE, because afterwards those rows are gone.
		/// </summary>
		internal void DeleteReadersByGroup(int IdAntipGroup, List<DownloadInfo> lstdwns)
		{
			var conn = CreateConnection();
			var filter = FilterBuilder("IdAntipGroup", IdAntipGroup, OperatorsEnum.Equal);
			string sql = CreateSELECTExpr("tblGlobalAntipReader", "DISTINCT IdPanel" ,filter);
			var query = CreateCommand(sql,conn);
            List<int> PanelIDs = new List<int>();
			IDataReader re = null;
            try
            {
                re = query.ExecuteReader();
                while (re.Read())
                { 
                        // IdPanel is unboxed as Int16, so the column must hold a 16-bit value or
                        // the cast throws.
                        PanelIDs.Add((Int16)re["IdPanel"]) ;
                }
                // Closed here because the same connection runs the DELETE next.
                re.Close();

                // A group with no rows leaves both the table and lstdwns untouched, and the
                // finally block still frees the connection.
                if (PanelIDs.Count == 0)
                    return;

                sql = CreateDELETEExpr("tblGlobalAntipReader", filter);
				query = CreateCommand(sql,conn);
				query.ExecuteNonQuery ();
          
                List<DownloadInfo> gdownloads = new List<DownloadInfo>();
                IEnumerable<BasePanelInfo> panelinfos = PanelsDB.Instance.GetPanelsByIds(PanelIDs);
                foreach (BasePanelInfo p in panelinfos)
                {
                    gdownloads.Add(new DownloadInfo(p.IdNetwork, p.ID, AC215Commands.SC_TS_REACT_LOGIC_INTRFACE, 0, 0, 0));
                }

                DownloadDB.Instance.InsertDownload(gdownloads.ToArray(), lstdwns, panelinfos);

            }
            finally
            {
                if (re != null)
                    re.Close();
                FreeConnection(conn);
            }
		}
		
		/// <summary>
		/// Unlike DeleteReadersByGroup, this queues no download for the panel.
		/// </summary>
		internal void DeleteReadersByPanel(int pnlid)
		{
			var conn = CreateConnection();
			var filter = FilterBuilder("IdPanel", pnlid, OperatorsEnum.Equal);
			var sql = CreateDELETEExpr("tblGlobalAntipReader", filter);
			
			try
			{
				var query = CreateCommand(sql,conn);
				query.ExecuteNonQuery ();
			}
			finally
			{
				FreeConnection(conn);
			}
        }
	}
}
