/*
 * Maps a panel's message settings between database rows and HlxMessageInfo objects. Reads select
 * by PanelId from the ViewHlxPanel view and build the object with FillHlxMessageWithDataReader.
 * Insert, update and delete build a column-to-value Hashtable with FillHlxMessageToHashTable and
 * run the generated SQL against tblHlxMessage. Each operation opens its own connection and frees
 * it in a finally block, and only the update raises an entity-changed notification.
 */
using System.Collections;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Server.ACDAL
{
    // Entities:  HLX Message Info

    public sealed class HlxMessageDB : BaseDB<HlxMessageDB>, IHlxMessage, IACComm
    {
        #region Private

        /// <summary>
        /// Builds a message object from the reader's current row, so the caller must already have
        /// called Read and got true. Each value is unboxed with a direct cast, so each default has
        /// the same type as its column.
        /// </summary>
        internal static HlxMessageInfo FillHlxMessageWithDataReader(IDataReader dr)
        {
            HlxMessageInfo msg = new HlxMessageInfo()
            {
                ID = (int)GetDataReaderItem(dr, "PanelId", 0),
                
                bPanelKeypadMute = (bool)GetDataReaderItem(dr,"bPanelKeypadMute", false),
                HouseName = (string)GetDataReaderItem(dr, "HouseName", ""),
                bVoiceMute = (bool)GetDataReaderItem(dr, "bVoiceMute", false)
            };

            //code to read the custom descriptions
            for(int i=0;i< msg.CustomDescription.Count;i++)
            {
                // Column names count from one while the list counts from zero, so slot 0 reads
                // CustomDescription1 and slot 3 reads CustomDescription4. The number of columns
                // read is the Count of the list on the newly built object.
                msg.CustomDescription[i] = (string)GetDataReaderItem(dr, "CustomDescription" + (i + 1).ToString(), "");
            }

            return msg;
        }

        /// <summary>
        /// Serves both the INSERT and the UPDATE statement. Its keys are the same column names that
        /// FillHlxMessageWithDataReader reads.
        /// </summary>
        private static Hashtable FillHlxMessageToHashTable(HlxMessageInfo msg)
        {
            Hashtable table = new Hashtable();

            AddObj2Hash(table, "PanelId", msg.ID);

            AddObj2Hash(table, "bPanelKeypadMute", msg.bPanelKeypadMute);
            AddObj2Hash(table, "bVoiceMute", msg.bVoiceMute);
            AddObj2Hash(table, "HouseName", msg.HouseName);

            for (int i = 0; i < msg.CustomDescription.Count; i++)
            {
                // This uses the same one-based naming as the read side, so CustomDescription[0] is
                // stored under CustomDescription1.
                AddObj2Hash(table, "CustomDescription" + (i + 1).ToString(), msg.CustomDescription[i]);
            }

            return table;
        }

        #endregion Private


        #region IHlxMessage Members

        /// <summary>
        /// Returns null when no row matches the id. If several rows match, only the first one is
        /// used.
        /// </summary>
        public HlxMessageInfo GetHlxMessageInfo(int id)
        {
            IDbConnection cn = CreateConnection("GetHlxMessageInfo");

            string filter = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string sqlSelectExpr = CreateSELECTExpr("ViewHlxPanel", filter);

            IDbCommand cm = CreateCommand(sqlSelectExpr, cn);
            HlxMessageInfo msg = null;
            IDataReader dr = null;

            try
            {
                dr = cm.ExecuteReader();

                if (dr.Read())
                {
                    msg = FillHlxMessageWithDataReader(dr);
                }
            }
            finally
            {
                // The reader is still null if ExecuteReader threw. It is closed before the
                // connection is freed.
                if (dr != null)
                    dr.Close();

                FreeConnection(cn);
            }

            return msg;
        }
        #endregion
        #region Interncal


        internal void InsertHlxMessageInfo(HlxMessageInfo msg)
        {
            IDbConnection cn = CreateConnection("InsertHlxMessageInfo");

            string sqlInsertExpr = CreateINSERTExpr("tblHlxMessage", FillHlxMessageToHashTable(msg), true);

            try
            {
                IDbCommand cm = CreateCommand(sqlInsertExpr, cn);

                cm.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        public void UpdateHlxMessageInfo(HlxMessageInfo msg)
        {
            UpdateHlxMessageInfo(msg, false);
        }

        public void UpdateHlxMessageInfo(HlxMessageInfo msg, bool hidden)
        {
            IDbConnection cn = CreateConnection("UpdateHlxMessageInfo");

            string filter = FilterBuilder("PanelId", msg.ID, OperatorsEnum.Equal);
            string sqlUpdateExpr = CreateUPDATEExpr("tblHlxMessage", filter, FillHlxMessageToHashTable(msg));

            try
            {
                IDbCommand cm = CreateCommand(sqlUpdateExpr, cn);

                cm.ExecuteNonQuery();

                // Listeners are notified only after ExecuteNonQuery returns without throwing. The
                // one-argument overload passes false for hidden.
                RaiseEntityChanged(msg, EntityAction.Update, hidden);
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        /// <summary>
        /// Unlike the update, the delete raises no change event.
        /// </summary>
        internal void DeleteHlxMessageInfo(int id)
        {
            IDbConnection cn = CreateConnection("DeleteHlxMessageInfo");

            string filter = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string sqlDeleteExpr = CreateDELETEExpr("tblHlxMessage", filter);

            try
            {
                IDbCommand cm = CreateCommand(sqlDeleteExpr, cn);

                cm.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        #endregion   Internal
        }
}
