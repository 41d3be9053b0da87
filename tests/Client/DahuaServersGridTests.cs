/*
 * Drives the client's Dahua and HikVision server and camera windows and grids, either against the
 * shared test server of the Server collection or against remoting proxies that refuse to store
 * changes. Each test saves the client globals it replaces (Program.curOperator,
 * PoolingServiceHandling.Instance._service, Program._LicenseInfo, Program.frmMainObj) and puts
 * them back in finally, so later tests see them unchanged even when an assert fails. Tests that
 * add rows to the real server remove them either through the grid delete under test or in finally.
 * The proxy tests check that the grid rolls back a new entry or an edit that the proxy did not
 * store.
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
    /// The Dahua servers grid against the server: a server deleted in the grid is gone from the
    /// server together with its cameras; a HikVision server's window shows the stored server; an
    /// edited server's channel count is locked; a HikVision camera edited from its server's grid
    /// shows and stores its fields, and the camera grids offer no Add; a HikVision server that the
    /// server does not store leaves its grid, and a HikVision camera's or server's edit that it does
    /// not store is undone in its grid.
    /// </summary>
    [Collection("Server")]
    public class DahuaServersGridTests
    {
        /// <summary>
        /// The fixture's service for the shared test server. Rows inserted through it stay there
        /// for later tests in the collection unless the test removes them.
        /// </summary>
        private readonly IACCSService service;

        /// <summary>
        /// xUnit creates a new instance for each test and passes it the Server collection's
        /// fixture.
        /// </summary>
        public DahuaServersGridTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        [Fact]
        public void ADeletedServerLeavesTheServerWithItsCameras()
        {
            // Both globals are saved before they are replaced. The grid's delete goes through
            // PoolingServiceHandling.Instance._service, so it is pointed at the same server that
            // the asserts read back from.
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            // The operator has All on Networks. The other tests here only open windows with Read,
            // but this one deletes.
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.All };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                // GetFreeID picks an unused ID for each type, so the recorder and camera don't
                // collide with rows already on the shared server. The camera's Server links it to
                // the recorder, and the delete has to follow that link.
                DahuaServerInfo recorder = service.InsertReturnEntity(new DahuaServerInfo { ID = service.GetFreeID<DahuaServerInfo>(), tDesc = "Yard recorder", Address = "127.0.0.1", Port = 37777 });
                int camera = service.InsertReturnId(new DahuaCameraInfo { ID = service.GetFreeID<DahuaCameraInfo>(), Channel = 0, Server = recorder, tDesc = "Yard" });

                // The grid is filled with every Dahua server now stored, so the recorder's index
                // is looked up by ID rather than assumed.
                using (var grid = new frmDahuaServersGrid(service.GetEntitys<DahuaServerInfo>()))
                {
                    int index = grid.baseEntityInfos.ToList().FindIndex(s => s.ID == recorder.ID);

                    // The grid's delete is called directly rather than through its toolbar.
                    grid.DeleteEntity(-1, index);

                    Assert.DoesNotContain(grid.baseEntityInfos, s => s.ID == recorder.ID);
                }
                // Both reads return null. Deleting the server in the grid also removed its camera
                // on the server, even though the camera never appeared in this grid.
                Assert.Null(service.GetEntityById<DahuaServerInfo>(recorder.ID));
                Assert.Null(service.GetEntityById<DahuaCameraInfo>(camera));
            }
            finally
            {
                // Restored in finally, so a failed assert still leaves the globals as they were.
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void AHikVisionServerOpenedForEdit_ShowsItsAddressPortAndUser()
        {
            OperatorInfo savedOperator = Program.curOperator;
            // Read on Networks is all this test needs, because it only opens the window and reads
            // its fields.
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.Read };
            try
            {
                var recorder = new HikVisionServerInfo { ID = 1, tDesc = "Hall recorder", tIPAddress = "192.168.1.60", iTCPPort = 8000, tUsername = "admin" };
                // The window gets a one-item list and index 0. null stands where the HLX tests
                // pass the owning grid, and the last argument is true, as in those edit windows.
                using (var window = new frmHikVisionServer(new BaseEntityInfo[] { recorder }, null, 0, true))
                {
                    // The fields are read only after Show, so whatever fills them when the window
                    // loads has run.
                    window.Show();
                    Assert.Equal("Hall recorder", window.txtDescription.Text);
                    Assert.Equal("192.168.1.60", window.ipaddrServer.Text);
                    // NumericUpDown.Value is a decimal, and the int 8000 widens to match it.
                    Assert.Equal(8000, window.nudPort.Value);
                    Assert.Equal("admin", window.txtUserName.Text);
                    // The channel count can't be changed on a stored server.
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
                    // The channel combo is locked at first. Ticking the IP camera box is a change
                    // that could unlock it, and the second assert shows that it stays locked.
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

        [Fact]
        public void AHikVisionCameraEditedFromItsGrid_ShowsAndStoresItsDescriptionAndMotionDetector_AndNeitherCameraGridOffersAdd()
        {
            // InsertHikVisionServer returns the stored server. The cameras and the cleanup in
            // finally both use its ID.
            HikVisionServerInfo recorder = service.InsertHikVisionServer(new HikVisionServerInfo { tDesc = "Gate recorder", tIPAddress = "127.0.0.1", iTCPPort = 8000, tUsername = "admin", eDVRChanels = eHikVisionDVRChanels.Eight });
            // Two cameras sit on the same recorder, so the edit has to find the Gate camera's row
            // by ID rather than take the first one.
            int gate = service.InsertHikVisionCamera(new HikVisionCameraInfo { tDesc = "Gate Cam ch3", iChanel = 3, Server = recorder });
            int dock = service.InsertHikVisionCamera(new HikVisionCameraInfo { tDesc = "Dock Cam ch5", iChanel = 5, Server = recorder });
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            IntellilockInfo savedLicence = Program._LicenseInfo;
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.All };
            PoolingServiceHandling.Instance._service = service;
            // With the HikVision licence off, the test shows that an edit is still shown and
            // saved.
            Program._LicenseInfo = new IntellilockInfo { bHikvision = false };
            try
            {
                // The window says the licence is missing and the server that it runs no camera commands.
                using (HlxWindowsTests.ClosingMessageBoxes())
                using (Program.frmMainObj = new frmMain())
                using (var grid = new frmHikVisionCamerasGrid(service.GetHikVisionCameraByIdHikVisionServer(recorder.ID), recorder, 0))
                using (var dahua = new frmDahuaCamerasGrid(new BaseEntityInfo[0], new DahuaServerInfo(), 0))
                {
                    // The grid is shown before the toolbar check, so its own rules for InsertRow
                    // have run.
                    grid.Show();
                    // Available is false, so Add is hidden and not just disabled. This holds both
                    // in the shown HikVision grid and in a Dahua grid built over an empty list and
                    // a blank server.
                    Assert.All(new frmBaseGrid[] { grid, dahua }, g => Assert.False(g.toolBarMain.Items["InsertRow"].Available));
                    int row = grid.baseEntityInfos.ToList().FindIndex(c => c.ID == gate);
                    // The helper sets the two fields the grid reads in CreateNewForm.
                    // isUpdateOperation true with tagIndex at the camera's index asks for an edit
                    // of that entry. The HLX test instead sets false and the list's length to get
                    // a new entry.
                    System.Func<frmHikVisionCamera> edit = () =>
                    {
                        grid.isUpdateOperation = true;
                        grid.tagIndex = row;
                        var opened = (frmHikVisionCamera)grid.CreateNewForm();
                        opened.Show();
                        // DoEvents lets messages queued by Show be handled before the fields are
                        // read.
                        Application.DoEvents();
                        return opened;
                    };
                    using (frmHikVisionCamera window = edit())
                    {
                        Assert.Equal("Gate Cam ch3", window.txtDescription.Text);
                        // The stored channel 3 is shown as the label text "3".
                        Assert.Equal("3", window.lblChanelCur.Text);
                        // The edit window hides its New button.
                        Assert.False(window.Controls.Find("btnNew", true).Single().Visible);
                        // The test gives a new description, ticks the motion detector, and clicks
                        // OK, which should save both through the service.
                        window.txtDescription.Text = "Gate North";
                        ((CheckBox)window.Controls.Find("chkMotionDetector", true).Single()).Checked = true;
                        ((Button)window.Controls.Find("btnOk", true).Single()).PerformClick();
                    }
                    // The camera is read back from the server by ID, not from the grid's copy, so
                    // the assert proves the save reached the server.
                    HikVisionCameraInfo stored = service.GetHikVisionCameraById(gate);
                    // Both fields are joined so one assert checks them. A true bool prints as
                    // True, which gives "Gate North True".
                    Assert.Equal("Gate North True", stored.tDesc + " " + stored.bMotionDetector);
                    // The row is found by its Tag, which holds the entry's index in
                    // baseEntityInfos. Its first cell shows the new description.
                    Assert.Equal("Gate North", grid.grdBase.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Tag == row).Cells[0].Value);
                    // A second window over the same row shows the saved values, so the grid's list
                    // now holds the edited camera.
                    using (frmHikVisionCamera window = edit())
                    {
                        Assert.Equal("Gate North", window.txtDescription.Text);
                        Assert.True(((CheckBox)window.Controls.Find("chkMotionDetector", true).Single()).Checked);
                    }
                }
            }
            finally
            {
                // The cameras are deleted before their server.
                service.DeleteHikVisionCamera(gate);
                service.DeleteHikVisionCamera(dock);
                service.DeleteHikVisionServer(recorder.ID);
                // The main window was disposed by its using block. Setting the global to null
                // keeps later tests from reaching a disposed form through it.
                Program.frmMainObj = null;
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
                Program._LicenseInfo = savedLicence;
            }
        }

        [Fact]
        public void AHikVisionServerThatTheServerDoesNotStore_LeavesItsGrid()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.Read };
            // NoParkingAreasServer refuses every call except the car-parking one, so the insert
            // below fails.
            PoolingServiceHandling.Instance._service = (IACCSService)new NoParkingAreasServer().GetTransparentProxy();
            try
            {
                using (HlxWindowsTests.ClosingMessageBoxes())
                using (var grid = new frmHikVisionServersGrid(new BaseEntityInfo[] { new HikVisionServerInfo { ID = 1, tDesc = "Hall recorder" } }))
                {
                    grid.RefreshGrid();
                    // As the server window's OK adds a new server.
                    grid.newEntity = new HikVisionServerInfo { ID = 2, tDesc = "Gate recorder" };
                    int row = grid.grdBase.Rows.Add();
                    grid.grdBase.Rows[row].Tag = 1;
                    // The insert fails on the server. The message box it shows is closed by the
                    // timer, and the asserts show that the grid dropped both the list entry and
                    // the extra row.
                    grid.InsertEntity(row);

                    Assert.Equal(new[] { "Hall recorder" }, grid.baseEntityInfos.Select(s => s.tDesc));
                    Assert.Equal(1, grid.grdBase.RowCount);
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void AHikVisionCamerasEditThatTheServerDoesNotStore_IsUndoneInItsGrid()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.Read };
            // StoresNoEditsServer holds the unedited camera and answers only calls whose names end
            // in ById, so the update fails.
            PoolingServiceHandling.Instance._service = (IACCSService)new StoresNoEditsServer(new HikVisionCameraInfo { ID = 3, tDesc = "Gate Cam ch3", iChanel = 3 }).GetTransparentProxy();
            try
            {
                using (HlxWindowsTests.ClosingMessageBoxes())
                using (var grid = new frmHikVisionCamerasGrid(new BaseEntityInfo[] { new HikVisionCameraInfo { ID = 3, tDesc = "Gate Cam ch3", iChanel = 3 } }, new HikVisionServerInfo { ID = 1 }, 0))
                {
                    grid.RefreshGrid();
                    // As the camera window's OK saves an edited camera.
                    grid.baseEntityInfos[0].tDesc = "Gate North";
                    grid.EntityToRow(grid.baseEntityInfos, 0, 0);
                    grid.UpdateEntity(0, 0);

                    // The list and the row are both back to the stored description.
                    Assert.Equal("Gate Cam ch3", grid.baseEntityInfos[0].tDesc);
                    Assert.Equal("Gate Cam ch3", grid.grdBase.Rows[0].Cells[0].Value);
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void AHikVisionServersEditThatTheServerDoesNotStore_IsUndoneInItsGrid()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.Read };
            // The same refusal set up for a server: the proxy holds the unedited "Hall recorder".
            PoolingServiceHandling.Instance._service = (IACCSService)new StoresNoEditsServer(new HikVisionServerInfo { ID = 1, tDesc = "Hall recorder" }).GetTransparentProxy();
            try
            {
                using (HlxWindowsTests.ClosingMessageBoxes())
                using (var grid = new frmHikVisionServersGrid(new BaseEntityInfo[] { new HikVisionServerInfo { ID = 1, tDesc = "Hall recorder" } }))
                {
                    grid.RefreshGrid();
                    // As the server window's OK saves an edited server.
                    grid.baseEntityInfos[0].tDesc = "Gate recorder";
                    grid.EntityToRow(grid.baseEntityInfos, 0, 0);
                    grid.UpdateEntity(0, 0);

                    // Both the list entry and the first cell of its row are rolled back.
                    Assert.Equal("Hall recorder", grid.baseEntityInfos[0].tDesc);
                    Assert.Equal("Hall recorder", grid.grdBase.Rows[0].Cells[0].Value);
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }
    }
}
