/*
 * Reads and writes card rows in tblCard and keeps each card's panel slots, the panel download
 * queue and the automation "shown" records in step with those rows. Reads go through the private
 * GetCards path. It maps each row with FillCardWithDataReader, then in batches of 500 attaches
 * employee names and shown entries. Inserts and updates write the row built by
 * FillCardToHashTable, then AddSlotCardAllPanels gives the card a slot on each panel of its
 * employee's access group and queues a card download. Updates and deletes first call
 * RemoveSlotCard to queue panel delete commands and drop the old slots. Several write methods
 * gather downloads into a list that DownloadDB.RaiseDownloads sends from a finally block, and the
 * download readers cap each download at 8 cards and turn the overflow into a mass download.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Server.Licensing;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Implements the CardsDB DB class
    /// </summary>
    public sealed class CardsDB : BaseDB<CardsDB>, ICards
    {
        #region Private Fields

        /// <summary>
        /// Upper bound passed to GetID when GetFreeID picks a new IdCardNum (10,000,000).
        /// </summary>
        private const int MAX_Cards = 10000000;

        #endregion

        #region Private Methods

        /// <summary>
        /// Maps the current reader row to a CardInfo. Missing values fall back to the defaults
        /// given here: ID Int32.MinValue, site and second facility -1, type ST_26, credential
        /// Legacy. iCardCode is read as a string and parsed to ulong, so "0" becomes 0 and a
        /// non-numeric value makes ulong.Parse throw. tFullName starts empty and is filled later by
        /// the callers. Pass fillSlot true only when the source rows carry IdCardSlot and
        /// IdUserSlot, as ViewPanelCardSlot and the download procedures do.
        /// </summary>
        private static CardInfo FillCardWithDataReader(System.Data.IDataReader dr, bool fillSlot)
        {
            CardInfo net = new CardInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdCardNum", Int32.MinValue),
                tDesc = (string)GetDataReaderItem(dr, "tDescCard", String.Empty),
                iCardCode = ulong.Parse((string)GetDataReaderItem(dr, "iCardCode", "0", false)),
                iSiteCode = (int)GetDataReaderItem(dr, "iSiteCode", -1),
                wStatus = (byte)GetDataReaderItem(dr, "eCardStatus", (byte)0),
                IdEmpNum = (int)GetDataReaderItem(dr, "IdEmpNum", Int32.MinValue),
                eCardType = (byte)GetDataReaderItem(dr, "eCardType", (byte)eReaderFormatType.ST_26),
                dtLastUsed = (DateTime)GetDataReaderItem(dr, "dtLastUsed", BaseEntityInfo.DEFAULT_DATE),
                iFacilityCodeSecond = (int)GetDataReaderItem(dr, "iFacilityCodeSecond", -1),
                iIssueNumber = (int)GetDataReaderItem(dr, "iIssueNumber", -1),
                CredentialType = (int)GetDataReaderItem(dr, "CredentialType", (int)eCredetialType.Legacy),
                tFullName = String.Empty
            };
            // Slot ids default to 0 when the column value is missing.
            if (fillSlot)
            {
                net.IdCardSlot = (int)GetDataReaderItem(dr, "IdCardSlot", 0);
                net.IdUserSlot = (int)GetDataReaderItem(dr, "IdUserSlot", 0);
            }
            // The column is indexed directly, so every result set read here must include dtSaved.
            // When the value is DBNull, dtSaved keeps the CardInfo default instead of being set to
            // default(DateTime).
            if (!(dr["dtSaved"] is DBNull))
            {
                net.dtSaved = (DateTime)GetDataReaderItem(dr, "dtSaved", default(DateTime));
            }
            // For FF_26_37_34 cards a missing (-1) second facility or issue number becomes 0. For
            // example, a null iIssueNumber reads as -1 and is stored as 0. These two fields take
            // part in the code match that GetCardByCodes and GetIfCardsFree apply to this type.
            if (net.eCardType == (byte)eReaderFormatType.FF_26_37_34)
            {
                if (net.iFacilityCodeSecond < 0)
                {
                    net.iFacilityCodeSecond = 0;
                }
                if (net.iIssueNumber < 0)
                {
                    net.iIssueNumber = 0;
                }
            }
            return net;
        }
        
        /// <summary>
        /// Builds the column-to-value map used by CreateINSERTExpr and CreateUPDATEExpr. Keys must
        /// match tblCard column names and mirror the names read in FillCardWithDataReader. Slot
        /// ids, tFullName and CardShown are not written to tblCard.
        /// </summary>
        private static System.Collections.Hashtable FillCardToHashTable(CardInfo net)
        {
            System.Collections.Hashtable tab = new System.Collections.Hashtable();
            AddObj2Hash(tab, "IdCardNum", net.ID);
            AddObj2Hash(tab, "tDescCard", net.tDesc);
            AddObj2Hash(tab, "dtSaved", net.dtSaved);
            AddObj2Hash(tab, "eCardType", net.eCardType);
            AddObj2Hash(tab, "eCardStatus", net.wStatus);
            AddObj2Hash(tab, "IdEmpNum", net.IdEmpNum);
            AddObj2Hash(tab, "iSiteCode", net.iSiteCode);
            AddObj2Hash(tab, "iCardCode", net.iCardCode);
            AddObj2Hash(tab, "dtLastUsed", net.dtLastUsed);
            AddObj2Hash(tab, "iFacilityCodeSecond", net.iFacilityCodeSecond);
            AddObj2Hash(tab, "iIssueNumber", net.iIssueNumber);
            AddObj2Hash(tab, "CredentialType", net.CredentialType);
            return tab;
        }

        /// <summary>
        /// Maps one tblCardAutomationShown row. GetCardShown reads the CardId column itself,
        /// because CardShownInfo has no card id.
        /// </summary>
        private static CardShownInfo FillCardShownWithDataReader(System.Data.IDataReader dr)
        {
            CardShownInfo net = new CardShownInfo
            {
                CardAutomationId = (int)GetDataReaderItem(dr, "CardAutomationId", Int32.MinValue),
                dtShownDate = (DateTime)GetDataReaderItem(dr, "dtShownDate", BaseEntityInfo.DEFAULT_DATE)
            };
            return net;
        }

        /// <summary>
        /// The card id is passed separately because CardShownInfo does not carry one.
        /// MarkCardsAsShown reuses one CardShownInfo for many cards.
        /// </summary>
        private static System.Collections.Hashtable FillCardShownToHashTable(CardShownInfo net, int cardid)
        {
            System.Collections.Hashtable tab = new System.Collections.Hashtable();
            AddObj2Hash(tab, "CardAutomationId", net.CardAutomationId);
            AddObj2Hash(tab, "dtShownDate", net.dtShownDate);
            AddObj2Hash(tab, "CardId", cardid);
            return tab;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// An empty filter returns every row of tblCard, with names and shown entries attached.
        /// </summary>
        public CardInfo[] GetCards()
        {
            return GetCards("", "tblCard");
        }

        /// <summary>
        /// Reads from ViewPanelCardSlot, so the slot fields are filled. When no row matches,
        /// GetCard returns an empty CardInfo, never null.
        /// </summary>
        public CardInfo GetCardByPanel(int IdCardNum, int IdPanel)
        {
            string flt = FilterBuilder("IdPanel", IdPanel, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "IdCardNum", IdCardNum, OperatorsEnum.Equal);
            return GetCard(flt, "ViewPanelCardSlot");
        }

        /// <summary>
        /// Runs a parameterized query without the enrichment done by GetCards, so tFullName stays
        /// empty and CardShown is not set. If several rows match, the last one read wins. Unlike
        /// GetCard, it returns null when no row matches.
        /// </summary>
        private CardInfo GetCardInfo(int IdCardNum)
        {
            CardInfo card = null;
            string sql = "SELECT * FROM tblCard WHERE IdCardNum=@IdCardNum";
            using (IDbConnection con = CreateConnection("GetCardInfo"))
            {
                using (IDbCommand cmd = CreateCommand(sql, con))
                {
                    cmd.Parameters.Add(CreateParameter("@IdCardNum", IdCardNum));
                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            card = FillCardWithDataReader(dr, false);
                        }
                    }
                }
            }
            return card;
        }

        /// <summary>
        /// Returns true when at least one card has a CredentialType above 0, that is, a value other
        /// than the default used when the column is missing.
        /// </summary>
        internal bool GetIfCardCredentialType()
        {
            bool mycred=false;
            using (IDbConnection con = CreateConnection("GetIfCardCredentialType"))
            {
                using (IDbCommand cmd = CreateCommand("SELECT * FROM tblCard WHERE CredentialType > 0", con))
                {
                    // Only the first Read is tested, so the rest of the rows are never examined.
                    IDataReader dr=cmd.ExecuteReader();
                    mycred = dr.Read();
                }
            }
            return mycred;
            
        }
        /// <summary>
        /// Resolves the slot to a card number through SlotDB, then loads the card directly. The
        /// result is null when no card row has that number.
        /// </summary>
        public CardInfo GetCardByPanelAndSlot(int IdSlot, int IdPanel)
        {
            int idNum = BaseDB<SlotDB>.Instance.GetCardIdBySlot(IdSlot, IdPanel);
            return GetCardInfo(idNum);
        }
        /// <summary>
        /// Returns true when no stored card of the same type and site has a code in the inclusive
        /// range [startID, startID + quan]. For FF_26_37_34 cards the second facility and issue
        /// number must also match. Example: startID 100 with quan 10 checks codes 100 through 110,
        /// which is 11 codes.
        /// </summary>
        public bool GetIfCardsFree(ulong startID, int quan, byte eCardType, int iSiteCode, int iFacilityCodeSecond, int iIssueNumber)
        {
            string flt = FilterBuilder("eCardType", eCardType, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "iSiteCode", iSiteCode, OperatorsEnum.Equal);
            if (eCardType == (byte)eReaderFormatType.FF_26_37_34)
            {
                flt = FilterBuilderConcat(flt, "iFacilityCodeSecond", iFacilityCodeSecond, OperatorsEnum.Equal);
                flt = FilterBuilderConcat(flt, "iIssueNumber", iIssueNumber, OperatorsEnum.Equal);
            }
            // iCardCode is read back as text, so it is cast to NUMERIC(20,0) to compare numbers
            // rather than strings. As text, "9" would sort after "10". NUMERIC(20,0) holds the
            // full ulong range.
            flt = FilterBuilderConcat(flt, "CAST(iCardCode AS NUMERIC(20,0))", startID, OperatorsEnum.GreaterThanOrEqual);
            flt = FilterBuilderConcat(flt, "CAST(iCardCode AS NUMERIC(20,0))", startID + (ulong)quan, OperatorsEnum.LessThanOrEqual);
            return (GetCardsNum(flt, "tblCard") == 0);
        }

        /// <summary>
        /// Matches a card by its full code identity: code, site and type, plus second facility and
        /// issue number for FF_26_37_34. Callers treat ID &gt; 0 on the result as "already exists",
        /// because GetCard returns an empty CardInfo on no match.
        /// </summary>
        public CardInfo GetCardByCodes(ulong iCardCode, int iSiteCode, byte eCardType, int iFacilityCodeSecond, int iIssueNumber)
        {
            string flt = FilterBuilder("CAST(iCardCode AS NUMERIC(20,0))", iCardCode, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "iSiteCode", iSiteCode, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "eCardType", eCardType, OperatorsEnum.Equal);
            if (eCardType == (byte)eReaderFormatType.FF_26_37_34)
            {
                flt = FilterBuilderConcat(flt, "iFacilityCodeSecond", iFacilityCodeSecond, OperatorsEnum.Equal);
                flt = FilterBuilderConcat(flt, "iIssueNumber", iIssueNumber, OperatorsEnum.Equal);
            }
            return GetCard(flt, "tblCard");
        }

        /// <summary>
        /// Core reader for every filtered card query. It loads all matching rows first and closes
        /// the connection, and only then runs the lookups for employee names and shown records. The
        /// slot columns are filled only when the source is ViewPanelCardSlot.
        /// </summary>
        private CardInfo[] GetCards(string flt, string strTable = "tblCard")
        {
            List<CardInfo> lCards = new List<CardInfo>();
            string sql = CreateSELECTExpr(strTable, flt);
            using (IDbConnection con = CreateConnection("GetCards"))
            {
                using (IDbCommand cmd = CreateCommand(sql, con))
                {
                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var item = FillCardWithDataReader(dr, strTable == "ViewPanelCardSlot");
                            lCards.Add(item);
                        }
                    }
                }
            }

            // Each batch of 500 cards makes one employee-name call and one shown-records query.
            // For example, 1,200 cards take three rounds (500, 500, 200). Only positive, distinct
            // employee numbers are sent.
            if (lCards.Count > 0)
            {
                foreach (var partition in lCards.Partition(500))
                {
                    var EmployeesById = BaseDB<EmployeesDB>.Instance.GetEmpNameByIDs(partition.Select(c => c.IdEmpNum).Where(c => c > 0).Distinct());                            
                    var cardShownById = GetCardShown(partition.Select(c => c.ID));
                    foreach (var card in partition)
                    {
                        // Cards with no employee, or whose employee number has no name entry, keep
                        // an empty tFullName.
                        if (card.IdEmpNum > 0)
                        {
                            if (EmployeesById.ContainsKey(card.IdEmpNum))
                            {
                                card.tFullName = EmployeesById[card.IdEmpNum];
                            }
                        }
                        // Each returned card gets a non-null CardShown, which is an empty array
                        // when no shown rows exist.
                        if (cardShownById != null && cardShownById.ContainsKey(card.ID))
                        {
                            card.CardShown = cardShownById[card.ID].ToArray();
                        }
                        else
                        {
                            card.CardShown = new CardShownInfo[0];
                        }
                    }
                }
            }
            return lCards.ToArray();
        }

        /// <summary>
        /// Groups tblCardAutomationShown rows by CardId. A null or empty id list returns an empty
        /// dictionary without opening a connection. Ids go to the SplitArrayIDs function as a
        /// comma-joined string, 500 per call. The command is reused, and its parameter is cleared
        /// and re-added for each batch.
        /// </summary>
        private Dictionary<int, List< CardShownInfo>> GetCardShown(IEnumerable<int> cardIds)
        {
            var resuilt = new Dictionary<int, List<CardShownInfo>>();
            if (cardIds != null && cardIds.Any())
            {
                string sql = "SELECT CardId, CardAutomationId, dtShownDate FROM tblCardAutomationShown c INNER JOIN SplitArrayIDs(@Ids) arr ON c.CardId = arr.ArrayID";
                using (IDbConnection con = CreateConnection("GetCardShown"))
                {
                    using (IDbCommand cmd = CreateCommand(sql, con))
                    {
                        cmd.Prepare();
                        foreach (var partition in cardIds.Partition(500))
                        {
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(CreateParameter("@Ids", string.Join(",", partition)));
                            using (IDataReader dr = cmd.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    // Several shown rows for one card, one per automation,
                                    // accumulate in the same list.
                                    var cardId = (int)dr["CardId"];
                                    if (!resuilt.ContainsKey(cardId))
                                    {
                                        resuilt[cardId] = new List<CardShownInfo>();
                                    }
                                    resuilt[cardId].Add(FillCardShownWithDataReader(dr));
                                }
                            }
                        }
                    }
                }
            }
            return resuilt;
        }

        /// <summary>
        /// Returns the row count for the filter, with a null scalar counted as 0. The cast to Int32
        /// relies on the provider returning an int for COUNT.
        /// </summary>
        private int GetCardsNum(string flt, string strTable)
        {
            System.Data.IDbCommand cmd;
            System.Data.IDbConnection con = CreateConnection("GetCardsNum");

            string sql = CreateSELECTCOUNTExpr(strTable, flt);
            cmd = CreateCommand(sql, con);
            try
            {
                return (Int32)(cmd.ExecuteScalar() ?? 0);
            }
            finally
            {
                FreeConnection(con);
            }
        }
        #region By User
        /// <summary>
        /// Cards whose IdEmpNum does not appear among tblEmployees.iEmployeeNum. This covers cards
        /// never assigned and cards whose employee number has no employee row.
        /// </summary>
        public CardInfo[] GetFreeCards()
        {
            string flt = "IdEmpNum NOT IN (" + CreateSELECTExpr("tblEmployees", "iEmployeeNum", "", "", 0) + ")";
            return GetCards(flt, "tblCard");
        }

        /// <summary>
        /// The complement of GetFreeCards: cards whose IdEmpNum matches an existing employee.
        /// </summary>
        public CardInfo[] GetUsedCards()
        {
            string flt = "IdEmpNum IN (" + CreateSELECTExpr("tblEmployees", "iEmployeeNum", "", "", 0) + ")";
            return GetCards(flt, "tblCard");
        }

        /// <summary>
        /// Splits the employee ids into batches of 500 and runs one IN filter per batch,
        /// concatenating the results in batch order. A null filter, a null id list or an empty id
        /// list returns an empty array.
        /// </summary>
        public CardInfo[] GetCardsByUsers(CardFlt cf)
        {
            List<CardInfo> lCards = new List<CardInfo>();
            if (cf != null && cf.IdEmpNum != null && cf.IdEmpNum.Count > 0)
            {
                foreach (var partition in cf.IdEmpNum.Partition(500))
                {
                    var flt = FilterBuilder("IdEmpNum", string.Join(",", partition), OperatorsEnum.In);
                    var cardsBy = GetCards(flt, "tblCard");
                    if (cardsBy != null && cardsBy.Length > 0)
                    {
                        lCards.AddRange(cardsBy);
                    }
                }
            }
            return lCards.ToArray();
        }

        public CardInfo[] GetCardsByUser(int IdEmpNum)
        {
            string flt = FilterBuilder("IdEmpNum", IdEmpNum, OperatorsEnum.Equal);
            return GetCards(flt, "tblCard");
        }

        /// <summary>
        /// Returns a two-element jagged array: [0] holds the unassigned cards and [1] holds the
        /// cards of the given employee.
        /// </summary>
        public CardInfo[][] GetCardsFreeAndByUser(int IdEmpNum)
        {
            CardInfo[][] cards = new CardInfo[2][];
            cards[0] = GetFreeCards();
            cards[1] = GetCardsByUser(IdEmpNum);
            return cards;
        }
        #endregion

        /// <summary>
        /// Returns the distinct site codes of cards of the given type. Full card rows, including
        /// names and shown entries, are loaded to get them.
        /// </summary>
        public int[] GetFacilityByCardType(eCardType wCardType)
        {
            string flt = FilterBuilder("eCardType", wCardType, OperatorsEnum.Equal);
            CardInfo[] cards = GetCards(flt, "tblCard");
            return cards.Select(card => card.iSiteCode).Distinct().ToArray();
        }

        /// <summary>
        /// Returns an empty CardInfo, not null, when the number is unknown.
        /// </summary>
        public CardInfo GetCardById(int IdCardNum)
        {
            string flt = FilterBuilder("IdCardNum", IdCardNum, OperatorsEnum.Equal);
            return GetCard(flt);
        }

        /// <summary>
        /// Collects, for each requested download id, the cards that spCardsByPanelDownloadIds
        /// returns for the panel. Every requested id is pre-seeded with a null value, and a key
        /// stays null when no row references it. Each download keeps at most 8 cards. Further cards
        /// are gathered into one mass user download, and their tblMassDownload rows are deleted.
        /// Any exception is logged, and the partly filled dictionary is still returned.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, CardInfo>> GetCardsByPanelDownloadIds(IEnumerable<int> IdDownloads, int IdPanel)
        {
            Dictionary<int, Dictionary<int, CardInfo>> ret = new System.Collections.Generic.Dictionary<int, Dictionary<int, CardInfo>>();

            // IdDownloads is enumerated here and again below, so a lazy sequence is evaluated
            // twice.
            if (!IdDownloads.Any())
            {
                return ret;
            }
            try
            {
                foreach (int IdDownload in IdDownloads)
                {
                    ret[IdDownload] = null;
                }
                HashSet<long> MassDownloads = new HashSet<long>();
                bool buildMassDownloads = false;
                HashSet<int> ManyIdCards = new HashSet<int>();
                using (IDbConnection con = CreateConnection("GetCardsByPanelDownloadIds"))
                {
                    using (IDbCommand cmd = CreateCommand("spCardsByPanelDownloadIds", CommandType.StoredProcedure, con))
                    {
                        cmd.Parameters.Add(CreateParameter("@bFailed", false));
                        cmd.Parameters.Add(CreateParameter("@IdPanel", IdPanel));

                        using (IDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Rows with no download id, or with a download that was not
                                // requested, are ignored.
                                int IdDownload = (int)GetDataReaderItem(dr, "IdDownload", 0);
                                if (IdDownload == 0)
                                {
                                    continue;
                                }
                                if (!ret.ContainsKey(IdDownload))
                                {
                                    continue;
                                }
                                if (ret[IdDownload] == null)
                                {
                                    ret[IdDownload] = new Dictionary<int, CardInfo>();
                                }
                                int IdCardNum = (int)dr["IdCardNum"];
                                // ManyIdCards is shared by all downloads. Once a card has
                                // overflowed in one download, it is also skipped in every later
                                // download in the same result set.
                                if (!ret[IdDownload].ContainsKey(IdCardNum) && !ManyIdCards.Contains(IdCardNum))
                                {
                                    CardInfo Card = FillCardWithDataReader(dr, true);
                                    try
                                    {
                                        Card.tFullName = "";
                                        if (Card.IdEmpNum > 0)
                                        {
                                            // The name is formatted "Last, First" from the
                                            // procedure's employee columns. A failure here, such
                                            // as a missing column, is logged and the card is kept
                                            // with an empty name.
                                            Card.tFullName = dr["tLastName"]?.ToString() + ", " + dr["tFirstName"]?.ToString();
                                        }
                                    }
                                    catch (Exception eee)
                                    {
                                        RILCommonDebug.ErrorLog(eee, true);
                                    }
                                    // Example: a download that returns 10 distinct cards keeps the
                                    // first 8 read, and the other 2 go to ManyIdCards for the mass
                                    // download.
                                    if (ret[IdDownload].Count < 8)
                                    {
                                        ret[IdDownload][IdCardNum] = Card;
                                    }
                                    else
                                    {
                                        ManyIdCards.Add(IdCardNum);
                                        buildMassDownloads = true;
                                        // Positive IdMassDownload values from overflowing rows are
                                        // gathered once each, so those tblMassDownload rows can be
                                        // deleted before the mass user download is queued.
                                        var IdMassDownload = Convert.ToInt64(GetDataReaderItem(dr, "IdMassDownload", 0));
                                        if (IdMassDownload > 0 && !MassDownloads.Contains(IdMassDownload))
                                        {
                                            MassDownloads.Add(IdMassDownload);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Runs after the reader and its connection are closed. It deletes the gathered
                // tblMassDownload rows in IN batches of 500, each batch on its own connection,
                // then queues the overflow cards as one mass user download for the panel.
                if (buildMassDownloads)
                {
                    if (MassDownloads.Count > 0)
                    {
                        foreach (var partition in MassDownloads.Partition(500))
                        {
                            string delSql = CreateDELETEExpr("tblMassDownload", FilterBuilder("IdMassDownload", string.Join(",", partition), OperatorsEnum.In));
                            using (IDbConnection con = CreateConnection("GetCardsByPanelDownloadIds"))
                            {
                                using (IDbCommand cmd = CreateCommand(delSql, con))
                                {
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    BaseDB<DownloadDB>.Instance.AddMassUserDownload(ManyIdCards, IdPanel, false);
                    RILCommonDebug.DBG("Mass card download overflow on Panel " + IdPanel.ToString());
                }

            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
            return ret;
        }

        /// <summary>
        /// Applies the same 8-card cap and overflow handling as GetCardsByPanelDownloadIds, for a
        /// single download. Only name formatting is guarded here, so database errors reach the
        /// caller. The returned array holds up to 8 cards.
        /// </summary>
        public CardInfo[] GetCardsByDownloadId(int IdDownload, int IdPanel)
        {
            Dictionary<int, CardInfo> cards = new Dictionary<int, CardInfo>();
            bool buildMassDownloads = false;
            HashSet<int> ManyIdCards = new HashSet<int>();
            HashSet<long> MassDownloads = new HashSet<long>();

            using (IDbConnection con = CreateConnection("GetCardsByDownloadId"))
            {
                using (IDbCommand cmd = CreateCommand("spCardsByDownloadId", CommandType.StoredProcedure, con))
                {
                    cmd.Parameters.Add(CreateParameter("@bFailed", false));
                    cmd.Parameters.Add(CreateParameter("@IdDownload", IdDownload));
                    cmd.Parameters.Add(CreateParameter("@IdPanel", IdPanel));
                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Duplicate rows for the same card, for example one per slot, are read
                            // only once.
                            int IdCardNum = (int)dr["IdCardNum"];
                            if (!cards.ContainsKey(IdCardNum) && !ManyIdCards.Contains(IdCardNum))
                            {
                                CardInfo Card = FillCardWithDataReader(dr, true);
                                try
                                {
                                    Card.tFullName = "";
                                    if (Card.IdEmpNum > 0)
                                    {
                                        Card.tFullName = dr["tLastName"]?.ToString() + ", " + dr["tFirstName"]?.ToString();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    RILCommonDebug.ErrorLog(ex, true);
                                }
                                // Example: when the procedure returns 12 distinct cards, the first
                                // 8 are returned and the last 4 become part of the mass user
                                // download.
                                if (cards.Count < 8)
                                {
                                    cards.Add(IdCardNum, Card);
                                }
                                else
                                {
                                    ManyIdCards.Add(IdCardNum);
                                    buildMassDownloads = true;
                                    var IdMassDownload = Convert.ToInt64(GetDataReaderItem(dr, "IdMassDownload", 0));
                                    if (IdMassDownload > 0 && !MassDownloads.Contains(IdMassDownload))
                                    {
                                        MassDownloads.Add(IdMassDownload);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (buildMassDownloads)
            {
                if (MassDownloads.Count > 0)
                {
                    foreach (var partition in MassDownloads.Partition(500))
                    {
                        string delSql = CreateDELETEExpr("tblMassDownload", FilterBuilder("IdMassDownload", string.Join(",", partition), OperatorsEnum.In));
                        using (IDbConnection con = CreateConnection("GetCardsByDownloadId"))
                        {
                            using (IDbCommand cmd = CreateCommand(delSql, con))
                            {
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
                BaseDB<DownloadDB>.Instance.AddMassUserDownload(ManyIdCards, IdPanel, false);
                RILCommonDebug.DBG("Mass card download overflow on Panel " + IdPanel.ToString());
            }

            CardInfo[] cindf = cards.Values.ToArray();
            return cindf;
        }

        /// <summary>
        /// Selects cards not assigned to an existing employee whose dtLastUsed is at least
        /// auto.iPeriod days before now. For example, iPeriod 30 keeps cards last used on or before
        /// now minus 30 days. When bExceptShown is set, cards already marked shown for this
        /// automation by MarkCardsAsShown are excluded.
        /// </summary>
        internal CardInfo[] GetCardsByAutomation(CardAutomationInfo auto, bool bExceptShown)
        {
            string flt = "IdEmpNum NOT IN (" + CreateSELECTExpr("tblEmployees", "iEmployeeNum", "", "", 0) + ")";
            // Insert and update set dtLastUsed to now when a card becomes unassigned, so the
            // period counts from that moment.
            flt = FilterBuilderConcat(flt, "dtLastUsed", DateTime.Now.AddDays(-auto.iPeriod), OperatorsEnum.LessThanOrEqual);
            if (bExceptShown)
            {
                flt = FilterConcat(flt, "IdCardNum NOT IN (" + CreateSELECTExpr("tblCardAutomationShown", "CardId", FilterBuilder("CardAutomationId", auto.ID, OperatorsEnum.Equal), "", 0) + ")");
            }
            return GetCards(flt);
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Returns the first matching card, or a new empty CardInfo when nothing matches, so
        /// callers never get null.
        /// </summary>
        private CardInfo GetCard(string flt, string strTable = "tblCard")
        {
            CardInfo net = null;
            CardInfo[] nets = GetCards(flt, strTable);
            if (nets != null && nets.Length > 0)
            {
                net = nets[0];
            }
            else
            {
                net = new CardInfo();
            }
            return net;
        }

        /// <summary>
        /// The lastInterface argument is ignored, and the next free card number is returned.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        /// <summary>
        /// Asks GetID for an unused IdCardNum in tblCard, bounded by MAX_Cards.
        /// </summary>
        public int GetFreeID()
        {
            return GetID("tblCard", "IdCardNum", MAX_Cards);
        }

        /// <summary>
        /// Runs one query per code from FromCardCode to ToCardCode and returns true at the first
        /// code that exists with the given site and type. Example: codes 100 to 102 need up to 3
        /// queries. When FromCardCode is greater than ToCardCode the loop does not run, and the
        /// result is false.
        /// </summary>
        public bool CardRangeExist(byte wCardType, short iSiteCode, ulong FromCardCode, ulong ToCardCode)
        {
            for (ulong i = FromCardCode; i <= ToCardCode; i++)
            {
                string flt = "";
                flt = BaseDB.FilterBuilderConcat(flt, "CAST(iCardCode AS NUMERIC(20,0))", i, OperatorsEnum.Equal);
                flt = BaseDB.FilterBuilderConcat(flt, "iSiteCode", iSiteCode, OperatorsEnum.Equal);
                flt = BaseDB.FilterBuilderConcat(flt, "eCardType", wCardType, OperatorsEnum.Equal);
                if (RangeExist(flt, "tblCard"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks existence by code and site only, ignoring type, second facility and issue number.
        /// The reader is closed and the connection freed in finally, even when the query throws.
        /// </summary>
        public bool CardExist(ulong iCardCode, int iSiteCode)
        {
            string flt = FilterBuilder("CAST(iCardCode AS NUMERIC(20,0))", iCardCode, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "iSiteCode", iSiteCode, OperatorsEnum.Equal);

            IDbConnection con = CreateConnection("CardExist");
            string sql = CreateSELECTExpr("tblCard", flt);
            IDbCommand cmd = CreateCommand(sql, con);
            IDataReader dr = null;

            try
            {
                dr = cmd.ExecuteReader();
                return dr.Read();
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }
        }

        /// <summary>
        /// Returns the first input card whose code and site already exist in tblCard, or null when
        /// none do or the array is empty. All probes share one connection, so each reader is closed
        /// before the next command runs.
        /// </summary>
        public CardInfo CardsExist(CardInfo[] Cards)
        {
            IDbConnection con = CreateConnection("CardsExist");
            IDataReader dr = null;

            try
            {
                foreach (CardInfo card in Cards)
                {
                    string flt = FilterBuilder("CAST(iCardCode AS NUMERIC(20,0))", card.iCardCode, OperatorsEnum.Equal);
                    flt = FilterBuilderConcat(flt, "iSiteCode", card.iSiteCode, OperatorsEnum.Equal);

                    // TOP 1 limits each probe to a single row, since only existence matters.
                    string sql = CreateSELECTExpr("tblCard", " TOP 1 *", flt);

                    IDbCommand cmd = CreateCommand(sql, con);
                    dr = cmd.ExecuteReader();

                    if (dr.Read())
                    {
                        return card;
                    }
                    dr.Close();
                }
                return null;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }
        }

        /// <summary>
        /// Returns the ids of cards with status Inactive, projected lazily over the loaded array.
        /// </summary>
        internal IEnumerable<int> GetInactiveCards()
        {
            string flt = FilterBuilder("eCardStatus", eCardStatus.Inactive, OperatorsEnum.Equal);
            return GetCards(flt).Select(c => c.ID);
        }

        /// <summary>
        /// Public entry point. The downloads queued by the insert are raised in finally, so any
        /// downloads already queued are still sent when a later step throws.
        /// </summary>
        public int InsertCard(CardInfo Card)
        {
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            try
            {
                return InsertCard(Card, lstdwns);
            }
            finally
            {
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "InsertCard");
            }
        }

        /// <summary>
        /// Returns the new card number, or -1 when a card with the same code identity already
        /// exists or the INSERT changed no row. The connection is opened before the duplicate
        /// check, so the early return frees it explicitly. Slots and downloads are added only after
        /// the row is stored.
        /// </summary>
        internal int InsertCard(CardInfo Card, List<DownloadInfo> lstdwns)
        {
            IDbConnection con = CreateConnection("InsertCard");

            CardInfo nci = GetCardByCodes(Card.iCardCode, Card.iSiteCode, Card.eCardType, Card.iFacilityCodeSecond, Card.iIssueNumber);
            if (nci.ID > 0)
            {
                FreeConnection(con);
                return -1; // Already exist card
            }
            // Any ID on the incoming card is replaced with a newly chosen free number.
            Card.ID = GetFreeID();

            // An unassigned card gets dtLastUsed set to now, which starts the clock that
            // GetCardsByAutomation measures.
            if (Card.IdEmpNum == 0)
            {
                Card.dtLastUsed = DateTime.Now;
            }

            // A missing description is generated from the card's reader format.
            if (String.IsNullOrEmpty(Card.tDesc))
            {
                ReaderFormatInfo rf = BaseDB<ReaderFormatDB>.Instance.GetReaderFormatByID(Card.eCardType);
                Card.SetCardDesc(rf);
            }

            string sql = BaseDB.CreateINSERTExpr("tblCard", FillCardToHashTable(Card), false);
            try
            {
                IDbCommand cmd = CreateCommand(sql, con);
                cmd.CommandTimeout = MaxDefaultCommandTimeout;
                if (cmd.ExecuteNonQuery() > 0)
                {
                    // Slots..
                    AddSlotCardAllPanels(Card, lstdwns);

                    RaiseEntityChanged(Card, EntityAction.Insert);

                    return Card.ID; // Inserted successfully
                }

                return -1; // General error on inserting
            }
            finally
            {
                FreeConnection(con);
            }
        }

        /// <summary>
        /// Inserts a card under its caller-supplied ID, without calling GetFreeID, and silently
        /// returns if a card with the same code identity exists. The description is always
        /// regenerated from the reader format. Slots are added on each panel of the employee's
        /// access group only when the row was inserted and the card is assigned.
        /// </summary>
        internal void InsertCardWithID(CardInfo Card, bool bDown)
        {
            IDbConnection con = CreateConnection("InsertCardWithID");

            CardInfo nci = GetCardByCodes(Card.iCardCode, Card.iSiteCode, Card.eCardType, Card.iFacilityCodeSecond, Card.iIssueNumber);
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            if (nci.ID > 0)
            {
                FreeConnection(con);
                return; // Already exist card
            }

            if (Card.IdEmpNum == 0)
            {
                Card.dtLastUsed = DateTime.Now;
            }

            ReaderFormatInfo rf = BaseDB<ReaderFormatDB>.Instance.GetReaderFormatByID(Card.eCardType);
            Card.SetCardDesc(rf);


            string sql = BaseDB.CreateINSERTExpr("tblCard", FillCardToHashTable(Card), true);

            try
            {
                IDbCommand cmd = CreateCommand(sql, con);
                cmd.CommandTimeout = MaxDefaultCommandTimeout;
                if (cmd.ExecuteNonQuery() > 0 && Card.IdEmpNum > 0)
                {
                    EmployeeInfo emp = BaseDB<EmployeesDB>.Instance.GetEmployeeByNumber(Card.IdEmpNum, false);
                    foreach (BasePanelInfo pnl in BaseDB<PanelsDB>.Instance.GetPanelsByAccGrp(emp.UserAccGrp.ID))
                    {
                        // When bDown is false, each panel gets a fresh list, and the finally block
                        // never raises any list. AddSlotCard is also told not to queue downloads
                        // in that case.
                        lstdwns = bDown ? lstdwns : new List<DownloadInfo>();
                        AddSlotCard(Card, pnl, bDown, lstdwns);
                    }
                    RaiseEntityChanged(Card, EntityAction.Insert);
                }
            }
            finally
            {
                FreeConnection(con);
                if (bDown)
                {
                    BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "InsertCardWithID");
                }
            }
        }

        /// <summary>
        /// Skips cards whose code identity already exists, using one lookup per card, and keeps the
        /// IDs of the remaining cards. It inserts them in one transaction, then, for IdAccGrp above
        /// -1, adds mass slots on every panel of that group and optionally mass card downloads. The
        /// inserted cards are returned.
        /// </summary>
        public CardInfo[] MassInsertCardsWithIDAndAccGrp(CardInfo[] cards, int IdAccGrp, bool bDown)
        {
            List<CardInfo> retr = new List<CardInfo>();
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            foreach (CardInfo card in cards.Select(card => new { card, CurCard = GetCardByCodes(card.iCardCode, card.iSiteCode, card.eCardType, card.iFacilityCodeSecond, card.iIssueNumber) }).Where(a => a.CurCard.ID <= 0).Select(a => a.card))
            {

                if (card.IdEmpNum == 0)
                {
                    card.dtLastUsed = DateTime.Now;
                }

                if (String.IsNullOrEmpty(card.tDesc))
                {
                    ReaderFormatInfo rf = BaseDB<ReaderFormatDB>.Instance.GetReaderFormatByID(card.eCardType);
                    card.SetCardDesc(rf);
                }

                retr.Add(card);
            }
            if (retr.Count > 0)
            {
                using (IDbConnection con = CreateConnection("MassInsertCardsWithIDAndAccGrp"))
                {
                    using (IDbTransaction trans = con.BeginTransaction())
                    {
                        using (IDbCommand cmd = con.CreateCommand())
                        {
                            cmd.Transaction = trans;
                            StringBuilder sb = new StringBuilder();
                            // Statements are joined with semicolons, 250 per command. For example,
                            // 600 new cards run as batches of 250, 250 and 100. If a batch throws,
                            // the transaction is disposed without Commit, so none of the batches
                            // are committed.
                            foreach (IEnumerable<CardInfo> partition in retr.Partition(250))
                            {
                                sb.Length = 0;
                                foreach (CardInfo card in partition)
                                {
                                    sb.AppendFormat("{0};", BaseDB.CreateINSERTExpr("tblCard", FillCardToHashTable(card), true));
                                }
                                cmd.CommandText = sb.ToString();
                                cmd.ExecuteNonQuery();
                            }
                        }
                        trans.Commit();
                    }
                }
                // With IdAccGrp -1 or lower, the cards are stored without slots or downloads.
                if (IdAccGrp > -1)
                {
                    var ids = retr.Select(a => a.ID).ToArray();
                    IEnumerable<Brarenix.Musketeer.Shared.ACEntities.BasePanelInfo> pnls = BaseDB<PanelsDB>.Instance.GetPanelsByAccGrp(IdAccGrp);
                    foreach (BasePanelInfo pnl in pnls)
                    {

                        BaseDB<SlotDB>.Instance.InsertMassSlotsCard(ids, pnl);
                        if (bDown)
                        {
                            BaseDB<DownloadDB>.Instance.AddMassCardDownload(ids, pnl.ID, false);
                        }
                    }
                    RaiseEntityChanged(cards, EntityAction.Insert);
                }
            }


            return retr.ToArray();
        }

        /// <summary>
        /// Overload that runs on the caller's connection and returns nothing. The duplicate check
        /// counts cards with the same code and site only, ignoring type. A new card gets a fresh
        /// number, and slots through AddSlotCardAllPanels, only if the INSERT affected a row.
        /// </summary>
        internal void InsertCard(CardInfo Card, IDbConnection con, List<DownloadInfo> lstdwns)
        {
            string flt = FilterBuilder("CAST(iCardCode AS NUMERIC(20,0))", Card.iCardCode, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "iSiteCode", Card.iSiteCode, OperatorsEnum.Equal);
            string sql = CreateSELECTCOUNTExpr("tblCard", flt);
            if ((Int32)(CreateCommand(sql, con).ExecuteScalar() ?? 0) == 0)
            {
                Card.ID = GetFreeID();

                if (Card.IdEmpNum == 0)
                {
                    Card.dtLastUsed = DateTime.Now;
                }

                if (String.IsNullOrEmpty(Card.tDesc))
                {
                    ReaderFormatInfo rf = BaseDB<ReaderFormatDB>.Instance.GetReaderFormatByID(Card.eCardType);
                    Card.SetCardDesc(rf);
                }

                sql = BaseDB.CreateINSERTExpr("tblCard", FillCardToHashTable(Card), true);
                if (CreateCommand(sql, con).ExecuteNonQuery() > 0)
                {
                    // Slots.
                    AddSlotCardAllPanels(Card, lstdwns);
                }
            }
        }


        /// <summary>
        /// Inserts cards that do not exist yet, one statement at a time on one command, assigning
        /// each a new number. Then every panel of IdAccGrp gets mass slots and mass card downloads
        /// for all inserted cards. This slot step does not check the card's employee or status,
        /// unlike AddSlotCardAllPanels.
        /// </summary>
        public CardInfo[] MassInsertCardsWithAccGrp(CardInfo[] cards, int IdAccGrp)
        {
            // Suppose that the cards IdNum is not yet set. (0)
            List<CardInfo> retr = new List<CardInfo>();
            using (IDbConnection con = CreateConnection("MassInsertCardsWithAccGrp"))
            {
                using (IDbCommand cmd = con.CreateCommand())
                {
                    int len = cards.Length;
                    foreach (CardInfo card in cards.Select(card => new { card, CurCard = GetCardByCodes(card.iCardCode, card.iSiteCode, card.eCardType, card.iFacilityCodeSecond, card.iIssueNumber) }).Where(a => a.CurCard.ID <= 0).Select(a => a.card))
                    {
                        card.ID = GetFreeID();

                        if (card.IdEmpNum == 0)
                        {
                            card.dtLastUsed = DateTime.Now;
                        }

                        if (String.IsNullOrEmpty(card.tDesc))
                        {
                            ReaderFormatInfo rf = BaseDB<ReaderFormatDB>.Instance.GetReaderFormatByID(card.eCardType);
                            card.SetCardDesc(rf);
                        }
                        cmd.CommandText = BaseDB.CreateINSERTExpr("tblCard", FillCardToHashTable(card), true);
                        cmd.CommandTimeout = MaxDefaultCommandTimeout;
                        cmd.ExecuteNonQuery();
                        retr.Add(card);
                        // Posts a progress message every 100 inserts. len counts all input cards,
                        // including skipped duplicates. Example: after 200 of 1,000 the text is
                        // "200/1000 (20.0%)".
                        if (retr.Count % 100 == 0)
                        {
                            string progressStr = $@"{retr.Count}/{len} ({1.0 * retr.Count / len:0.0%})";
                            BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strInsert, Strings.GetEngByName("strInsert"), Strings.strCards, Strings.GetEngByName("strCards"), "", "", 0, "AxTrax", 0, "Server", progressStr, progressStr);
                        }
                    }
                }
            }
            IEnumerable<Brarenix.Musketeer.Shared.ACEntities.BasePanelInfo> pnls = BaseDB<PanelsDB>.Instance.GetPanelsByAccGrp(IdAccGrp);
            foreach (BasePanelInfo pnl in pnls)
            {
                // ids is a lazy projection, enumerated again by each consumer on each panel.
                IEnumerable<int> ids = retr.Select(c => c.ID);
                BaseDB<SlotDB>.Instance.InsertMassSlotsCard(ids, pnl);
                BaseDB<DownloadDB>.Instance.AddMassCardDownload(ids, pnl.ID, false);
            }
            return retr.ToArray();
        }

        /// <summary>
        /// Inserts cards that do not exist yet, one by one on one connection. Each card gets a new
        /// number and per-panel slots through AddSlotCardAllPanels. A progress message with the
        /// running count is posted every 100 cards, and all queued downloads are raised in finally.
        /// </summary>
        public CardInfo[] MassInsertCards(CardInfo[] cards)
        {
            IDbConnection con = CreateConnection("MassInsertCards");
            List<CardInfo> retr = new List<CardInfo>();
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            try
            {
                foreach (CardInfo card in cards.Select(card => new { card, CurCard = GetCardByCodes(card.iCardCode, card.iSiteCode, card.eCardType, card.iFacilityCodeSecond, card.iIssueNumber) }).Where(a => a.CurCard.ID <= 0).Select(a => a.card))
                {
                    card.ID = GetFreeID();

                    if (card.IdEmpNum == 0)
                    {
                        card.dtLastUsed = DateTime.Now;
                    }

                    if (String.IsNullOrEmpty(card.tDesc))
                    {
                        ReaderFormatInfo rf = BaseDB<ReaderFormatDB>.Instance.GetReaderFormatByID(card.eCardType);
                        card.SetCardDesc(rf);
                    }

                    string sql = BaseDB.CreateINSERTExpr("tblCard", FillCardToHashTable(card), true);
                    IDbCommand cmd = CreateCommand(sql, con);
                    cmd.CommandTimeout = MaxDefaultCommandTimeout;
                    cmd.ExecuteNonQuery();

                    // Slots.
                    AddSlotCardAllPanels(card, lstdwns);

                    retr.Add(card);
                    if ((retr.Count % 100) == 0)
                    {
                        string progressStr = retr.Count.ToString();
                        BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strInsertUsersAndCards, Strings.GetEngByName("strInsertUsersAndCards"), Strings.strCard, Strings.GetEngByName("strCard"), progressStr, progressStr, 0);
                    }
                }
                return retr.ToArray();
            }
            finally
            {
                FreeConnection(con);
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "MassInsertCards");
            }
        }

        /// <summary>
        /// Queues a delete-card command for each panel that holds a slot for the card, then removes
        /// all of the card's slot rows. Slot ids are read before DeleteSlotCardById runs, so that
        /// order must be kept. Slots above a panel's MaxUsersCards are skipped, because AddSlotCard
        /// never downloaded them.
        /// </summary>
        internal static void RemoveSlotCard(int IdCardNum, List<DownloadInfo> lstdwns)
        {
            List<DownloadInfo> delehist = new List<DownloadInfo>();
            IEnumerable<BasePanelInfo> pnls = BaseDB<PanelsDB>.Instance.GetPanelsByCardID(IdCardNum);
            foreach (BasePanelInfo pnl in pnls)
            {
                int IdSlot = BaseDB<SlotDB>.Instance.GetSlotCardById(IdCardNum, pnl.ID);
                if (IdSlot <= pnl.MaxUsersCards)
                    delehist.Add(new DownloadInfo(0, pnl.ID, AC215Commands.CC215Code_deleteCard, IdCardNum, IdSlot));
            }
            BaseDB<DownloadDB>.Instance.InsertDownload(delehist.ToArray(), lstdwns, pnls);
            BaseDB<SlotDB>.Instance.DeleteSlotCardById(IdCardNum);
        }

        /// <summary>
        /// Only cards that are assigned to an employee and Active get slots. The panels come from
        /// the employee's access group, and each slot also queues a download.
        /// </summary>
        internal void AddSlotCardAllPanels(CardInfo Card, List<DownloadInfo> lstdwns)
        {
            if (Card.IdEmpNum > 0 && Card.wStatus == (byte)eCardStatus.Active)
            {
                EmployeeInfo emp = BaseDB<EmployeesDB>.Instance.GetEmployeeByNumber(Card.IdEmpNum, false);
                IEnumerable<BasePanelInfo> pnls = BaseDB<PanelsDB>.Instance.GetPanelsByAccGrp(emp.UserAccGrp.ID);
                foreach (BasePanelInfo pnl in pnls)
                {
                    AddSlotCard(Card, pnl, true, lstdwns);
                }
            }
        }

        /// <summary>
        /// FF_26_37_34 cards are not placed on PanelInfo panels. For an assigned, active card, a
        /// slot row is always stored, but a download is queued only when the slot number is within
        /// the panel's MaxUsersCards. Example: with MaxUsersCards 1000 and free slot 1001, the slot
        /// is stored but nothing is sent.
        /// </summary>
        internal void AddSlotCard(CardInfo Card, BasePanelInfo Panel, bool dodownload, List<DownloadInfo> lstdwns)
        {
            if (Card.eCardType == (byte)eReaderFormatType.FF_26_37_34 && Panel is PanelInfo)
                return;
            if (Card.IdEmpNum > 0 && Card.wStatus == (byte)eCardStatus.Active)
            {
                SlotInfo slot = new SlotInfo
                {
                    IdNum = Card.ID,
                    IdPanel = Panel.ID,
                    IdSlot = BaseDB<SlotDB>.Instance.GetFreeIDCard(Panel)
                };
                BaseDB<SlotDB>.Instance.InsertSlotCard(slot);
                if (dodownload)
                {
                    if (slot.IdSlot <= Panel.MaxUsersCards)
                    {
                        BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(0, Panel.ID, AC215Commands.CC215Code_Card, Card.ID, slot.IdSlot), lstdwns, Panel);
                    }
                }
            }
        }

        /// <summary>
        /// Public entry point. The delete and add downloads queued by the update are raised in
        /// finally, even when the update throws.
        /// </summary>
        public void UpdateCard(CardInfo Card)
        {
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            try
            {
                UpdateCard(Card, lstdwns);
            }
            finally
            {
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "UpdateCard");
            }
        }

        /// <summary>
        /// UpdateLastUsed must run before the UPDATE, because it compares the card with the
        /// employee number still stored in the row. Old slots are removed and delete commands
        /// queued before the row changes, then slots are rebuilt from the new employee's access
        /// group and status.
        /// </summary>
        internal void UpdateCard(CardInfo Card, List<DownloadInfo> lstdwns)
        {
            if (string.IsNullOrEmpty(Card.tDesc))
            {
                ReaderFormatInfo rf = BaseDB<ReaderFormatDB>.Instance.GetReaderFormatByID(Card.eCardType);
                Card.SetCardDesc(rf);
            }
            IDbConnection con = CreateConnection("UpdateCard");
            string flt = FilterBuilder("IdCardNum", Card.ID, OperatorsEnum.Equal);

            try
            {
                UpdateLastUsed(Card);
                string sql = CreateUPDATEExpr("tblCard", flt, FillCardToHashTable(Card));
                RemoveSlotCard(Card.ID, lstdwns);

                CreateCommand(sql, con).ExecuteNonQuery();

                AddSlotCardAllPanels(Card, lstdwns);

                RaiseEntityChanged(Card, EntityAction.Update);
            }
            finally
            {
                FreeConnection(con);
            }
        }

        /// <summary>
        /// Applies the UpdateCard sequence to each card on one shared connection. It raises one
        /// combined download list at the end and does not raise entity-change events.
        /// </summary>
        public void MassUpdateCards(CardInfo[] Cards)
        {
            IDbConnection con = CreateConnection("MassUpdateCards");
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            try
            {
                foreach (CardInfo card in Cards)
                {
                    UpdateLastUsed(card);
                    RemoveSlotCard(card.ID, lstdwns);

                    if (String.IsNullOrEmpty(card.tDesc))
                    {
                        ReaderFormatInfo rf = BaseDB<ReaderFormatDB>.Instance.GetReaderFormatByID(card.eCardType);
                        card.SetCardDesc(rf);
                    }
                    string flt = FilterBuilder("IdCardNum", card.ID, OperatorsEnum.Equal);
                    string sql = CreateUPDATEExpr("tblCard", flt, FillCardToHashTable(card));
                    CreateCommand(sql, con).ExecuteNonQuery();

                    AddSlotCardAllPanels(card, lstdwns);
                }
            }
            finally
            {
                FreeConnection(con);
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "MassUpdateCards");
            }
        }

        /// <summary>
        /// Compares the incoming employee number with the stored one, where a missing row reads as
        /// 0. When the card becomes unassigned (for example stored 5, new 0), dtLastUsed is set to
        /// now on the card before its values are written. When it moves to an employee (for example
        /// stored 0, new 7), the card's automation shown records are deleted. An unchanged number
        /// does nothing.
        /// </summary>
        private void UpdateLastUsed(CardInfo card)
        {
            IDbConnection con = CreateConnection("UpdateLastUsed");
            string flt = FilterBuilder("IdCardNum", card.ID, OperatorsEnum.Equal);
            string sql = CreateSELECTExpr("tblCard", "IdEmpNum", flt);
            try
            {
                int IdEmpNumDb = (Int32)(CreateCommand(sql, con).ExecuteScalar() ?? 0);
                if (card.IdEmpNum != IdEmpNumDb)
                {
                    if (card.IdEmpNum == 0)
                    {
                        card.dtLastUsed = DateTime.Now;
                    }
                    else
                    {
                        flt = FilterBuilder("CardId", card.ID, OperatorsEnum.Equal);
                        sql = CreateDELETEExpr("tblCardAutomationShown", flt);
                        CreateCommand(sql, con).ExecuteNonQuery();
                    }
                }
            }
            finally
            {
                FreeConnection(con);
            }

        }

        /// <summary>
        /// For each card, deletes any existing shown row for this automation and then inserts a new
        /// one, so the pair keeps a single row. All rows written by one call share the same
        /// timestamp.
        /// </summary>
        public void MarkCardsAsShown(int[] cardids, int automationid)
        {
            IDbConnection con = CreateConnection("MarkCardsAsShown");
            try
            {
                CardShownInfo shwn = new CardShownInfo
                {
                    CardAutomationId = automationid,
                    dtShownDate = DateTime.Now
                };
                foreach (int cardid in cardids)
                {
                    string flt = FilterBuilder("CardId", cardid, OperatorsEnum.Equal);
                    flt = FilterBuilderConcat(flt, "CardAutomationId", automationid, OperatorsEnum.Equal);
                    string sql = CreateDELETEExpr("tblCardAutomationShown", flt);
                    CreateCommand(sql, con).ExecuteNonQuery();

                    sql = CreateINSERTExpr("tblCardAutomationShown", FillCardShownToHashTable(shwn, cardid), true);
                    CreateCommand(sql, con).ExecuteNonQuery();
                }
            }
            finally
            {
                FreeConnection(con);
            }
        }

        /// <summary>
        /// Queues one mass card download of every distinct card that has a slot on the panel. The
        /// inner joins leave out slots whose card or panel row no longer exists. Nothing is queued
        /// when the panel has no such cards.
        /// </summary>
        internal void DownloadPanelCards(int pnlid)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT tblSlotCard.IdCardNum FROM tblSlotCard");
            sb.Append(" INNER JOIN tblCard ON tblSlotCard.IdCardNum = tblCard.IdCardNum");
            sb.Append(" INNER JOIN tblPanel on tblSlotCard.IdPanel = tblPanel.IdPanel");
            sb.AppendFormat(" WHERE tblSlotCard.IdPanel={0}", pnlid);
            sb.AppendFormat(" Group by tblSlotCard.IdCardNum");
            List<int> cardIds = new List<int>();
            using (IDbConnection con = CreateConnection("DownloadPanelCards"))
            {
                using (IDbCommand cmd = CreateCommand(sb.ToString(), con))
                {
                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            int IdCardNum = (int)GetDataReaderItem(dr, "IdCardNum", int.MinValue);
                            if ((IdCardNum > int.MinValue) && !cardIds.Contains(IdCardNum))
                            {
                                cardIds.Add(IdCardNum);
                            }
                        }
                    }
                }
            }

            if (cardIds.Count > 0)
            {
                BaseDB<DownloadDB>.Instance.AddMassCardDownload(cardIds, pnlid, false);
            }
        }

        /// <summary>
        /// Deletes the card row, then queues panel delete commands and drops its slots, removes its
        /// shown records and raises a Delete event carrying only the ID. The downloads are raised
        /// in finally.
        /// </summary>
        public void DeleteCard(int CardID)
        {
            IDbConnection con = CreateConnection("DeleteCard");
            string flt = FilterBuilder("IdCardNum", CardID, OperatorsEnum.Equal);
            string sql = CreateDELETEExpr("tblCard", flt);
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();

            try
            {
                CreateCommand(sql, con).ExecuteNonQuery();

                RemoveSlotCard(CardID, lstdwns);

                DeleteCardShownByCard(CardID);

                CardInfo card = new CardInfo { ID = CardID };
                RaiseEntityChanged(card, EntityAction.Delete);
            }
            finally
            {
                FreeConnection(con);
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "DeleteCard");
            }
        }

        /// <summary>
        /// Runs the DeleteCard steps for each id on one connection, raising one Delete event per
        /// card and all downloads together at the end.
        /// </summary>
        public void DeleteCards(int[] cards)
        {
            IDbConnection con = CreateConnection("DeleteCards");
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            try
            {
                foreach (int card in cards)
                {
                    string flt = FilterBuilder("IdCardNum", card, OperatorsEnum.Equal);
                    string sql = CreateDELETEExpr("tblCard", flt);
                    CreateCommand(sql, con).ExecuteNonQuery();

                    RemoveSlotCard(card, lstdwns);

                    DeleteCardShownByCard(card);

                    CardInfo theCrd = new CardInfo { ID = card };
                    RaiseEntityChanged(theCrd, EntityAction.Delete);
                }
            }
            finally
            {
                FreeConnection(con);
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "DeleteCards");
            }
        }

        /// <summary>
        /// Removes every automation shown record of one card, used when the card is deleted.
        /// </summary>
        private void DeleteCardShownByCard(int id)
        {
            IDbConnection con = CreateConnection("DeleteCardShownByCard");
            string flt = FilterBuilder("CardId", id, OperatorsEnum.Equal);
            string sql = CreateDELETEExpr("tblCardAutomationShown", flt);
            try
            {
                CreateCommand(sql, con).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(con);
            }
        }

        /// <summary>
        /// Removes every shown record of one automation, across all cards.
        /// </summary>
        internal void DeleteCardShownByAutomation(int id)
        {
            IDbConnection con = CreateConnection("DeleteCardShownByAutomation");
            string flt = FilterBuilder("CardAutomationId", id, OperatorsEnum.Equal);
            string sql = CreateDELETEExpr("tblCardAutomationShown", flt);
            try
            {
                CreateCommand(sql, con).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(con);
            }
        }

        /// <summary>
        /// Checks the card against its reader format's limits. The code must be from 1 to
        /// iMaxCardID. A format with no site, second-facility or issue limit (0 or less) allows no
        /// positive value for that field, and otherwise the value must not exceed the limit.
        /// Example: iMaxFasility 255 with site 300 fails. Any exception is logged and the card is
        /// reported invalid.
        /// </summary>
        public bool CardValidation(CardInfo cardInfo)
        {
            try
            {
                ReaderFormatInfo rf = BaseDB<ReaderFormatDB>.Instance.GetReaderFormatByID(cardInfo.eCardType);
                // iCardCode is unsigned, so the first test only rejects a code of 0.
                if ((cardInfo.iCardCode <= 0) || (cardInfo.iCardCode > rf.iMaxCardID))
                {
                    return false;
                }
                if ((rf.iMaxFasility <= 0) && (cardInfo.iSiteCode > 0))
                {
                    return false;
                }
                if ((rf.iMaxFasility > 0) && (cardInfo.iSiteCode > rf.iMaxFasility))
                {
                    return false;
                }
                if ((rf.iMaxFacilitySecond <= 0) && (cardInfo.iFacilityCodeSecond > 0))
                {
                    return false;
                }
                if ((rf.iMaxFacilitySecond > 0) && (cardInfo.iFacilityCodeSecond > rf.iMaxFacilitySecond))
                {
                    return false;
                }
                if ((rf.iMaxIssueNumber <= 0) && (cardInfo.iIssueNumber > 0))
                {
                    return false;
                }
                if ((rf.iMaxIssueNumber > 0) && (cardInfo.iIssueNumber > rf.iMaxIssueNumber))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
            return false;
        }

        #endregion

    }
}
