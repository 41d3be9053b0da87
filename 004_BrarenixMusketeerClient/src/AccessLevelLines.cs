/*
 * Keeps a list of cards, each paired with a pending row operation, and finds entries by the values
 * of five CardInfo fields rather than by object identity. Both lookups compare the same fields,
 * and the second one takes the card code as text.
 */
using System.Collections.Generic;
using System.Linq;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    public class CardsList : List<CompositeCard>
    {
        /// <summary>
        /// Counts a card as present when its type, code, site code, second facility code and issue
        /// number all match, even if it is a different instance.
        /// </summary>
        public bool Contains(CardInfo card)
        {
            return this.Any(compositeCard => compositeCard.CardInfo.eCardType == card.eCardType &&
                                             compositeCard.CardInfo.iCardCode == card.iCardCode &&
                                             compositeCard.CardInfo.iSiteCode == card.iSiteCode &&
                                             compositeCard.CardInfo.iFacilityCodeSecond == card.iFacilityCodeSecond &&
                                             compositeCard.CardInfo.iIssueNumber == card.iIssueNumber);
        }

        /// <summary>
        /// Returns the first match or null. The code text is parsed only for entries whose type
        /// matches, so an empty list never parses it, while non-numeric text throws
        /// FormatException.
        /// </summary>
        public CompositeCard GetCompositeCardByValues(byte cardType, string cardCode, int iSiteCode, int iFacilityCodeSecond, int iIssueNumber)
        {
            return this.FirstOrDefault(compositeCard => compositeCard.CardInfo.eCardType == cardType &&
                                                        compositeCard.CardInfo.iCardCode == ulong.Parse(cardCode) &&
                                                        compositeCard.CardInfo.iSiteCode == iSiteCode &&
                                                        compositeCard.CardInfo.iFacilityCodeSecond == iFacilityCodeSecond &&
                                                        compositeCard.CardInfo.iIssueNumber == iIssueNumber);
        }
    }

    /// <summary>
    /// Couples a card with the row operation recorded for it.
    /// </summary>
    public class CompositeCard
    {
        public CompositeCard(CardInfo cardInfo, ClientConsts.eRowOperation rowOperation)
        {
            CardInfo = cardInfo;
            RowOperation = rowOperation;
        }

        public CardInfo CardInfo { get; set; }
        public ClientConsts.eRowOperation RowOperation { get; set; }
    }
}
