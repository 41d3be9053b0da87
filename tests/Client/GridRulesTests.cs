using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACEntities;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The grids' add button follows the grid's own rule (here the camera-server licence), which
    /// the base grid's selection rules must not turn back on.
    /// </summary>
    public class GridRulesTests
    {
        [Fact]
        public void WithoutTheCameraServerLicence_TheServersGridCannotAdd_AfterARefreshOrASelection()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IntellilockInfo savedLicence = Program._LicenseInfo;
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.RW };
            Program._LicenseInfo = new IntellilockInfo { bHikvision = false };
            try
            {
                using (frmHikVisionServersGrid grid = new frmHikVisionServersGrid(new BaseEntityInfo[] { new HikVisionServerInfo { ID = 1, tDesc = "recorder" } }))
                {
                    grid.RefreshGrid();
                    Assert.False(grid.toolBarMain.Items["InsertRow"].Enabled);

                    grid.grdBase.ClearSelection();
                    Assert.False(grid.toolBarMain.Items["InsertRow"].Enabled);
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
                Program._LicenseInfo = savedLicence;
            }
        }
    }
}
