/*
 * Stores and reads event filters, each a pair of panel ID and PC name, in tblEventFilter.
 * FillEventFilterWithDataReader turns rows into EventFilterInfo objects, and
 * FillEventFilterToHashTable turns an object back into column values. Every public method opens
 * its own connection, builds the SQL text with the BaseDB helpers and frees the connection in a
 * finally block. Filters can be listed per PC name, added one at a time, removed for one panel and
 * PC pair, or removed for a panel across all PC names.
 */
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;


namespace Brarenix.Musketeer.Server.ACDAL {
    public sealed class EventFilterDB : BaseDB<EventFilterDB>,IEventFilter {
        static EventFilterInfo FillEventFilterWithDataReader(IDataReader dr) {
            EventFilterInfo fltr = new EventFilterInfo();

            // IdPanel is carried in ID while tPCName keeps its own name; the hashtable built below
            // uses the same two column names.
            fltr.ID = (int)GetDataReaderItem(dr, "IdPanel", 0);
            fltr.tPCName = (string)GetDataReaderItem(dr, "tPCName", "");

            return fltr;
        }

        static Hashtable FillEventFilterToHashTable(EventFilterInfo fltr) {
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "IdPanel", fltr.ID);
            AddObj2Hash(ht, "tPCName", fltr.tPCName);

            return ht;
        }

        public EventFilterInfo[] GetEventFilters(string tPCName)
        {
            IDbConnection conn = CreateConnection("GetEventFilters");
            string condition = FilterBuilder("tPCName", tPCName, OperatorsEnum.Equal);
            string stmt = CreateSELECTExpr("tblEventFilter", condition);

            List<EventFilterInfo> Filters = new List<EventFilterInfo>();
            IDbCommand cmd = CreateCommand(stmt, conn);
            IDataReader dr = null;
            try {
                // All rows are read inside the try, so the reader is closed and the connection
                // freed even when a row fails to map; an empty result gives an empty array, not
                // null.
                dr = cmd.ExecuteReader();
                while (dr.Read()) {
                    Filters.Add(FillEventFilterWithDataReader(dr));
                }
            }
            finally {
                if (dr != null)
                    dr.Close();
                FreeConnection(conn);
            }

            return Filters.ToArray();
        }

        public void InsertEventFilter(EventFilterInfo fltr)
        {
            IDbConnection conn = CreateConnection("InsertEventFilter");
            string stmt = CreateINSERTExpr("tblEventFilter", FillEventFilterToHashTable(fltr), true);
            try {
                IDbCommand cmd = CreateCommand(stmt, conn);
                cmd.ExecuteNonQuery();
            }finally {
                FreeConnection(conn);
            }
        }

        public void DeleteEventFilter(int IdPanel, string tPcName)
        {
            IDbConnection conn = CreateConnection("DeleteEventFilter");

            string condition = FilterBuilder("IDPanel", IdPanel, OperatorsEnum.Equal);
            // Both conditions are joined with And, so only the row for this panel on this PC name
            // is removed; filters for the same panel on other PCs stay.
            condition = FilterBuilderConcat(condition, "tPCName", tPcName, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
            string stmt = CreateDELETEExpr("tblEventFilter", condition);
            try {
                IDbCommand cmd = CreateCommand(stmt, conn);
                cmd.ExecuteNonQuery();
            }
            finally {
                FreeConnection(conn);
            }
        }

        internal void DeleteEventFilterByPanel(int IdPanel) {
            IDbConnection conn = CreateConnection("DeleteEventFilterByPanel");

            // Only the panel is matched here, so the filters of every PC name for this panel are
            // removed.
            string condition = FilterBuilder("IDPanel", IdPanel, OperatorsEnum.Equal);
            string stmt = CreateDELETEExpr("tblEventFilter", condition);
            try {
                IDbCommand cmd = CreateCommand(stmt, conn);
                cmd.ExecuteNonQuery();
            }
            finally {
                FreeConnection(conn);
            }
        }
    }
}
