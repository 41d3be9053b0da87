using System;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACEntities;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The access-level screens' card list (AccessLevelLines): a card is the same card when its
    /// type, code, site, second facility code and issue number match, whatever its edit state.
    /// </summary>
    public class CardsListTests
    {
        /// <summary>
        /// The defaults are the key fields. Each theory row below changes exactly one of them.
        /// </summary>
        private static CardInfo Card(byte type = 1, ulong code = 1234, int site = 5, int facility2 = 0, int issue = 0)
        {
            return new CardInfo { eCardType = type, iCardCode = code, iSiteCode = site, iFacilityCodeSecond = facility2, iIssueNumber = issue };
        }

        [Fact]
        public void ContainsMatchesAnEqualCardInAnyEditState()
        {
            // A row marked for delete still counts as containing the card.
            var list = new CardsList { new CompositeCard(Card(), ClientConsts.eRowOperation.Delete) };

            Assert.True(list.Contains(Card()));
        }

        [Theory]
        [InlineData(2, 1234UL, 5, 0, 0)]
        [InlineData(1, 1235UL, 5, 0, 0)]
        [InlineData(1, 1234UL, 6, 0, 0)]
        [InlineData(1, 1234UL, 5, 1, 0)]
        [InlineData(1, 1234UL, 5, 0, 1)]
        public void ContainsRejectsACardThatDiffersInOneKeyField(byte type, ulong code, int site, int facility2, int issue)
        {
            var list = new CardsList { new CompositeCard(Card(), ClientConsts.eRowOperation.Init) };

            Assert.False(list.Contains(Card(type, code, site, facility2, issue)));
        }

        [Fact]
        public void GetCompositeCardByValuesFindsTheCardByItsCodeText()
        {
            var wanted = new CompositeCard(Card(code: 77), ClientConsts.eRowOperation.Insert);
            var list = new CardsList { new CompositeCard(Card(), ClientConsts.eRowOperation.Init), wanted };

            // The code arrives as text and is compared after parsing, so "77" finds code 77.
            Assert.Same(wanted, list.GetCompositeCardByValues(1, "77", 5, 0, 0));
            Assert.Null(list.GetCompositeCardByValues(1, "78", 5, 0, 0));
        }

        [Fact]
        public void GetCompositeCardByValuesRefusesACodeThatIsNoNumber()
        {
            var list = new CardsList { new CompositeCard(Card(), ClientConsts.eRowOperation.Init) };

            // A code that is not a number throws FormatException rather than returning null.
            Assert.Throws<FormatException>(() => list.GetCompositeCardByValues(1, "12A", 5, 0, 0));
        }
    }
}
