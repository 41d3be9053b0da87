/*
 * Stores and queries events reported by HLX panels in tblHlxEvents. The read methods build a
 * filter, turn it into a SELECT and map each row through FillHlxEventWithDataReader.
 * InsertHlxEvent skips events that are already stored and fills in the database key of every event
 * it handles. Each method opens its own connection, then closes any reader and frees the
 * connection in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class HlxEventDB: BaseDB<HlxEventDB>, IHlxEvent, IACComm
    {
        #region Private Methods

        /// <summary>
        /// EventType is stored as a byte, so it is unboxed as byte and widened to int before the
        /// enum cast. new DateTime(), which is DateTime.MinValue, is passed as the fallback for
        /// both dates.
        /// </summary>
        static HlxEventInfo FillHlxEventWithDataReader(IDataReader dr)
        {
            HlxEventInfo ret = new HlxEventInfo();
            ret.ID = (int)GetDataReaderItem(dr, "EventId", 0);
            ret.PanelId = (int)GetDataReaderItem(dr, "PanelId", 0);
            ret.tDesc = (string)GetDataReaderItem(dr, "tDesc", "");
            ret.EventType = (eHlxEventType)(int)(byte)GetDataReaderItem(dr, "EventType", (byte)0);
            ret.EventDate = (System.DateTime)GetDataReaderItem(dr, "EventDate", new System.DateTime());
            ret.EventReporter = (byte)GetDataReaderItem(dr, "EventReporter", (byte)0);
            ret.EventNum = (int)GetDataReaderItem(dr, "EventNum", 0);
            ret.EventSaved = (DateTime)GetDataReaderItem(dr, "EventSaved", new DateTime());
            return ret;
        }

        /// <summary>
        /// EventId is left out, so inserts do not set the key; InsertHlxEvent reads it back
        /// afterwards.
        /// </summary>
        static Hashtable FillHlxEventToHashTable(HlxEventInfo info)
        {
            Hashtable hashtable = new Hashtable();

            AddObj2Hash(hashtable, "PanelId", info.PanelId);
            AddObj2Hash(hashtable, "tDesc", info.tDesc);
            AddObj2Hash(hashtable, "EventType", info.EventType);
            AddObj2Hash(hashtable, "EventNum", info.EventNum);
            AddObj2Hash(hashtable, "EventDate", info.EventDate);
            AddObj2Hash(hashtable, "EventReporter", info.EventReporter);
            AddObj2Hash(hashtable, "EventSaved", info.EventSaved);

            return hashtable;
        }
        #endregion
        #region Public Methods

        public HlxEventInfo[] GetHlxEvents()
        {
            IDbConnection connection = CreateConnection("GetHlxEvents");
            string sSelect = CreateSELECTExpr("tblHlxEvents");
            IDbCommand command = CreateCommand(sSelect, connection);
            List<HlxEventInfo> events = new List<HlxEventInfo>();
            IDataReader dr = null;

            try
            {
                dr = command.ExecuteReader();
                while (dr.Read())
                    events.Add(FillHlxEventWithDataReader(dr));
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(connection);
            }
            return events.ToArray();
        }

        public HlxEventInfo GetHlxEvent(int id)
        {
            IDbConnection connection = CreateConnection("GetHlxEvent");
            string sFilter = FilterBuilder("EventId", id, OperatorsEnum.Equal);
            string sSelect = CreateSELECTExpr("tblHlxEvents", sFilter);
            IDbCommand command = CreateCommand(sSelect, connection);
            IDataReader dr = null;

            try
            {
                dr = command.ExecuteReader();
                // Returning inside try still runs the finally block, so the reader is closed and
                // the connection freed before the event is handed back. When no row matches, the
                // method falls through and returns null.
                if (dr.Read())
                    return FillHlxEventWithDataReader(dr);
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(connection);
            }
            return null;
        }

        /// <summary>
        /// Both bounds are inclusive: an event dated exactly dtFrom or exactly dtTo is returned.
        /// </summary>
        public HlxEventInfo[] GetHlxEventsByDate(DateTime dtFrom, DateTime dtTo)
        {
            string sFilter = FilterBuilder("EventDate", dtFrom, OperatorsEnum.GreaterThanOrEqual);
            sFilter = FilterBuilderConcat(sFilter, "EventDate", dtTo, OperatorsEnum.LessThanOrEqual, false, null, RelationsEnum.And, true);

            return GetHlxEventsByCriterion(sFilter);
        }

        public HlxEventInfo[] GetHlxEventsByPanel(int pnlid)
        {
            string sFilter = FilterBuilder("PanelId", pnlid, OperatorsEnum.Equal);
            return GetHlxEventsByCriterion(sFilter);
        }

        /// <summary>
        /// Shared by the filtered queries; an empty result yields an empty array, not null.
        /// </summary>
        HlxEventInfo[] GetHlxEventsByCriterion(string flt)
        {
            IDbConnection connection = CreateConnection("GetHlxEventsByCriterion");
            string sSelect = CreateSELECTExpr("tblHlxEvents", flt);
            IDbCommand command = CreateCommand(sSelect, connection);
            List<HlxEventInfo> events = new List<HlxEventInfo>();
            IDataReader dr = null;

            try
            {
                dr = command.ExecuteReader();
                while (dr.Read())
                    events.Add(FillHlxEventWithDataReader(dr));
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(connection);
            }
            return events.ToArray();
        }

        /// <summary>
        /// For each event, EventSaved is set to now, and a count over PanelId, EventNum and
        /// EventDate decides whether the event is new. A new event is inserted and marked SavedNow;
        /// a duplicate leaves the table as it is. In both cases EventId is then read with the same
        /// filter into info.ID, so callers get the key either way. Example: resending an event that
        /// is already stored returns it with its stored EventId and with SavedNow unchanged. The
        /// same array, modified in place, is returned.
        /// </summary>
        public HlxEventInfo[] InsertHlxEvent(HlxEventInfo[] infos)
        {
            IDbConnection connection = CreateConnection("InsertHlxEvent");

            try
            {
                foreach (HlxEventInfo info in infos)
                {
                    info.EventSaved = DateTime.Now;

                    string sFilter = FilterBuilder("PanelId", info.PanelId, OperatorsEnum.Equal);
                    sFilter = FilterBuilderConcat(sFilter, "EventNum", info.EventNum, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
                    sFilter = FilterBuilderConcat(sFilter, "EventDate", info.EventDate, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);

                    string sSelect = CreateSELECTCOUNTExpr("tblHlxEvents", sFilter);
                    // ExecuteScalar gives null when no row comes back; ?? 0 turns that into a
                    // count of zero.
                    if ((int)(CreateCommand(sSelect, connection).ExecuteScalar() ?? 0) == 0)
                    {
                        sSelect = CreateINSERTExpr("tblHlxEvents", FillHlxEventToHashTable(info), false);
                        // If the insert affects no rows, continue skips the key lookup and leaves
                        // info.ID as it was passed in.
                        if (CreateCommand(sSelect, connection).ExecuteNonQuery() == 0)
                            continue;

                        info.SavedNow = true;
                    }

                    sSelect = CreateSELECTExpr("tblHlxEvents", "EventId", sFilter, "", 0);
                    // ExecuteScalar reads only the first column of the first row, so when several
                    // rows match, the first one's EventId is used.
                    info.ID = (int)(CreateCommand(sSelect, connection).ExecuteScalar() ?? 0);
                }
            }
            finally
            {
                FreeConnection(connection);
            }

            return infos;
        }

        internal void DeleteHlxEventsByPanel(int id)
        {
            IDbConnection connection = CreateConnection("DeleteHlxEventsByPanel");

            try
            {
                string sFilter = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
                string sSelect = CreateDELETEExpr("tblHlxEvents", sFilter);
                CreateCommand(sSelect, connection).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(connection);
            }
        }


        /// <summary>
        /// With bDeleteDate true, events dated on or before dtTo are removed; otherwise the whole
        /// table is emptied.
        /// </summary>
        internal void DeleteEvent(Boolean bDeleteDate, DateTime dtTo)
        {
            IDbConnection connection = CreateConnection("DeleteEvent");

            string sDELETE = bDeleteDate
                ? CreateDELETEExpr("tblHlxEvents",
                FilterBuilder("EventDate", dtTo, OperatorsEnum.LessThanOrEqual))
                : CreateDELETEAllExpr("tblHlxEvents");

            try
            {
                IDbCommand command = CreateCommand(sDELETE, connection);
                // Setting the timeout to int.MaxValue seconds keeps a large delete from hitting
                // the command timeout.
                command.CommandTimeout = int.MaxValue;
                command.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(connection);
            }
        }
        #endregion
    }
}
