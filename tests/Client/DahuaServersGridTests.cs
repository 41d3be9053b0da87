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
    /// The Dahua servers grid against the server: a server deleted in the grid is gone from the
    /// server together with its cameras; a HikVision server's window shows the stored server; an
    /// edited server's channel count is locked.
    /// </summary>
    [Collection("Server")]
    public class DahuaServersGridTests
    {
        private readonly IACCSService service;

        public DahuaServersGridTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        [Fact]
        public void ADeletedServerLeavesTheServerWithItsCameras()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.All };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                DahuaServerInfo recorder = service.InsertReturnEntity(new DahuaServerInfo { ID = service.GetFreeID<DahuaServerInfo>(), tDesc = "Yard recorder", Address = "127.0.0.1", Port = 37777 });
                int camera = service.InsertReturnId(new DahuaCameraInfo { ID = service.GetFreeID<DahuaCameraInfo>(), Channel = 0, Server = recorder, tDesc = "Yard" });

                using (var grid = new frmDahuaServersGrid(service.GetEntitys<DahuaServerInfo>()))
                {
                    int index = grid.baseEntityInfos.ToList().FindIndex(s => s.ID == recorder.ID);

                    grid.DeleteEntity(-1, index);

                    Assert.DoesNotContain(grid.baseEntityInfos, s => s.ID == recorder.ID);
                }
                Assert.Null(service.GetEntityById<DahuaServerInfo>(recorder.ID));
                Assert.Null(service.GetEntityById<DahuaCameraInfo>(camera));
            }
            finally
            {
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void AHikVisionServerOpenedForEdit_ShowsItsAddressPortAndUser()
        {
            OperatorInfo savedOperator = Program.curOperator;
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.Read };
            try
            {
                var recorder = new HikVisionServerInfo { ID = 1, tDesc = "Hall recorder", tIPAddress = "192.168.1.60", iTCPPort = 8000, tUsername = "admin" };
                using (var window = new frmHikVisionServer(new BaseEntityInfo[] { recorder }, null, 0, true))
                {
                    window.Show();
                    Assert.Equal("Hall recorder", window.txtDescription.Text);
                    Assert.Equal("192.168.1.60", window.ipaddrServer.Text);
                    Assert.Equal(8000, window.nudPort.Value);
                    Assert.Equal("admin", window.txtUserName.Text);
                    Assert.False(window.cmbChanels.Enabled);
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
            }
        }

        [Fact]
        public void ADahuaServerOpenedForEdit_KeepsItsChannelCount_EvenWhenSwitchedToIpCamera()
        {
            OperatorInfo savedOperator = Program.curOperator;
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.Read };
            try
            {
                var recorder = new DahuaServerInfo { ID = 1, tDesc = "Gate recorder", Address = "192.168.1.70", Port = 37777 };
                using (var window = new frmDahuaServer(new BaseEntityInfo[] { recorder }, null, 0, true))
                {
                    window.Show();
                    Assert.False(window.cmbChanels.Enabled);
                    ((CheckBox)window.Controls.Find("cbxIsIpCamera", true).Single()).Checked = true;
                    Assert.False(window.cmbChanels.Enabled);
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
            }
        }
    }
}
