/*
 * Stores and reads rows of tblLinkAlarmPC, each tying a link id to a PC name with camera, message
 * and sound flags. Every public method opens a connection from the base class, builds SQL text
 * with the filter and statement helpers, runs it, and frees the connection in a finally block.
 * Reads turn rows into entities with FillLinkAlarmPCWithDataReader, while writes turn an entity
 * into column/value pairs with FillLinksAlarmPCToHashTable, so the column names in both must stay
 * in step. Inserts take their key from GetFreeID first, and changes are logged through MessagesDB.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Singleton-style access goes through BaseDB, as the other DB classes here are reached via
    /// BaseDB&lt;T&gt;.Instance.
    /// </summary>
    public sealed class LinkAlarmPCDB : BaseDB<LinkAlarmPCDB>, ILinkAlarmPC
    {
        #region Consts

        /// <summary>
        /// Passed to GetID as the limit for IdLinkPC values handed out by GetFreeID.
        /// </summary>
        private const int MAX_LINK_ALARM_PC = 30000;
        #endregion

        /// <summary>
        /// Each column is read with a fallback value given to GetDataReaderItem and then cast, so
        /// the fallback must match the cast type; the IdLinkPC column fills the entity's ID.
        /// </summary>
        private static LinkAlarmPCInfo FillLinkAlarmPCWithDataReader(IDataReader dr)
        {
            LinkAlarmPCInfo linkAlarmPC = new LinkAlarmPCInfo
                                          {
                                              bCamera = (bool)GetDataReaderItem(dr,"bCamera",false),
                                              bMessge = (bool)GetDataReaderItem(dr,"bMessge",false),
                                              bSound = (bool)GetDataReaderItem(dr,"bSound",false),
                                              IdLink = (int)GetDataReaderItem(dr,"IdLink",0),
                                              ID = (int)GetDataReaderItem(dr, "IdLinkPC", 0),
                                              tPCName = (string)GetDataReaderItem(dr,"tPCName",string.Empty)
                                          };
            
            return linkAlarmPC;
        }

        /// <summary>
        /// Keys are table column names; ID is written under IdLinkPC, so an update also sets the
        /// key column to its current value.
        /// </summary>
        private static Hashtable FillLinksAlarmPCToHashTable(LinkAlarmPCInfo linkAlarmPC)
        {
            System.Collections.Hashtable hashTableLinkAlarmPC = new System.Collections.Hashtable();
            AddObj2Hash(hashTableLinkAlarmPC, "bCamera", linkAlarmPC.bCamera);
            AddObj2Hash(hashTableLinkAlarmPC, "bMessge", linkAlarmPC.bMessge);
            AddObj2Hash(hashTableLinkAlarmPC, "bSound", linkAlarmPC.bSound);
            AddObj2Hash(hashTableLinkAlarmPC, "IdLink", linkAlarmPC.IdLink);
            AddObj2Hash(hashTableLinkAlarmPC, "IdLinkPC", linkAlarmPC.ID);
            AddObj2Hash(hashTableLinkAlarmPC, "tPCName", linkAlarmPC.tPCName);


            return hashTableLinkAlarmPC;
        }

        /// <summary>
        /// Get Link-AlarmHandler
        /// </summary>
        /// <param name="idLink"></param>
        /// <returns></returns>
        public LinkAlarmPCInfo[] GetLinksAlarmPCByLinkId(int idLink)
        {
            IDbConnection conn = CreateConnection("GetLinksAlarmPCByLinkId");

            // The filter compares IdLink for equality; the empty column argument and IdLinkPC are
            // passed straight to CreateSELECTExpr.
            string whereExpr = FilterBuilder("IdLink", idLink, OperatorsEnum.Equal);
            string cmdText = CreateSELECTExpr("tblLinkAlarmPC", "", whereExpr, "IdLinkPC", 0);
            IDbCommand comm = CreateCommand(cmdText, conn);
            List<LinkAlarmPCInfo> linksAlarmPC = new List<LinkAlarmPCInfo>();
            // Kept null until ExecuteReader succeeds, so the finally block skips Close when the
            // command throws but still frees the connection.
            IDataReader dr = null;
            try
            {
                dr = comm.ExecuteReader();
                while (dr.Read())
                {
                    linksAlarmPC.Add(FillLinkAlarmPCWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();

                FreeConnection(conn);
            }

            // An id with no rows yields an empty array, not null.
            return linksAlarmPC.ToArray();
        }

        public LinkAlarmPCInfo[] GetLinkAlarmPCbyPC(string tPCName)
        {
            IDbConnection conn = CreateConnection("GetLinkAlarmPCbyPC");

            // Exact match on PC name, unlike GetLinksAlarmPCByLinkIdAndPC, which matches the name
            // with Like.
            string whereExpr = FilterBuilder("tPCName", tPCName, OperatorsEnum.Equal);
            string cmdText = CreateSELECTExpr("tblLinkAlarmPC", "", whereExpr, "IdLinkPC", 0);
            IDbCommand comm = CreateCommand(cmdText, conn);
            List<LinkAlarmPCInfo> linksAlarmPC = new List<LinkAlarmPCInfo>();
            IDataReader dr = null;
            try
            {
                dr = comm.ExecuteReader();
                while (dr.Read())
                {
                    linksAlarmPC.Add(FillLinkAlarmPCWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();

                FreeConnection(conn);
            }

            return linksAlarmPC.ToArray();

        }

        /// <summary>
        /// Get Links-AlarmHandler By Link ID and PC Name
        /// </summary>
        /// <param name="idLink"></param>
        /// <param name="tPCName"></param>
        /// <returns></returns>
        public LinkAlarmPCInfo GetLinksAlarmPCByLinkIdAndPC(int idLink, string tPCName)
        {
            IDbConnection conn = CreateConnection("GetLinksAlarmPCByLinkIdAndPC");

            string whereExpr = FilterBuilder("IdLink", idLink, OperatorsEnum.Equal);
            // FilterBuilderConcat joins the PC-name condition to the IdLink condition, so a row
            // must satisfy both.
            whereExpr = FilterBuilderConcat(whereExpr, "tPCName", tPCName, OperatorsEnum.Like);


            // TOP 1 with no ordering argument means that when several rows match, the database
            // decides which one comes back.
            string cmdText = CreateSELECTExpr("tblLinkAlarmPC", "TOP 1 *", whereExpr, "", 0);
            IDbCommand comm = CreateCommand(cmdText, conn);
            IDataReader dr = null;
            try
            {
                dr = comm.ExecuteReader();
                if (dr.Read())
                {
                    // Returning from inside try still runs the finally block, so the reader is
                    // closed and the connection freed before the caller gets the entity.
                    return FillLinkAlarmPCWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();

                FreeConnection(conn);
            }

            // No match gives a default-constructed LinkAlarmPCInfo instead of null, so callers
            // must inspect its fields to tell it from a real row.
            return new LinkAlarmPCInfo();
        }

        #region GetFreeID

        /// <summary>
        /// Get Free ID
        /// </summary>
        /// <returns></returns>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            // The lastInterface argument is not used; both overloads give the same result.
            return GetFreeID();

        }

        public int GetFreeID()
        {
            // Looks up a free IdLinkPC in tblLinkAlarmPC, bounded by MAX_LINK_ALARM_PC.
            return GetID("tblLinkAlarmPC", "IdLinkPC", MAX_LINK_ALARM_PC, "", false);

        }
        #endregion

        #region Insert

        /// <summary>
        /// Insert Link-AlarmHandler
        /// </summary>
        /// <param name="linkAlarmPC"></param>
        public int InsertLinkAlarmPC(LinkAlarmPCInfo linkAlarmPC)
        {
            IDbConnection conn = CreateConnection("InsertLinkAlarmPC");
            // The caller's object gets the new id before the insert runs, so it keeps that id even
            // when no row is written.
            linkAlarmPC.ID = GetFreeID();

            string cmdText = CreateINSERTExpr("tblLinkAlarmPC",FillLinksAlarmPCToHashTable(linkAlarmPC), true);
            try
            {
                // The insert is logged only when at least one row is affected, and then the new id
                // is returned.
                if (CreateCommand(cmdText, conn).ExecuteNonQuery() > 0)
                {
                    // log the change
                    BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strInsert, Strings.GetEngByName("strInsert"),
                                   Strings.strAlarmHandlers, Strings.GetEngByName("strAlarmHandlers"), "", "", 0);  

                    return linkAlarmPC.ID;
                }
                // Zero signals that nothing was inserted.
                return 0;
            }
            finally
            {

                FreeConnection(conn);
            }


        }

        #endregion

        #region Update

        /// <summary>
        /// Update Link-AlarmHandler
        /// </summary>
        /// <param name="linkAlarmPC"></param>
        public void UpdateLinkAlarmPC(LinkAlarmPCInfo linkAlarmPC)
        {
            IDbConnection conn = CreateConnection("UpdateLinkAlarmPC");

            string whereExpr = FilterBuilder("IdLinkPC", linkAlarmPC.ID, OperatorsEnum.Equal);
            string cmdText = CreateUPDATEExpr("tblLinkAlarmPC", whereExpr, FillLinksAlarmPCToHashTable(linkAlarmPC));
            try
            {
                // The affected-row count is ignored, and the log entry after the finally block is
                // written whenever this call returns normally, even if no row had that IdLinkPC.
                CreateCommand(cmdText, conn).ExecuteNonQuery();
            }
            finally
            {

                FreeConnection(conn);
            }

           
            // log the change
            BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"),
                                   Strings.strAlarmHandlers, Strings.GetEngByName("strAlarmHandlers"), "", "", 0);  

        }

        #endregion

        #region Delete

        /// <summary>
        /// Delete Link-AlarmHandler by id
        /// </summary>
        /// <param name="idLinkPCNum"></param>
        public void DeleteLinkAlarmPC(int idLinkPCNum)
        {
            IDbConnection conn = CreateConnection("DeleteLinkAlarmPC");

            string whereExpr = FilterBuilder("IdLinkPC", idLinkPCNum, OperatorsEnum.Equal);
            string cmdText = CreateDELETEExpr("tblLinkAlarmPC", whereExpr);
            try
            {
                // A delete that removes no row writes no log entry.
                if (CreateCommand(cmdText, conn).ExecuteNonQuery() > 0)
                {
                    // log the change
                    BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strDelete, Strings.GetEngByName("strDelete"), Strings.strAlarmHandlers,
                                   Strings.GetEngByName("strAlarmHandlers"), "", "", 0);  

                }
            }
            finally
            {

                FreeConnection(conn);
            }

        }

        /// <summary>
        /// Delete Link-AlarmHandler by link id
        /// </summary>
        /// <param name="linkId"></param>
        public void DeleteLinkAlarmPCByLinkId(int linkId)
        {
            IDbConnection conn = CreateConnection("DeleteLinkAlarmPCByLinkId");

            string whereExpr = FilterBuilder("IdLink", linkId, OperatorsEnum.Equal);
            string cmdText = CreateDELETEExpr("tblLinkAlarmPC", whereExpr);
            try
            {
                // All rows for the link go in one statement, with one log entry however many rows
                // were removed.
                if (CreateCommand(cmdText, conn).ExecuteNonQuery() > 0)
                {
                    // log the change
                    BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strDelete, Strings.GetEngByName("strDelete"), Strings.strAlarmHandlers,
                                   Strings.GetEngByName("strAlarmHandlers"), "", "", 0);  
                }
            }
            finally
            {

                FreeConnection(conn);
            }

        }

        /// <summary>
        /// Delete Link-AlarmHandler by Panel
        /// </summary>
        /// <param name="panelNum"></param>
        public void DeleteLinkAlarmPCByPanel(int panelNum)
        {

           // The panel's links are fetched first, and each link's ID serves as the IdLink to
           // delete by.
           LinksPanelInfo[] linksPanel = BaseDB<LinksPanelDB>.Instance.GetLinksPanelByPanel(panelNum);
           foreach (LinksPanelInfo link in linksPanel)
            {
                // Each call opens its own connection and runs with no shared transaction, so an
                // exception partway leaves earlier links' rows already deleted.
                DeleteLinkAlarmPCByLinkId(link.ID);
            }
        }

        #endregion
    }
}
