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
    /// A grid's Add through its window: an empty grid makes the entities of its node's type, a
    /// new row shows its entity under the entity's index, and the window's description is saved.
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
            TreeNode node = new TreeNode { Tag = new CompositeObject(new[] { new GroupInfo { ID = 1 } }, "InputGroups") };
            // What a grid hands its node after deleting its last entity.
            MainGuiHelper.UpdateRootNode(new object[0], node);

            using (var grid = new frmInputGroupsGrid(((CompositeObject)node.Tag).Object as BaseEntityInfo[]))
            using (var form = new frmInputGroup(grid.baseEntityInfos, grid, 0, false))
            {
                Assert.IsType<GroupInfo>(form.baseEntityInfo);
            }
        }

        [Fact]
        public void ARowAddedThroughItsWindow_ShowsItsEntity_TaggedWithItsIndex()
        {
            OperatorInfo saved = Program.curOperator;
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
                    form.txtDescription.Text = "Parking inputs";
                    ((Button)form.Controls.Find("btnOk", true).Single()).PerformClick();
                }
                Assert.Contains(service.GetInputGroups(), g => g.tDesc == "Parking inputs");
            }
            finally
            {
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }
    }
}
