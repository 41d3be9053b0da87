/*
 * Tests the entity grids and their edit windows against the real test server. Each window is made
 * from its grid, the grid's entity list, an index and a flag, and OK writes through the pooled
 * service, which the tests point at the server fixture and restore in finally. NewPanel creates a
 * network and panel for the tests that need inputs, outputs or readers, and RenameThroughItsWindow
 * drives an edit of a group window and checks its member.
 */
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Tests.Server;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// A grid's Add through its window: an empty grid makes the entities of its node's type, a
    /// new row shows its entity under the entity's index, and the window's description is saved;
    /// an edited input or output group keeps its members, and a new car parking takes its area's
    /// default description.
    /// </summary>
    [Collection("Server")]
    public class GridEntitiesTests
    {
        private readonly IACCSService service;

        public GridEntitiesTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        [Fact]
        public void AnEmptyGrid_MakesTheEntitiesOfItsNodesType_AlsoOnceItsLastOneIsDeleted()
        {
            // The node first holds one group, so the empty list handed to UpdateRootNode replaces
            // something.
            TreeNode node = new TreeNode { Tag = new CompositeObject(new[] { new GroupInfo { ID = 1 } }, "InputGroups") };
            // What a grid hands its node after deleting its last entity.
            MainGuiHelper.UpdateRootNode(new object[0], node);

            // The grid is built from whatever list the node holds after the update.
            using (var grid = new frmInputGroupsGrid(((CompositeObject)node.Tag).Object as BaseEntityInfo[]))
            using (var form = new frmInputGroup(grid.baseEntityInfos, grid, 0, false))
            {
                // With no entity to copy, the window still makes a new GroupInfo, the type of the
                // grid's node.
                Assert.IsType<GroupInfo>(form.baseEntityInfo);
            }
        }

        [Fact]
        public void ARowAddedThroughItsWindow_ShowsItsEntity_TaggedWithItsIndex()
        {
            OperatorInfo saved = Program.curOperator;
            // Full Config rights for the edit windows; the old operator is restored in finally.
            Program.curOperator = new OperatorInfo { Config = eOperatorAuthorized.Full };
            try
            {
                using (var grid = new frmBaseGrid(new[] { new VehicleTypeInfo { ID = 1, tDesc = "Car" } }))
                using (var form = new frmSimple(grid.baseEntityInfos, grid, 1, false, null))
                {
                    grid.Show();
                    form.Show();
                    form.Controls.Find("txtDescription", true).Single().Text = "Truck";
                    ((Button)form.Controls.Find("btnOk", true).Single()).PerformClick();

                    DataGridViewRow row = grid.grdBase.Rows[1];
                    // The new row's Tag is the entity's index in the grid's list, 1, and its first
                    // cell shows the typed description.
                    Assert.Equal(1, row.Tag);
                    Assert.Equal("Truck", row.Cells[0].Value);
                }
            }
            finally
            {
                Program.curOperator = saved;
            }
        }

        [Fact]
        public void AnInputGroupsDescription_IsSavedAsTyped()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Config = eOperatorAuthorized.Full };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                using (var grid = new frmInputGroupsGrid(new GroupInfo[0]))
                using (var form = new frmInputGroup(grid.baseEntityInfos, grid, 0, false))
                {
                    grid.Show();
                    form.Show();
                    // The description box is set directly before OK saves the group.
                    form.txtDescription.Text = "Parking inputs";
                    ((Button)form.Controls.Find("btnOk", true).Single()).PerformClick();
                }
                // Read back from the server, so the save reached the store with the text as typed.
                Assert.Contains(service.GetInputGroups(), g => g.tDesc == "Parking inputs");
            }
            finally
            {
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        /// <summary>
        /// Static, so each panel made while the class runs gets the next port: 4001, 4002 and so
        /// on.
        /// </summary>
        private static int lastPort = 4000;

        /// <summary>
        /// A panel on a TCP network of its own port, since the TCP/IP window lists the networks by
        /// address and port.
        /// </summary>
        private BasePanelInfo NewPanel(string name, eACType type)
        {
            // Each panel gets a network of its own with a new port.
            BaseNetworkInfo network = service.InsertNetwork(new NetworkInfo { tDesc = name, bEnabled = true, wType = eNetworkType.TCPIP, iPort = ++lastPort });
            // GetFreeHardware gives the hardware address for the panel on the new network.
            return service.InsertPanel(new PanelInfo { IdNetwork = network.ID, IdHardware = service.GetFreeHardware(network.ID), tDesc = name, bEnabled = true, wACType = type }, null, null, null);
        }

        /// <summary>
        /// Opens the group's window for an edit, checks that its one member is ticked, and saves a
        /// new name through OK.
        /// </summary>
        private static void RenameThroughItsWindow(frmBaseGrid grid, frmBaseForm form)
        {
            // Both are disposed here, so callers pass fresh ones and must not use them afterwards.
            using (grid)
            using (form)
            {
                grid.Show();
                form.Show();
                TreeView tree = (TreeView)form.Controls.Find("treeView1", true).Single();
                // Looks two levels below the top nodes and requires exactly one checked node
                // there: the group's single member.
                Assert.Single(tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).SelectMany(p => p.Nodes.Cast<TreeNode>()), n => n.Checked);
                // Appended, so the saved name is the old name plus " renamed".
                form.Controls.Find("txtDescription", true).Single().Text += " renamed";
                ((Button)form.Controls.Find("btnOk", true).Single()).PerformClick();
            }
        }

        [Fact]
        public void AnEditedInputOrOutputGroup_ShowsAndKeepsItsMembers()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Config = eOperatorAuthorized.Full };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                BasePanelInfo panel = NewPanel("Group members", eACType.AC215);
                GroupInfo outputs = new GroupInfo { tDesc = "Lobby Outputs" }, inputs = new GroupInfo { tDesc = "Lobby Inputs" };
                // The insert returns the new group's ID, which the member records below refer to.
                outputs.ID = service.InsertOutputGroup(outputs);
                inputs.ID = service.InsertInputGroup(inputs);
                // The panel's first output and first input become the groups' only members.
                var output = new InOutPanelInfo { IdInOutGroup = outputs.ID, IdInOut = service.GetOutputsByPanel(panel.ID)[0].ID, IdPanel = panel.ID };
                var input = new InOutPanelInfo { IdInOutGroup = inputs.ID, IdInOut = service.GetInputsByPanel(panel.ID)[0].ID, IdPanel = panel.ID };
                // Adds the member, with an empty list of members to remove.
                service.ChangeOutputPanels(new[] { output }, new InOutPanelInfo[0]);
                service.ChangeInputPanels(new[] { input }, new InOutPanelInfo[0]);

                var outputGroups = new frmOutputGroupsGrid(new BaseEntityInfo[] { outputs });
                // The last argument, true, opens the window for an edit of entity 0 rather than an
                // add.
                RenameThroughItsWindow(outputGroups, new frmOutputGroup(outputGroups.baseEntityInfos, outputGroups, 0, true));
                var inputGroups = new frmInputGroupsGrid(new BaseEntityInfo[] { inputs });
                RenameThroughItsWindow(inputGroups, new frmInputGroup(inputGroups.baseEntityInfos, inputGroups, 0, true));

                // After both windows have saved, each group still has exactly its one member.
                Assert.Equal(output.IdInOut, service.GetOutputPanelByGroup(outputs.ID).Single().IdInOut);
                Assert.Equal(input.IdInOut, service.GetInputPanelByGroup(inputs.ID).Single().IdInOut);
                Assert.Equal("Lobby Outputs renamed", service.GetOutputGroupsByID(outputs.ID).tDesc);
            }
            finally
            {
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void ANewCarParking_TakesItsFirstAreasDefaultDescription()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Config = eOperatorAuthorized.Full };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                ReaderInfo[] readers = service.GetReadersByPanel(NewPanel("Parking readers", eACType.AC225).ID);
                // A new access area under parent 1 at level 1, with the first reader as its entry
                // and the second as its exit.
                int area = service.InsertAccessArea(new AccAreaInfo { tDesc = "Parking East", IdParent = 1, IdLevel = 1 });
                service.InsertAreaReaders(new[]
                {
                    new AccAreaReaderInfo { IdAccessArea = area, IdReader = readers[0].ID },
                    new AccAreaReaderInfo { IdAccessArea = area, IdReader = readers[1].ID, bExit = true }
                }, area);

                using (var grid = new frmCarParkingsGrid(new AccAreaInfo[0]))
                using (var form = new frmCarParking(grid.baseEntityInfos, grid, 0, false))
                {
                    grid.Show();
                    form.Show();
                    // Lets pending messages run, so the window's default text is in place before
                    // it is read.
                    Application.DoEvents();
                    // The expected text uses the first area the server offers for car parking,
                    // which need not be the one made above; for example, area 12 gives the parking
                    // string, a space and 12.
                    int first = service.GetAvailableAccessAreasForCarParking()[0].ID;
                    Assert.Equal(Strings.strCarParking + " " + first, form.Controls.Find("txtDescription", true).Single().Text);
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
