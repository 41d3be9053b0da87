/*
 * Tests for the client's main tree. The first test replaces the remoting fixture's published
 * service with a VehicleServer that answers vehicle queries by type. It then builds a vehicle-type
 * branch in the tree by hand, simulates a click on one type, and inspects the grid form that
 * results. The second test fills a FullNode subclass from a worker thread while the UI thread
 * pumps messages, then counts how often the node was built on the UI thread. Both tests change
 * static Program state and put it back in finally blocks.
 */
using System;
using System.Linq;
using System.Runtime.Remoting;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Tests.Connection;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The vehicles' side of a server: a car of type 1 and two trucks of type 2.
    /// </summary>
    public sealed class VehicleServer : MarshalByRefObject, IVehicle
    {
        /// <summary>
        /// Filters a fixed list of three vehicles by VehicleTypeId: id 2 gives vehicles 2 and 3, id
        /// 1 gives vehicle 1, and any other id gives an empty array.
        /// </summary>
        public VehicleInfo[] GetVehicleByType(int id)
        {
            return new[] { new VehicleInfo { ID = 1, VehicleTypeId = 1 }, new VehicleInfo { ID = 2, VehicleTypeId = 2 }, new VehicleInfo { ID = 3, VehicleTypeId = 2 } }
                .Where(v => v.VehicleTypeId == id).ToArray();
        }

        /// <summary>
        /// The remaining members throw NotSupportedException, so a call that reaches them during a
        /// test fails loudly instead of returning made-up data.
        /// </summary>
        public VehicleInfo[] GetVehicles() { throw new NotSupportedException(); }
        public VehicleInfo GetVehicleById(int vhicle) { throw new NotSupportedException(); }
        public int GetVehiclesByVehicleAccessGroup(int id) { throw new NotSupportedException(); }
        public bool GetIfVehicleInType(int id) { throw new NotSupportedException(); }
        public int InsertVehicle(VehicleInfo p_Info) { throw new NotSupportedException(); }
        public int GetFreeIDSecond() { throw new NotSupportedException(); }
        public void UpdateVehicle(VehicleInfo info) { throw new NotSupportedException(); }
        public void DeleteVehicle(int p_id) { throw new NotSupportedException(); }

        /// <summary>
        /// Returning null gives the marshaled object an unlimited remoting lease, so it stays
        /// reachable for the whole test.
        /// </summary>
        public override object InitializeLifetimeService() { return null; }
    }

    /// <summary>
    /// Tests in the same xUnit collection run one after another and share the
    /// RemotingServerFixture, which matters because this test withdraws and republishes the
    /// fixture's service.
    /// </summary>
    [Collection("Remoting")]
    public class MainTreeTests
    {
        private readonly RemotingServerFixture fixture;

        public MainTreeTests(RemotingServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ClickOnAVehicleType_ShowsTheVehiclesOfThatType()
        {
            // The current operator is replaced for the test and restored from this copy in
            // finally.
            OperatorInfo saved = Program.curOperator;
            VehicleServer server = new VehicleServer();
            // The fixture's service is withdrawn before this server is marshaled under the same
            // service URI. The finally block disconnects this server before publishing the
            // fixture's service again.
            fixture.Withdraw();
            RemotingServices.Marshal(server, AbsServiceHandling.ServiceUri, typeof(IACCSService));
            try
            {
                Program.curOperator = new OperatorInfo { Users = eOperatorAuthorized.ReadWrite };
                using (frmMain main = new frmMain())
                {
                    VehicleTypeInfo[] types = { new VehicleTypeInfo { ID = 1, tDesc = "Car" }, new VehicleTypeInfo { ID = 2, tDesc = "Truck" } };
                    // The branch is built by hand: the root is tagged with the whole types array,
                    // and each child is tagged with its type and that type's index in the array.
                    MainTree.vehicleTypeNode = main.tvwMain.Nodes.Add("strVehicleTypes");
                    MainTree.vehicleTypeNode.Tag = new CompositeObject(types, "VehicleTypes");
                    MainTree.vehicleTypeNode.Nodes.Add("Car").Tag = new CompositeObject(types[0], 0, "VehicleType");
                    TreeNode truck = MainTree.vehicleTypeNode.Nodes.Add("Truck");
                    truck.Tag = new CompositeObject(types[1], 1, "VehicleType");

                    // Simulates a single left click on the Truck node, whose type ID is 2.
                    main.tvwMain_NodeMouseClick(main.tvwMain, new TreeNodeMouseClickEventArgs(truck, MouseButtons.Left, 1, 0, 0));

                    frmVehiclesGrid grid = Assert.IsType<frmVehiclesGrid>(frmMain.frm);
                    // Vehicles 2 and 3 are exactly what VehicleServer returns for type 2.
                    Assert.Equal(new[] { 2, 3 }, grid.baseEntityInfos.Select(v => v.ID));
                    // The expected 1 matches the index stored in the Truck node's tag.
                    Assert.Equal(1, grid.SelectedIndex);
                }
            }
            finally
            {
                RemotingServices.Disconnect(server);
                fixture.Publish();
                Program.curOperator = saved;
            }
        }

        /// <summary>
        /// Counts the SetNode calls made where InvokeRequired is false, that is, on the thread that
        /// owns the tree view's handle. Every call still goes on to the base method.
        /// </summary>
        private sealed class UiRunsNode : FullNode
        {
            public int uiRuns;
            public UiRunsNode(TreeNode location) : base(location, "Networks", "tDesc") { }
            public override void SetNode() { if (!location.TreeView.InvokeRequired) uiRuns++; base.SetNode(); }
        }

        [Fact]
        public void ANodeSetFromAWorkerThread_IsBuiltOnceOnTheUiThread()
        {
            // frmMainObj is pointed at the test's form and restored in finally.
            frmMain savedMain = Program.frmMainObj;
            try
            {
                using (frmMain main = new frmMain())
                {
                    Program.frmMainObj = main;
                    // Reading Handle creates the tree view's window handle. Without a handle,
                    // InvokeRequired reports false even on the worker thread, and the test could
                    // not tell the two threads apart.
                    IntPtr handle = main.tvwMain.Handle;
                    UiRunsNode node = new UiRunsNode(main.tvwMain.Nodes.Add("Networks")) { baseEntityInfos = new BaseEntityInfo[] { new NetworkInfo { ID = 1, tDesc = "Lobby" } } };
                    // SetNode starts on a worker thread, where InvokeRequired is true, so the
                    // counter does not count this call.
                    System.Threading.Thread worker = new System.Threading.Thread(node.SetNode);
                    worker.Start();
                    // The UI thread keeps pumping messages until the worker ends, so any call the
                    // node sends to the UI thread can run.
                    while (worker.IsAlive)
                        Application.DoEvents();

                    Assert.Equal("Lobby", main.tvwMain.Nodes[0].Nodes[0].Text);
                    // Exactly one UI-thread build: the node's child shows "Lobby" and was built
                    // once, not twice.
                    Assert.Equal(1, node.uiRuns);
                }
            }
            finally
            {
                Program.frmMainObj = savedMain;
            }
        }
    }
}
