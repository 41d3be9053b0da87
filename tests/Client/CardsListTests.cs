/*
 * Tests the client's card list and one user's card-list window. CardsList is checked directly: a
 * card matches only when its type, code, site, second facility code and issue number all agree,
 * and a code given as text is parsed as a number. The window test swaps the operator and the
 * service client for a RealProxy-backed fake server, then restores both in finally, since both are
 * shared statics.
 */
using System;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using ServiceConsumptionObject;
using Xunit;
using IMessage = System.Runtime.Remoting.Messaging.IMessage;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// A server where user 3 holds card 7 and no card is free, whose first mass update of cards
    /// fails and which keeps the cards of the next.
    /// </summary>
    public sealed class CardsOfUserServer : RealProxy, IRemotingTypeInfo
    {
        public CardInfo[] Updated;

        public CardsOfUserServer() : base(typeof(IACCSService))
        {
        }

        public string TypeName { get; set; }

        /// <summary>
        /// Answering true lets the transparent proxy be cast to IACCSService, so every interface
        /// call reaches Invoke as a message.
        /// </summary>
        public bool CanCastTo(Type fromType, object o) { return true; }

        /// <summary>
        /// Answers two methods: GetCardsFreeAndByUser gets an empty free array followed by the
        /// user's card 7. MassUpdateCards throws on its first call and records its argument
        /// afterwards. Any other call becomes a NotSupportedException for the caller.
        /// </summary>
        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            if (call.MethodName == "GetCardsFreeAndByUser")
                return new ReturnMessage(new[] { new CardInfo[0], new[] { new CardInfo { ID = 7, tDesc = "7", IdEmpNum = 3 } } }, null, 0, null, call);
            if (call.MethodName != "MassUpdateCards")
                return new ReturnMessage(new NotSupportedException(call.MethodName), call);
            // Updated starts null, so it doubles as the first-call flag: the first call stores an
            // empty array and throws TimeoutException, and the second stores the cards it was
            // sent.
            bool first = Updated == null;
            Updated = first ? new CardInfo[0] : (CardInfo[])call.Args[0];
            return first ? new ReturnMessage(new TimeoutException(), call) : new ReturnMessage(null, null, 0, null, call);
        }
    }

    /// <summary>
    /// The access-level screens' card list (AccessLevelLines): a card is the same card when its
    /// type, code, site, second facility code and issue number match, whatever its edit state.
    /// A user's card list window releases a card taken out of the selection.
    /// </summary>
    public class CardsListTests
    {
        /// <summary>
        /// Defaults give the key (1, 1234, 5, 0, 0) that the other tests vary.
        /// </summary>
        private static CardInfo Card(byte type = 1, ulong code = 1234, int site = 5, int facility2 = 0, int issue = 0)
        {
            return new CardInfo { eCardType = type, iCardCode = code, iSiteCode = site, iFacilityCodeSecond = facility2, iIssueNumber = issue };
        }

        [Fact]
        public void ContainsMatchesAnEqualCardInAnyEditState()
        {
            // The card's edit state is Delete, yet Contains still finds it by its key fields.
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
            // Each row changes exactly one key field from the defaults, for example site 6 instead
            // of 5.
            var list = new CardsList { new CompositeCard(Card(), ClientConsts.eRowOperation.Init) };

            Assert.False(list.Contains(Card(type, code, site, facility2, issue)));
        }

        [Fact]
        public void GetCompositeCardByValuesFindsTheCardByItsCodeText()
        {
            var wanted = new CompositeCard(Card(code: 77), ClientConsts.eRowOperation.Insert);
            var list = new CardsList { new CompositeCard(Card(), ClientConsts.eRowOperation.Init), wanted };

            // The text "77" parses to the code 77 of the second entry, so the same instance is
            // returned; "78" matches no entry.
            Assert.Same(wanted, list.GetCompositeCardByValues(1, "77", 5, 0, 0));
            Assert.Null(list.GetCompositeCardByValues(1, "78", 5, 0, 0));
        }

        [Fact]
        public void GetCompositeCardByValuesRefusesACodeThatIsNoNumber()
        {
            var list = new CardsList { new CompositeCard(Card(), ClientConsts.eRowOperation.Init) };

            Assert.Throws<FormatException>(() => list.GetCompositeCardByValues(1, "12A", 5, 0, 0));
        }

        [Fact]
        public void AUsersCardKeptThroughAFailedSave_IsReleasedWhenThenRemoved()
        {
            // Saved here and put back in finally, so other tests see the real operator and
            // service.
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            var server = new CardsOfUserServer();
            // Edit rights on users, so the window allows saving.
            Program.curOperator = new OperatorInfo { Users = eOperatorAuthorized.Edit };
            PoolingServiceHandling.Instance._service = (IACCSService)server.GetTransparentProxy();
            try
            {
                using (var window = new frmCardListUser(3))
                {
                    window.Show();
                    Button ok = (Button)window.Controls.Find("btnOK", true).Single();
                    // The first save fails with the timeout, so card 7 stays with the window.
                    ok.PerformClick();
                    ((SelectionList)window.Controls.Find("selectionList1", true).Single()).SelectedItems.Clear();
                    // With the selection cleared, the second save sends card 7 back, as Updated
                    // shows.
                    ok.PerformClick();
                }
                Assert.Equal(new[] { 7 }, server.Updated.Select(c => c.ID));
            }
            finally
            {
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }
    }
}
