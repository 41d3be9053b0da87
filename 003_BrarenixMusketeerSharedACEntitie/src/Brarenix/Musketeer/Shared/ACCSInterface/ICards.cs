/*
 * Declares the card operations that IACCSService inherits. They look up CardInfo as a whole, as
 * free cards, by user or by codes. Inserts, updates and deletes come both singly and in bulk.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by CardsDB.
    /// </summary>
    public interface ICards
    {
        CardInfo[] GetCards();
        /// <summary>
        /// Takes a start id and a quantity, along with the same code fields that GetCardByCodes
        /// matches on.
        /// </summary>
        bool GetIfCardsFree(ulong startID, int quan, byte eCardType, int iSiteCode, int iFacilityCodeSecond, int iIssueNumber);
        CardInfo GetCardByCodes(ulong iCardCode, int iSiteCode, byte eCardType, int iFacilityCodeSecond, int iIssueNumber);
        CardInfo[] GetFreeCards();
        CardInfo[] GetCardsByUser(int IdEmpNum);
        /// <summary>
        /// Returns an array of arrays in one call, for a single user number.
        /// </summary>
        CardInfo[][] GetCardsFreeAndByUser(int IdEmpNum);
        /// <summary>
        /// Checks only the card code and site code, fewer fields than GetCardByCodes uses.
        /// </summary>
        bool CardExist(ulong iCardCode, int iSiteCode);
        /// <summary>
        /// Takes an array of cards but returns one CardInfo.
        /// </summary>
        CardInfo CardsExist(CardInfo[] Cards);
        int InsertCard(CardInfo Card);
        /// <summary>
        /// Both mass inserts return an array of CardInfo; this one also takes a single access-group
        /// id for the whole batch.
        /// </summary>
        CardInfo[] MassInsertCardsWithAccGrp(CardInfo[] cards, int IdAccGrp);
        CardInfo[] MassInsertCards(CardInfo[] cards);
        void UpdateCard(CardInfo Card);
        void MassUpdateCards(CardInfo[] Cards);
        /// <summary>
        /// Takes card ids together with one automation id.
        /// </summary>
        void MarkCardsAsShown(int[] cardids, int automationid);
        void DeleteCard(int CardID);
        void DeleteCards(int[] cards);
    }
}
