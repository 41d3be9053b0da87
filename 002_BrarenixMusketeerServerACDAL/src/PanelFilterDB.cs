/*
 * Reads and writes panel event filter rows in tblPanelsFilter, turning each row into a
 * PanelFilterInfo (IdFilter, IdPanel, ByteFilter, BitFilter) and back again through two private
 * mapping helpers. Most methods open a connection through CreateConnection and release it in a
 * finally block, after closing any reader first. Changes to a panel's filter set usually queue a
 * PANEL_SET_EVENT_FILTER_210 download for that panel and record an edit message. InsertFilterArray
 * replaces a panel's whole set: it deletes every row for the panel, gives each item a new IdFilter
 * and inserts it, then queues one download. The board-specific delete helpers read a panel's
 * filters, pick rows by BitFilter against a slot limit and by ByteFilter code sets, and delete
 * those rows by IdFilter.
 */
#region Namespaces

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

#endregion

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// PanelFilter DB class for access control system.
    /// </summary>
    public sealed class PanelFilterDB : BaseDB<PanelFilterDB>, IPanelFilter
    {
        #region Private Methods

        /// <summary>
        /// Fills a PanelFilterInfo instance with data from IDataReader.
        /// </summary>
        /// <param name="dr">IDataReader instance.</param>
        /// <returns>PanelFilterInfo instance.</returns>
        private static PanelFilterInfo FillPanelFilterWithDataReader(IDataReader dr)
        {
            PanelFilterInfo pan = new PanelFilterInfo();

            // These are unboxing casts, so the object returned must be exactly int, short or byte,
            // or the cast throws. The third argument is typed to match each cast.
            pan.ID = (int)GetDataReaderItem(dr, "IdFilter", 0);
            pan.IdPanel = (short)GetDataReaderItem(dr, "IdPanel", (short)0);
            pan.ByteFilter = (byte)GetDataReaderItem(dr, "ByteFilter", (byte)0);
            pan.BitFilter = (byte)GetDataReaderItem(dr, "BitFilter", (byte)0);
            return pan;
        }

        /// <summary>
        /// Fills a HashTable with data from a PanelFilterInfo instance.
        /// </summary>
        /// <param name="pan">PanelFilterInfo instance.</param>
        /// <returns>HashTable instance.</returns>
        private static Hashtable FillPanelFilterToHashTable(PanelFilterInfo pan)
        {
            Hashtable ht = new Hashtable();

            // The keys are the column names. IdFilter is included, so both the INSERT and the
            // UPDATE built from this table also write the key column.
            AddObj2Hash(ht, "IdPanel", pan.IdPanel);
            AddObj2Hash(ht, "ByteFilter", pan.ByteFilter);
            AddObj2Hash(ht, "BitFilter", pan.BitFilter);
            AddObj2Hash(ht, "IdFilter", pan.ID);
            return ht;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets all panelFilter details.
        /// </summary>
        public PanelFilterInfo[] GetPanelsFilter()
        {
            IDbConnection conn = CreateConnection("GetPanelsFilter");
            // Rows come back ordered by IdPanel, so each panel's filters are next to each other in
            // the result.
            string strSQL = CreateSELECTExpr(TableName.tblPanelsFilter, "", "", "IdPanel");
            IDbCommand comm = CreateCommand(strSQL, conn);
            List<PanelFilterInfo> lst = new List<PanelFilterInfo>();
            IDataReader dr = null;

            try
            {
                // The reader runs inside try so that finally closes it before the connection is
                // freed, even if reading or filling a row throws.
                dr = comm.ExecuteReader();

                while (dr.Read())
                {
                    lst.Add(FillPanelFilterWithDataReader(dr));
                }
            }
            finally
            {
                if (null != dr)
                    dr.Close();

                FreeConnection(conn);
            }

            // If no rows are found, the result is an empty array, not null.
            return lst.ToArray();
        }

        /// <summary>
        /// Gets a free ID for new panel filter.
        /// </summary>
        /// <returns>DB ID.</returns>
        public int GetFreeID(Brarenix.Musketeer.Shared.ACCSInterface.LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            return GetID(TableName.tblPanelsFilter, "IdFilter", int.MaxValue, "", false);
        }

        /// <summary>
        /// Gets panel filters of the specified panel.
        /// </summary>
        /// <param name="idPanel">Panel id.</param>
        /// <returns>PanelFilter array.</returns>
        public PanelFilterInfo[] GetFilterByIdPanel(int idPanel)
        {
            IDbConnection conn = CreateConnection("GetFilterByIdPanel");
            string filter = FilterBuilder("IdPanel", idPanel, OperatorsEnum.Equal);
            string strSQL = CreateSELECTExpr(TableName.tblPanelsFilter, "", filter, "IdPanel");
            IDbCommand comm = CreateCommand(strSQL, conn);
            List<PanelFilterInfo> lst = new List<PanelFilterInfo>();
            IDataReader dr = null;

            try
            {
                dr = comm.ExecuteReader();

                while (dr.Read())
                {
                    lst.Add(FillPanelFilterWithDataReader(dr));
                }
            }
            finally
            {
                if (null != dr)
                    dr.Close();

                FreeConnection(conn);
            }

            return lst.ToArray();
        }

        /// <summary>
        /// Gets panel by a specific idFilter.
        /// </summary>
        /// <param name="idFilter">Panel filter ID.</param>
        /// <returns>PanelFilter.</returns>
        public PanelFilterInfo GetFilterByID(int idFilter)
        {
            IDbConnection conn = CreateConnection("GetFilterByID");
            string filter = FilterBuilder("IdFilter", idFilter, OperatorsEnum.Equal);
            string strSQL = CreateSELECTExpr(TableName.tblPanelsFilter, "", filter, "IdFilter");
            IDbCommand comm = CreateCommand(strSQL, conn);
            // If no row matches, the caller gets this default-constructed instance, not null. An
            // ID with no row therefore can't be detected with a null check.
            PanelFilterInfo pan = new PanelFilterInfo();
            IDataReader dr = null;

            try
            {
                dr = comm.ExecuteReader();

                // Only the first row is read. IdFilter is the match key, so more than one row is
                // not expected.
                if (dr.Read())
                {
                    pan = FillPanelFilterWithDataReader(dr);
                }
            }
            finally
            {
                if (null != dr)
                    dr.Close();

                FreeConnection(conn);
            }

            return pan;
        }

        /// <summary>
        /// Inserts new panel filter.
        /// </summary>
        /// <param name="panel">PanelFilter to insert.</param>
        /// <returns>DB ID.</returns>
        public int InsertFilter(PanelFilterInfo panel)
        {
            // The new ID is written onto the caller's object before the INSERT runs. The caller
            // sees it even when the insert writes no row.
            panel.ID = GetFreeID();
            IDbConnection conn = CreateConnection("InsertFilter");
            string strSQL = CreateINSERTExpr(Brarenix.Musketeer.Shared.ACEntities.TableName.tblPanelsFilter, FillPanelFilterToHashTable(panel), true);

            try
            {
                // insert filter to panel
                int count = CreateCommand(strSQL, conn).ExecuteNonQuery();

                // The download is queued only when ExecuteNonQuery reports at least one row
                // written. A result of zero falls through to return 0.
                if (count > 0)
                {
                    // insert downlaod to panel
                    BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(0, panel.IdPanel, Brarenix.Musketeer.Shared.ACEntities.AC215Commands.PANEL_SET_EVENT_FILTER_210));

                    // return new panel filter ID
                    return panel.ID;
                }
            }
            finally
            {
                FreeConnection(conn);
            }

            return 0;
        }

        /// <summary>
        /// Inserts new panel filter array.
        /// </summary>
        /// <param name="panelFilter">PanelFilterInfo[].</param>
        /// <param name="panelID">Panel id.</param>
        /// <returns>The inserted panel filters.</returns>
        public PanelFilterInfo[] InsertFilterArray(PanelFilterInfo[] panelFilter, int panelID)
        {
            // The public overload passes no download list and leaves its handling to the internal
            // overload and InsertDownload.
            return InsertFilterArray(panelFilter, panelID, null);
        }

        internal PanelFilterInfo[] InsertFilterArray(PanelFilterInfo[] panelFilter, int panelID, List<DownloadInfo> lstdwns)
        {
            IDbConnection conn = CreateConnection("InsertFilterArray");
            try
            {
                // Replace semantics: every existing row for panelID is removed first. Because
                // downToPanel is true, this delete also queues its own download and message, so
                // one call queues PANEL_SET_EVENT_FILTER_210 twice (here and after the loop) and
                // records two messages.
                DeleteFilterByPanel(panelID, true, lstdwns);

                foreach (PanelFilterInfo pan in panelFilter)
                {
                    // A fresh ID is drawn right before each INSERT, so each item in the batch is
                    // assigned an ID after the previous row has been written.
                    pan.ID = GetFreeID();
                    // The INSERT writes each item's own IdPanel, not panelID. Items must carry the
                    // same panel id, or GetFilterByIdPanel(panelID) will not find them later.
                    string query = CreateINSERTExpr(Brarenix.Musketeer.Shared.ACEntities.TableName.tblPanelsFilter, FillPanelFilterToHashTable(pan), true);                   

                    // insert filter to panel
                    CreateCommand(query, conn).ExecuteNonQuery();                   
                }                
            }
            finally
            {
                FreeConnection(conn);
            }

            // This runs after the connection is freed and queues one download for the whole batch,
            // whatever its size, including an empty array.
            BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(0, panelID, Brarenix.Musketeer.Shared.ACEntities.AC215Commands.PANEL_SET_EVENT_FILTER_210), lstdwns);
            BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"),
                Strings.strPanelEventFilter, Strings.GetEngByName("strPanelEventFilter"), String.Empty, String.Empty, 0);            

            // The same array is returned, with each element's ID now set to its newly inserted
            // IdFilter.
            return panelFilter;
        }

        internal void InsertNewPanelEventFilter(BasePanelInfo panel, PanelFilterInfo[] filters, List<DownloadInfo> lstdwns)
        {
            // For a PanelInfo, the defaults from PanelFilterInfoDefault are used until
            // bFilterEventsInserted is set. After that, the supplied filters are used, and a null
            // filters argument leaves the stored rows as they are.
            if (panel is PanelInfo)
            {
                if (!panel.bFilterEventsInserted)
                {
                    PanelFilterInfo[] pf = PanelFilterInfo.PanelFilterInfoDefault(panel);
                    InsertFilterArray(pf, panel.ID, lstdwns);
                }
                else if (filters != null)
                {
                    InsertFilterArray(filters, panel.ID, lstdwns);
                }
            }
            else
            {
                DoorInfo[] drs = BaseDB<DoorsDB>.Instance.GetDoorsByPanel(panel.ID);
                InOutInfo[] inouts = BaseDB<InputDB>.Instance.GetInputREXByPanel(panel.ID);

                // The array gets two slots per door and two per REX input. For example, 2 doors
                // and 3 inputs give 2*2 + 3*2 = 10 slots, and i ends at exactly 10.
                PanelFilterInfo[] pfi = new PanelFilterInfo[drs.Length * 2 + inouts.Length * 2];
                uint i = 0;
                foreach (DoorInfo doorInfo in drs)
                {
                    // Each door gets two entries for its IdOutput, one with code 32 and one with
                    // code 36.
                    pfi[i] = new PanelFilterInfo(doorInfo.IdOutput, 32, panel.ID);
                    pfi[i + 1] = new PanelFilterInfo(doorInfo.IdOutput, 36, panel.ID);
                    i += 2;
                }

                foreach (var inOutInfo in inouts)
                {
                    // Each REX input gets an evInput entry and an evInputArmed entry.
                    pfi[i] = new PanelFilterInfo(inOutInfo.IdInOut, (byte)AC215Events.evInput, panel.ID);
                    pfi[i + 1] = new PanelFilterInfo(inOutInfo.IdInOut, (byte)AC215Events.evInputArmed, panel.ID);
                    i += 2;
                }
                // This replaces the panel's existing rows. With no doors and no inputs, the array
                // is empty: the old rows are still deleted and a download is still queued.
                InsertFilterArray(pfi, panel.ID, lstdwns);
               
            }
        }

        /// <summary>
        /// Updates an existing panel filter.
        /// </summary>
        /// <param name="panel">PanelFilter to update.</param>		
        public void UpdateFilter(PanelFilterInfo panel)
        {
            IDbConnection conn = CreateConnection("UpdateFilter");
            // The row is matched on IdFilter, which panel.ID holds.
            string filter = FilterBuilder("IdFilter", panel.ID, OperatorsEnum.Equal);
            // The SET list comes from the same hashtable as inserts, so IdFilter is rewritten with
            // the value it is matched on.
            string strSQL = CreateUPDATEExpr(Brarenix.Musketeer.Shared.ACEntities.TableName.tblPanelsFilter, filter, FillPanelFilterToHashTable(panel));

            try
            {
                CreateCommand(strSQL, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Deletes panel filter by specified PanelFilter.
        /// </summary>
        /// <param name="autoNum">Panel filter AutoNum.</param>
        public void DeleteFilter(long autoNum)
        {
            IDbConnection conn = CreateConnection("DeleteFilter");
            // Rows are matched on the AutoNum column, not IdFilter. PanelFilterInfo.ID holds
            // IdFilter, so it is not the value to pass here.
            string filter = FilterBuilder("AutoNum", autoNum, OperatorsEnum.Equal);

            string strSQL = CreateDELETEExpr(Brarenix.Musketeer.Shared.ACEntities.TableName.tblPanelsFilter, filter);

            try
            {
                CreateCommand(strSQL, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }

            // Only the edit message is recorded here. No download is queued for the panel.
            BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"),
                 Strings.strPanelEventFilter, Strings.GetEngByName("strPanelEventFilter"), String.Empty, String.Empty, 0);            
        }

        /// <summary>
        /// Deletes panel filter by specified panel id.
        /// </summary>
        /// <param name="idPanel">Panel id.</param>
        internal void DeleteFilterByPanel(int idPanel, bool downToPanel, List<DownloadInfo> lstdwns)
        {
            IDbConnection conn = CreateConnection("DeleteFilterByPanel");
            string filter = FilterBuilder("IdPanel", idPanel, OperatorsEnum.Equal);
            string strSQL = CreateDELETEExpr(Brarenix.Musketeer.Shared.ACEntities.TableName.tblPanelsFilter, filter);

            try
            {
                CreateCommand(strSQL, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }

            // With downToPanel false, only the database rows are removed, and neither a download
            // nor a message is queued. The public overload always passes true.
            if (downToPanel)
            {
                BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(0, idPanel, Brarenix.Musketeer.Shared.ACEntities.AC215Commands.PANEL_SET_EVENT_FILTER_210), lstdwns);
                BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"),
                    Strings.strPanelEventFilter, Strings.GetEngByName("strPanelEventFilter"), String.Empty, String.Empty, 0);            
            }            
        }
        /// <summary>
        /// Deletes panel filter by specified panel id.
        /// </summary>
        /// <param name="idPanel">Panel id.</param>
        public void DeleteFilterByPanel(int idPanel)
        {
            DeleteFilterByPanel(idPanel, true, null);            
        }

        internal void DeleteReaderBoordFilter(int panelId, int maxSlot)
        {
            // This selects rows with BitFilter above maxSlot and a ByteFilter either below 54 or
            // equal to 67 or 68. For example, with maxSlot 3, a row with BitFilter 5 and
            // ByteFilter 40 is deleted, but one with ByteFilter 60 is kept.
            var idFilters = GetFilterByIdPanel(panelId).Where(f => (f.BitFilter > maxSlot) && (!(f.ByteFilter >= 48  && f.ByteFilter != 45 && f.ByteFilter != 53 && f.ByteFilter != 52 && f.ByteFilter != 51 && f.ByteFilter != 50 && f.ByteFilter != 49 && f.ByteFilter != 48) || f.ByteFilter == 67 || f.ByteFilter == 68)).Select(f => f.ID);
            DeleteFilrersByID(idFilters);
        }


        internal void DeleteInputBoordFilter(int panelId, int maxSlot)
        {
            // This selects rows with BitFilter above maxSlot and a ByteFilter of 53, 54 or 69
            // through 72.
            var idFilters = GetFilterByIdPanel(panelId).Where(f => (f.BitFilter > maxSlot) && (f.ByteFilter == 53 || f.ByteFilter == 54 || (f.ByteFilter <= 72 && f.ByteFilter >= 69))).Select(f => f.ID);
            DeleteFilrersByID(idFilters);
        }

        internal void DeleteOutputBoordFilter(int panelId, int maxSlot)
        {
            // This selects rows with BitFilter above maxSlot and a ByteFilter of 33, 34, 65 or 66.
            var idFilters = GetFilterByIdPanel(panelId).Where(f => (f.BitFilter > maxSlot) && (f.ByteFilter == 33 || f.ByteFilter == 34 || f.ByteFilter == 65 || f.ByteFilter == 66)).Select(f => f.ID);            
            DeleteFilrersByID(idFilters);
        }

        /// <summary>
        /// One command is reused, with its text changed for each ID, so each row is deleted by a
        /// separate statement. The filter sequence is a deferred Where/Select over an array already
        /// read. An empty sequence opens and disposes a connection without running anything, and no
        /// download or message is queued.
        /// </summary>
        private void DeleteFilrersByID(IEnumerable<int> panelFiltersIDs)
        {
            using (var conn = CreateConnection("DeleteFilrersByID"))
            {
                using (var comm = conn.CreateCommand())
                {
                    foreach (var idFilter in panelFiltersIDs)
                    {
                        comm.CommandText = String.Format("Delete from tblPanelsFilter where IdFilter={0}", idFilter);
                        comm.ExecuteNonQuery();
                    }
                }
            }
        }

        #endregion
    }
}
