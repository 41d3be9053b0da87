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
    /// grid and window is stored as the window shows it.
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
            int area = service.InsertAccessArea(new AccAreaInfo { tDesc = "Yard", IdParent = 1, IdLevel = 1, tDescCarParking = "Yard Parking", bCarParkingByGroup = true });
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Config = eOperatorAuthorized.Full };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                using (var grid = new frmCarParkingGroupsGrid(service.GetUserGroupCarParkingByAccAreaId(area), service.GetAccessAreaByID(area), 0))
                {
                    grid.Show();
                    grid.isUpdateOperation = false;
                    grid.tagIndex = grid.baseEntityInfos.Length;
                    using (var window = (frmCarParkingGroup)grid.CreateNewForm())
                    {
                        window.Show();
                        Application.DoEvents();
                        int number = (int)((NumericUpDown)window.Controls.Find("numGroupID", true).Single()).Value;
                        window.Controls.Find("txtDescription", true).Single().Text = "Staff Cars";
                        window.numGroupCurrCounter.Value = 3;
                        window.numGroupMaxCounter.Value = 12;
                        ((Button)window.Controls.Find("btnOk", true).Single()).PerformClick();

                        UserGroupCarParkingInfo stored = service.GetUserGroupCarParkingByAccAreaId(area).Single();
                        Assert.Equal(new object[] { number, "Staff Cars", 3, 12 }, new object[] { stored.ID, stored.tDesc, stored.iCarParkingCurrCount, stored.iCarParkingMaxCount });
                        Assert.Equal("Staff Cars", grid.baseEntityInfos.Single().tDesc);
                    }
                }
            }
            finally
            {
                service.DeleteUserGroupCarParkingByAccArea(area);
                service.DeleteAccessAreaWithAccInfo(service.GetAccessAreaByID(area));
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }
    }
}
