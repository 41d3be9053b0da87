/*
 * Builds three client windows from in-memory data and checks the cells and toolbar items they
 * show. The cards and users tests change the static Program.curOperator, and the cards test also
 * changes PoolingServiceHandling.Instance._service. Each saves the old value first and restores it
 * in a finally block, so later tests in the same collection start from the values they had. The
 * events test sets neither value and only reads what frmEvents puts in its grid.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The grids take their columns and toolbar items from the manifests shipped beside the
    /// client, and the events pane shows a server message's texts.
    /// </summary>
    [Collection("Remoting")]
    public class GridManifestTests
    {
        [Fact]
        public void TheCardsGrid_ShowsACardInItsManifestsColumns_AnUnusedCodeEmpty()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            // The service is swapped before the grid is built, so any server call made during
            // construction or EntitiesToRows goes to the EmployeesServer proxy.
            PoolingServiceHandling.Instance._service = (IACCSService)new EmployeesServer().GetTransparentProxy();
            Program.curOperator = new OperatorInfo { Users = eOperatorAuthorized.ReadWrite };
            try
            {
                CardInfo card = new CardInfo { ID = 1, tDesc = "5, 100", iSiteCode = 5, iFacilityCodeSecond = -1, iIssueNumber = 2, tFullName = "Dana" };
                // The operator is set before the constructor runs, so the window is built under
                // these rights.
                using (frmCardsGrid grid = new frmCardsGrid(new BaseEntityInfo[] { card }))
                {
                    // Called directly to fill grdBase without showing the form.
                    grid.EntitiesToRows();

                    // Single fails the test unless the one card produced exactly one row.
                    DataGridViewRow row = grid.grdBase.Rows.Cast<DataGridViewRow>().Single();
                    // Expected cells in column order are tDesc, iSiteCode 5, an empty string where
                    // iFacilityCodeSecond holds -1, iIssueNumber 2, the available status text, and
                    // then tFullName.
                    Assert.Equal(new object[] { "5, 100", 5, "", 2, Strings.strAvailable, "Dana" }, row.Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                    // The status column is fifth (index 4), the same place Strings.strAvailable
                    // takes in the row above.
                    Assert.Equal(4, row.Cells["wStatus"].ColumnIndex);
                }
            }
            finally
            {
                PoolingServiceHandling.Instance._service = savedService;
                Program.curOperator = savedOperator;
            }
        }

        [Fact]
        public void TheUsersGrids_GetTheirManifestsToolbarItems_BoundToTheirHandlers()
        {
            OperatorInfo savedOperator = Program.curOperator;
            Program.curOperator = new OperatorInfo { Users = eOperatorAuthorized.ReadWrite };
            try
            {
                // Empty entity arrays leave no rows, so only the toolbar items are under test.
                using (frmVisitorsGrid visitors = new frmVisitorsGrid(new BaseEntityInfo[0][], new BaseEntityInfo[0]))
                using (frmUserFilterGrid filter = new frmUserFilterGrid(new BaseEntityInfo[0][], new BaseEntityInfo[0]))
                {
                    visitors.EntitiesToRows();
                    filter.EntitiesToRows();

                    // Skip(4) passes over the first four toolbar items and checks the rest by name
                    // and in order.
                    Assert.Equal(new[] { "CardList", "UserCount", "PrintCards" }, visitors.toolBarMain.Items.Cast<ToolStripItem>().Skip(4).Select(i => i.Name));
                    Assert.Equal(Strings.strPrintCards, visitors.toolBarMain.Items["PrintCards"].Text);
                    // Print cards is expected to be present but disabled in an empty visitors
                    // grid.
                    Assert.False(visitors.toolBarMain.Items["PrintCards"].Enabled);
                    Assert.Equal(new[] { "UserFilter", "CardList", "UserCount" }, filter.toolBarMain.Items.Cast<ToolStripItem>().Skip(4).Select(i => i.Name));
                    // In the filter grid, UserFilter comes first and is expected to be enabled.
                    Assert.True(filter.toolBarMain.Items["UserFilter"].Enabled);
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
            }
        }

        [Fact]
        public void AServerMessage_ShowsItsEventOperatorOrElseLocation_AndDetails()
        {
            DateTime date = new DateTime(2024, 3, 20, 10, 30, 0);
            using (frmEvents events = new frmEvents())
            {
                // Messages are added in order, and the assertions below expect the later one at
                // row 0, so each new row goes on top.
                events.AddSingleRow(new MessageInfo { dtDate = date, tEvent = "Insert Card 100", tOperator = "Master", tDetails = "by UHF" }, true);
                // This message has no operator, so its location fills the third cell, and its
                // missing details show as an empty string.
                events.AddSingleRow(new MessageInfo { dtDate = date, tEvent = "Delete card automatically", tLocation = "Server" }, true);

                // The date cell holds MainHelper.ToLocalDateString's text, so the expected value
                // follows the machine's local format.
                Assert.Equal(new object[] { MainHelper.ToLocalDateString(date), "Delete card automatically", "Server", "" }, events.grdStatus.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Assert.Equal(new object[] { MainHelper.ToLocalDateString(date), "Insert Card 100", "Master", "by UHF" }, events.grdStatus.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            }
        }
    }
}
