/*
 * Tests the client's cards grid against a fake server. EmployeesServer is a RealProxy that poses
 * as IACCSService and answers only the employee list and card deletes. CardsGridTests install it
 * in PoolingServiceHandling, set a ReadWrite operator, and check status text, expiry, deletion and
 * which toolbar actions the grid offers. InsertUsersAndCardsTests run the add-users-and-cards
 * window against the real test server and read the cards back. Each test swaps static state (the
 * service, the current operator, tree nodes, the main form) and puts the saved values back in
 * finally, so later tests find it unchanged.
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
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Tests.Server;
using ServiceConsumptionObject;
using Xunit;
using IMessage = System.Runtime.Remoting.Messaging.IMessage;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// A server that answers the client's employee list (IProtocol.GetClientEmployees) and a card's delete only.
    /// </summary>
    public sealed class EmployeesServer : RealProxy, IRemotingTypeInfo
    {
        /// <summary>
        /// Returned as the answer to every GetClientEmployees call; the array may be empty.
        /// </summary>
        private readonly Employee[] employees;

        /// <summary>
        /// The proxy is typed as IACCSService, so its transparent proxy can stand in for the
        /// service the client calls.
        /// </summary>
        public EmployeesServer(params Employee[] employees) : base(typeof(IACCSService))
        {
            this.employees = employees;
        }

        public string TypeName { get; set; }

        /// <summary>
        /// Answering true for every type lets the transparent proxy be cast to any interface
        /// without the cast failing.
        /// </summary>
        public bool CanCastTo(Type fromType, object o) { return true; }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            // A delete succeeds with no return value, so the grid goes on as if the server removed
            // the card.
            if (call.MethodName == "DeleteCard")
                return new ReturnMessage(null, null, 0, null, call);
            if (call.MethodName != "GetClientEmployees")
                return new ReturnMessage(new NotSupportedException(call.MethodName), call);
            return new ReturnMessage(employees, null, 0, null, call);
        }
    }

    /// <summary>
    /// Shares the Remoting collection, so xUnit runs these tests one at a time with the other tests
    /// that swap the same statics.
    /// </summary>
    [Collection("Remoting")]
    public class CardsGridTests
    {
        [Fact]
        public void AnActiveCardWhoseHolderStoppedYesterdayShowsExpired()
        {
            // Saved here and restored in finally, because Program.curOperator and the pooled
            // service are statics that other tests read.
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            // Employee 5 has valid dates that have already ended: the start was 10 days ago and
            // the stop was yesterday.
            PoolingServiceHandling.Instance._service = (IACCSService)new EmployeesServer(new Employee
            {
                ID = 5, bValidDate = true, dtStartDate = DateTime.Today.AddDays(-10), dtStopDate = DateTime.Today.AddDays(-1)
            }).GetTransparentProxy();
            try
            {
                // The grid is built under an operator with ReadWrite rights on users.
                Program.curOperator = new OperatorInfo { Users = eOperatorAuthorized.ReadWrite };
                CardInfo card = new CardInfo { ID = 1, IdEmpNum = 5, wStatus = (byte)eCardStatus.Active };
                using (frmCardsGrid grid = new frmCardsGrid(new BaseEntityInfo[] { card }))
                {
                    // Building the rows is where the card's status is judged against its holder's
                    // dates.
                    grid.EntitiesToRows();
                }

                // Checked after the grid is gone: the Active status was rewritten to Expired on
                // the CardInfo itself, not only in a displayed cell.
                Assert.Equal((byte)eCardStatus.Expired, card.wStatus);
            }
            finally
            {
                PoolingServiceHandling.Instance._service = savedService;
                Program.curOperator = savedOperator;
            }
        }

        [Fact]
        public void TheStatusColumn_ShowsEachCardsStatusAsText()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            // Employee 5 started yesterday, with bValidDate and the stop date left unset, so card
            // 3 stays Active.
            PoolingServiceHandling.Instance._service = (IACCSService)new EmployeesServer(new Employee
            {
                ID = 5, dtStartDate = DateTime.Today.AddDays(-1)
            }).GetTransparentProxy();
            try
            {
                Program.curOperator = new OperatorInfo { Users = eOperatorAuthorized.ReadWrite };
                using (frmCardsGrid grid = new frmCardsGrid(new BaseEntityInfo[]
                {
                    new CardInfo { ID = 1, wStatus = (byte)eCardStatus.Available },
                    new CardInfo { ID = 2, wStatus = (byte)eCardStatus.Inactive },
                    new CardInfo { ID = 3, IdEmpNum = 5, wStatus = (byte)eCardStatus.Active }
                }))
                {
                    grid.EntitiesToRows();

                    // There is one row per card, in list order, and the wStatus column holds the
                    // localized status text from Strings, not the byte value.
                    Assert.Equal(new object[] { Strings.strAvailable, Strings.strInactive, Strings.strActive }, grid.grdBase.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["wStatus"].Value));
                }
            }
            finally
            {
                PoolingServiceHandling.Instance._service = savedService;
                Program.curOperator = savedOperator;
            }
        }

        [Fact]
        public void ADeletedCard_LeavesTheCardsNode()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            TreeNode savedCards = MainTree.cardsNode;
            // No employees at all, because only the DeleteCard answer matters here.
            PoolingServiceHandling.Instance._service = (IACCSService)new EmployeesServer().GetTransparentProxy();
            Program.curOperator = new OperatorInfo { Users = eOperatorAuthorized.ReadWrite };
            // A fresh node stands in for the tree's cards node, so the delete updates it without
            // touching the real tree; the saved node comes back in finally.
            MainTree.cardsNode = new TreeNode();
            try
            {
                using (frmCardsGrid grid = new frmCardsGrid(new BaseEntityInfo[] { new CardInfo { ID = 1 } }))
                {
                    // Deletes the entity at row 0; the fake server answers DeleteCard with null.
                    grid.DeleteEntity(0, 0);
                }

                // The node's tag is a CompositeObject whose Object is the cards array; once the
                // only card is deleted, that array is empty.
                Assert.Empty((Array)((CompositeObject)MainTree.cardsNode.Tag).Object);
            }
            finally
            {
                PoolingServiceHandling.Instance._service = savedService;
                Program.curOperator = savedOperator;
                MainTree.cardsNode = savedCards;
            }
        }

        [Fact]
        public void TheCardsGrid_HavingNoCardWindow_OffersNoAdd()
        {
            OperatorInfo savedOperator = Program.curOperator;
            Program.curOperator = new OperatorInfo { Users = eOperatorAuthorized.ReadWrite };
            try
            {
                // Both grids are built with no entities and the same ReadWrite operator, so the
                // grid type is the only difference between them.
                using (frmCardsGrid cards = new frmCardsGrid(new BaseEntityInfo[0]))
                using (frmDepartmentsUsersGrid departments = new frmDepartmentsUsersGrid(new BaseEntityInfo[0]))
                {
                    Assert.False(cards.toolBarMain.Items["InsertRow"].Available);
                    // The departments grid is the control case: the same operator does get
                    // InsertRow there.
                    Assert.True(departments.toolBarMain.Items["InsertRow"].Available);
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
            }
        }

        [Fact]
        public void TheCardsGrid_HavingNoCardWindow_TakesNoTypedSiteCode_AndOffersNoEdit()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            PoolingServiceHandling.Instance._service = (IACCSService)new EmployeesServer().GetTransparentProxy();
            Program.curOperator = new OperatorInfo { Users = eOperatorAuthorized.ReadWrite };
            try
            {
                // Card 1 carries site code 5, so the site-code cell has a value to try to edit.
                using (frmCardsGrid cards = new frmCardsGrid(new BaseEntityInfo[] { new CardInfo { ID = 1, iSiteCode = 5 } }))
                using (frmDepartmentsUsersGrid departments = new frmDepartmentsUsersGrid(new BaseEntityInfo[0]))
                {
                    // Shown so the grid has live rows whose cells can become current and start an
                    // edit.
                    cards.Show();
                    cards.grdBase.CurrentCell = cards.grdBase.Rows[0].Cells["coliSiteCode"];
                    // BeginEdit returns false when the cell cannot enter edit mode, so the site
                    // code cannot be typed in place.
                    Assert.False(cards.grdBase.BeginEdit(true));
                    Assert.False(cards.toolBarMain.Items["EditRow"].Available);
                    Assert.True(departments.toolBarMain.Items["EditRow"].Available);
                }
            }
            finally
            {
                PoolingServiceHandling.Instance._service = savedService;
                Program.curOperator = savedOperator;
            }
        }
    }

    /// <summary>
    /// Insert Users And Cards from the cards grid, on the server.
    /// </summary>
    [Collection("Server")]
    public class InsertUsersAndCardsTests
    {
        /// <summary>
        /// The real test server's service, taken from the shared Server fixture.
        /// </summary>
        private readonly IACCSService service;

        public InsertUsersAndCardsTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        [Fact]
        public void TheCardsGridShown_ShowsTheInsertedCards_ActiveForTheirUsers()
        {
            // A random base code keeps the inserted cards apart from cards already stored; the
            // test looks for exactly code and code + 1.
            ulong code = (ulong)new Random().Next(700000, 800000);
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            frmMain savedMain = Program.frmMainObj;
            TreeNode savedCards = MainTree.cardsNode, savedUsers = MainTree.departmentsUsersNode;
            Program.curOperator = new OperatorInfo { Users = eOperatorAuthorized.ReadWrite };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                // The new main form is set as Program.frmMainObj, because the tree click below
                // goes through it; the saved form comes back in finally.
                using (Program.frmMainObj = new frmMain())
                {
                    // Two top-level nodes stand in for the tree's cards and users nodes, and
                    // GetEntities fills each one before the grid is opened.
                    MainTree.cardsNode = Program.frmMainObj.tvwMain.Nodes.Add("strCards");
                    MainTree.departmentsUsersNode = Program.frmMainObj.tvwMain.Nodes.Add("strUsers");
                    new DepartmentsUsersNode().GetEntities();
                    new CardsNode().GetEntities();
                    // A left click on the cards node opens the cards grid as frmMain.frm, the grid
                    // in which the new cards must then appear.
                    Program.frmMainObj.tvwMain_NodeMouseClick(null, new TreeNodeMouseClickEventArgs(MainTree.cardsNode, MouseButtons.Left, 1, 0, 0));
                    using (var window = new frmAddUsersAndCard(false))
                    {
                        window.Show();
                        // The window's first child holds the numeric fields in order: the first is
                        // the starting card code, and the second is set to 2, which the asserts
                        // expect to yield two cards, code and code + 1.
                        NumericUpDown[] numbers = window.Controls[0].Controls.OfType<NumericUpDown>().ToArray();
                        numbers[0].Value = code;
                        numbers[1].Value = 2;
                        // The only button on that panel confirms the insert.
                        window.Controls[0].Controls.OfType<Button>().Single().PerformClick();
                    }

                    // Read from the grid that was opened before the insert, so this checks that
                    // the open grid took up the new cards.
                    CardInfo[] shown = frmMain.frm.baseEntityInfos.OfType<CardInfo>().Where(c => c.iCardCode == code || c.iCardCode == code + 1).ToArray();
                    Assert.IsType<frmCardsGrid>(frmMain.frm);
                    Assert.Equal(2, shown.Length);
                    // Both new cards show Active.
                    Assert.All(shown, c => Assert.Equal((byte)eCardStatus.Active, c.wStatus));
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
                Program.frmMainObj = savedMain;
                MainTree.cardsNode = savedCards;
                MainTree.departmentsUsersNode = savedUsers;
            }
        }

        [Fact]
        public void ASiteCodeTypedInOneChange_IsStored()
        {
            // Uses a different random range from the test above, so the two tests' codes cannot
            // collide.
            ulong code = (ulong)new Random().Next(800000, 900000);
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            PoolingServiceHandling.Instance._service = service;
            try
            {
                using (var window = new frmAddUsersAndCard(true))
                {
                    window.Show();
                    NumericUpDown[] numbers = window.Controls[0].Controls.OfType<NumericUpDown>().ToArray();
                    numbers[0].Value = code;
                    // The site code is typed into the third field's inner text box in one change,
                    // instead of being set through Value.
                    numbers[2].Controls.OfType<TextBox>().Single().Text = "5";
                    window.Controls[0].Controls.OfType<Button>().Single().PerformClick();
                }

                // The card is looked up on the server by its code and site code 5, and an ID above
                // 0 counts as found, so the typed value was stored.
                Assert.True(service.GetCardByCodes(code, 5, 0, 0, 0).ID > 0);
            }
            finally
            {
                PoolingServiceHandling.Instance._service = savedService;
            }
        }
    }
}
