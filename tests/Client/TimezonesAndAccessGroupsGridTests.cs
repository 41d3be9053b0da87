/*
 * Tests the main window's time zone and access group grids and the access group window against the
 * ServerFixture's service. The constructor installs a ReadWrite operator, the fixture's service
 * and a new frmMain, and Dispose puts the saved operator and service back after each test. Each
 * test builds the MainTree root it needs from server data by hand, opens its grid through
 * ClickRoot, and answers modal windows with timers that tick while those windows run. MayDelete
 * calls the grid's private DeleteValidation and adds each warning box it closes to warnings. Tests
 * that add a network and panel delete both in finally.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Tests.Server;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The Time Zones and Access Groups roots of the main tree open their grids, against the
    /// server: a time zone saved in its grid is offered through the time zones node, the time
    /// zones and groups that the code treats as built in or in use are not deleted, and the
    /// access group window offers a new panel's readers.
    /// </summary>
    [Collection("Server")]
    public class TimezonesAndAccessGroupsGridTests : IDisposable
    {
        private readonly IACCSService service;
        /// <summary>
        /// Field initializers run before the constructor body, so these capture the values in place
        /// before the constructor replaces them.
        /// </summary>
        private readonly OperatorInfo savedOperator = Program.curOperator;
        private readonly IACCSService savedService = PoolingServiceHandling.Instance._service;
        private readonly frmMain main;
        /// <summary>
        /// Count of message boxes that MayDelete's timer has closed; xUnit creates a new instance
        /// per test, so it starts at zero in every test.
        /// </summary>
        private int warnings;

        public TimezonesAndAccessGroupsGridTests(ServerFixture fixture)
        {
            service = fixture.Service;
            Program.curOperator = new OperatorInfo { Config = eOperatorAuthorized.ReadWrite };
            PoolingServiceHandling.Instance._service = service;
            // A new main form per test gives each test its own tvwMain to add root nodes to.
            main = new frmMain();
        }

        public void Dispose()
        {
            // Runs after each test, so the operator and service one test installs never reach the
            // next.
            main.Dispose();
            Program.curOperator = savedOperator;
            PoolingServiceHandling.Instance._service = savedService;
        }

        /// <summary>
        /// Sends a left click on the node to the main form's own click handler and returns
        /// frmMain.frm, the grid that click opened.
        /// </summary>
        private frmBaseGrid ClickRoot(TreeNode root)
        {
            main.tvwMain_NodeMouseClick(main.tvwMain, new TreeNodeMouseClickEventArgs(root, MouseButtons.Left, 1, 0, 0));
            return frmMain.frm;
        }

        /// <summary>
        /// The grid's delete validation of the entity at index; a timer closes and counts the
        /// messages it shows (Mono's message boxes are forms).
        /// </summary>
        private bool MayDelete(frmBaseGrid grid, int index)
        {
            // The timer ticks every 50 ms on the UI thread while a message box runs its modal
            // loop, so Tick can close the box and let DeleteValidation return.
            using (Timer closer = new Timer { Interval = 50 })
            {
                closer.Tick += (s, e) =>
                {
                    // Boxes are found by a type name containing "MessageBox"; the list is copied
                    // with ToArray before any is closed.
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                    {
                        warnings++;
                        open.Close();
                    }
                };
                closer.Start();
                // DeleteValidation is private, so it is reached by reflection; true means the grid
                // would go on to delete the entity at index.
                return (bool)grid.GetType().GetMethod("DeleteValidation", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { index });
            }
        }

        [Fact]
        public void ATimeZoneAddedInItsWindow_IsSavedWithItsPeriods_AndOfferedByTheGridsThatReadTheTimeZonesNode()
        {
            // The grids read their time zones from MainTree.timezonesNode, so the node is added
            // and given the server's time zones as its Tag.
            MainTree.timezonesNode = main.tvwMain.Nodes.Add("strTimeZones");
            MainTree.timezonesNode.Tag = new CompositeObject(service.GetTimezones(), "Timezones");
            frmTimezonesGrid grid = Assert.IsType<frmTimezonesGrid>(ClickRoot(MainTree.timezonesNode));
            // The grid fills as the main window shows it.
            grid.RefreshGrid();

            // Add opens the time zone window: a name typed, a period drawn on Saturday, OK.
            using (Timer user = new Timer { Interval = 50 })
            {
                // Each tick waits until a time zone window is visible and no frmServerRequest is
                // open, then stops the timer so the window is filled in only once.
                user.Tick += (s, e) =>
                {
                    frmTimezone window = Application.OpenForms.OfType<frmTimezone>().FirstOrDefault(f => f.Visible);
                    if (window == null || Application.OpenForms.OfType<frmServerRequest>().Any())
                        return;
                    user.Stop();
                    window.Controls.Find("txtDescription", true).Single().Text = "Night shift";
                    // 8 January 2000 is a Saturday; the period runs 20:00 to 23:00, and the test
                    // then expects day 6 and start hour 20 on the saved time zone.
                    window.customDayView1.dayView1.LstAppointments.Add(new Calendar.Appointment { StartDate = new DateTime(2000, 1, 8, 20, 0, 0), EndDate = new DateTime(2000, 1, 8, 23, 0, 0) });
                    ((Button)window.Controls.Find("btnOk", true).Single()).PerformClick();
                };
                user.Start();
                // InsertRow opens the time zone window modally, and the timer above fills it in
                // and presses OK.
                grid.toolBarMain.Items["InsertRow"].PerformClick();
            }

            // Single fails unless exactly one time zone with this description was saved, and the
            // saved one must carry exactly one period.
            TimezoneInfo saved = service.GetTimezones().Single(t => t.tDesc == "Night shift");
            Assert.Equal(6, saved.arrDays.Single().eDay);
            Assert.Equal(20, saved.arrDays.Single().tStart.Hour);
            // Each grid is built with an empty entity array; what is checked is that all three
            // offer the new time zone through TimezoneInfosProperty.
            using (var readers = new frmAccessGroupGrid(new BaseEntityInfo[0], "Staff"))
            using (var vehicles = new frmVehicleAccessGroupGrid(new BaseEntityInfo[0], new VehicleAccessGroupInfo(), 0))
            using (var antipassback = new frmGlobalAntipassbacksGrid(new BaseEntityInfo[0]))
            {
                Assert.Contains(readers.TimezoneInfosProperty, t => t.ID == saved.ID);
                Assert.Contains(vehicles.TimezoneInfosProperty, t => t.ID == saved.ID);
                Assert.Contains(antipassback.TimezoneInfosProperty, t => t.ID == saved.ID);
            }
        }

        [Fact]
        public void TheDefaultTimeZones_AndOneThatAGroupUses_AreNotDeleted_AFreeOneIsDeletedFromTheServerAndTheNode()
        {
            // "Used" is given to reader 900 in group 1, so it counts as in use, while "Free" is
            // left unused.
            int used = service.InsertTimezone(new TimezoneInfo { tDesc = "Used" });
            int free = service.InsertTimezone(new TimezoneInfo { tDesc = "Free" });
            service.InsertMassAccReaderTZ(new[] { new AccReaderTZInfo { IdAccessGroup = 1, IdReader = 900, IdTimeZone = used } });
            // The order sets the grid indices: 0 and 1 are time zones 1 and 2, the defaults, 2 is
            // the used one and 3 the free one.
            BaseEntityInfo[] timezones = { service.GetTimezoneById(1), service.GetTimezoneById(2), service.GetTimezoneById(used), service.GetTimezoneById(free) };
            MainTree.timezonesNode = main.tvwMain.Nodes.Add("strTimeZones");
            MainTree.timezonesNode.Tag = new CompositeObject(timezones, "Timezones");
            frmBaseGrid grid = ClickRoot(MainTree.timezonesNode);

            // Each refused delete shows one warning, so the three refusals must add up to 3.
            Assert.False(MayDelete(grid, 0));
            Assert.False(MayDelete(grid, 1));
            Assert.False(MayDelete(grid, 2));
            Assert.Equal(3, warnings);
            Assert.True(MayDelete(grid, 3));
            // Once validation allows it, the free time zone at index 3 is deleted through the
            // grid.
            grid.DeleteEntity(3, 3);

            Assert.DoesNotContain(service.GetTimezones(), t => t.ID == free);
            // The deletion must reach both the server and the entities that the time zones node
            // holds.
            Assert.DoesNotContain(NodeEx.GetArray<BaseEntityInfo>(MainTree.timezonesNode), t => t.ID == free);
        }

        [Fact]
        public void TheGeneralGroup_AndOneWithUsers_AreNotDeleted_AFreeOneIsDeletedFromTheServerAndTheTree()
        {
            // Staff gets an employee below, which puts it in use, while Contractors stays empty.
            int staff = service.InsertAccGrp(new AccGrpInfo { tDesc = "Staff" });
            int free = service.InsertAccGrp(new AccGrpInfo { tDesc = "Contractors" });
            service.InsertEmployee(new EmployeeInfo { tFirstName = "Dana", tLastName = "Levi", UserDepartment = new DepartmentInfo { ID = 1 }, UserAccGrp = new AccGrpInfo { ID = staff } });
            // Only group 1, Staff and Contractors are kept, ordered by ID, so they stand at
            // indices 0, 1 and 2 as the checks below expect.
            AccGrpInfo[] groups = service.GetAccessGrp().Where(g => g.ID == 1 || g.ID == staff || g.ID == free).OrderBy(g => g.ID).ToArray();
            MainTree.accessGroupsNode = main.tvwMain.Nodes.Add("strAccessGroups");
            MainTree.accessGroupsNode.Tag = new CompositeObject(groups, "AccessGroups");
            // One child node per group, so removal of a node from the tree can be checked after
            // the delete.
            foreach (AccGrpInfo group in groups)
                MainTree.accessGroupsNode.Nodes.Add(group.tDesc);
            frmBaseGrid grid = Assert.IsType<frmAccessGroupsGrid>(ClickRoot(MainTree.accessGroupsNode));

            Assert.False(MayDelete(grid, 0));
            Assert.False(MayDelete(grid, 1));
            // Two refusals, each showing one warning.
            Assert.Equal(2, warnings);
            Assert.True(MayDelete(grid, 2));
            grid.DeleteEntity(2, 2);

            Assert.DoesNotContain(service.GetAccessGrp(), g => g.ID == free);
            // After the delete, only the nodes of General and Staff are left under the access
            // groups root.
            Assert.Equal(new[] { "General", "Staff" }, MainTree.accessGroupsNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void ANewPanelsReaders_AreOfferedInTheAccessGroupWindow_AndAGroupSavedWithOneKeepsIt()
        {
            // An enabled TCPIP network with one panel at a free hardware address provides readers
            // that no group has yet.
            BaseNetworkInfo network = service.InsertNetwork(new NetworkInfo { tDesc = "Offices", bEnabled = true, wType = eNetworkType.TCPIP });
            BasePanelInfo panel = service.InsertPanel(new PanelInfo { IdNetwork = network.ID, IdHardware = service.GetFreeHardware(network.ID), tDesc = "Offices 1", bEnabled = true }, null, null, null);
            try
            {
                // The new panel's first reader is the one the test expects the window to offer.
                int reader = service.GetReadersByPanel(panel.ID)[0].ID;
                using (var window = new frmAccessGroup("Night staff"))
                {
                    window.Show();
                    // The panel's readers stand under the General group, at Always.
                    TreeView tree = (TreeView)window.Controls.Find("tvwACG", true).Single();
                    // The node is the reader's under General whose tag pairs this reader with time
                    // zone 2.
                    TreeNode offered = tree.Nodes.Cast<TreeNode>().Single(g => g.Text == "General").Nodes.Cast<TreeNode>()
                        .Single(n => ((ReaderTimeZoneDTO)n.Tag).ReaderId == reader && ((ReaderTimeZoneDTO)n.Tag).TimeZoneId == 2);
                    offered.Checked = true;
                    ((Button)window.Controls.Find("btnOK", true).Single()).PerformClick();

                    // window.AccessGroupInfo is the group saved by OK; Single requires that
                    // exactly one reader and time zone pair was stored for it.
                    AccReaderTZInfo kept = service.GetReadresTZByAcc(window.AccessGroupInfo.ID).Single();
                    Assert.Equal(reader, kept.IdReader);
                    Assert.Equal(2, kept.IdTimeZone);
                }
            }
            finally
            {
                service.DeletePanel(panel);
                service.DeleteNetwork(network);
            }
        }

        [Fact]
        public void AGroupNodeCheckedInTheAccessGroupWindow_GivesTheGroupEachOfItsReaders()
        {
            BaseNetworkInfo network = service.InsertNetwork(new NetworkInfo { tDesc = "Stores", bEnabled = true, wType = eNetworkType.TCPIP });
            BasePanelInfo panel = service.InsertPanel(new PanelInfo { IdNetwork = network.ID, IdHardware = service.GetFreeHardware(network.ID), tDesc = "Stores 1", bEnabled = true }, null, null, null);
            try
            {
                using (var window = new frmAccessGroup("Cleaners"))
                {
                    window.Show();
                    TreeView tree = (TreeView)window.Controls.Find("tvwACG", true).Single();
                    TreeNode general = tree.Nodes.Cast<TreeNode>().Single(g => g.Text == "General");
                    // Only the group node is checked; the test expects every reader under it to be
                    // saved.
                    general.Checked = true;
                    ((Button)window.Controls.Find("btnOK", true).Single()).PerformClick();

                    // Compares the reader IDs under General with those saved for the group, both
                    // sorted so order does not matter.
                    Assert.Equal(general.Nodes.Cast<TreeNode>().Select(n => ((ReaderTimeZoneDTO)n.Tag).ReaderId).OrderBy(r => r),
                        service.GetReadresTZByAcc(window.AccessGroupInfo.ID).Select(r => r.IdReader).OrderBy(r => r));
                }
            }
            finally
            {
                service.DeletePanel(panel);
                service.DeleteNetwork(network);
            }
        }

        [Fact]
        public void ReadersTickedAfterTheirGroupWasExpandedWithPlus_AreSaved()
        {
            BaseNetworkInfo network = service.InsertNetwork(new NetworkInfo { tDesc = "Lobby", bEnabled = true, wType = eNetworkType.TCPIP });
            BasePanelInfo panel = service.InsertPanel(new PanelInfo { IdNetwork = network.ID, IdHardware = service.GetFreeHardware(network.ID), tDesc = "Lobby 1", bEnabled = true }, null, null, null);
            try
            {
                // All readers of the new panel, which the test ticks by hand below.
                int[] readers = service.GetReadersByPanel(panel.ID).Select(r => r.ID).ToArray();
                using (var window = new frmAccessGroup("Lobby Staff"))
                {
                    window.Show();
                    TreeView tree = (TreeView)window.Controls.Find("tvwACG", true).Single();
                    TreeNode general = tree.Nodes.Cast<TreeNode>().Single(g => g.Text == "General");
                    // A click on the group's "+" reaches the tree as a click on the group's node.
                    typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(general, MouseButtons.Left, 1, 0, 0) });
                    // Only the new panel's readers under General are ticked, so exactly those
                    // should be saved.
                    foreach (TreeNode reader in general.Nodes.Cast<TreeNode>().Where(n => readers.Contains(((ReaderTimeZoneDTO)n.Tag).ReaderId)))
                        reader.Checked = true;
                    ((Button)window.Controls.Find("btnOK", true).Single()).PerformClick();

                    Assert.Equal(readers.OrderBy(r => r), service.GetReadresTZByAcc(window.AccessGroupInfo.ID).Select(r => r.IdReader).OrderBy(r => r));
                }
            }
            finally
            {
                service.DeletePanel(panel);
                service.DeleteNetwork(network);
            }
        }

        [Fact]
        public void AnAccessGroupsGrid_ShowsEachReaderWithItsTimeZone_AndSavesATimeZoneChosenInItsCell()
        {
            BaseNetworkInfo network = service.InsertNetwork(new NetworkInfo { tDesc = "Gate", bEnabled = true, wType = eNetworkType.TCPIP });
            BasePanelInfo panel = service.InsertPanel(new PanelInfo { IdNetwork = network.ID, IdHardware = service.GetFreeHardware(network.ID), tDesc = "Gate 1", bEnabled = true }, null, null, null);
            frmMain savedMain = Program.frmMainObj;
            // Program.curOperator is put back by Dispose; the main form is restored in finally.
            Program.curOperator = new OperatorInfo { Config = eOperatorAuthorized.system };
            Program.frmMainObj = main;
            try
            {
                ReaderInfo reader = service.GetReadersByPanel(panel.ID)[0];
                int night = service.InsertTimezone(new TimezoneInfo { tDesc = "Gate night" });
                int group = service.InsertAccGrp(new AccGrpInfo { tDesc = "Gate staff" });
                // The group starts with the reader at time zone 2, which the grid shows as
                // "Always".
                service.InsertMassAccReaderTZ(new[] { new AccReaderTZInfo { IdAccessGroup = group, IdReader = reader.ID, IdTimeZone = 2 } });
                MainTree.timezonesNode = main.tvwMain.Nodes.Add("strTimeZones");
                MainTree.timezonesNode.Tag = new CompositeObject(service.GetTimezones(), "Timezones");
                AccGrpInfo[] groups = service.GetAccessGrp();
                MainTree.accessGroupsNode = main.tvwMain.Nodes.Add("strAccessGroups");
                MainTree.accessGroupsNode.Tag = new CompositeObject(groups, "AccessGroups");
                foreach (AccGrpInfo g in groups)
                    MainTree.accessGroupsNode.Nodes.Add(g.tDesc).Tag = new CompositeObject(g.TimezoneReaders, "AccReaderTZInfo");
                // Child nodes were added in the order of groups, so the group's index in that
                // array is also its node's index.
                frmAccessGroupGrid grid = Assert.IsType<frmAccessGroupGrid>(ClickRoot(MainTree.accessGroupsNode.Nodes[Array.FindIndex(groups, g => g.ID == group)]));
                grid.RefreshGrid();

                // The group has one reader, so its grid must have exactly one row.
                DataGridViewRow row = grid.grdBase.Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal(reader.tDesc, row.Cells[0].FormattedValue);
                Assert.Equal("Always", row.Cells["IdTimeZone"].FormattedValue);

                // The user picks the night time zone in the row's cell and leaves it.
                grid.grdBase.CurrentCell = row.Cells["IdTimeZone"];
                // BeginEdit(false) opens the cell's editor without selecting its content; the
                // editor is the combo box read next.
                grid.grdBase.BeginEdit(false);
                ComboBox combo = (ComboBox)grid.grdBase.EditingControl;
                // The time zone is picked by matching the combo items' text against "Gate night".
                combo.SelectedIndex = combo.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("Gate night");
                // Ending the edit must save the new time zone to the server, as the following
                // assert checks.
                grid.grdBase.EndEdit();

                Assert.Equal(night, service.GetReadresTZByAcc(group).Single().IdTimeZone);
            }
            finally
            {
                // Restored before the panel and network are deleted.
                Program.frmMainObj = savedMain;
                service.DeletePanel(panel);
                service.DeleteNetwork(network);
            }
        }
    }
}
