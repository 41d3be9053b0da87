/*
 * Drives the car parking groups grid and its edit window against the test server. The test sets
 * the client's global operator and service handle first, and restores them in the finally block.
 * It adds two groups through the window, the first saved by New and the second by OK. Then it
 * checks the server's stored rows and the grid's list, and deletes the groups and the area it
 * created.
 */
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.Server;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// A car parking counted by its user groups, on the server: a group added through its node's
    /// grid and window (with New or OK) is stored as the window shows it.
    /// </summary>
    [Collection("Server")]
    public class CarParkingGroupTests
    {
        private readonly IACCSService service;

        public CarParkingGroupTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        [Fact]
        public void ACarParkingGroupAddedInItsWindow_IsStoredWithItsNumberDescriptionAndCounters()
        {
            // The area is counted by group, so its groups can carry their own counters.
            int area = service.InsertAccessArea(new AccAreaInfo { tDesc = "Yard", IdParent = 1, IdLevel = 1, tDescCarParking = "Yard Parking", bCarParkingByGroup = true });
            // Program.curOperator and the pooling handle are globals shared by every client test,
            // so the old values are kept and put back in finally.
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            // Full authorization lets the window save without a permission refusal.
            Program.curOperator = new OperatorInfo { Config = eOperatorAuthorized.Full };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                using (var grid = new frmCarParkingGroupsGrid(service.GetUserGroupCarParkingByAccAreaId(area), service.GetAccessAreaByID(area), 0))
                {
                    grid.Show();
                    // Add mode with tagIndex at the list's end, so the new group is appended after
                    // the existing ones.
                    grid.isUpdateOperation = false;
                    grid.tagIndex = grid.baseEntityInfos.Length;
                    using (var window = (frmCarParkingGroup)grid.CreateNewForm())
                    {
                        window.Show();
                        // Pumps pending messages so the window's load handlers finish before the
                        // test fills in its fields.
                        Application.DoEvents();
                        window.Controls.Find("txtDescription", true).Single().Text = "Visitors Cars";
                        window.numGroupCurrCounter.Value = 14;
                        window.numGroupMaxCounter.Value = 30;
                        ((Button)window.Controls.Find("btnNew", true).Single()).PerformClick();
                        // New has stored the first group by now, so these values make up a second
                        // group.
                        window.Controls.Find("txtDescription", true).Single().Text = "Night Cars";
                        window.numGroupCurrCounter.Value = 5;
                        window.numGroupMaxCounter.Value = 8;
                        ((Button)window.Controls.Find("btnOk", true).Single()).PerformClick();

                        // Group numbers are expected to start at 1 within this new area, in the
                        // order the groups were saved.
                        Assert.Equal(new[] { "1 Visitors Cars 14 30", "2 Night Cars 5 8" }, service.GetUserGroupCarParkingByAccAreaId(area).OrderBy(g => g.ID).Select(g => g.ID + " " + g.tDesc + " " + g.iCarParkingCurrCount + " " + g.iCarParkingMaxCount));
                        // The grid's own list must show both groups as well, not only the server.
                        Assert.Equal(new[] { "Visitors Cars", "Night Cars" }, grid.baseEntityInfos.Select(g => g.tDesc));
                    }
                }
            }
            finally
            {
                // The groups are deleted before their area, so no group is left pointing at a
                // deleted area.
                service.DeleteUserGroupCarParkingByAccArea(area);
                service.DeleteAccessAreaWithAccInfo(service.GetAccessAreaByID(area));
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }
    }
}
