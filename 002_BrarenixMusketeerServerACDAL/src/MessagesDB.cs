/*
 * Stores and reads the message log in tblMessages, where each row is one operator or system event
 * with local and English text, panel, operator, location and a bIndex category. Every insert goes
 * through InsertMessage, which writes a debug line, inserts the row and then raises
 * MessageInserted; the InsertMessageForm overloads and InsertMessageDownload only build a
 * MessageInfo for it. All date queries share GetMessages, which returns newest first, and deletion
 * clears either older rows or the whole table. Each query opens and disposes its own connection.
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
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class MessagesDB : BaseDB<MessagesDB>, IMessage, IACComm
    {
        /// <summary>
        /// Raised after the row is written, carrying the inserted MessageInfo; if the insert
        /// throws, no event is raised.
        /// </summary>
        public event EventHandler<SystemEventArgs> MessageInserted;

        private static MessageInfo FillMessageWithDataReader(IDataReader dr)
        {
            // IdAutoMsg is read as a long and narrowed to int for ID, bIndex is read as a short,
            // and missing or null values fall back to the given defaults.
            var MesInfo = new MessageInfo
            {
                dtDate = (System.DateTime)GetDataReaderItem(dr, "dtDate", new DateTime(), true),
                bSucceed = (bool)GetDataReaderItem(dr, "bSucceed", false, true),

                IdPanel = (int)GetDataReaderItem(dr, "IdPanel", 0, true),
                IdUser = (int)GetDataReaderItem(dr, "IdUser", 0, true),
                IdOperator = (int)GetDataReaderItem(dr, "IdOperator", 0, true),

                tOperator = (string)GetDataReaderItem(dr, "tOperator", string.Empty, true),
                tEvent = (string)GetDataReaderItem(dr, "tEvent", string.Empty, true),
                tEventEng = (string)GetDataReaderItem(dr, "tEventEng", string.Empty, true),
                ID = (int)(long)GetDataReaderItem(dr, "IdAutoMsg", (long)0, true),

                tDetails = (string)GetDataReaderItem(dr, "tDetails", string.Empty, true),
                tDetailsEng = (string)GetDataReaderItem(dr, "tDetailsEng", string.Empty, true),
                tLocation = (string)GetDataReaderItem(dr, "tLocation", string.Empty, true),
                bIndex = (short)GetDataReaderItem(dr, "bIndex", (short)0, true)
            };
            return MesInfo;
        }

        /// <summary>
        /// IdAutoMsg is not included, so the database supplies it on insert.
        /// </summary>
        private static Hashtable FillMessageToHashTable(MessageInfo net)
        {
            var hash = new Hashtable();
            AddObj2Hash(hash, "dtDate", net.dtDate);
            AddObj2Hash(hash, "tOperator", net.tOperator);
            AddObj2Hash(hash, "tEvent", net.tEvent);
            AddObj2Hash(hash, "tEventEng", net.tEventEng);
            AddObj2Hash(hash, "IdPanel", net.IdPanel);
            AddObj2Hash(hash, "bSucceed", net.bSucceed);
            AddObj2Hash(hash, "IdOperator", net.IdOperator);
            AddObj2Hash(hash, "IdUser", net.IdUser);
            AddObj2Hash(hash, "tDetails", net.tDetails);
            AddObj2Hash(hash, "tDetailsEng", net.tDetailsEng);
            AddObj2Hash(hash, "tLocation", net.tLocation);
            AddObj2Hash(hash, "bIndex", net.bIndex);
            return hash;
        }

        private MessageInfo[] GetMessages(string flt)
        {
            var messages = new List<MessageInfo>();
            using (var conn = CreateConnection("GetMessages"))
            {
                string Ordby = "dtDate DESC";
                // Rows are sorted by dtDate descending, and 5000 is passed to CreateSELECTExpr
                // along with the filter and order.
                using (var command = CreateCommand(CreateSELECTExpr("tblMessages", flt, Ordby, 5000), conn))
                using (var dr = command.ExecuteReader())
                    while (dr.Read())
                        messages.Add(FillMessageWithDataReader(dr));
            }
            return messages.ToArray();
        }

        public MessageInfo[] GetSystemEventsByDate(System.DateTime dtFrom, System.DateTime dtTo)
        {
            // Both bounds are inclusive, so a message stamped exactly at dtTo is still returned.
            string flt = FilterBuilder("dtDate", dtFrom, OperatorsEnum.GreaterThanOrEqual);
            flt = FilterBuilderConcat(flt, "dtDate", dtTo, OperatorsEnum.LessThanOrEqual, false, null);
            return GetMessages(flt);
        }

        public MessageInfo[] GetSystemBioEventsByDate(System.DateTime dtFrom, System.DateTime dtTo)
        {
            string flt = FilterBuilder("dtDate", dtFrom, OperatorsEnum.GreaterThanOrEqual);
            flt = FilterBuilderConcat(flt, "dtDate", dtTo, OperatorsEnum.LessThanOrEqual, false, null);
            // Same inclusive date range, further narrowed to the bIndex categories 22 to 25.
            return GetMessages(string.Format("{0} AND bIndex IN ({1},{2},{3},{4})", flt, 22, 23, 24, 25));
        }

        public int GetMessagesCountSDCard(string tActionEng, int IdPanel)
        {
            // Single quotes are doubled so the text stays inside the SQL string literal; a null
            // action becomes empty, which turns the filter into LIKE '%' and counts every message
            // of the panel.
            var safeAction = (tActionEng ?? string.Empty).Replace("'", "''");
            using (var conn = CreateConnection("GetMessagesCountSDCard"))
            using (var command = CreateCommand(string.Format("SELECT COUNT(*) FROM tblMessages WHERE IdPanel={0} AND tEventEng LIKE '{1}%'", IdPanel, safeAction), conn))
            {
                // The filter is a prefix match on tEventEng: for the action "Format", any English
                // event text starting with "Format" is counted.
                int result = (int)(command.ExecuteScalar() ?? 0);
                return result;
            }
        }

        public void InsertMessage(MessageInfo Message)
        {
            // Debug reerley important
            var strdescMessage = string.Join(" - ", Message.tEventEng, Message.tDetailsEng);
            // string.Join puts " - " between the English event and details, e.g. "Open Door -
            // Front"; the line is written before the insert, so it appears even when the insert
            // fails.
            RILCommonDebug.DBG("DbMessage - Operator:" + Message.tOperator + " IdPanel:" + Message.IdPanel + " Event:" + strdescMessage);

            using (var conn = CreateConnection("InsertMessage"))
            using (var command = CreateCommand(CreateINSERTExpr("tblMessages", FillMessageToHashTable(Message)), conn))
                command.ExecuteNonQuery();

            // Handlers run only after ExecuteNonQuery has returned and the connection has been
            // disposed.
            if (MessageInserted != null)
                MessageInserted(this, new SystemEventArgs(Message));
        }

        public void InsertMessageForm(string tAction,
                                     string tActionEng,
                                     string tEntity,
                                     string tEntityEng,
                                     string tDesc,
                                     string tDescEng,
                                     int IdPanel = 0)
        {
            // Edit actions on entities whose English name starts with Camera, Network or Panel are
            // not logged at all; every other action is logged with the default operator name,
            // IdOperator 0, location "Server" and empty details.
            if (! (tActionEng == "Edit" && (
                tEntityEng.StartsWith("Camera") ||
                tEntityEng.StartsWith("Network") ||
                tEntityEng.StartsWith("Panel")))) {
                var tOperator = "AxTraxNG";
                InsertMessageForm(tAction, tActionEng, tEntity, tEntityEng, tDesc, tDescEng, IdPanel, tOperator, 0, "Server", "", "");
            }
        }

        public void InsertMessageForm(string tAction,
                                     string tActionEng,
                                     string tEntity,
                                     string tEntityEng,
                                     string tDesc,
                                     string tDescEng,
                                     int IdPanel, string tOperator, int IdOperator, String tLocation, String tDetails, string tDetailsEng)
        {
            var message = new MessageInfo();
            // A null or empty operator or location falls back to the same defaults the short
            // overload passes.
            if (string.IsNullOrEmpty(tOperator))
            {
                tOperator = "AxTraxNG";
            }
            if (string.IsNullOrEmpty(tLocation))
            {
                tLocation = "Server";
            }
            // Parts are joined with single spaces and cut to 200 characters; an empty desc leaves
            // a trailing space, e.g. "Insert Reader Group ".
            message.tEvent = MessageSubstring(tAction + " " + tEntity + " " + tDesc);
            message.tEventEng = MessageSubstring(tActionEng + " " + tEntityEng + " " + tDescEng);
            message.bSucceed = true;
            message.IdPanel = IdPanel;
            message.tOperator = tOperator;
            message.IdOperator = IdOperator;
            // Location is capped at 150 characters; details and event texts at the default 200.
            message.tLocation = MessageSubstring(tLocation, 150);
            message.tDetails = MessageSubstring(tDetails);
            message.tDetailsEng = MessageSubstring(tDetailsEng);
            // The local-language entity name, not the English one, is passed to SetIndex.
            message.SetIndex(tEntity);
            InsertMessage(message);
        }
        

        /// <summary>
        /// Null or empty input returns string.Empty; longer text keeps its first limit characters,
        /// so 250 characters become 200 under the default limit.
        /// </summary>
        private static string MessageSubstring(string message, int limit = 200)
        {
            if (string.IsNullOrEmpty(message))
            {
                return string.Empty;
            }
            return (message.Length > limit) ? (message.Substring(0, limit)) : message;
        }

        public void InsertMessageDownload(bool bSucceed,
                                         string tAction,
                                         string tActionEng,
                                         string tDesc,
                                         int IdPanel)
        {
            // tDesc is stored as the location, and the operator is fixed to "Server".
            var message = new MessageInfo
            {
                tOperator = "Server",
                tEvent = tAction,
                tEventEng = tActionEng,
                bSucceed = bSucceed,
                IdPanel = IdPanel,
                tLocation = tDesc
            };
            // Details come from the shared success or failure strings, in both the local language
            // and English.
            if (bSucceed)
            {
                message.tDetails = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strSucceed;
                message.tDetailsEng = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.GetEngByName("strSucceed");
            }
            else
            {
                message.tDetails = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strFailed;
                message.tDetailsEng = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.GetEngByName("strFailed");
            }
            InsertMessage(message);
        }

        /// <summary>
        /// Delete Message
        /// </summary>
        /// <param name="bDeleteDate">TRUE - Delete by date.
        ///                           FALSE - Delete All.</param>
        /// <param name="dtTo">Delete by date.</param>
        public void DeleteMessage(bool bDeleteDate, DateTime dtTo)
        {
            // With bDeleteDate set, every message dated at or before dtTo is removed; otherwise
            // all rows of tblMessages are deleted and dtTo is ignored.
            string expr = bDeleteDate ? CreateDELETEExpr("tblMessages", FilterBuilder("dtDate", dtTo, OperatorsEnum.LessThanOrEqual)) : CreateDELETEAllExpr("tblMessages");

            using (var conn = CreateConnection("DeleteMessage"))
            using (var command = CreateCommand(expr, conn))
                command.ExecuteNonQuery();
        }
    }
}
