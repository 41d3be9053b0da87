/*
 * Opens windows from the main tree against the ServerFixture's service. Each test that needs the
 * main window assigns Program.frmMainObj inside a using, so the window is disposed at the end. In
 * finally, Program.frmMainObj is set back to null and the saved operator and service are restored.
 * The server tests insert their own networks, panels, areas and global anti-passback, and remove
 * them in finally so later tests see the server as before. MenuOf reads a right-click menu by
 * reflection and closes it from a timer, because the open menu blocks the call that opened it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Tests.Server;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// What a tree node's menu opens: an HLX panel's windows keep their designers' controls, an
    /// access area is deleted on the server unless a global anti-passback uses it, an area added
    /// from the areas' grid goes where its window's name and readers say (a reader on one side
    /// only), and a network offers Modem only where the modem window takes it.
    /// </summary>
    [Collection("Server")]
    public class NodeMenuWindowsTests
    {
        private readonly IACCSService service;

        public NodeMenuWindowsTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        [Fact]
        public void AnHlxPanelsAutomationWindow_ShowsItsPgms()
        {
            OperatorInfo saved = Program.curOperator;
            // A default operator is enough to build the window.
            Program.curOperator = new OperatorInfo();
            try
            {
                // Constructing the window is enough; the PGM control must exist without the window
                // being shown.
                using (var window = new frmHLXAutomation(new HLX40PanelInfo { ID = 1 }))
                    Assert.NotEmpty(window.Controls.Find("hlX_PGM1", true));
            }
            finally
            {
                Program.curOperator = saved;
            }
        }

        [Fact]
        public void AnAccessAreaDeletedFromItsNode_LeavesTheServer_UnlessAGlobalAntipassbackUsesIt()
        {
            int free = service.InsertAccessArea(new AccAreaInfo { tDesc = "Free", IdParent = 1, IdLevel = 1 });
            int used = service.InsertAccessArea(new AccAreaInfo { tDesc = "Used", IdParent = 1, IdLevel = 1 });
            // Only the second area gets a global anti-passback.
            int gate = service.InsertGlobalAp(new GlobalApInfo { tDesc = "Gate", IdAccessArea = used, IdTimeZone = 1 });
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Config = eOperatorAuthorized.ReadWrite };
            PoolingServiceHandling.Instance._service = service;
            // Counts message boxes that have a single button, which this test treats as refusals.
            int refusals = 0;
            try
            {
                // The assignment inside the using sets the static main window the code reads and
                // disposes it at the end.
                using (Program.frmMainObj = new frmMain())
                using (Timer user = new Timer { Interval = 50 })
                {
                    // The node is stored where the node code expects it, then filled from the
                    // server by GetEntities.
                    MainTree.accessAreasNode = Program.frmMainObj.tvwMain.Nodes.Add("strAccessAreas");
                    new AccessAreasNode().GetEntities();
                    // The operator confirms each delete and closes each refusal.
                    user.Tick += (s, e) =>
                    {
                        // ToArray copies the open forms first, because closing one changes
                        // Application.OpenForms. A box with more than one button is a confirmation
                        // and is answered Yes; a box with one button is closed and counted.
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                        {
                            if (box.Controls.OfType<Button>().Count() > 1)
                                box.DialogResult = DialogResult.Yes;
                            else
                            {
                                refusals++;
                                box.Close();
                            }
                        }
                    };
                    user.Start();
                    // DeleteAccessArea is private and is reached by reflection; both calls pass
                    // the same child node, since the checks are made on the server.
                    MethodInfo delete = typeof(frmMain).GetMethod("DeleteAccessArea", BindingFlags.Instance | BindingFlags.NonPublic);
                    foreach (int id in new[] { free, used })
                        delete.Invoke(Program.frmMainObj, new object[] { service.GetAccessAreaByID(id), MainTree.accessAreasNode.Nodes[0] });
                }
                // Exactly one refusal is expected: the area the global anti-passback uses.
                Assert.Equal(1, refusals);
                Assert.DoesNotContain(service.GetAccessArea(), a => a.ID == free);
                Assert.Contains(service.GetAccessArea(), a => a.ID == used);
            }
            finally
            {
                // The anti-passback is removed first, then the area it pointed at.
                service.DeleteGlobalAp(gate);
                service.DeleteAccessAreaWithAccInfo(service.GetAccessAreaByID(used));
                Program.frmMainObj = null;
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void AnAreaAddedFromTheRootsGrid_GoesUnderTheMainArea_WithItsLevelsReaders_EachOnOneSide_AndOpens_AndOneUnderItIsNamedAfterIt()
        {
            BaseNetworkInfo network = service.InsertNetwork(new NetworkInfo { tDesc = "Areas", bEnabled = true, wType = eNetworkType.TCPIP });
            BasePanelInfo panel = service.InsertPanel(new PanelInfo { IdNetwork = network.ID, IdHardware = service.GetFreeHardware(network.ID), tDesc = "Areas 1", bEnabled = true }, null, null, null);
            int[] readers = service.GetReadersByPanel(panel.ID).Select(r => r.ID).ToArray();
            // The IDs taken before the test let finally delete only the areas this test added,
            // including the one the window saves.
            int[] before = service.GetAccessArea().Select(a => a.ID).ToArray();
            int sibling = service.InsertAccessArea(new AccAreaInfo { tDesc = "Access Area 1.1", IdParent = 1, IdLevel = 1 });
            // The sibling takes the first reader as its exit reader.
            service.InsertAreaReaders(new[] { new AccAreaReaderInfo { IdReader = readers[0], IdAccessArea = sibling, bExit = true } }, sibling);
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Config = eOperatorAuthorized.AUTH_V };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                using (Program.frmMainObj = new frmMain())
                {
                    MainTree.accessAreasNode = Program.frmMainObj.tvwMain.Nodes.Add("strAccessAreas");
                    new AccessAreasNode().GetEntities();
                    // The left click on the areas node comes first, so frmMain.frm belongs to that
                    // node when CreateNewForm is called.
                    Program.frmMainObj.tvwMain_NodeMouseClick(Program.frmMainObj.tvwMain, new TreeNodeMouseClickEventArgs(MainTree.accessAreasNode, MouseButtons.Left, 1, 0, 0));
                    frmAccessArea window = (frmAccessArea)frmMain.frm.CreateNewForm();
                    window.Show();
                    // A new sibling of Access Area 1.1, on its level, where the sibling's exit reader is taken.
                    string name = window.Controls.Find("txtDescription", true).Single().Text;
                    // The proposed name is not yet used on the server.
                    Assert.DoesNotContain(service.GetAccessArea(), a => a.tDesc == name);
                    // The sibling's exit reader is not offered as an exit reader here.
                    Assert.DoesNotContain(window.selectionListExit.lstAvailable.Items.Cast<AccAreaReaderInfo>(), r => r.IdReader == readers[0]);
                    // The exit reader chosen by the list's button is no longer offered for enter.
                    window.selectionListExit.lstAvailable.SetSelected(0, true);
                    ((Button)window.selectionListExit.Controls.Find("btnSelect", false).Single()).PerformClick();
                    // With readers[0] taken, the first available exit reader is readers[1], and
                    // once it is selected it must drop out of the enter list.
                    Assert.DoesNotContain(window.selectionListEnter.lstAvailable.Items.Cast<AccAreaReaderInfo>(), r => r.IdReader == readers[1]);
                    // An enter reader is chosen directly through FillSelectedList rather than with
                    // the button.
                    window.selectionListEnter.FillSelectedList(new object[] { window.selectionListEnter.lstAvailable.Items[0] });
                    ((Button)window.Controls.Find("btnOk", true).Single()).PerformClick();
                    // After OK, the new area's node is the selected one.
                    TreeNode added = Program.frmMainObj.tvwMain.SelectedNode;
                    Assert.Equal(name, added.Text);
                    using (Form under = frmMain.frm.CreateNewForm())
                        Assert.Equal("Access Area 1." + (added.Index + 1) + ".1", under.Controls.Find("txtDescription", true).Single().Text);
                }
            }
            finally
            {
                foreach (AccAreaInfo area in service.GetAccessArea().Where(a => !before.Contains(a.ID)))
                    service.DeleteAccessAreaWithAccInfo(area);
                // The panel is deleted before the network it was inserted into.
                service.DeletePanel(panel);
                service.DeleteNetwork(network);
                Program.frmMainObj = null;
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void ANetworksNode_OffersModemForANetworkWithModemSettings_NotForAnAc825Network()
        {
            // One network whose panel is an AC-825 and one plain network, told apart below by
            // their node texts.
            BaseNetworkInfo ac825 = service.InsertNetwork(new Ac825NetworkInfo { tDesc = "AC-825", bEnabled = true, wType = eNetworkType.TCPIP, Panels = new BasePanelInfo[] { new Ac825PanelInfo { wACType = eACType.AC825 } } });
            BaseNetworkInfo modem = service.InsertNetwork(new NetworkInfo { tDesc = "Modem", bEnabled = true, wType = eNetworkType.TCPIP });
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo();
            PoolingServiceHandling.Instance._service = service;
            try
            {
                using (Program.frmMainObj = new frmMain())
                {
                    MainTree.networksNode = Program.frmMainObj.tvwMain.Nodes.Add("strNetworks");
                    new NetworksNode().GetEntities();
                    // The main window is shown so that the right click can open a menu.
                    Program.frmMainObj.Show();
                    // The AC-825 network opens no menu, so the list stays empty; the plain network
                    // offers only Modem.
                    Assert.Empty(MenuOf(MainTree.networksNode.Nodes.Cast<TreeNode>().Single(n => n.Text == "AC-825")));
                    Assert.Equal(new[] { Strings.strModem }, MenuOf(MainTree.networksNode.Nodes.Cast<TreeNode>().Single(n => n.Text == "Modem")));
                }
            }
            finally
            {
                service.DeleteNetwork(ac825);
                service.DeleteNetwork(modem);
                Program.frmMainObj = null;
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        /// <summary>
        /// The items of the menu that a right click on node opens (none when it opens none). Under
        /// Mono an open menu runs its own loop until it closes; a call posted to the main window
        /// reads the menu from the window's tracker (Mono's own) and closes it.
        /// </summary>
        private static string[] MenuOf(TreeNode node)
        {
            // Stays empty if no tick finds an open menu.
            string[] items = new string[0];
            frmMain window = Program.frmMainObj;
            const BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            // The timer first fires after 500 ms and then every 500 ms on a pool thread;
            // BeginInvoke runs the body on the window's thread, inside the menu's loop.
            using (new System.Threading.Timer(_ => window.BeginInvoke((Action)delegate
            {
                object tracker = typeof(Control).GetProperty("ActiveTracker", any).GetValue(window, null);
                // No tracker means no menu is open yet, so the next tick tries again.
                if (tracker == null)
                    return;
                Menu menu = (Menu)tracker.GetType().GetField("TopMenu", any).GetValue(tracker);
                items = menu.MenuItems.Cast<MenuItem>().Select(i => i.Text).ToArray();
                // Deactivate closes the menu, which lets the right-click call below return.
                tracker.GetType().GetMethod("Deactivate", any).Invoke(tracker, null);
            }), null, 500, 500))
            {
                // Blocks while the menu is open; disposing the timer afterwards stops further
                // ticks.
                window.tvwMain_NodeMouseClick(window.tvwMain, new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 10, 10));
            }
            return items;
        }
    }
}
