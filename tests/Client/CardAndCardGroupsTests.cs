/*
 * Opens the main window against the test server and clicks the Card And Card Groups node, which
 * must show that node's grid. Through the grid it adds a group in the group window and checks that
 * the server and the node's cached list both hold the new group. Group ids taken before the test
 * mark which rows are new, so cleanup deletes only those rows. The global operator, service handle
 * and main window reference are restored afterwards.
 */
using System.Linq;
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
    /// The main tree's Card And Card Groups root, on the server: its grid stores a group added
    /// through its window.
    /// </summary>
    [Collection("Server")]
    public class CardAndCardGroupsTests
    {
        private readonly IACCSService service;

        public CardAndCardGroupsTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        [Fact]
        public void TheCardAndCardGroupsRoot_ShowsItsGrid_WhichStoresAGroupAddedInItsWindow()
        {
            // Ids that existed before the test, used to pick out new rows both in the check and in
            // cleanup.
            int[] before = service.GetUserCardAndCardGroups().Select(g => g.ID).ToArray();
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Config = eOperatorAuthorized.Full };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                // The main window is assigned to the global Program.frmMainObj, because the code
                // under test reaches it through that field.
                using (Program.frmMainObj = new frmMain())
                {
                    // Its load builds the tree.
                    Program.frmMainObj.Show();
                    // Stands in for a left click on the node, passing a null sender.
                    Program.frmMainObj.tvwMain_NodeMouseClick(null, new TreeNodeMouseClickEventArgs(MainTree.cardAndCardGroupsNode, MouseButtons.Left, 1, 0, 0));
                    // The clicked node's grid must be the form frmMain.frm points to.
                    frmCardAndCardGroupsGrid grid = Assert.IsType<frmCardAndCardGroupsGrid>(frmMain.frm);
                    grid.isUpdateOperation = false;
                    grid.tagIndex = grid.baseEntityInfos.Length;
                    using (Form window = grid.CreateNewForm())
                    {
                        window.Show();
                        window.Controls.Find("txtDescription", true).Single().Text = "Contractors";
                        ((Button)window.Controls.Find("btnOk", true).Single()).PerformClick();
                    }

                    // Exactly one row must be new, and its description is the one typed in the
                    // window.
                    Assert.Equal("Contractors", service.GetUserCardAndCardGroups().Single(g => !before.Contains(g.ID)).tDesc);
                    // The node's Tag caches the group array, which must now hold the new group as
                    // well.
                    Assert.Contains((BaseEntityInfo[])((CompositeObject)MainTree.cardAndCardGroupsNode.Tag).Object, g => g.tDesc == "Contractors");
                }
            }
            finally
            {
                foreach (UserCardAndCardGroupInfo g in service.GetUserCardAndCardGroups().Where(g => !before.Contains(g.ID)))
                    service.DeleteUserCardAndCardGroup(g.ID);
                // Cleared so that no later test reaches a disposed main window through the global.
                Program.frmMainObj = null;
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }
    }
}
